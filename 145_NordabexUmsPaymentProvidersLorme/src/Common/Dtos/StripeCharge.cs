namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    /// <summary>
    /// A charge as the service returns it; amount is in cents.
    /// </summary>
    public class StripeCharge
    {
        public string id { get; set; }
        public int amount { get; set; }
        public string invoice { get; set; }
        public string failure_message { get; set; }
        public StripeChargeOutcome outcome { get; set; }
    }

    public class StripeChargeOutcome
    {
        public string type { get; set; }
    }
}
