// Stand-in del API de exequias de la aseguradora y de la pasarela de pago (Wompi/PayU), que la
// aplicación no puede alcanzar en local. Inicio de sesión, parámetros y tarifa (datos.json),
// cotizaciones, asegurados y pólizas en memoria, el PDF de la póliza, y una pasarela que, como
// stand-in de cobros, responde siempre "no pagado" (6, DECLINED).
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.WebUtilities;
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
            var ultimaCotizacion = 0;
            var ultimaPoliza = 0;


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

            // Las demás rutas del API solo aceptan tokens que emitió el inicio de sesión.
            var protegidas = app.MapGroup("/api").AddEndpointFilter(async (contexto, siguiente) =>
            {
                var encabezado = contexto.HttpContext.Request.Headers.Authorization.ToString();
                return encabezado.StartsWith("Bearer ") && tokens.ContainsKey(encabezado["Bearer ".Length..]) ? await siguiente(contexto) : Results.Unauthorized();
            });

            protegidas.MapGet("/parametros", () => Results.Json(new JsonObject { ["ParametrosBasicos"] = datos["ParametrosBasicos"]!.DeepClone() }));

            // Precio de la tarifa: el grupo familiar por plan y grupo, cada adicional por plan y
            // franja de edad, cada mascota, y las coberturas 16 y 34 por plan.
            protegidas.MapPost("/cotizaciones", (JsonObject cotizacion) =>
            {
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
                var id = Interlocked.Increment(ref ultimaCotizacion);
                cotizaciones[id] = cotizacion;
                return Results.Json(new JsonObject { ["IdCotizacion"] = id, ["Cotizacion"] = cotizacion.DeepClone() });
            });

            // Guarda los asegurados de una cotización conocida que tenga asegurado principal.
            protegidas.MapPost("/asegurados", (JsonObject integrantes) =>
            {
                var idCotizacion = integrantes["IdCotizacion"]!.GetValue<int>();
                var codigo = !cotizaciones.ContainsKey(idCotizacion) ? "0001" : integrantes["AseguradoPrincipal"] == null ? "0002" : "0000";
                if (codigo == "0000")
                {
                    asegurados[idCotizacion] = integrantes;
                }
                return Results.Json(new JsonObject { ["CodigoRespuesta"] = codigo });
            });

            protegidas.MapGet("/polizas/cotizacion/{idCotizacion:int}", (int idCotizacion) =>
            {
                var poliza = polizas.FirstOrDefault(p => p.Value["IdCotizacion"]!.GetValue<int>() == idCotizacion);
                return poliza.Value == null ? Results.NotFound() : Results.Json(new JsonObject { ["IdPolizaExequias"] = poliza.Key });
            });

            protegidas.MapPost("/polizas", (JsonObject poliza) =>
            {
                var id = Interlocked.Increment(ref ultimaPoliza);
                polizas[id] = poliza;
                return Results.Json(new JsonObject { ["IdPolizaExequias"] = id });
            });

            // El soporte de la compra: un PDF de una página con la póliza y sus asegurados, en base64.
            protegidas.MapGet("/polizas/{idPoliza:int}/pdf", (int idPoliza) =>
            {
                if (!polizas.TryGetValue(idPoliza, out var poliza))
                {
                    return Results.NotFound();
                }
                var idCotizacion = poliza["IdCotizacion"]!.GetValue<int>();
                var plan = datos["ParametrosBasicos"]!["Planes"]!.AsArray().FirstOrDefault(p => p!["IdTipoPlan"]!.GetValue<int>() == poliza["IdTipoPlan"]!.GetValue<int>());
                var lineas = new List<string>
                {
                    $"Póliza de exequias N° {idPoliza}",
                    $"Cotización: {idCotizacion}",
                    $"Tomador: {poliza["NombreCompleto"]} - Documento {poliza["NumeroDocumento"]}",
                    $"Plan: {plan?["NombrePlan"]}",
                    $"Vigencia: {poliza["InicioVigencia"]!.GetValue<DateTime>():dd/MM/yyyy} a {poliza["FinVigencia"]!.GetValue<DateTime>():dd/MM/yyyy}",
                    "Asegurados:",
                };
                asegurados.TryGetValue(idCotizacion, out var integrantes);
                foreach (var persona in integrantes?["PersonasAseguradas"]?.AsArray() ?? new JsonArray())
                {
                    var parentesco = persona!["EsAseguradoPrincipal"]!.GetValue<bool>() ? "Asegurado principal" : persona["NombreParentesco"];
                    lineas.Add($"   {parentesco}: {persona["Nombre"]} {persona["Apellido"]} ({persona["NombreTipoDoc"]} {persona["NumeroIdentificacion"]})");
                }
                foreach (var mascota in integrantes?["MascotasAseguradas"]?.AsArray() ?? new JsonArray())
                {
                    lineas.Add($"   Mascota: {mascota!["Nombre"]} ({(mascota["IdTipoMascota"]!.GetValue<int>() == 1 ? "perro" : "gato")})");
                }
                using var documento = new PdfDocument();
                using (var grafico = XGraphics.FromPdfPage(documento.AddPage()))
                {
                    var fuente = new XFont("DejaVu Sans", 11);
                    for (var i = 0; i < lineas.Count; i++)
                    {
                        grafico.DrawString(lineas[i], fuente, XBrushes.Black, 50, 60 + i * 18);
                    }
                }
                using var salida = new MemoryStream();
                documento.Save(salida);
                return Results.Json(Convert.ToBase64String(salida.ToArray()));
            });

            // Pasarela de pago: recibe el formulario y vuelve a responseUrl. Como stand-in de
            // cobros nunca aprueba: responde siempre 6 y DECLINED.
            app.MapPost("/pasarela/pago", async (HttpRequest solicitud) =>
            {
                var formulario = await solicitud.ReadFormAsync();
                // The amount is parsed with the invariant culture, so a value formatted with a
                // comma separator fails to parse here. PayU itself validates the amount against
                // the request signature, which this stub does not check.
                var valor = decimal.Parse(formulario["amount"]!, CultureInfo.InvariantCulture);
                var respuesta = new Dictionary<string, string?>
                {
                    ["referenceCode"] = formulario["referenceCode"],
                    ["TX_VALUE"] = valor.ToString("F2", CultureInfo.InvariantCulture),
                    ["extra1"] = formulario["extra1"],
                    ["extra2"] = formulario["extra2"],
                    ["extra3"] = formulario["extra3"],
                    ["buyerEmail"] = formulario["buyerEmail"],
                    ["transactionId"] = Guid.NewGuid().ToString(),
                    ["lapPaymentMethod"] = "VISA",
                    ["transactionState"] = "6",
                    ["lapTransactionState"] = "DECLINED",
                };
                // PayU sends the buyer to responseUrl and also posts the result server to server
                // to confirmationUrl, giving transactionState 4 for approved payments. This stub
                // only redirects, never calls confirmationUrl and never produces 4. It also always
                // reports VISA, whereas PayU reports the method actually used.
                return Results.Redirect(QueryHelpers.AddQueryString(formulario["responseUrl"]!, respuesta));
            });
        }
    }
}
