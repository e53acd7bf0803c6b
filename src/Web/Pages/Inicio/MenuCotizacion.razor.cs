/*
 * Drives the quotation page. On load it reads the JWT from protected session storage and fetches
 * the parameter lists, and it sends the user to the error page when either is missing. Cotizar
 * turns the two checkboxes into coverage ids, posts the quotation and shows the premiums the API
 * returns. Continuar then stores the returned id and the priced quotation in session storage and
 * moves to member registration, so it needs a successful Cotizar first.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Modelos;
using Modelos.Cotizacion;
using Newtonsoft.Json;
using RepositorioApis.Exequias.InicializarAplicacion.Interfaces;
using RepositorioApis.Exequias.ProcesarDatos;

namespace JalmeRex.Web.Pages.Inicio
{
    /// <summary>
    /// Menú de cotización: crea la cotización en el API y deja en sesión IdCotizacion y
    /// Parametros para el registro de integrantes.
    /// </summary>
    public partial class MenuCotizacion
    {
        [Inject] private IObtenerParametros _obtenerParametros { get; set; }
        [Inject] private ICrearCotizacion _crearCotizacion { get; set; }
        [Inject] private NavigationManager _navManager { get; set; }
        [Inject] private ProtectedSessionStorage _sessionStorage { get; set; }

        private RespuestaObtenerParametros? parametros;
        private Modelos.Cotizacion.Cotizacion cotizacion = new Modelos.Cotizacion.Cotizacion();
        private RespuestaCotizacion? RespuestaCotizacion;
        private bool ProteccionGarantizada;
        private bool AuxilioFallecimiento;
        private string? MensajeError;
        private string? TokenJWT;

        protected override async Task OnInitializedAsync()
        {
            // Value is null when this tab's session holds no JWT; in that case no API call is made
            // and parametros stays null.
            TokenJWT = (await _sessionStorage.GetAsync<string>("JWT")).Value;
            if (TokenJWT != null)
            {
                parametros = await _obtenerParametros.ObtenerParametrosIniciales(TokenJWT);
            }
            if (parametros == null)
            {
                _navManager.NavigateTo("/exepcion/mensaje-de-error", false, false);
            }
        }

        /// <summary>
        /// Envía la cotización con las coberturas elegidas (16 Protección garantizada, 34 Auxilio
        /// fallecimiento por asegurado principal) y muestra las primas que calcula el API
        /// </summary>
        private async Task Cotizar()
        {
            // The list is rebuilt on each call, so unticking a box removes its coverage. With both
            // boxes ticked, the list holds 16 then 34.
            cotizacion.CoberturasAdicional = new List<CoberturaAdicional>();
            if (ProteccionGarantizada)
            {
                cotizacion.CoberturasAdicional.Add(new CoberturaAdicional { IdCobertura = 16 });
            }
            if (AuxilioFallecimiento)
            {
                cotizacion.CoberturasAdicional.Add(new CoberturaAdicional { IdCobertura = 34 });
            }
            RespuestaCotizacion = await _crearCotizacion.Cotizar(cotizacion, TokenJWT);
            MensajeError = RespuestaCotizacion == null ? "No fue posible realizar la cotización, intenta nuevamente." : null;
        }

        private async Task Continuar()
        {
            await _sessionStorage.SetAsync("IdCotizacion", RespuestaCotizacion.IdCotizacion);
            // The priced quotation is saved as a JSON string, not as an object, so reading it back
            // needs a Newtonsoft deserialization into Cotizacion.
            await _sessionStorage.SetAsync("Parametros", JsonConvert.SerializeObject(RespuestaCotizacion.Cotizacion));
            _navManager.NavigateTo("/registro-intengrantes/registrar-informacion", false, false);
        }

        /// <summary>
        /// Only an all-zero fraction is dropped. In es-CO, 45000 gives "45.000,0000" and then
        /// "45.000", while 12.5 stays "12,5000".
        /// </summary>
        private static string Valor(decimal valor) => valor.ToString("N4").Replace(",0000", "");
    }
}
