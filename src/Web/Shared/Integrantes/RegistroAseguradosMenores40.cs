/*
 * Fixes the inherited settings for the lowest age band: additional-member type 1, with bounds 0
 * and 40.
 */
namespace JalmeRex.Web.Shared.Integrantes
{
    /// <summary>
    /// Adicionales menores de 40 años (IdTipoAseguradoAdicional 1)
    /// </summary>
    public class RegistroAseguradosMenores40 : RegistroAseguradosAdicionales
    {
        public RegistroAseguradosMenores40()
        {
            IdTipoAseguradoAdicional = 1;
            EdadMinima = 0;
            EdadMaxima = 40;
        }
    }
}
