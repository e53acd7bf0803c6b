using Microsoft.AspNetCore.Components;
using Modelos;
using Modelos.RegistroIntegrantes;

namespace JalmeRex.Web.Shared.Integrantes
{
    /// <summary>
    /// Lo común de los formularios de integrantes (grupo familiar y adicionales por edad): agrega
    /// el integrante del formulario, hasta TotalIntegrantesRegistrar sin contar al asegurado principal
    /// </summary>
    public class RegistroIntegrantesBase : ComponentBase
    {
        [Parameter] public IntegrantesAsegurados Asegurados { get; set; }
        [Parameter] public IEnumerable<Parentesco>? ParentescosPlan { get; set; }
        [Parameter] public RespuestaObtenerParametros? Parametros { get; set; }
        [Parameter] public int TipoPlan { get; set; }
        [Parameter] public int TipoGrupoFamiliar { get; set; }
        [Parameter] public EventCallback<PersonaAsegurada> RegistroIntegrantesGrupo { get; set; }
        [Parameter] public int TotalIntegrantesRegistrar { get; set; }

        /// <summary>
        /// 5 grupo familiar, 1 menores de 40, 2 entre 41 y 60, 3 entre 61 y 70
        /// </summary>
        protected int IdTipoAseguradoAdicional;
        protected PersonaAsegurada persona = new PersonaAsegurada();
        protected string? MensajeError;

        protected IEnumerable<PersonaAsegurada> Integrantes => Asegurados.PersonasAseguradas.Where(x => x.IdTipoAseguradoAdicional == IdTipoAseguradoAdicional);

        /// <summary>
        /// Un integrante con el número de uno anterior lo reemplaza, por eso no cuenta para el límite
        /// </summary>
        protected async Task Registrar()
        {
            var registrados = Integrantes.Where(x => !x.EsAseguradoPrincipal);
            if (registrados.Count() >= TotalIntegrantesRegistrar && !registrados.Any(x => x.NumeroIdentificacion == persona.NumeroIdentificacion))
            {
                MensajeError = "Ya registraste el máximo de " + TotalIntegrantesRegistrar + " integrantes.";
                return;
            }
            MensajeError = null;
            persona.IdTipoAseguradoAdicional = IdTipoAseguradoAdicional;
            persona.NombreTipoDoc = Parametros.ParametrosBasicos.TipoDocumento.First(x => x.IdTipoDocumento == persona.IdTipoIdentificacion).Sigla;
            persona.NombreParentesco = ParentescosPlan.First(x => x.IdParentesco == persona.Idparentesco).NombreParentesco;
            await RegistroIntegrantesGrupo.InvokeAsync(persona);
            persona = new PersonaAsegurada();
        }
    }
}
