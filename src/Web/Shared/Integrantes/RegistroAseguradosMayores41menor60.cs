/*
 * Fixes the inherited settings for this age band: additional-member type 2, minimum age 41,
 * maximum age 60.
 */
namespace JalmeRex.Web.Shared.Integrantes
{
    /// <summary>
    /// Adicionales entre 41 y 60 años (IdTipoAseguradoAdicional 2)
    /// </summary>
    public class RegistroAseguradosMayores41menor60 : RegistroAseguradosAdicionales
    {
        public RegistroAseguradosMayores41menor60()
        {
            IdTipoAseguradoAdicional = 2;
            EdadMinima = 41;
            EdadMaxima = 60;
        }
    }
}
