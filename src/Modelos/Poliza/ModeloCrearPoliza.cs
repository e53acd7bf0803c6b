namespace Modelos.Poliza
{
    /// <summary>
    /// Datos con los que se crea la póliza después del pago
    /// </summary>
    public class ModeloCrearPoliza
    {
        public int IdCotizacion { get; set; }
        public DateTime InicioVigencia { get; set; }
        public DateTime FinVigencia { get; set; }
        public int EstadoTrxPasarela { get; set; }
        public string? CodigoTrxPasarela { get; set; }
        public int ValorPoliza { get; set; }
        public string? NombreCompleto { get; set; }
        public string? CorreoElectronico { get; set; }
        public int IdTipoPlan { get; set; }
        public string? NumeroDocumento { get; set; }
    }

    /// <summary>
    /// Respuesta del API al crear la póliza
    /// </summary>
    public class RespuestaPoliza
    {
        public int IdPolizaExequias { get; set; }
    }
}
