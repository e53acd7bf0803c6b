using Modelos.Cotizacion;

namespace RepositorioApis.Exequias.ProcesarDatos
{
    public interface ICrearCotizacion
    {
        /// <summary>
        /// Envía la cotización al API, que calcula las primas y la guarda con un id nuevo
        /// </summary>
        Task<RespuestaCotizacion?> Cotizar(Cotizacion cotizacion, string token);
    }

    public class CrearCotizacion : ICrearCotizacion
    {
        private readonly ClienteApiExequias _api;

        public CrearCotizacion(ClienteApiExequias api)
        {
            _api = api;
        }

        public Task<RespuestaCotizacion?> Cotizar(Cotizacion cotizacion, string token)
        {
            return _api.EnviarAsync<RespuestaCotizacion>(HttpMethod.Post, "api/cotizaciones", cotizacion, token);
        }
    }
}
