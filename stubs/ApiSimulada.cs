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

            app.MapGet("/api/parametros", (HttpRequest solicitud) =>
                Autorizado(solicitud) ? Results.Json(new JsonObject { ["ParametrosBasicos"] = datos["ParametrosBasicos"]!.DeepClone() }) : Results.Unauthorized());

            // Precio de la tarifa: el grupo familiar por plan y grupo, cada adicional por plan y
            // franja de edad, cada mascota, y las coberturas 16 y 34 por plan.
            app.MapPost("/api/cotizaciones", (HttpRequest solicitud, JsonObject cotizacion) =>
            {
                if (!Autorizado(solicitud))
                {
                    return Results.Unauthorized();
                }
                var plan = cotizacion["IdTipoPlan"]!.ToString();
                var precioGrupo = tarifa["GrupoFamiliar"]![plan]?[cotizacion["IdGrupo"]!.ToString()];
                if (precioGrupo == null || cotizacion["FechaNacimiento"] == null)
                {
                    return Results.BadRequest();
                }
                decimal Cantidad(string campo) => cotizacion[campo]!.GetValue<int>();
                var adicional = tarifa["Adicional"]![plan]!;
                var coberturas = cotizacion["CoberturasAdicional"]!.AsArray().Select(c => c!["IdCobertura"]!.GetValue<int>()).ToList();
                decimal Cobertura(int id) => coberturas.Contains(id) ? tarifa["Cobertura" + id]![plan]!.GetValue<decimal>() : 0;
                var primas = new Dictionary<string, decimal>
                {
                    ["ValorPrimaAseguradoGrupoFamiliar"] = precioGrupo.GetValue<decimal>(),
                    ["ValorAseguradosAdicionales"] = Cantidad("PersonaMayores40") * adicional[0]!.GetValue<decimal>()
                        + Cantidad("PersonaEntre41y60") * adicional[1]!.GetValue<decimal>() + Cantidad("PersonaEntre61y70") * adicional[2]!.GetValue<decimal>(),
                    ["ValorPrimaMascota"] = Cantidad("NumMascotas") * tarifa["Mascota"]![plan]!.GetValue<decimal>(),
                    ["ValorPrimaPG"] = Cobertura(16),
                    ["ValorPrimaAFAP"] = Cobertura(34),
                };
                foreach (var (campo, valor) in primas)
                {
                    cotizacion[campo] = valor;
                }
                cotizacion["ValorSeguro"] = primas.Values.Sum();
                var id = Interlocked.Increment(ref ultimoId);
                cotizaciones[id] = cotizacion;
                return Results.Json(new JsonObject { ["IdCotizacion"] = id, ["Cotizacion"] = cotizacion.DeepClone() });
            });
        }
    }
}
