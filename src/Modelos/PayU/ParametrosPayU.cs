/*
 * Carries the gateway form fields. Every one is a nullable string, so values such as amount and
 * tax go out exactly as formatted text.
 */
namespace Modelos.PayU
{
    /// <summary>
    /// Valores que el formulario frmDatoPago envía a la pasarela de pago
    /// </summary>
    public class ParametrosPayU
    {
        public string? merchantId { get; set; }
        public string? accountId { get; set; }
        public string? description { get; set; }
        public string? tax { get; set; }
        public string? taxReturnBase { get; set; }
        public string? currency { get; set; }
        public string? test { get; set; }
        public string? lng { get; set; }
        public string? responseUrl { get; set; }
        public string? confirmationUrl { get; set; }
        public string? publicKey { get; set; }
        public string? referenceCode { get; set; }
        /// <summary>
        /// The simulated gateway parses this with the invariant culture, so the decimal separator
        /// must be a dot, as in "45000.50". The es-CO default culture would format it with a comma.
        /// </summary>
        public string? amount { get; set; }
        public string? urlProcesaPayU { get; set; }
        public string? extra1 { get; set; }
        public string? extra2 { get; set; }
        public string? extra3 { get; set; }
        public string? buyerEmail { get; set; }
    }
}
