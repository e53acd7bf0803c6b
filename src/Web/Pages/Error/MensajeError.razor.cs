/*
 * On initialization, deletes three session-storage keys, then lets the user return to the site
 * root.
 */
namespace JalmeRex.Web.Pages.Error
{
    public partial class MensajeError
    {
        protected override async Task OnInitializedAsync()
        {            
            await _sessionStorage.DeleteAsync("IdCotizacion");
            await _sessionStorage.DeleteAsync("Parametros");
            await _sessionStorage.DeleteAsync("JWT");

        }

        private void VolverAtras()
        {
            // Passing true forces a full page load instead of client-side routing.
            _navManager.NavigateTo("/", true);

        }

    }
}
