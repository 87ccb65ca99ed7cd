/*
 * Outcome of a payment call, returned by card, token and check processing and by the client flow.
 * Success flags the outcome, and the result also carries the raw Response, the error message and
 * any customer and payment tokens.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class PaymentAuthorizationResult
    {
        public string TransactionId { get; set; }
        public string Reference { get; set; }
        public string AuthCode { get; set; }
        public bool Success { get; set; }
        public string Result { get; set; }
        public string ErrorMessage { get; set; }
        public bool TestMode { get; set; }
        public string Response { get; set; }
        public string CustomerToken { get; set; }
        public string PaymentToken { get; set; }
    }
}
