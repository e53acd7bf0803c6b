/*
 * Fixes the inherited settings for this age band: additional-member type 3, minimum age 61,
 * maximum age 70.
 */
namespace JalmeRex.Web.Shared.Integrantes
{
    /// <summary>
    /// Adicionales entre 61 y 70 años (IdTipoAseguradoAdicional 3)
    /// </summary>
    public class RegistroAseguradosMayores61menor70 : RegistroAseguradosAdicionales
    {
        public RegistroAseguradosMayores61menor70()
        {
            IdTipoAseguradoAdicional = 3;
            EdadMinima = 61;
            EdadMaxima = 70;
        }
    }
}
