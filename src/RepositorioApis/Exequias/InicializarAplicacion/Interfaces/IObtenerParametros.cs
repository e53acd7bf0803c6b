using Modelos;

namespace RepositorioApis.Exequias.InicializarAplicacion.Interfaces
{
    public interface IObtenerParametros
    {
        /// <summary>
        /// Consulta los tipos de documento, parentescos, planes y grupos familiares
        /// </summary>
        Task<RespuestaObtenerParametros?> ObtenerParametrosIniciales(string token);
    }
}
