// Stand-in del API de exequias de la aseguradora y de la pasarela de pago (Wompi/PayU), que la
// aplicación no puede alcanzar en local. Inicio de sesión, parámetros y tarifa (datos.json),
// cotizaciones, asegurados y pólizas en memoria, el PDF de la póliza, y una pasarela que, como
// stand-in de cobros, responde siempre "no pagado" (6, DECLINED).
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json.Nodes;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace ServidorSimulado
{
    public class ApiSimulada
    {
        public static void Mapear(WebApplication app)
        {
            var datos = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "datos.json")))!;
            var tarifa = datos["Tarifa"]!;
            var tokens = new ConcurrentDictionary<string, bool>();
            var cotizaciones = new ConcurrentDictionary<int, JsonObject>();
            var asegurados = new ConcurrentDictionary<int, JsonObject>();
            var polizas = new ConcurrentDictionary<int, JsonObject>();
            var ultimoId = 0;

            bool Autorizado(HttpRequest solicitud)
            {
                var encabezado = solicitud.Headers.Authorization.ToString();
                return encabezado.StartsWith("Bearer ") && tokens.ContainsKey(encabezado["Bearer ".Length..]);
            }

            // Emite un token solo para el usuario y la clave configurados.
            app.MapPost("/api/autenticacion/login", (JsonObject credenciales) =>
            {
                if ((string?)credenciales["Usuario"] != app.Configuration["Usuario"] || (string?)credenciales["Clave"] != app.Configuration["Clave"])
                {
                    return Results.Unauthorized();
                }
                var token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                return Results.Json(new JsonObject { ["esExitoso"] = true, ["jwtToken"] = token });
            });
        }
    }
}
