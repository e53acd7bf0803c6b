/*
 * Confirms a purchase after the payment gateway redirects back with transaction data in the query
 * string. OnInitializedAsync reads the purchase detail and a JWT saved earlier in protected
 * session storage. When the payment is approved, it creates the policy only if none exists yet for
 * the quote. It then either shows the summary or sends the user to the error page. Both session
 * entries are deleted on every visit, so reloading the page finds no token and lands on the error
 * page. The download button later reuses the token kept in TokenJWT to fetch the policy PDF.
 */
using System.Globalization;
using LogsAplicacion;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Modelos.Poliza;

using Newtonsoft.Json;
using RepositorioApis.Exequias.ProcesarDatos;

namespace JalmeRex.Web.Pages.ConfirmacionPago
{
    [Route("/confirmacion/confirmacion-de-pago")]
    public class ConfirmacionPago : ComponentBase
    {
        /// <summary>
        /// The query-string values are bound by name from the redirect URL, and each is null when
        /// absent; referenceCode carries the quote id, extra3 the buyer's full name, and TX_VALUE
        /// the paid amount.
        /// </summary>
        [Parameter, SupplyParameterFromQuery] public String? referenceCode { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? extra2 { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? extra1 { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? transactionState { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? transactionId { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? lapTransactionState { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? TX_VALUE { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? lapPaymentMethod { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? lapPaymentMethodType { get; set; }
        [Parameter, SupplyParameterFromQuery] public String? extra3 { get; set; }

        /// <summary>
        /// Starts as an empty model so the first render and the BuildRenderTree reads never meet
        /// null; OnInitializedAsync replaces it with the deserialized session detail.
        /// </summary>
        ModeloCrearPoliza modelo = new ModeloCrearPoliza();

        [Inject] private Logs _creaLog { get; set; }
        [Inject] IJSRuntime _js { get; set; }
        [Inject] private ICrearPoliza _creaPoliza { get; set; }
        [Inject] private NavigationManager _navManager { get; set; }
        [Parameter, SupplyParameterFromQuery] public string? buyerEmail { get; set; }
        [Inject] ProtectedSessionStorage _sessionStorage { get; set; }

        /// <summary>
        /// Set only in the approved branch from modelo.IdTipoPlan, and it picks which plan image is
        /// rendered.
        /// </summary>
        private Int32 IdTipoProducto;
        /// <summary>
        /// Stays 0 unless a policy was created or found; 0 is the signal that sends the user to the
        /// error page.
        /// </summary>
        private Int32 IdPolizaCreada;
       

        /// <summary>
        /// True until initialization confirms a policy, so the page shows only the loading image
        /// while the awaits in OnInitializedAsync are pending.
        /// </summary>
        private bool Cargando = true;
        private Boolean CargandoPDF = false;
        /// <summary>
        /// Copied out of session storage before the entries are deleted, because
        /// DescargarPDFCobertura needs the token after that deletion.
        /// </summary>
        private String TokenJWT;

        /// <summary>
        /// The render tree is built by hand with fixed sequence numbers per call site; each number
        /// must stay constant across renders for the diff to match frames, so new frames need new
        /// literal numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "cotizacion  ");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "style", "width:100%;margin:0 auto");

            if (Cargando)
            {
                builder.AddMarkupContent(4, "<div style=\"height: 65vh; display: flex; justify-content: center; align-items: center;\"><center><img class=\"mt-2\" src=\"/assets/images/loading-orange.gif\" style=\"width:50%\"></center></div>");
            }
            else
            {
                builder.AddMarkupContent(5, "<br>\r\n            <br>\r\n            ");
                builder.AddMarkupContent(6, "<center><img loading=\"lazy\" src=\"/assets/images/sucess.svg\" style=\"width:4%\">\r\n                <p class=\"mt-4\" style=\" font-size:34px;color:#FF7500\"><b>Listo!</b></p>\r\n                <p style=\" font-size:28px;color:black\">Tú y tú familia ya están asegurados</p></center>\r\n            <br>\r\n            ");

                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "mt-4");
                builder.AddAttribute(9, "style", "width:50%;margin:0 auto");

                // Asegurado principal
                builder.AddMarkupContent(10, "<center><div style=\"background-color: #FF7500;border-top-left-radius:25px;border-top-right-radius:25px\" class=\"p-0 mb-3\"><p style=\" font-size:20px;color:white\"><strong>Asegurado Principal</strong></p></div></center>\r\n                ");
                builder.OpenElement(11, "div");
                builder.AddAttribute(12, "class", "row mb-4");
                builder.AddMarkupContent(13, "<div class=\"col-sm-6 text-center\"><p style=\" font-size: 16px; color: black\"><strong>Número Identificacion:</strong></p></div>\r\n                    ");
                builder.OpenElement(14, "div");
                builder.AddAttribute(15, "class", "col-sm-6 text-center");
                builder.OpenElement(16, "p");
                builder.AddAttribute(17, "style", " font-size: 16px; color: black");
                builder.AddContent(18, modelo.NumeroDocumento);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(19, "\r\n                ");
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "row mb-3");
                builder.AddMarkupContent(22, "<div class=\"col-sm-6 text-center\"><p style=\" font-size: 16px; color: black\"><strong>Nombres y Apellidos:</strong></p></div>\r\n                    ");
                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "col-sm-6 text-center");
                builder.OpenElement(25, "p");
                builder.AddAttribute(26, "style", " font-size: 16px; color: black");
                // The displayed name comes straight from the query parameter, not from the stored
                // detail, and AddContent encodes it as text.
                builder.AddContent(27, extra3);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Plan seleccionado
                builder.AddMarkupContent(28, "\r\n                <br>\r\n                ");
                builder.AddMarkupContent(29, "<center><div style=\"background-color: #FF7500\" class=\"p-0 mb-3\"><p style=\"font-size: 20px; color: white; border-top-left-radius: 16px; border-top-right-radius: 25px \"><strong>Plan Seleccionado</strong></p></div></center>\r\n                ");
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "row mb-3 text-center");
                builder.OpenElement(32, "center");
                // Only plan ids 5 to 8 have an image; any other value leaves the centered block
                // empty.
                if (IdTipoProducto == 5)
                {
                    builder.AddMarkupContent(33, "<img src=\"/assets/images/ESENCIAL.png\" style=\"width:11%\">");
                }
                if (IdTipoProducto == 6)
                {
                    builder.AddMarkupContent(34, "<img src=\"/assets/images/plan-plus.png\" style=\"width: 11% \">");
                }
                if (IdTipoProducto == 7)
                {
                    builder.AddMarkupContent(35, "<img src=\"/assets/images/MAS.png\" style=\"width: 11% \">");
                }
                if (IdTipoProducto == 8)
                {
                    builder.AddMarkupContent(36, "<img src=\"/assets/images/TOTAL.png\" style=\"width: 11% \">");
                }
                builder.CloseElement();
                builder.CloseElement();

                // Detalle del seguro
                builder.AddMarkupContent(37, "\r\n                <br>\r\n                ");
                builder.AddMarkupContent(38, "<center><div style=\"background-color: #FF7500\" class=\"p-0 mb-3\"><p style=\"font-size: 20px; color: white; border-top-left-radius: 25px; border-top-right-radius: 25px \"><strong>Detalle de tú Seguro</strong></p></div></center>\r\n                ");
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "row mb-4");
                builder.AddMarkupContent(41, "<div class=\"col-sm-3 text-center p-3\"><p style=\" font-size: 16px; color: black\"><strong>Fecha Inicio:</strong></p></div>\r\n                    ");
                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "col-sm-3 text-center p-3");
                builder.OpenElement(44, "p");
                builder.AddAttribute(45, "style", " font-size: 16px; color: black");
                builder.AddContent(46, modelo.InicioVigencia);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(47, "\r\n                    ");
                builder.AddMarkupContent(48, "<div class=\"col-sm-3 text-center p-3\"><p style=\" font-size: 16px; color: black\"><strong>Fecha Vencimiento:</strong></p></div>\r\n                    ");
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "col-sm-3 text-center p-3");
                builder.OpenElement(51, "p");
                builder.AddAttribute(52, "style", " font-size:16px;color:black");
                builder.AddContent(53, modelo.FinVigencia);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Descarga del soporte
                builder.AddMarkupContent(54, "\r\n                <br>\r\n                <br>\r\n                ");
                builder.OpenElement(55, "div");
                builder.AddAttribute(56, "class", "row mb-4 text-right");
                builder.OpenElement(57, "button");
                builder.AddAttribute(58, "style", "background-color:#FF7500;color:white;font-size:16px;\r\n                              border: 1px solid white;border-radius:50px;margin:0 auto");
                builder.AddAttribute(59, "class", "p-2 pl-4 pr-4 w-25");
                // The lambda reads IdPolizaCreada when clicked, not when rendered, so it downloads
                // whatever id initialization stored.
                builder.AddAttribute(60, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DescargarPDFCobertura(IdPolizaCreada)));
                builder.AddMarkupContent(61, "\r\n                        Descargar Soporte de la compra\r\n                    ");
                builder.CloseElement();
                // EventCallback re-renders after the handler's first incomplete await, so this
                // spinner shows while the download request is pending.
                if (CargandoPDF)
                {
                    builder.AddMarkupContent(62, "<center><img src=\"/assets/images/loading-orange.gif\" width=\"70\">\r\n                            <span>Descargando soporte, espera por favor...</span></center>");
                }
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // Both entries must have been written by the earlier purchase step; a missing one
            // gives a null Value and leads to the error page.
            ProtectedBrowserStorageResult<string> detalleCompra = await _sessionStorage.GetAsync<string>("Detalle");
            ProtectedBrowserStorageResult<string> token = await _sessionStorage.GetAsync<string>("JWT");
            TokenJWT = token.Value;

            // Both the token and the detail are required; without either there is nothing to
            // create or display.
            if(token.Value != null && detalleCompra.Value != null)
            {
                modelo = JsonConvert.DeserializeObject<ModeloCrearPoliza>(detalleCompra.Value);
                // Only this exact pair counts as an approved payment; any other state skips
                // creation, leaves IdPolizaCreada at 0 and redirects to the error page.
                if (transactionState == "4" && lapTransactionState == "APPROVED")
                {
                    // Convert.ToInt32 turns a null referenceCode into 0 and throws on non-numeric
                    // text. TX_VALUE is parsed with the invariant culture, so "150000.00" gives
                    // 150000, and Convert.ToInt32 rounds halves to even, so "150000.50" also gives
                    // 150000.
                    ModeloCrearPoliza modeloPoliza = new ModeloCrearPoliza
                    {
                        IdCotizacion = Convert.ToInt32(referenceCode),
                        InicioVigencia = modelo.InicioVigencia,
                        FinVigencia = modelo.FinVigencia,
                        EstadoTrxPasarela = Int32.Parse(transactionState),
                        CodigoTrxPasarela = transactionId!,
                        ValorPoliza = Convert.ToInt32(decimal.Parse(TX_VALUE!, CultureInfo.InvariantCulture)),
                        NombreCompleto = extra3!,
                        CorreoElectronico = buyerEmail!,
                        IdTipoPlan = modelo.IdTipoPlan,
                        NumeroDocumento = modelo.NumeroDocumento
                    };
                    // Must be assigned before Cargando turns false so the first full render shows
                    // the right plan image.
                    IdTipoProducto = modelo.IdTipoPlan;

                    // Logs the full request model before any API call, so a failed creation still
                    // leaves a record of the gateway data.
                    _creaLog.GenerarLog("Se recibieron los datos de pago de PAY U (FLUJO-1) se procede a validar que no este creada la poliza, sino generar la poliza "
                        + Environment.NewLine + JsonConvert.SerializeObject(modeloPoliza) + Environment.NewLine +
                        "---------------------------------------------------------------------------------------", "LogRecepcionDatosPagoPayU_Fujo1");

                    // con el campo IdCotizacion(referenceCode) verificamos si ya se creo la poliza o no. 
                    String? polizaExistente = await _creaPoliza.ValidaExistenciaPolizaExequias(modeloPoliza.IdCotizacion.ToString());
                    // A null answer means no policy exists for the quote; anything else is treated
                    // as the existing policy id, so a repeated redirect reuses that policy instead
                    // of creating a second one.
                    if (polizaExistente == null)
                    {
                        // The stored JWT authorizes the creation call, and the returned
                        // IdPolizaExequias becomes the id used for the PDF download.
                        RespuestaPoliza respuestaPoliza = await _creaPoliza.CrearNuevaPoliza(modeloPoliza, token.Value!);
                        IdPolizaCreada = respuestaPoliza.IdPolizaExequias;
                    }
                    else
                    {
                        // Throws if the returned text is not numeric.
                        IdPolizaCreada = Convert.ToInt32(polizaExistente);
                    }
                }
                // Sin póliza creada (pago no aprobado, o el API no la creó) no hay compra que confirmar
                if (IdPolizaCreada == 0)
                {
                    // Navigation happens while Cargando is still true, so the summary is never
                    // rendered without a policy.
                    _navManager.NavigateTo("/exepcion/mensaje-de-error", false, false);
                }
                else
                {
                    Cargando = false;
                }
            }
            else
            {
                _navManager.NavigateTo("/exepcion/mensaje-de-error", false, false);
            }
                       
            // Runs on every path, including after a redirect, so the purchase detail and token can
            // be used only once per visit.
            await _sessionStorage.DeleteAsync("Detalle");
            await _sessionStorage.DeleteAsync("JWT");            
        }

        /// <summary>
        /// The PDF text returned by the API is passed to JavaScript, which performs the actual
        /// download; a null answer shows an error notification instead.
        /// </summary>
        public async Task DescargarPDFCobertura(Int32 idPolizaCobertura)
        {
            // The flag must be set before the await so the spinner appears during the request.
            CargandoPDF = true;
            String? respuesta = await _creaPoliza.DescargarPDFporIdPoliza(idPolizaCobertura.ToString(), TokenJWT);
            if(respuesta == null)
            {
                await _js.InvokeVoidAsync("NotificacionMensajeError", "Error en la descarga", "Ha ocurrido un error descargando el PDF, intenta nuevamente.");
            }
            else
            {
                await _js.InvokeVoidAsync("DescargarCoberturas", respuesta);
            }      
            // Cleared after either outcome, and the event's final re-render hides the spinner.
            CargandoPDF = false;
        }
    }
}
