/*
 * Registration-page tests. PruebasRegistro prices a quote through the quotation service against
 * the simulated API, writes the session the way the quote menu would, renders the page and fills
 * its forms field by field. The tests read rows, errors and tab marks back from the rendered
 * markup. Each test opens the page with AbrirRegistro and registers the principal before adding
 * anyone else in the family-group, age-band or pet tabs. The defaults quote plan 6, group 1, one
 * person in each of the two age fields and two pets.
 */
using AngleSharp.Dom;
using Bunit;
using JalmeRex.Web.Pages.RegistroIntegrantes;
using JalmeRex.Web.Shared.Integrantes;
using Microsoft.Extensions.DependencyInjection;
using Modelos.Cotizacion;
using Newtonsoft.Json;
using RepositorioApis.Exequias.ProcesarDatos;
using Xunit;

namespace JalmeRex.Pruebas
{
    /// <summary>
    /// Lleva una cotización hasta la página de registro y llena sus formularios como el comprador
    /// </summary>
    public abstract class PruebasRegistro : EntornoPruebas
    {
        /// <summary>
        /// The birth date sent with every quote; the principal's birth date must match it or the
        /// form rejects the entry.
        /// </summary>
        protected static readonly DateTime FechaCotizada = new DateTime(1980, 3, 15);
        /// <summary>
        /// Set by AbrirRegistro from the API response, so it holds a valid id only after that call.
        /// </summary>
        protected int IdCotizacion;

        /// <summary>
        /// Crea la cotización en el servidor simulado y la deja en sesión como el menú, y abre el registro
        /// </summary>
        protected async Task<IRenderedComponent<RegistarIntegrantes>> AbrirRegistro(int grupo = 1, int menores40 = 1, int entre41y60 = 1, int mascotas = 2, decimal centavos = 0, params int[] coberturas)
        {
            // The token from this login is what the quotation service must send to the protected
            // /api routes.
            var token = await IniciarSesion();
            // menores40 feeds PersonaMayores40 and entre41y60 feeds PersonaEntre41y60;
            // PersonaEntre61y70 is not set here.
            var cotizacion = new Cotizacion
            {
                IdTipoPlan = 6, IdGrupo = grupo, FechaNacimiento = FechaCotizada, PersonaMayores40 = menores40, PersonaEntre41y60 = entre41y60, NumMascotas = mascotas,
                CoberturasAdicional = coberturas.Select(c => new CoberturaAdicional { IdCobertura = c }).ToList()
            };
            var respuesta = (await Services.GetRequiredService<ICrearCotizacion>().Cotizar(cotizacion, token))!;
            IdCotizacion = respuesta.IdCotizacion;
            // The cents are added after the API has priced the quote, so only the session copy
            // carries them, and with it the page and the amount sent to the gateway; the API
            // returned a deep copy, so its stored quote keeps the original total.
            respuesta.Cotizacion.ValorSeguro += centavos;
            // IdCotizacion and Parametros are the session entries the page reads when it loads, so
            // both are written before Render.
            await Sesion.SetAsync("IdCotizacion", respuesta.IdCotizacion);
            await Sesion.SetAsync("Parametros", JsonConvert.SerializeObject(respuesta.Cotizacion));
            var pagina = Render<RegistarIntegrantes>();
            // The principal's form appears only after the page has read its session data, so the
            // test waits for its heading text.
            pagina.WaitForAssertion(() => Assert.Contains("Ingresa los datos del asegurado principal", pagina.Markup));
            return pagina;
        }

        private static void LlenarPersona(IRenderedComponent<RegistarIntegrantes> pagina, string numero, string nombre, DateTime nacimiento, int parentesco = 0)
        {
            // A relationship of 0 means no relationship field is set, which is how the principal
            // is filled; any other value selects the relationship before the other fields.
            if (parentesco != 0)
            {
                Elegir(pagina, "Idparentesco", parentesco);
            }
            Elegir(pagina, "IdTipoIdentificacion", 1);
            Elegir(pagina, "NumeroIdentificacion", numero);
            Elegir(pagina, "Nombre", nombre);
            Elegir(pagina, "Apellido", "Pérez");
            Elegir(pagina, "FechaNacimiento", (DateTime?)nacimiento);
        }

        protected static void RegistrarPrincipal(IRenderedComponent<RegistarIntegrantes> pagina, DateTime nacimiento, string email = "ana@correo.co")
        {
            LlenarPersona(pagina, "1010", "Ana", nacimiento);
            Elegir(pagina, "Email", email);
            Elegir(pagina, "Ciudad", "Bogotá");
            Elegir(pagina, "Direccion", "Calle 1");
            Elegir(pagina, "Celular", "3000000000");
            // The form is validated on submit: errors stay on the page, and a valid principal
            // becomes the first row.
            pagina.Find("form").Submit();
        }

        protected static void Agregar(IRenderedComponent<RegistarIntegrantes> pagina, int parentesco, string numero, string nombre, DateTime nacimiento)
        {
            LlenarPersona(pagina, numero, nombre, nacimiento, parentesco);
            pagina.Find("form").Submit();
        }

        /// <summary>
        /// Collects the Radzen validation messages and the page's own red paragraphs, trimmed and
        /// in document order, so tests can compare the whole list, for example the date error
        /// before the email error.
        /// </summary>
        protected static string[] Errores(IRenderedComponent<RegistarIntegrantes> pagina) =>
            pagina.FindAll(".rz-messages-error, p[style*='color:red']").Select(e => e.TextContent.Trim()).ToArray();

        /// <summary>
        /// The mark is the img beside the tab button with that id: cancel.svg while the tab has no
        /// member and check.svg once a member is registered, as the age-band and pet tests show.
        /// </summary>
        protected static string Marca(IRenderedComponent<RegistarIntegrantes> pagina, string enlace) =>
            pagina.Find("#" + enlace).ParentElement!.QuerySelector("img")!.GetAttribute("src")!;

        /// <summary>
        /// Filas de la tabla de la página (no las del calendario de Radzen), con sus celdas separadas por un espacio
        /// </summary>
        protected static string[] Filas(IRenderedComponent<RegistarIntegrantes> pagina, int tabla = 0) =>
            pagina.FindAll("table.table")[tabla].QuerySelectorAll("tbody tr").Select(f => string.Join(" ", f.QuerySelectorAll("td").Select(c => c.TextContent.Trim()).Where(c => c.Length > 0))).Where(f => f.Length > 0).ToArray();

    }

    public class RegistroIntegrantesPruebas : PruebasRegistro
    {
        [Fact]
        public async Task ElAseguradoPrincipalDebeTenerLaFechaCotizada()
        {
            var pagina = await AbrirRegistro();

            // A date one day off and a malformed email produce both errors at once, with the date
            // error first.
            RegistrarPrincipal(pagina, FechaCotizada.AddDays(1), email: "ana-correo");
            Assert.Equal(new[] { "La fecha de nacimiento debe ser la misma de la cotización", "Ingresa un correo electrónico válido" }, Errores(pagina));

            Elegir(pagina, "FechaNacimiento", (DateTime?)FechaCotizada);
            Elegir(pagina, "Email", "ana@correo.co");
            pagina.Find("form").Submit();

            pagina.WaitForAssertion(() => Assert.Equal(new[] { "Asegurado Principal CC 1010 Ana Pérez" }, Filas(pagina)));
        }

        [Fact]
        public async Task ElGrupoFamiliarAgregaYReemplazaPorNumero()
        {
            var pagina = await AbrirRegistro();
            RegistrarPrincipal(pagina, FechaCotizada);

            Agregar(pagina, 1, "2020", "Luis", new DateTime(1982, 1, 1));
            Agregar(pagina, 2, "3030", "Sara", new DateTime(2010, 1, 1));
            // This person reuses number 2020, so it replaces the first family member in place and
            // no row is added: the expected table keeps it second, before 3030, now as Hijo(a).
            Agregar(pagina, 2, "2020", "Luis Eduardo", new DateTime(2012, 1, 1));

            Assert.Equal(new[] { "Asegurado Principal CC 1010 Ana Pérez", "Hijo(a) CC 2020 Luis Eduardo Pérez", "Hijo(a) CC 3030 Sara Pérez" }, Filas(pagina));
        }

        [Fact]
        public async Task ElGrupoFamiliarNoPasaDelTotal()
        {
            var pagina = await AbrirRegistro();
            RegistrarPrincipal(pagina, FechaCotizada);

            // Six children are added after the principal: the first five reach the limit of five,
            // and the sixth is rejected, which leaves six rows in total.
            for (var i = 1; i <= 6; i++)
            {
                Agregar(pagina, 2, "200" + i, "Hijo " + i, new DateTime(2010, 1, i));
            }

            Assert.Equal(6, Filas(pagina).Length);
            Assert.Equal(new[] { "Ya registraste el máximo de 5 integrantes." }, Errores(pagina));
        }

        [Fact]
        public async Task UnAdicionalPorEdadMarcaSuFranjaYAlQuitarloSeDesmarca()
        {
            var pagina = await AbrirRegistro();
            RegistrarPrincipal(pagina, FechaCotizada);
            // Opening the tab does not change its mark; the mark changes only when a member is
            // added or removed.
            pagina.Find("#btnSelMayores41y60").Click();
            Assert.EndsWith("cancel.svg", Marca(pagina, "btnSelMayores41y60"));

            // Age 30 is outside this tab's 41 to 60 range, so the person is rejected and no row is
            // added.
            Agregar(pagina, 5, "4141", "Tomás", DateTime.Today.AddYears(-30));
            Assert.Equal(new[] { "La edad debe estar entre 41 y 60 años" }, Errores(pagina));

            // Only the date is corrected; the other fields keep the values from the rejected
            // submit.
            Elegir(pagina, "FechaNacimiento", (DateTime?)DateTime.Today.AddYears(-50));
            pagina.Find("form").Submit();
            Assert.EndsWith("check.svg", Marca(pagina, "btnSelMayores41y60"));
            Assert.Equal(new[] { "Hermano(a) CC 4141 Tomás Pérez delete" }, Filas(pagina));

            // Delete is the only button in the row; removing the last member returns the mark to
            // cancel.svg.
            pagina.Find("table tbody tr button").Click();
            Assert.EndsWith("cancel.svg", Marca(pagina, "btnSelMayores41y60"));
            Assert.Empty(Filas(pagina));
        }

        [Fact]
        public async Task LasMascotasLleganHastaLasCotizadas()
        {
            var pagina = await AbrirRegistro(mascotas: 2);
            RegistrarPrincipal(pagina, FechaCotizada);
            pagina.Find("#btnSelMascotas").Click();

            // The third pet exceeds the two that were quoted, so it is rejected with the limit
            // message; type 1 is shown as Perro and type 2 as Gato.
            foreach (var (tipo, nombre) in new[] { (1, "Max"), (2, "Mia"), (1, "Rocky") })
            {
                Elegir(pagina, "IdTipoMascota", tipo);
                Elegir(pagina, "NombreMascota", nombre);
                pagina.Find("form").Submit();
            }

            Assert.Equal(new[] { "Perro Max delete", "Gato Mia delete" }, Filas(pagina));
            Assert.Equal(new[] { "Ya registraste las 2 mascotas de la cotización." }, Errores(pagina));
            Assert.EndsWith("check.svg", Marca(pagina, "btnSelMascotas"));
        }

        [Fact]
        public async Task ElResumenMuestraAseguradosPrimasYCoberturasYSePuedeVolver()
        {
            // One additional, one pet and coverage 16 give four insured on the summary: the
            // principal and the spouse are included in the group, and the sibling and the pet
            // appear as additionals.
            var pagina = await AbrirRegistro(menores40: 1, entre41y60: 0, mascotas: 1, coberturas: 16);
            RegistrarPrincipal(pagina, FechaCotizada);
            Agregar(pagina, 1, "2020", "Luis", new DateTime(1982, 1, 1));
            // The 30-year-old goes into the btnSelMenores40 tab, which accepts that age, while the
            // 41 to 60 tab rejects it.
            pagina.Find("#btnSelMenores40").Click();
            Agregar(pagina, 5, "4040", "Tomás", DateTime.Today.AddYears(-30));
            pagina.Find("#btnSelMascotas").Click();
            Elegir(pagina, "IdTipoMascota", 2);
            Elegir(pagina, "NombreMascota", "Mia");
            pagina.Find("form").Submit();

            pagina.FindAll("button").Single(b => b.TextContent.Contains("Continuar con la compra")).Click();

            // Split with null separators splits on any whitespace, so spacing inside the cells
            // collapses and each row is compared as single-spaced text.
            var asegurados = Filas(pagina).Select(f => string.Join(" ", f.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)));
            Assert.Equal(new[]
            {
                "Asegurado Principal CC 1010 Ana Pérez Incluido", "Cónyuge CC 2020 Luis Pérez Incluido",
                "Hermano(a) CC 4040 Tomás Pérez Adicional", "Mascota AD Animal Doméstico Mia Adicional"
            }, asegurados);
            var cotizacion = pagina.FindAll("table.table")[1].TextContent;
            // Coverage 16 is the only one requested and the API prices it at 30000 for this plan;
            // coverage 34 was not requested, so it shows as not contracted.
            Assert.Matches(@"Protección garantizada\s+Contratado\s+\$30000", cotizacion);
            Assert.Matches(@"Auxilio fallecimiento por asegurado principal\s+No contratado", cotizacion);
            // 4 counts the insured; 396000 is the API's ValorSeguro for this quote, the sum of its
            // premiums. The purchase tests show that the group premium alone is 240000, so after
            // the 30000 for coverage 16 the additional and the pet come to 126000 together.
            Assert.Matches(@"Total prima anual\s+4\s+\$396\.000", cotizacion);

            // Going back shows the tab that was open last, the pets tab, and the group tab still
            // holds the principal and the spouse.
            pagina.FindAll("button").Single(b => b.TextContent.Contains("Volver atrás")).Click();
            Assert.Equal(new[] { "Gato Mia delete" }, Filas(pagina));
            pagina.Find("#btnSelGrupoExcequial").Click();
            Assert.Equal(2, Filas(pagina).Length);
        }

        [Fact]
        public async Task VolverAlMenuPreguntaYVaAlInicio()
        {
            var pagina = await AbrirRegistro();
            // Answering true to the confirmation lets the page leave for the start page.
            JSInterop.Setup<bool>("ConfirmarAccion", _ => true).SetResult(true);

            pagina.FindAll("button").Single(b => b.TextContent.Contains("Volver al menú cotización")).Click();

            Assert.Equal("http://localhost/", Navegacion.Uri);
        }

        [Fact]
        public async Task LosGrupos1Y2DanLosParentescosDelPlanYLosAdicionalesPorSeparado()
        {
            // With group 2, the plan's relationships are 1 to 4, and the additionals tab lists 5
            // to 7 separately.
            var pagina = await AbrirRegistro(grupo: 2);
            RegistrarPrincipal(pagina, FechaCotizada);
            var delPlan = pagina.FindComponent<RegistroAseguradosGrupoExequial>().Instance.ParentescosPlan!.Select(p => p.IdParentesco);
            // The tab is opened first so that its component is rendered when FindComponent looks
            // for it.
            pagina.Find("#btnSelMenores40").Click();
            var adicionales = pagina.FindComponent<RegistroAseguradosMenores40>().Instance.ParentescosPlan!.Select(p => p.IdParentesco);

            Assert.Equal(new[] { 1, 2, 3, 4 }, delPlan);
            Assert.Equal(new[] { 5, 6, 7 }, adicionales);
        }
    }
}
