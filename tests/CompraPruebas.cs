/*
 * End-to-end purchase tests that run the registration and confirmation pages against the
 * in-process simulated API. Pagar takes a fresh quote through registration, the summary and the
 * payment help dialog; the decline test then posts the page's hidden form to the simulated gateway
 * and follows its answer back. Volver simulates the gateway's return by logging in, writing
 * Detalle to the session and navigating with an approved query string before rendering the
 * confirmation. Assertions read the request paths in SolicitudesApi, the log files in CarpetaLogs
 * and the JS interop calls the pages make.
 */
using Bunit;
using JalmeRex.Web.Pages.ConfirmacionPago;
using JalmeRex.Web.Pages.RegistroIntegrantes;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.TestHost;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.JSInterop;
using Modelos.Poliza;
using Newtonsoft.Json;
using Radzen.Blazor;
using Xunit;

namespace JalmeRex.Pruebas
{
    public class CompraPruebas : PruebasRegistro
    {
        /// <summary>
        /// Registra al asegurado principal, pasa al resumen y oprime el botón de pago; responde
        /// sí a ConfirmarAccion y "Continuar con el pago" en AyudaPago; centavos se suman al total cotizado
        /// </summary>
        private async Task<IRenderedComponent<RegistarIntegrantes>> Pagar(Func<Task>? antesDePagar = null, decimal centavos = 0)
        {
            // With zero additionals and zero pets only the group premium is left, so the amount
            // sent to the gateway is that premium plus centavos; the decline test passes 0.5 and
            // expects 240000.50.
            var pagina = await AbrirRegistro(menores40: 0, entre41y60: 0, mascotas: 0, centavos: centavos);
            // The dialog host is rendered before the page opens the payment help dialog, so that
            // the dialog's button exists when the test looks for it.
            var dialogos = Render<RadzenDialog>();
            RegistrarPrincipal(pagina, FechaCotizada);
            pagina.FindAll("button").Single(b => b.TextContent.Contains("Continuar con la compra")).Click();
            // Registered after the summary step and before the payment click, which is the step
            // where the page asks for confirmation.
            JSInterop.Setup<bool>("ConfirmarAccion", _ => true).SetResult(true);
            if (antesDePagar != null)
            {
                // Runs while the summary is on screen, so a test can change the session just
                // before saving, as the rejected-save test does with quote 999.
                await antesDePagar();
            }

            // The click is started but not awaited here: the handler does not finish while the
            // help dialog is open, so the task is awaited only after the next line clicks the
            // dialog's button.
            var pago = pagina.Find("button:has(img[src*='pago-wompi'])").ClickAsync(new MouseEventArgs());
            dialogos.WaitForAssertion(() => dialogos.FindAll("button").Single(b => b.TextContent.Contains("Continuar con el pago")).Click());
            await pago;
            return pagina;
        }

        /// <summary>
        /// Vuelve de la pasarela a la confirmación, aprobada, con la sesión que dejó el pago (o con otro token)
        /// </summary>
        private async Task<IRenderedComponent<ConfirmacionPago>> Volver(ModeloCrearPoliza detalle, string valor = "504000.00", string? token = null)
        {
            // A fresh login puts a valid token in the session; a token argument then replaces it,
            // which is how the download test gets the API to refuse the PDF request.
            await IniciarSesion();
            if (token != null)
            {
                await Sesion.SetAsync("JWT", token);
            }
            // Detalle is the entry the payment step writes (the decline test reads it back), so
            // setting it here gives the page the state a gateway return would find.
            await Sesion.SetAsync("Detalle", JsonConvert.SerializeObject(detalle));
            // transactionState 4 with APPROVED is the approved pair, unlike the 6 and DECLINED the
            // simulated gateway always sends; referenceCode carries the quote id that the page
            // uses to find or create the policy.
            Navegacion.NavigateTo(QueryHelpers.AddQueryString("http://localhost/confirmacion/confirmacion-de-pago", new Dictionary<string, string?>
            {
                ["referenceCode"] = detalle.IdCotizacion.ToString(), ["transactionState"] = "4", ["lapTransactionState"] = "APPROVED",
                ["TX_VALUE"] = valor, ["transactionId"] = "trx-1", ["extra3"] = "Ana Pérez", ["buyerEmail"] = "ana@correo.co"
            }));
            var confirmacion = Render<ConfirmacionPago>();
            // Policy creation finishes asynchronously, so the test waits until the download
            // button's text appears before returning.
            confirmacion.WaitForAssertion(() => Assert.Contains("Descargar Soporte de la compra", confirmacion.Markup));
            return confirmacion;
        }

        /// <summary>
        /// Quote 41 is never created through the API, because the simulated policy endpoints only
        /// store what they receive; IdTipoPlan 8 is what the PDF uses to look up the plan name.
        /// </summary>
        private static ModeloCrearPoliza Detalle(int idCotizacion) => new ModeloCrearPoliza
        {
            IdCotizacion = idCotizacion, IdTipoPlan = 8, NumeroDocumento = "1010",
            InicioVigencia = new DateTime(2026, 12, 14, 10, 0, 0), FinVigencia = new DateTime(2027, 12, 14, 10, 0, 0)
        };

        [Fact]
        public async Task PagarGuardaLosAseguradosYLaPasarelaDevuelveRechazadoSinPoliza()
        {
            // The handler matches only when the call is made with frmDatoPago, so the verify below
            // also checks which form was submitted.
            var procesarPago = JSInterop.SetupVoid("ProcesarPagoPasarela", "frmDatoPago");
            procesarPago.SetVoidResult();
            var pagina = await Pagar(centavos: 0.5m);

            procesarPago.VerifyInvoke("ProcesarPagoPasarela");
            Assert.Contains("/api/asegurados", SolicitudesApi);
            // Both the save request and the log entry must exist once Pagar returns, so the
            // insured are saved before the page leaves for the gateway.
            Assert.Contains("Id de Cotizacion: " + IdCotizacion, File.ReadAllText(Path.Combine(CarpetaLogs, "LogEnvioDatosPayU.txt")));
            Assert.Equal("1010", JsonConvert.DeserializeObject<ModeloCrearPoliza>((await Sesion.GetAsync<string>("Detalle")).Value!)!.NumeroDocumento);
            var formulario = pagina.Find("#frmDatoPago");
            Assert.Equal("http://localhost/pasarela/pago", formulario.GetAttribute("action"));
            // Each hidden input becomes a form field with the same name, so the post below sends
            // the field names the simulated gateway reads.
            var campos = formulario.QuerySelectorAll("input[type=hidden]").ToDictionary(i => i.GetAttribute("name")!, i => i.GetAttribute("value") ?? "");

            // Location is read from this first response, so the test relies on this client not
            // following the redirect.
            var respuesta = await Api.GetTestServer().CreateClient().PostAsync("/pasarela/pago", new FormUrlEncodedContent(campos));
            var retorno = respuesta.Headers.Location!.ToString();
            var consulta = QueryHelpers.ParseQuery(new Uri(retorno).Query);
            Assert.StartsWith("http://localhost/confirmacion/confirmacion-de-pago?", retorno);
            // TX_VALUE 240000.50 is the quoted total plus the 0.5 cents, formatted by the gateway
            // with two decimals; extra3 must carry the buyer name that the page put in the form.
            Assert.Equal(("6", "DECLINED", "240000.50", IdCotizacion.ToString(), "Ana Pérez"),
                (consulta["transactionState"].ToString(), consulta["lapTransactionState"].ToString(), consulta["TX_VALUE"].ToString(), consulta["referenceCode"].ToString(), consulta["extra3"].ToString()));

            Navegacion.NavigateTo(retorno);
            var confirmacion = Render<ConfirmacionPago>();
            // A declined state sends the confirmation page to the error page and no policy is
            // created, so no /api/polizas request may appear.
            confirmacion.WaitForAssertion(() => Assert.Equal("http://localhost/exepcion/mensaje-de-error", Navegacion.Uri));
            Assert.DoesNotContain("Listo!", confirmacion.Markup);
            Assert.DoesNotContain(SolicitudesApi, s => s.StartsWith("/api/polizas"));
        }

        [Fact]
        public async Task UnGuardadoRechazadoAvisaYDevuelveElBoton()
        {
            var aviso = JSInterop.SetupVoid("NotificacionMensajeError", _ => true);
            aviso.SetVoidResult();
            var pagina = await Pagar(antesDePagar: () => Sesion.SetAsync("IdCotizacion", 999).AsTask());

            aviso.VerifyInvoke("NotificacionMensajeError");
            Assert.Empty(JSInterop.Invocations["ProcesarPagoPasarela"]);
            Assert.NotNull(pagina.Find("button:has(img[src*='pago-wompi'])"));
        }

        [Fact]
        public async Task UnFalloTrasGuardarAvisaYDevuelveElBoton()
        {
            JSInterop.SetupVoid("ProcesarPagoPasarela", "frmDatoPago").SetException(new JSException("ProcesarPagoPasarela no está definida"));
            var aviso = JSInterop.SetupVoid("NotificacionMensajeError", _ => true);
            aviso.SetVoidResult();
            var pagina = await Pagar();

            aviso.VerifyInvoke("NotificacionMensajeError");
            Assert.NotNull(pagina.Find("button:has(img[src*='pago-wompi'])"));
        }

        [Fact]
        public async Task LaConfirmacionAprobadaCreaLaPolizaYLaMuestra()
        {
            var confirmacion = await Volver(Detalle(41), valor: "504000.40");

            Assert.Single(SolicitudesApi, "/api/polizas");
            var log = File.ReadAllText(Path.Combine(CarpetaLogs, "LogRecepcionDatosPagoPayU_Fujo1.txt"));
            Assert.Contains("Se recibieron los datos de pago", log);
            // 504000.40 is logged as ValorPoliza 504000, so the cents in TX_VALUE do not reach the
            // policy value.
            Assert.Contains("\"ValorPoliza\":504000,", log);
            var texto = confirmacion.Find("section").TextContent;
            Assert.Contains("1010", texto);
            Assert.Contains("Ana Pérez", texto);
            // The dates are compared in the current culture's default DateTime format, so the page
            // must show them in that format.
            Assert.Contains(new DateTime(2026, 12, 14, 10, 0, 0).ToString(), texto);
            Assert.Contains(new DateTime(2027, 12, 14, 10, 0, 0).ToString(), texto);
            Assert.NotNull(confirmacion.Find("img[src='/assets/images/TOTAL.png']"));
            // Detalle is removed from the session once the policy is shown, so every return needs
            // it written again, as Volver does each time.
            Assert.False((await Sesion.GetAsync<string>("Detalle")).Success);
        }

        [Fact]
        public async Task UnSegundoRetornoConLaMismaReferenciaReusaLaPoliza()
        {
            await Volver(Detalle(41));
            // The second return finds the first policy through /api/polizas/cotizacion/41, so only
            // one POST is made while the lookup runs twice.
            await Volver(Detalle(41));

            Assert.Single(SolicitudesApi, "/api/polizas");
            Assert.Equal(2, SolicitudesApi.Count(s => s == "/api/polizas/cotizacion/41"));
        }

        [Fact]
        public async Task ElSoporteSeDescargaYConUnTokenVencidoAvisa()
        {
            var descarga = JSInterop.SetupVoid("DescargarCoberturas", _ => true);
            descarga.SetVoidResult();
            var aviso = JSInterop.SetupVoid("NotificacionMensajeError", _ => true);
            aviso.SetVoidResult();
            var aprobada = await Volver(Detalle(41));

            aprobada.Find("button").Click();
            aprobada.WaitForAssertion(() => descarga.VerifyInvoke("DescargarCoberturas"));
            // The first argument of DescargarCoberturas is the base64 string from the PDF
            // endpoint; its first four bytes must be the %PDF header.
            var pdf = Convert.FromBase64String((string)descarga.VerifyInvoke("DescargarCoberturas").Arguments[0]!);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));

            // The API never issued token-vencido, so the PDF request gets 401 and the page has to
            // show the error notification.
            var vencida = await Volver(Detalle(41), token: "token-vencido");
            vencida.Find("button").Click();
            vencida.WaitForAssertion(() => aviso.VerifyInvoke("NotificacionMensajeError"));
        }
    }
}
