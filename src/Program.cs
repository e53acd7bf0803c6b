using System.Globalization;
using JalmeRex;
using Microsoft.Extensions.FileProviders;
using Radzen;
using RepositorioApis.Exequias;

// Los valores se muestran con el formato de Colombia (ToString("N4").Replace(",0000", "")).
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("es-CO");

var builder = WebApplication.CreateBuilder(args);
// dotnet run corre en Production: Radzen y blazor.web.js se sirven desde los archivos de la compilación
builder.WebHost.UseStaticWebAssets();
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddRadzenComponents();
builder.Services.AgregarApisExequias(builder.Configuration);

var app = builder.Build();
app.UseAntiforgery();
app.MapStaticAssets();
// Paquetes de npm que las páginas cargan desde /assets
foreach (var (ruta, carpeta) in new[] { ("/assets/js", "jquery/dist"), ("/assets/js", "jquery-confirm/dist"), ("/assets/css", "bootstrap/dist/css") })
{
    app.UseStaticFiles(new StaticFileOptions { RequestPath = ruta, FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules", carpeta)) });
}
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();
app.Run();
