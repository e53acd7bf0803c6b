/*
 * Registers the exequias API clients: one typed HttpClient for ClienteApiExequias, based at
 * ApiExequias:UrlBase, which the scoped wrappers receive, and one Logs instance for the whole
 * application.
 */
using LogsAplicacion;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using RepositorioApis.Exequias.Autenticacion;
using RepositorioApis.Exequias.InicializarAplicacion;
using RepositorioApis.Exequias.InicializarAplicacion.Interfaces;
using RepositorioApis.Exequias.ProcesarDatos;

namespace RepositorioApis.Exequias
{
    /// <summary>
    /// Registro de los clientes del API de exequias y de los logs, con su configuración
    /// </summary>
    public static class RegistroServicios
    {
        public static IServiceCollection AgregarApisExequias(this IServiceCollection services, IConfiguration configuration)
        {
            // The base address is read with a null-forgiving operator, so a missing
            // ApiExequias:UrlBase surfaces as an exception from the Uri constructor when the
            // client is built.
            services.AddHttpClient<ClienteApiExequias>(cliente => cliente.BaseAddress = new Uri(configuration["ApiExequias:UrlBase"]!));
            services.AddScoped<IIniciarSesion, IniciarSesion>();
            services.AddScoped<IObtenerParametros, ObtenerParametros>();
            services.AddScoped<ICrearCotizacion, CrearCotizacion>();
            services.AddScoped<IGuardarAsegurados, GuardarAsegurados>();
            services.AddScoped<ICrearPoliza, CrearPoliza>();
            // The instance is a singleton, so all requests share the one lock object inside Logs
            // and their appends to a file are serialized.
            services.AddSingleton(new Logs(configuration["Logs:Carpeta"]!));
            return services;
        }
    }
}
