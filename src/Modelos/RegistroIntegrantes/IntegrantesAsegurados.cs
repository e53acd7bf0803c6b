namespace Modelos.RegistroIntegrantes
{
    /// <summary>
    /// Asegurado principal, integrantes y mascotas de una cotización
    /// </summary>
    public class IntegrantesAsegurados
    {
        public int IdCotizacion { get; set; }
        public AseguradoPrincipal? AseguradoPrincipal { get; set; }
        public List<PersonaAsegurada> PersonasAseguradas { get; set; } = new();
        public List<MascotaAsegurada> MascotasAseguradas { get; set; } = new();
    }

    public class AseguradoPrincipal
    {
        public int IdTipoIdentificacion { get; set; }
        public string? NumeroIdentificacion { get; set; }
        public string? Nombre { get; set; }
        public string? Apellido { get; set; }
        public string? Email { get; set; }
        public DateTime? FechaNacimiento { get; set; }
        public string? Ciudad { get; set; }
        public string? Direccion { get; set; }
        public string? Celular { get; set; }
        public bool EsAseguradoPrincipal { get; set; }
    }

    /// <summary>
    /// Integrante del grupo familiar (IdTipoAseguradoAdicional 5) o adicional por edad
    /// (1 menor de 40, 2 entre 41 y 60, 3 entre 61 y 70)
    /// </summary>
    public class PersonaAsegurada : AseguradoPrincipal
    {
        public string? NombreTipoDoc { get; set; }
        public int IdTipoAsegurado { get; set; }
        public int IdTipoAseguradoAdicional { get; set; }
        public int Idparentesco { get; set; }
        public string? NombreParentesco { get; set; }
        public bool EsBeneficiarioCoberturas { get; set; }
    }

    /// <summary>
    /// Mascota asegurada: IdTipoMascota 1 perro, 2 gato
    /// </summary>
    public class MascotaAsegurada
    {
        public int IdRegistroMascota { get; set; }
        public int IdTipoMascota { get; set; }
        public string? Nombre { get; set; }
    }

    /// <summary>
    /// Respuesta del API al guardar los asegurados; "0000" es éxito
    /// </summary>
    public class RespuestaGuardarAsegurados
    {
        public string? CodigoRespuesta { get; set; }
    }
}
