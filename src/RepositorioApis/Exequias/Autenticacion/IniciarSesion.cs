/*
 * Logs in to the exequias API with the application's own user and key, read from
 * ApiExequias:Usuario and ApiExequias:Clave, and returns the token that the other clients send as
 * Bearer.
 */
using Microsoft.Extensions.Configuration;
using Modelos.Autenticacion;

namespace RepositorioApis.Exequias.Autenticacion
{
    public interface IIniciarSesion
    {
        /// <summary>
        /// Inicia sesión en el API con el usuario de la aplicación y devuelve su token
        /// </summary>
        Task<RespuestaLogin> ObtenerTokenPorLogin();
    }

    public class IniciarSesion : IIniciarSesion
    {
        private readonly ClienteApiExequias _api;
        private readonly IConfiguration _configuration;

        public IniciarSesion(ClienteApiExequias api, IConfiguration configuration)
        {
            _api = api;
            _configuration = configuration;
        }

        public async Task<RespuestaLogin> ObtenerTokenPorLogin()
        {
            var credenciales = new { Usuario = _configuration["ApiExequias:Usuario"], Clave = _configuration["ApiExequias:Clave"] };
            // A rejected or unreachable login gives an empty RespuestaLogin, with esExitoso false
            // and jwtToken null, never null itself. Callers such as CrearPoliza can therefore read
            // jwtToken directly.
            return await _api.EnviarAsync<RespuestaLogin>(HttpMethod.Post, "api/autenticacion/login", credenciales) ?? new RespuestaLogin();
        }
    }
}
