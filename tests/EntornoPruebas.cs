using System.Globalization;
using Bunit;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Radzen;
using RepositorioApis.Exequias;
using RepositorioApis.Exequias.Autenticacion;
using ServidorSimulado;

namespace JalmeRex.Pruebas
{
    /// <summary>
    /// Contexto de bUnit con los servicios que registra la aplicación, apuntando a una instancia
    /// en proceso del servidor simulado, y con el sessionStorage del navegador emulado.
    /// </summary>
    public abstract class EntornoPruebas : BunitContext
    {
        protected readonly WebApplication Api;
        /// <summary>
        /// Rutas que la aplicación pidió al servidor simulado, en orden
        /// </summary>
        protected readonly List<string> SolicitudesApi = new();
        protected readonly string CarpetaLogs = Path.Combine(Path.GetTempPath(), "jalmerex-logs-" + Guid.NewGuid().ToString("N"));

        protected EntornoPruebas(string claveAplicacion = "clave-local")
        {
            // Las páginas esperan respuestas HTTP reales del servidor simulado
            DefaultWaitTimeout = TimeSpan.FromSeconds(10);
            // La cultura de la aplicación (Program.cs)
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("es-CO");
            var constructorApi = WebApplication.CreateBuilder();
            constructorApi.WebHost.UseTestServer();
            constructorApi.Configuration.AddInMemoryCollection(new Dictionary<string, string?> { ["Usuario"] = "app", ["Clave"] = "clave-local" });
            Api = constructorApi.Build();
            Api.Use((contexto, siguiente) =>
            {
                SolicitudesApi.Add(contexto.Request.Path);
                return siguiente(contexto);
            });
            ApiSimulada.Mapear(Api);
            Api.Start();

            var configuracion = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
            {
                ["ApiExequias:UrlBase"] = "http://localhost/",
                ["ApiExequias:Usuario"] = "app",
                ["ApiExequias:Clave"] = claveAplicacion,
                ["Logs:Carpeta"] = CarpetaLogs,
                ["Wompi:urlAmbiente"] = "http://localhost/pasarela/pago",
                ["Wompi:responseUrl"] = "http://localhost/confirmacion/confirmacion-de-pago",
            }).Build();
            Services.AddSingleton<IConfiguration>(configuracion);
            Services.AgregarApisExequias(configuracion);
            Services.AddHttpClient<ClienteApiExequias>().ConfigurePrimaryHttpMessageHandler(() => Api.GetTestServer().CreateHandler());
            Services.AddRadzenComponents();
            Services.AddDataProtection();
            Services.AddScoped<ProtectedSessionStorage>();
            JSInterop.Mode = JSRuntimeMode.Loose;
            JSInterop.AddInvocationHandler(new SesionNavegador(JSInterop));
        }

        protected ProtectedSessionStorage Sesion => Services.GetRequiredService<ProtectedSessionStorage>();

        protected BunitNavigationManager Navegacion => (BunitNavigationManager)Services.GetRequiredService<NavigationManager>();

        /// <summary>
        /// Inicia sesión como lo hace el layout y deja el token en la sesión
        /// </summary>
        protected async Task<string> IniciarSesion()
        {
            var token = (await Services.GetRequiredService<IIniciarSesion>().ObtenerTokenPorLogin()).jwtToken!;
            await Sesion.SetAsync("JWT", token);
            return token;
        }

        /// <summary>
        /// Cambia el valor de un componente de Radzen como lo hace el comprador
        /// </summary>
        protected static void Elegir<TValor>(IRenderedComponent<IComponent> pagina, string nombre, TValor valor)
        {
            dynamic componente = pagina.FindComponents<ComponentBase>().Single(c => c.Instance is IRadzenFormComponent f && f.Name == nombre).Instance;
            pagina.InvokeAsync(() => (Task)componente.ValueChanged.InvokeAsync(valor)).Wait();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Api.DisposeAsync().AsTask().Wait();
        }
    }

    /// <summary>
    /// sessionStorage emulado para ProtectedSessionStorage: guarda y borra al invocarse setItem y
    /// removeItem, y getItem responde el valor guardado
    /// </summary>
    internal sealed class SesionNavegador : JSRuntimeInvocationHandlerBase<string>
    {
        private readonly Dictionary<string, string> _valores = new();

        public SesionNavegador(BunitJSInterop js) : base(i => i.Identifier == "sessionStorage.getItem", false)
        {
            js.SetupVoid("sessionStorage.setItem", i => (_valores[(string)i.Arguments[0]!] = (string)i.Arguments[1]!) != null).SetVoidResult();
            js.SetupVoid("sessionStorage.removeItem", i => _valores.Remove((string)i.Arguments[0]!) || true).SetVoidResult();
        }

        protected override Task<string> HandleAsync(JSRuntimeInvocation invocacion)
        {
            base.HandleAsync(invocacion);
            return Task.FromResult(_valores.GetValueOrDefault((string)invocacion.Arguments[0]!)!);
        }
    }
}
