namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    /// <summary>
    /// Fields shared by every charge request; amount and application_fee are whole cents.
    /// </summary>
    public class StripeChargeRequest
    {
        public string account_id { get; set; }
        public int amount { get; set; }
        public string currency { get; set; }
        public string description { get; set; }
        public StripeChargeMetadata metadata { get; set; }
        public int application_fee { get; set; }
    }
}
