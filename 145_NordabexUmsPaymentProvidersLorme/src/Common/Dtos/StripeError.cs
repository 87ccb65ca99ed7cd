namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    /// <summary>
    /// Error body of a failed payment-services call: {"error":{"type":...,"message":...}}.
    /// </summary>
    public class StripeError
    {
        public StripeErrorDetail error { get; set; }
    }

    public class StripeErrorDetail
    {
        public string type { get; set; }
        public string message { get; set; }
    }
}
