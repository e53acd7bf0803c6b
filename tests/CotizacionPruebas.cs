/*
 * Drives the quote menu against the in-process API. Each test first logs in through the base
 * class, then renders MenuCotizacion and waits for its form before touching any field. One test
 * fills every Radzen field, submits and expects the computed price in the table, then continues
 * and checks the navigation target and the quote saved in session storage. The other test submits
 * an empty form and expects validation messages, no quote request reaching the API and no quote id
 * saved.
 */
using Bunit;
using JalmeRex.Web.Pages.Inicio;
using Modelos.Cotizacion;
using Newtonsoft.Json;
using Xunit;

namespace JalmeRex.Pruebas
{
    public class CotizacionPruebas : EntornoPruebas
    {
        private async Task<IRenderedComponent<MenuCotizacion>> AbrirMenu()
        {
            await IniciarSesion();
            var menu = Render<MenuCotizacion>();
            // Waiting for the form keeps later Find calls from running before the component has
            // rendered it.
            menu.WaitForAssertion(() => menu.Find("form"));
            return menu;
        }

        [Fact]
        public async Task CotizaGuardaLaCotizacionEnSesionYVaAlRegistro()
        {
            var menu = await AbrirMenu();
            Elegir(menu, "IdTipoPlan", 6);
            Elegir(menu, "IdGrupo", 3);
            Elegir(menu, "FechaNacimiento", (DateTime?)new DateTime(1980, 3, 15));
            Elegir(menu, "PersonaMayores40", 2);
            Elegir(menu, "NumMascotas", 1);
            Elegir(menu, "ProteccionGarantizada", true);

            menu.Find("form").Submit();
            // Whitespace is collapsed to single spaces so line breaks in the markup cannot break
            // the match. The amount is formatted with the es-CO culture set by the base class, so
            // 528000 shows as $528.000.
            menu.WaitForAssertion(() => Assert.Contains("$528.000", System.Text.RegularExpressions.Regex.Replace(menu.Find("#tabla-cotizacion").TextContent, @"\s+", " ")));
            menu.FindAll("button").Single(b => b.TextContent.Contains("Continuar")).Click();

            menu.WaitForAssertion(() => Assert.Equal("http://localhost/registro-intengrantes/registrar-informacion", Navegacion.Uri));
            Assert.True((await Sesion.GetAsync<int>("IdCotizacion")).Value > 0);
            // Parametros holds the quote as JSON, so deserializing it checks what was actually
            // stored, including a price that matches the table.
            var cotizacion = JsonConvert.DeserializeObject<Cotizacion>((await Sesion.GetAsync<string>("Parametros")).Value!)!;
            Assert.Equal(6, cotizacion.IdTipoPlan);
            Assert.Equal(2, cotizacion.PersonaMayores40);
            Assert.Equal(16, Assert.Single(cotizacion.CoberturasAdicional).IdCobertura);
            Assert.Equal(528000m, cotizacion.ValorSeguro);
        }

        [Fact]
        public async Task UnFormularioSinFechaPlanNiGrupoNoSeEnvia()
        {
            var menu = await AbrirMenu();

            menu.Find("form").Submit();

            // The messages must appear in exactly this order: plan, family group, then birth date.
            menu.WaitForAssertion(() => Assert.Equal(new[] { "Selecciona el plan", "Selecciona el grupo familiar", "Ingresa la fecha de nacimiento" },
                menu.FindAll(".rz-messages-error").Select(m => m.TextContent.Trim())));
            // SolicitudesApi records every path the app requested, so this path being absent shows
            // that validation blocked the request.
            Assert.DoesNotContain("/api/cotizaciones", SolicitudesApi);
            Assert.False((await Sesion.GetAsync<int>("IdCotizacion")).Success);
        }
    }
}
