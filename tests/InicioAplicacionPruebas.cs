/*
 * Tests layout start-up and the error page against the in-process API. The first class renders
 * MainLayout around a plain text body. It checks that the page shows and a JWT is stored after
 * login, that each footer link opens one dialog, and that the error page clears the session keys
 * and forces a full reload to the root. The second class passes a wrong key to the base
 * constructor, so login is rejected and the layout must redirect to the error route without
 * storing a token.
 */
using Bunit;
using JalmeRex.Shared;
using JalmeRex.Web.Pages.Error;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace JalmeRex.Pruebas
{
    public class InicioAplicacionPruebas : EntornoPruebas
    {
        /// <summary>
        /// A fixed text body lets the tests detect when the layout has rendered its child content.
        /// </summary>
        private IRenderedComponent<MainLayout> RenderizarLayout() =>
            Render<MainLayout>(p => p.Add(x => x.Body, (RenderFragment)(b => b.AddContent(0, "contenido de la página"))));

        [Fact]
        public async Task AlIniciarGuardaElTokenYMuestraLaPagina()
        {
            var layout = RenderizarLayout();

            // Login runs asynchronously, so the assertion is retried until the body appears.
            layout.WaitForAssertion(() => Assert.Contains("contenido de la página", layout.Markup));
            Assert.NotNull(layout.Find("img[src='/assets/images/Banner-P.jpg']"));
            Assert.Contains("Términos y Condiciones", layout.Markup);
            Assert.False(string.IsNullOrEmpty((await Sesion.GetAsync<string>("JWT")).Value));
            // An unchanged root URI shows that no redirect to the error page happened.
            Assert.Equal("http://localhost/", Services.GetRequiredService<NavigationManager>().Uri);
        }

        [Fact]
        public async Task LaPaginaDeErrorLimpiaLaSesionYVuelveAlInicio()
        {
            await Sesion.SetAsync("IdCotizacion", 7);
            await Sesion.SetAsync("Parametros", "{}");
            await Sesion.SetAsync("JWT", "token");

            var pagina = Render<MensajeError>();

            // Clearing happens asynchronously after render, and the retried lambda must be
            // synchronous, so the value is read through Result.
            pagina.WaitForAssertion(() => Assert.False(Sesion.GetAsync<string>("JWT").Result.Success));
            Assert.False((await Sesion.GetAsync<int>("IdCotizacion")).Success);
            Assert.False((await Sesion.GetAsync<string>("Parametros")).Success);
            pagina.Find("a").Click();
            var navegacion = (Bunit.TestDoubles.BunitNavigationManager)Services.GetRequiredService<NavigationManager>();
            Assert.Equal("http://localhost/", navegacion.Uri);
            // ForceLoad requests a full page reload rather than in-app navigation.
            Assert.True(navegacion.History.First().Options.ForceLoad);
        }

        [Theory]
        [InlineData("Términos y Condiciones", "Contrato de licencia portal web")]
        [InlineData("Política de privacidad y tratamiento de datos personales", "DATOS PERSONALES:")]
        public void ElPieDePaginaAbreCadaDialogoUnaVez(string enlace, string contenido)
        {
            var layout = RenderizarLayout();
            layout.WaitForAssertion(() => Assert.Contains("contenido de la página", layout.Markup));

            layout.FindAll("a").First(a => a.TextContent.Contains(enlace)).Click();

            // Single requires that the click opened exactly one dialog.
            layout.WaitForAssertion(() => Assert.Single(layout.FindAll(".rz-dialog")));
            Assert.Contains(contenido, layout.Find(".rz-dialog").TextContent);
        }
    }

    public class InicioSesionRechazadoPruebas : EntornoPruebas
    {
        /// <summary>
        /// The app is configured with a key different from the "clave-local" the API expects, so
        /// its login is refused.
        /// </summary>
        public InicioSesionRechazadoPruebas() : base(claveAplicacion: "clave-equivocada") { }

        [Fact]
        public async Task ConElInicioDeSesionRechazadoVaALaPaginaDeError()
        {
            var layout = Render<MainLayout>(p => p.Add(x => x.Body, (RenderFragment)(b => b.AddContent(0, "contenido"))));

            var navegacion = Services.GetRequiredService<NavigationManager>();
            layout.WaitForAssertion(() => Assert.Equal("http://localhost/exepcion/mensaje-de-error", navegacion.Uri));
            Assert.False((await Sesion.GetAsync<string>("JWT")).Success);
        }
    }
}
