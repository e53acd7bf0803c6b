/*
 * Fetches the initial lists with a GET to api/parametros carrying the session token. The result is
 * null when the API rejects the call or cannot be reached.
 */
using Modelos;
using RepositorioApis.Exequias.InicializarAplicacion.Interfaces;

namespace RepositorioApis.Exequias.InicializarAplicacion
{
    public class ObtenerParametros : IObtenerParametros
    {
        private readonly ClienteApiExequias _api;

        public ObtenerParametros(ClienteApiExequias api)
        {
            _api = api;
        }

        public Task<RespuestaObtenerParametros?> ObtenerParametrosIniciales(string token)
        {
            return _api.EnviarAsync<RespuestaObtenerParametros>(HttpMethod.Get, "api/parametros", token: token);
        }
    }
}
