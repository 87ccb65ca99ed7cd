namespace Nordabex.Ums.PaymentProviders.LormeRex
{
    /// <summary>
    /// Connection settings for the payment service; TestMode chooses between AccountId and
    /// TestAccountId.
    /// </summary>
    public class StripeSetting
    {
        public string BaseUrl { get; set; }
        public bool TestMode { get; set; }
        public string AccountId { get; set; }
        public string TestAccountId { get; set; }
    }
}
