namespace Modelos.Autenticacion
{
    /// <summary>
    /// Respuesta del inicio de sesión de la aplicación en el API de exequias
    /// </summary>
    public class RespuestaLogin
    {
        public bool esExitoso { get; set; }
        public string? jwtToken { get; set; }
    }
}
