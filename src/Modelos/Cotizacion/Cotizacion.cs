namespace Modelos.Cotizacion
{
    /// <summary>
    /// Datos de la cotización y las primas que calcula el API
    /// </summary>
    public class Cotizacion
    {
        public int IdTipoPlan { get; set; }
        public int IdGrupo { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        /// <summary>
        /// Cantidad de adicionales menores de 40 años
        /// </summary>
        public int PersonaMayores40 { get; set; }
        public int PersonaEntre41y60 { get; set; }
        public int PersonaEntre61y70 { get; set; }
        public int NumMascotas { get; set; }
        public decimal ValorSeguro { get; set; }
        public decimal ValorPrimaAseguradoGrupoFamiliar { get; set; }
        public decimal ValorAseguradosAdicionales { get; set; }
        public decimal ValorPrimaMascota { get; set; }
        public decimal ValorPrimaPG { get; set; }
        public decimal ValorPrimaAFAP { get; set; }
        /// <summary>
        /// Coberturas contratadas: 16 Protección garantizada, 34 Auxilio fallecimiento por asegurado principal
        /// </summary>
        public List<CoberturaAdicional> CoberturasAdicional { get; set; } = new();
    }

    public class CoberturaAdicional
    {
        public int IdCobertura { get; set; }
    }

    /// <summary>
    /// Respuesta del API al crear una cotización
    /// </summary>
    public class RespuestaCotizacion
    {
        public int IdCotizacion { get; set; }
        public Cotizacion Cotizacion { get; set; } = new();
    }
}
