/*
 * Gateway settings passed to providers with each call: gateway id and name, setting type, primary
 * and secondary host, test mode, and the credentials and account ids a gateway may need.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class ProviderConfiguration
    {
        public int GatewayID { get; set; }
        public string GatewayName { get; set; }
        public GatewaySettingType GatewaySettingType { get; set; }
        public string Host { get; set; }
        public bool IsTestMode { get; set; }
        /// <summary>
        /// UseCustomerDatabase, FormID and StoreFormID are nullable, so an unset value is different
        /// from false or zero.
        /// </summary>
        public bool? UseCustomerDatabase { get; set; }
        public string Login { get; set; }
        public int? FormID { get; set; }
        public string LocationID { get; set; }
        public string MerchantID { get; set; }
        public string Pin { get; set; }
        public string Partner { get; set; }
        public string Group { get; set; }
        public string PublicClientKey { get; set; }
        public string AccountID { get; set; }
        /// <summary>
        /// TestAccountID sits next to AccountID, and IsTestMode is a separate flag.
        /// </summary>
        public string TestAccountID { get; set; }
        public int? StoreFormID { get; set; }
        public string SecondaryHostAddress { get; set; }
        public string Secret { get; set; }
        public string SdkKey { get; set; }
        public string TurnkeyFeeGroup { get; set; }
    }
}
