/*
 * Page logic for registering the people and pets on a stored quote and then handing the buyer off
 * to an external payment gateway. OnInitializedAsync reads the quote id, token and serialized
 * quote from protected session storage, loads the basic parameters, and fills the gateway fields
 * and a one-year policy model. The child forms then call ActualizarDatosAguradoPrincipal,
 * ActualizaIntegrantesGrupo and ActualizaMascotas, which all add to the shared asegurados model
 * and switch the check-image flags. GuardarDetalleCotizacion asks for two confirmations, sends
 * asegurados to the save service and, on success, clears the quote keys from session and has a
 * script submit the payment form. ActualizarDatosAguradoPrincipal dereferences parametros, so it
 * relies on the page having initialized with valid session data first.
 */
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using Modelos;
using Modelos.Cotizacion;
using Modelos.PayU;
using Modelos.RegistroIntegrantes;
using Newtonsoft.Json;
using Radzen.Blazor;
using RepositorioApis.Exequias.InicializarAplicacion.Interfaces;
using RepositorioApis.Exequias.ProcesarDatos;
using LogsAplicacion;
using JalmeRex.Web.Shared.ModalComparativo;
using Radzen;

namespace JalmeRex.Web.Pages.RegistroIntegrantes
{

    [Route("/registro-intengrantes/registrar-informacion")]
    public partial class RegistarIntegrantes
    {
        [Inject] DialogService DialogService { get; set; }
        /// <summary>
        /// Writes the payment hand-off entries and caught exceptions, both under the log name
        /// "LogEnvioDatosPayU".
        /// </summary>
        [Inject] Logs _creaLog { get; set; }

        /// <summary>
        /// Source of the gateway settings read key by key in OnInitializedAsync; a missing key
        /// leaves that field null.
        /// </summary>
        [Inject]
        IConfiguration configuration { get; set; }


        /// <summary>
        /// Receives the collected asegurados plus the token; its CodigoRespuesta decides whether
        /// the payment hand-off happens.
        /// </summary>
        [Inject]
        private IGuardarAsegurados _procesarDatos { get; set; }

        [Inject]
        NavigationManager _navManager { get; set; }

        [Inject]
        IJSRuntime _js { get; set; }

        /// <summary>
        /// Holds the keys "IdCotizacion", "JWT" and "Parametros", which this page reads, and
        /// "Detalle", which it writes; after a successful save the first and third are deleted.
        /// </summary>
        [Inject]
        private ProtectedSessionStorage _sessionStorage { get; set; }
        /// <summary>
        /// The single aggregate that every update method mutates and that GuardarDetalleCotizacion
        /// sends; the main insured is stored both as AseguradoPrincipal and as an entry in
        /// PersonasAseguradas.
        /// </summary>
        IntegrantesAsegurados asegurados = new();

        [Inject]
        private IObtenerParametros _obtenerParametros { get; set; }

        /// <summary>
        /// Variables de carga
        /// </summary>
        private RespuestaObtenerParametros? parametros;

        /// <summary>
        /// Variables del modelo de la cotización
        /// </summary>
        Modelos.Cotizacion.Cotizacion modeloCotizacion = new Modelos.Cotizacion.Cotizacion();

        /// <summary>
        /// The quote as read from session during initialization; it supplies the amount, plan,
        /// group and birth date. It is nullable because deserialization can return null.
        /// </summary>
        Modelos.Cotizacion.Cotizacion? registroAsegurados = new Modelos.Cotizacion.Cotizacion();
        /// <summary>
        /// Gateway fields: set from configuration and the quote in OnInitializedAsync; buyerEmail
        /// and extra3 are set later from the main insured.
        /// </summary>
        public ParametrosPayU ParametrosPayU = new ParametrosPayU();
        /// <summary>
        /// Saved as JSON under "Detalle" twice: once at initialization and again right before the
        /// payment hand-off, when NumeroDocumento has also been filled.
        /// </summary>
        Modelos.Poliza.ModeloCrearPoliza modeloPoliza = new Modelos.Poliza.ModeloCrearPoliza();

        /// <summary>
        /// Listado de parentesco
        /// </summary>
        private IEnumerable<Parentesco>? ListadoParentescosAdicionales;
        /// <summary>
        /// Same source list as the additional relationships, but with EsAdicional 0 instead of 1.
        /// </summary>
        private IEnumerable<Parentesco>? ListadoParentescosPlan;

        /// <summary>
        /// Variable habilita y deshabilita los tipos de asegurados
        /// </summary>
        private int TipoFormulario = 1;

        /// <summary>
        /// Variable que activa y desactivar el boton de pago, evita que se
        /// envie dos veces la informacion
        /// </summary>
        private bool DeshabilitaBoton = false;

        /// <summary>
        /// Variable que habilita la visibilidad del check del boton asegurados
        /// menores 40 años
        /// </summary>
        bool ActivaImagenMenores40 = false;
        /// <summary>
        /// These image flags are set and cleared by ActualizaIntegrantesGrupo and
        /// ActualizaMascotas, and are cleared only by the ValidaExistencia methods.
        /// </summary>
        bool ActivaImagen41y60 = false;
        bool ActivaImagen61y70 = false;
        bool Mascotas = false;
        /// <summary>
        /// Set by ContinuarRegistro and cleared by VolverAtras.
        /// </summary>
        private bool VerResumenPago = false;

        /// <summary>
        /// Runs once when the page loads; every later step assumes this run found all three session
        /// values.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {

            // A missing key gives a default Value (0 for the int, null for the strings), which the
            // check below treats as invalid.
            var idCotizacion = await _sessionStorage.GetAsync<int>("IdCotizacion");
            var token = await _sessionStorage.GetAsync<string>("JWT");
            var detalleCotizacion = await _sessionStorage.GetAsync<string>("Parametros");

            // The quote id must be positive and both strings present; otherwise the page leaves
            // for the error route and parametros stays null.
            if (token.Value != null && idCotizacion.Value > 0 && detalleCotizacion.Value != null)
            {
                // parametros feeds the relationship and document-type lookups in
                // ActualizarDatosAguradoPrincipal.
                parametros = await _obtenerParametros.ObtenerParametrosIniciales(token.Value);
                registroAsegurados = JsonConvert.DeserializeObject<Modelos.Cotizacion.Cotizacion>(detalleCotizacion.Value);
                ParametrosPayU.merchantId = configuration.GetValue<string>("Wompi:merchantId");
                ParametrosPayU.accountId = configuration.GetValue<string>("Wompi:accountId");
                ParametrosPayU.description = configuration.GetValue<string>("Wompi:description");
                ParametrosPayU.tax = configuration.GetValue<string>("Wompi:tax");
                ParametrosPayU.taxReturnBase = configuration.GetValue<string>("Wompi:taxReturnBase");
                ParametrosPayU.currency = configuration.GetValue<string>("Wompi:currency");
                ParametrosPayU.test = configuration.GetValue<string>("Wompi:test");
                ParametrosPayU.lng = configuration.GetValue<string>("Wompi:lng");
                ParametrosPayU.responseUrl = configuration.GetValue<string>("Wompi:responseUrl");
                ParametrosPayU.confirmationUrl = configuration.GetValue<string>("Wompi:confirmationUrl");
                ParametrosPayU.publicKey = configuration.GetValue<string>("Wompi:llave_publica");
                // The gateway reference is the quote id as text, so quote 1234 becomes "1234".
                ParametrosPayU.referenceCode = idCotizacion.Value.ToString();
                // The amount is the quote total converted to double and formatted with the
                // invariant culture, with a point for decimals as the gateway reads it.
                ParametrosPayU.amount = Convert.ToDouble(registroAsegurados.ValorSeguro).ToString(CultureInfo.InvariantCulture);
                ParametrosPayU.urlProcesaPayU = configuration.GetValue<string>("Wompi:urlAmbiente");
                // These two dates use the current culture's format, unlike the amount above. They
                // span the same 365 days as the policy validity below.
                ParametrosPayU.extra1 = DateTime.Now.ToString();
                ParametrosPayU.extra2 = DateTime.Now.AddDays(365).ToString();
                // Validity is a fixed 365 days, not a calendar year, so a span that crosses a
                // February 29 ends one day before the anniversary.
                modeloPoliza.InicioVigencia = DateTime.Now;
                modeloPoliza.FinVigencia = DateTime.Now.AddDays(365);
                modeloPoliza.IdCotizacion = idCotizacion.Value;
                modeloPoliza.IdTipoPlan = registroAsegurados.IdTipoPlan;
                // Plan, group and birth date are copied into page fields from the deserialized
                // quote.
                TipoPlan = registroAsegurados.IdTipoPlan;
                IdGrupo = registroAsegurados.IdGrupo;
                FechaNacimientoCotizacion = registroAsegurados.FechaNacimiento;
                // This first "Detalle" copy has no NumeroDocumento yet; GuardarDetalleCotizacion
                // overwrites it.
                await _sessionStorage.SetAsync("Detalle", JsonConvert.SerializeObject(modeloPoliza));
            }
            else
            {
                _navManager.NavigateTo("/exepcion/mensaje-de-error", false, false);
            }
            // Requests a full garbage collection on both branches.
            GC.Collect();
        }

        /// <summary>
        /// Imports the jQuery scripts as modules only on the first render; the returned module
        /// references are not kept.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await _js.InvokeAsync<IJSObjectReference>("import", "/assets/js/jquery.min.js");
                await _js.InvokeAsync<IJSObjectReference>("import", "/assets/js/jquery-confirm.min.js");
            }
        }

        /// <summary>
        /// Receives the main insured from its form. It rereads "Parametros" from session rather
        /// than using registroAsegurados, and adds a new list entry on every call, with no lookup
        /// by document number.
        /// </summary>
        public async Task ActualizarDatosAguradoPrincipal(AseguradoPrincipal aseguradoPrincipal)
        {
            var detalleCotizacion = await _sessionStorage.GetAsync<string>("Parametros");
            if (detalleCotizacion.Value != null)
            {
                modeloCotizacion = JsonConvert.DeserializeObject<Modelos.Cotizacion.Cotizacion>(detalleCotizacion.Value);
                // The member limit depends on the group: group 1 gives 5, group 2 gives 10, and
                // any other group gives 5.
                if (modeloCotizacion.IdGrupo == 1 || modeloCotizacion.IdGrupo == 2)
                {
                    TotalIntegrantesRegistrar = 5;
                    if (modeloCotizacion.IdGrupo == 2)
                    {
                        TotalIntegrantesRegistrar = 10;
                    }
                    // Groups 1 and 2 take relationships not tied to a group (IdGrupoExequial 0).
                    // Relationship 25 is left out of every list because it is
                    // the one given to the main insured below.
                    ListadoParentescosAdicionales = parametros.ParametrosBasicos.Parentesco.Where(x => x.IdGrupoExequial == 0 && x.EsAdicional == 1 && x.IdParentesco != 25).ToList();
                    ListadoParentescosPlan = parametros.ParametrosBasicos.Parentesco.Where(x => x.IdGrupoExequial == 0 && x.EsAdicional == 0 && x.IdParentesco != 25).ToList();
                }
                else
                {
                    // Groups other than 1 and 2 take only the relationships whose IdGrupoExequial
                    // equals their group id, still leaving out 25.
                    ListadoParentescosAdicionales = parametros.ParametrosBasicos.Parentesco.Where(x => x.IdGrupoExequial == modeloCotizacion.IdGrupo && x.EsAdicional == 1 && x.IdParentesco != 25).ToList();
                    ListadoParentescosPlan = parametros.ParametrosBasicos.Parentesco.Where(x => x.IdGrupoExequial == modeloCotizacion.IdGrupo && x.EsAdicional == 0 && x.IdParentesco != 25).ToList();
                    TotalIntegrantesRegistrar = 5;
                }
                // The principal flag is set on the incoming object and again on the list copy
                // built below.
                aseguradoPrincipal.EsAseguradoPrincipal = true;
                asegurados.AseguradoPrincipal = aseguradoPrincipal;
                var datos = asegurados.PersonasAseguradas;
                // The document-type abbreviation comes from the first matching TipoDocumento; if
                // there is no match, FirstOrDefault gives null and reading Sigla throws.
                // IdTipoAseguradoAdicional 5 is outside 1 to 3, so this entry never turns on any
                // of the age-range images.
                datos.Add(new PersonaAsegurada
                {
                    NombreTipoDoc = parametros.ParametrosBasicos.TipoDocumento.Where(x => x.IdTipoDocumento == aseguradoPrincipal.IdTipoIdentificacion).FirstOrDefault().Sigla,
                    IdTipoIdentificacion = aseguradoPrincipal.IdTipoIdentificacion,
                    NumeroIdentificacion = aseguradoPrincipal.NumeroIdentificacion,
                    Nombre = aseguradoPrincipal.Nombre,
                    Apellido = aseguradoPrincipal.Apellido,
                    Email = aseguradoPrincipal.Email,
                    FechaNacimiento = aseguradoPrincipal.FechaNacimiento,
                    Ciudad = aseguradoPrincipal.Ciudad,
                    Direccion = aseguradoPrincipal.Direccion,
                    Celular = aseguradoPrincipal.Celular,
                    EsAseguradoPrincipal = true,
                    IdTipoAsegurado = 4,
                    IdTipoAseguradoAdicional = 5,
                    Idparentesco = 25
                });
                // The policy document number and the gateway buyer fields come from the main
                // insured; extra3 is Nombre and Apellido joined by one space.
                modeloPoliza.NumeroDocumento = aseguradoPrincipal.NumeroIdentificacion;
                ParametrosPayU.buyerEmail = aseguradoPrincipal.Email;
                ParametrosPayU.extra3 = aseguradoPrincipal.Nombre + " " + aseguradoPrincipal.Apellido;
            }
            else
            {
                // Without the stored quote, the form data is discarded and the page moves to the
                // error route.
                _navManager.NavigateTo("/exepcion/mensaje-de-error", false, false);
            }
            GC.Collect();
        }

        /// <summary>
        /// Evalua los registros de los menores de 40 años
        /// </summary>
        /// <param name="estaDeshabiliado"></param>
        private void ValidaExistenciaRegistros40(bool estaDeshabiliado)
        {
            // The flag is cleared only when the form reports it as disabled; a false argument
            // leaves it as it was. The next three methods follow the same rule.
            if (estaDeshabiliado == true)
            {
                ActivaImagenMenores40 = false;
            }
        }

        /// <summary>
        /// Evalua los registros de los personas entre 41 y 60 años
        /// </summary>
        /// <param name="estaDeshabiliado"></param>
        private void ValidaExistenciaRegistros41Y60(bool estaDeshabiliado)
        {
            // Same rule, for the 41 to 60 image.
            if (estaDeshabiliado == true)
            {
                ActivaImagen41y60 = false;
            }
        }

        /// <summary>
        /// Evalua los registros de los personas entre 61 y 70 años
        /// </summary>
        /// <param name="estaDeshabiliado"></param>
        private void ValidaExistenciaRegistros61Y70(bool estaDeshabiliado)
        {
            // Same rule, for the 61 to 70 image.
            if (estaDeshabiliado == true)
            {
                ActivaImagen61y70 = false;
            }
        }

        /// <summary>
        /// Evalua los registros de la mascotas
        /// </summary>
        /// <param name="estaDeshabiliado"></param>
        private void ValidaExistenciaMascotas(bool estaDeshabiliado)
        {
            // Same rule, for the pet image.
            if (estaDeshabiliado == true)
            {
                Mascotas = false;
            }
        }

        /// <summary>
        /// Actualiza las imagenes de los asegurados que fueron registrados en los componentes
        /// </summary>
        /// <param name="args"></param>
        public void ActualizaIntegrantesGrupo(PersonaAsegurada args)
        {
            // Members are matched by NumeroIdentificacion: a new number is appended, and a known
            // one replaces the entry in place, keeping its position. A member with the main
            // insured's number would replace the main insured's list entry.
            var existPersona = asegurados.PersonasAseguradas.Exists(per => per.NumeroIdentificacion == args.NumeroIdentificacion);
            if (existPersona == false)
            {
                asegurados.PersonasAseguradas.Add(args);
            }
            else
            {
                var index = asegurados.PersonasAseguradas.FindIndex(x => x.NumeroIdentificacion == args.NumeroIdentificacion);
                asegurados.PersonasAseguradas[index] = args;
            }
            // The flags are recomputed from the whole list on each call, so editing a member can
            // clear one. Example: the only type 1 member is changed to type 2; the type 1 count
            // becomes 0 (image off) and the type 2 count becomes 1 (image on).
            int menores40 = asegurados.PersonasAseguradas.Where(x => x.IdTipoAseguradoAdicional == 1).Count();
            if (menores40 > 0)
            {
                ActivaImagenMenores40 = true;
            }
            else
            {
                ActivaImagenMenores40 = false;
            }

            int entre41y60 = asegurados.PersonasAseguradas.Where(x => x.IdTipoAseguradoAdicional == 2).Count();
            if (entre41y60 > 0)
            {
                ActivaImagen41y60 = true;
            }
            else
            {
                ActivaImagen41y60 = false;
            }

            int entre61y70 = asegurados.PersonasAseguradas.Where(x => x.IdTipoAseguradoAdicional == 3).Count();
            if (entre61y70 > 0)
            {
                ActivaImagen61y70 = true;
            }
            else
            {
                ActivaImagen61y70 = false;
            }
        }

        /// <summary>
        /// Valida la existencia de registros de mascotas
        /// </summary>
        /// <param name="args"></param>
        public void ActualizaMascotas(MascotaAsegurada args)
        {
            // Pets are matched by IdRegistroMascota, with the same append-or-replace rule as
            // people.
            var existeMascota = asegurados.MascotasAseguradas.Exists(per => per.IdRegistroMascota == args.IdRegistroMascota);
            if (existeMascota == false)
            {
                asegurados.MascotasAseguradas.Add(args);
            }
            else
            {
                var index = asegurados.MascotasAseguradas.FindIndex(x => x.IdRegistroMascota == args.IdRegistroMascota);
                asegurados.MascotasAseguradas[index] = args;
            }
            // This method never removes pets, so once the count is above zero the flag stays true
            // here; only ValidaExistenciaMascotas clears it.
            int totalMascotas = asegurados.MascotasAseguradas.Count();
            if (totalMascotas > 0)
            {
                Mascotas = true;
            }
            else
            {
                Mascotas = false;
            }
        }

        /// <summary>
        /// Metodo que redirige al usuario al menú principal
        /// </summary>
        /// <returns></returns>
        private async Task VolverMenuCotizacion()
        {
            // ConfirmarAccion is a script function that returns the user's choice; the message
            // text contains HTML line breaks.
            var confirmaVolver = await _js.InvokeAsync<bool>("ConfirmarAccion",
                "¿Deseas volver al menú de cotización?",
                "Tienes una cotización activa en estos momentos, al volver atrás no podrás continuar con la cotización actual. <br />¿Deseas continuar?");
            // Only a confirmed choice leaves for the root route; cancelling keeps the page and all
            // its entered data.
            if (confirmaVolver)
            {
                _navManager.NavigateTo("/", false, false);
            }
        }

        /// <summary>
        /// Continuar el proceso
        /// </summary>
        /// <returns></returns>
        private async Task ContinuarRegistro()
        {
            // Switches the view to the payment summary; it performs no checks or storage calls.
            VerResumenPago = true;
        }

        /// <summary>
        /// Retornar a la pantalla inicial
        /// </summary>
        private void VolverAtras()
        {
            VerResumenPago = false;
        }

        /// <summary>
        /// Permite guardar los datos ingresados por pantalla
        /// </summary>
        /// <returns></returns>
        private async Task GuardarDetalleCotizacion()
        {
            // First confirmation; declining ends the method with nothing saved and no garbage
            // collection.
            var accion = await _js.InvokeAsync<bool>("ConfirmarAccion",
                 "¿Deseas proceder con la compra?",
                 "Al ser redireccionado a la pasarela de pago no será posible retroceder para editar la información, te invitamos cordialmente a revisar la información registrada y a realizar los cambios correspondientes. <br /><br />Una vez estes seguro, te invitamos a continuar para obtener los beneficios que tú y tú grupo asegurado se merecen.");
            if (accion)
            {
                try
                {
                    // Second step: the help dialog's result is dynamic. Any value that is not a
                    // boolean makes the dynamic check below throw, and the catch then only logs,
                    // because the loading flag is still false.
                    var res = await this.DialogService.OpenAsync<AyudaPago>("", new Dictionary<string, object>() { { "id", string.Empty } },
                    new DialogOptions() { Width = "900px", Height = "630px", Style = "margin:0 auto", Resizable = false, Draggable = false });
                    if (res)
                    {
                        // The spinner and the disabled button are rendered before the awaited
                        // calls, so a second click cannot start another save.
                        CargandoCotizacion = true;
                        DeshabilitaBoton = true;
                        StateHasChanged();
                        var token = await _sessionStorage.GetAsync<string>("JWT");
                        var idCotizacion = await _sessionStorage.GetAsync<int>("IdCotizacion");
                        // The token and quote id are read again, because they may have been
                        // removed from session since initialization.
                        if (token.Value != null && idCotizacion.Value > 0)
                        {
                            // The quote id is attached to the aggregate only at save time.
                            asegurados.IdCotizacion = idCotizacion.Value;
                            var result = await _procesarDatos.GuardarDetalleCotizacion(asegurados, token.Value);
                            // Only the response code "0000" counts as success; any other code
                            // keeps the page editable.
                            if (result.CodigoRespuesta == "0000")
                            {
                                // With these keys removed, reopening this page fails the
                                // initialization check and goes to the error route.
                                await _sessionStorage.DeleteAsync("IdCotizacion");
                                await _sessionStorage.DeleteAsync("Parametros");
                                // Logs the quote id and the full serialized member set before the
                                // hand-off.
                                _creaLog.GenerarLog(Environment.NewLine + "Clase: RegistrarIntegrantes " + Environment.NewLine + "Metodo: GuardarDetalleCotizacion" + Environment.NewLine + "Se ha realizado la solicitud e ingreso a Pay U con los siguientes datos:" + Environment.NewLine +
                            "Id de Cotizacion: " + idCotizacion.Value.ToString() + Environment.NewLine + "Datos Integrantes: " + Environment.NewLine + JsonConvert.SerializeObject(asegurados) +
                            Environment.NewLine + "---------------------------------------------------------------------------------------", "LogEnvioDatosPayU");
                                // Rewrites "Detalle" so the stored policy model now includes
                                // NumeroDocumento.
                                await _sessionStorage.SetAsync("Detalle", JsonConvert.SerializeObject(modeloPoliza));
                                // The script submits the form named frmDatoPago. Both flags stay
                                // true here, so the button remains disabled during the hand-off.
                                await _js.InvokeVoidAsync("ProcesarPagoPasarela", "frmDatoPago");
                            }
                            else
                            {
                                // On a rejected save the buyer is told, and the button and spinner
                                // are reset so the save can be retried.
                                await _js.InvokeVoidAsync("NotificacionMensajeError",
                                    "Ha ocurrido un error",
                                    "Lo sentimos no ha sido posible realizar el registro los asegurados.<br /> Por favor vuelve a intentar nuevamene.");
                                CargandoCotizacion = false;
                                DeshabilitaBoton = false;
                            }
                        }
                        else
                        {
                            // If session data is missing here, the page leaves for the error route
                            // with the loading flags still set.
                            _navManager.NavigateTo("/exepcion/mensaje-de-error", false, false);
                        }
                    }
                }
                catch (Exception ex)
                {

                    // Any exception from the dialog, storage, save service or script calls ends up
                    // here and is logged with its stack.
                    _creaLog.GenerarLog(Environment.NewLine + "Clase: RegistrarIntegrantes " + Environment.NewLine
                                                          + "Metodo: GuardarDetalleCotizacion" + Environment.NewLine + ex.ToString() +
                                                          Environment.NewLine + "---------------------------------------------------------------------------------------", "LogEnvioDatosPayU");
                    // A failure after the spinner was shown gives the pay button back and tells the
                    // buyer, as a rejected save does.
                    if (CargandoCotizacion)
                    {
                        CargandoCotizacion = false;
                        DeshabilitaBoton = false;
                        await _js.InvokeVoidAsync("NotificacionMensajeError",
                            "Ha ocurrido un error",
                            "Lo sentimos no ha sido posible realizar el registro los asegurados.<br /> Por favor vuelve a intentar nuevamene.");
                    }
                }
                // Runs after both success and failure once the purchase has been confirmed.
                GC.Collect();
            }
        }

        #region "Formularios a mostrar"
        /// <summary>
        /// Passes the clicked row id to the script function SeleccionarFila.
        /// </summary>
        private async Task SeleccionarFilas(string idFila)
        {
            await _js.InvokeVoidAsync("SeleccionarFila", idFila);
        }

        /// <summary>
        /// Metodo que permite mostrar el componente de registro asegurado principal
        /// </summary>
        private async Task RegistroGrupoExequial(string id)
        {
            // TipoFormulario picks the visible form: 1 main group, 2 under 40, 3 from 41 to 60, 4
            // from 61 to 70, 5 pets. It is set before the row is highlighted.
            TipoFormulario = 1;
            await SeleccionarFilas(id);
        }

        /// <summary>
        /// Metodo que permite mostrar el componente de registro asegurado menores de 40 años
        /// </summary>
        private async Task RegistroMenores40(string id)
        {
            // Value 2 shows the under-40 form.
            TipoFormulario = 2;
            await SeleccionarFilas(id);
        }

        /// <summary>
        /// Metodo que permite mostrar el componente de registro asegurado mayores de 41 y menores de 60 años
        /// </summary>
        private async Task RegistroMayores41y60(string id)
        {
            // Value 3 shows the 41 to 60 form.
            TipoFormulario = 3;
            await SeleccionarFilas(id);
        }

        /// <summary>
        /// Metodo que permite mostrar el componente de registro asegurado mayores de 61 y menores de 70 años
        /// </summary>
        private async Task RegistroMayores61y70(string id)
        {
            // Value 4 shows the 61 to 70 form.
            TipoFormulario = 4;
            await SeleccionarFilas(id);
        }

        /// <summary>
        /// Metodo que permite mostrar el componente de registro de mascotas
        /// </summary>
        private async Task RegistroMascotas(string id)
        {
            // Value 5 shows the pet form.
            TipoFormulario = 5;
            await SeleccionarFilas(id);
        }
        #endregion

        #region "Variables de uso"
        /// <summary>
        /// Variable que indica que se esta procesando el pago
        /// </summary>
        private bool CargandoCotizacion;

        /// <summary>
        /// Variable total de integrantes a registro contratantes
        /// </summary>
        private int TotalIntegrantesRegistrar;

        /// <summary>
        /// Variable que guarda el id del grupo a consultar (1 y 2)
        /// </summary>
        private int IdGrupo = 0;

        /// <summary>
        /// Variable que almacena el tipo de plan
        /// </summary>
        private int TipoPlan = 0;

        /// <summary>
        /// Variable para validar la fecha de nacimiento de la cotizacion
        /// </summary>
        private DateTime? FechaNacimientoCotizacion;
        #endregion
    }
}
