using Modelos.Poliza;
using RepositorioApis.Exequias.Autenticacion;

namespace RepositorioApis.Exequias.ProcesarDatos
{
    public interface ICrearPoliza
    {
        /// <summary>
        /// Id de la póliza ya creada para la cotización, o null
        /// </summary>
        Task<string?> ValidaExistenciaPolizaExequias(string idCotizacion);

        Task<RespuestaPoliza> CrearNuevaPoliza(ModeloCrearPoliza modelo, string token);

        /// <summary>
        /// PDF de la póliza en base64, o null cuando el API lo rechaza
        /// </summary>
        Task<string?> DescargarPDFporIdPoliza(string idPoliza, string token);
    }

    public class CrearPoliza : ICrearPoliza
    {
        private readonly ClienteApiExequias _api;
        private readonly IIniciarSesion _iniciarSesion;

        public CrearPoliza(ClienteApiExequias api, IIniciarSesion iniciarSesion)
        {
            _api = api;
            _iniciarSesion = iniciarSesion;
        }

        public async Task<string?> ValidaExistenciaPolizaExequias(string idCotizacion)
        {
            // La consulta no recibe el token de la sesión: la aplicación inicia sesión con su usuario.
            var login = await _iniciarSesion.ObtenerTokenPorLogin();
            var poliza = await _api.EnviarAsync<RespuestaPoliza>(HttpMethod.Get, $"api/polizas/cotizacion/{Uri.EscapeDataString(idCotizacion)}", token: login.jwtToken);
            return poliza?.IdPolizaExequias.ToString();
        }

        public async Task<RespuestaPoliza> CrearNuevaPoliza(ModeloCrearPoliza modelo, string token)
        {
            return await _api.EnviarAsync<RespuestaPoliza>(HttpMethod.Post, "api/polizas", modelo, token) ?? new RespuestaPoliza();
        }

        public Task<string?> DescargarPDFporIdPoliza(string idPoliza, string token)
        {
            return _api.EnviarAsync<string>(HttpMethod.Get, $"api/polizas/{Uri.EscapeDataString(idPoliza)}/pdf", token: token);
        }
    }
}
