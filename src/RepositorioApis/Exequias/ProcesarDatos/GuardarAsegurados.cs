/*
 * Posts a quotation's insured people and pets to api/asegurados with the session token. A failed
 * or rejected call returns an empty response whose CodigoRespuesta is null, so it never matches
 * the success code "0000".
 */
using Modelos.RegistroIntegrantes;

namespace RepositorioApis.Exequias.ProcesarDatos
{
    public interface IGuardarAsegurados
    {
        /// <summary>
        /// Guarda los asegurados de la cotización; CodigoRespuesta "0000" es éxito
        /// </summary>
        Task<RespuestaGuardarAsegurados> GuardarDetalleCotizacion(IntegrantesAsegurados asegurados, string token);
    }

    public class GuardarAsegurados : IGuardarAsegurados
    {
        private readonly ClienteApiExequias _api;

        public GuardarAsegurados(ClienteApiExequias api)
        {
            _api = api;
        }

        public async Task<RespuestaGuardarAsegurados> GuardarDetalleCotizacion(IntegrantesAsegurados asegurados, string token)
        {
            return await _api.EnviarAsync<RespuestaGuardarAsegurados>(HttpMethod.Post, "api/asegurados", asegurados, token) ?? new RespuestaGuardarAsegurados();
        }
    }
}
