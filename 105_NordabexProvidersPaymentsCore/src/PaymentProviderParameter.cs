/*
 * Input for creating payment and wallet forms and for card transactions. It carries the
 * configuration, amounts and fees, invoice and relay data, customer and location identifiers, and
 * the wallet and token flags.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class PaymentProviderParameter
    {
        /// <summary>
        /// Without this, AccountType would start at zero, which names neither Traditional nor
        /// Turnkey.
        /// </summary>
        public PaymentProviderParameter()
        {
            AccountType = AccountType.Traditional;
        }
        public ProviderConfiguration Configuration { get; set; }
        public int CompanyId { get; set; }
        public bool CardPresent { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// ThirdPartyFee is nullable, while ServiceFee and ServiceFeeTax are plain decimals that
        /// default to zero.
        /// </summary>
        public decimal? ThirdPartyFee { get; set; }
        public string Description { get; set; }
        public string CustomData { get; set; }
        /// <summary>
        /// InvoiceId is a nullable decimal, not a string as it is in the other parameter types.
        /// </summary>
        public decimal? InvoiceId { get; set; }
        public string RelayPostback { get; set; }
        public string CustomerIdentifier { get; set; }
        public string ReceiptData { get; set; }
        public string LocationIdentifier { get; set; }
        public string CustomerNumber { get; set; }
        public string LocationNumber { get; set; }
        public string RelayUsername { get; set; }
        public string ThirdPartyKey { get; set; }
        public bool IsHostedPaymentForm { get; set; }
        public PaymentType PaymentType { get; set; }
        public AccountType AccountType { get; set; }
        public string WalletAction { get; set; }
        public string ApiEndpoint { get; set; }
        public string CustomIdentifier { get; set; }
        public bool IsWalletPayment { get; set; }
        public int? UserId { get; set; }
        public string Username { get; set; }
        public int? WalletItemIdentifier { get; set; }
        public string UtilityName { get; set; }
        public decimal ServiceFee { get; set; }
        public decimal ServiceFeeTax { get; set; }
        public bool IsToken { get; set; }
    }
}
