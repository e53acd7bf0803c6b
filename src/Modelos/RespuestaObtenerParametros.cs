namespace Modelos
{
    /// <summary>
    /// Parámetros iniciales que entrega el API de exequias
    /// </summary>
    public class RespuestaObtenerParametros
    {
        public ParametrosBasicos ParametrosBasicos { get; set; } = new();
    }

    /// <summary>
    /// Listados que usan los formularios de cotización y registro
    /// </summary>
    public class ParametrosBasicos
    {
        public List<Parentesco> Parentesco { get; set; } = new();
        public List<TipoDocumento> TipoDocumento { get; set; } = new();
        public List<PlanExequias> Planes { get; set; } = new();
        public List<GrupoFamiliar> GruposFamiliares { get; set; } = new();
    }

    /// <summary>
    /// Parentesco de un integrante; IdGrupoExequial 0 es el de los grupos 1 y 2, EsAdicional 1 los adicionales
    /// </summary>
    public class Parentesco
    {
        public int IdParentesco { get; set; }
        public int IdGrupoExequial { get; set; }
        public int EsAdicional { get; set; }
        public string NombreParentesco { get; set; } = "";
    }

    /// <summary>
    /// Tipo de documento de identificación
    /// </summary>
    public class TipoDocumento
    {
        public int IdTipoDocumento { get; set; }
        public string Sigla { get; set; } = "";
        public string Nombre { get; set; } = "";
    }

    /// <summary>
    /// Plan de exequias (5 Esencial, 6 Plus, 7 Más, 8 Total)
    /// </summary>
    public class PlanExequias
    {
        public int IdTipoPlan { get; set; }
        public string NombrePlan { get; set; } = "";
    }

    /// <summary>
    /// Grupo familiar que se puede cotizar
    /// </summary>
    public class GrupoFamiliar
    {
        public int IdGrupo { get; set; }
        public string NombreGrupo { get; set; } = "";
    }
}
