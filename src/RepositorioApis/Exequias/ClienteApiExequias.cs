using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace RepositorioApis.Exequias
{
    /// <summary>
    /// HTTP común de los clientes del API de exequias: envía y lee JSON con Newtonsoft y el
    /// token de la sesión como Bearer.
    /// </summary>
    public class ClienteApiExequias
    {
        private readonly HttpClient _http;

        public ClienteApiExequias(HttpClient http)
        {
            _http = http;
        }

        /// <summary>
        /// Llama al API y devuelve la respuesta, o null cuando el API la rechaza o no responde
        /// </summary>
        public async Task<T?> EnviarAsync<T>(HttpMethod metodo, string ruta, object? cuerpo = null, string? token = null)
        {
            using var solicitud = new HttpRequestMessage(metodo, ruta);
            if (token != null)
            {
                solicitud.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }
            if (cuerpo != null)
            {
                solicitud.Content = new StringContent(JsonConvert.SerializeObject(cuerpo), Encoding.UTF8, "application/json");
            }
            try
            {
                using var respuesta = await _http.SendAsync(solicitud);
                if (!respuesta.IsSuccessStatusCode)
                {
                    return default;
                }
                return JsonConvert.DeserializeObject<T>(await respuesta.Content.ReadAsStringAsync());
            }
            catch (HttpRequestException)
            {
                return default;
            }
        }
    }
}
