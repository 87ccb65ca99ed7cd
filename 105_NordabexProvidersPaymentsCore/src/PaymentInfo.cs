/*
 * Bundles a payment's details: gateway configuration, payment type, amount, company, location and
 * customer ids, invoice, relay and receipt URLs, fee data, wallet choices and billing address.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class PaymentInfo
    {
        public ProviderConfiguration Configuration { get; set; }

        public PaymentType PaymentType { get; set; }
        public decimal Amount { get; set; }
        public int GatewayId { get; set; }
        public int CompanyId { get; set; }
        /// <summary>
        /// LocationID is an int, while LocationNumber holds the location as text.
        /// </summary>
        public int LocationID { get; set; }
        public string RelayUrl { get; set; }
        public string ReceiptLinkUrl { get; set; }
        public string Invoice { get; set; }
        public string LocationNumber { get; set; }
        public string AccountNumber { get; set; }
        public int CustomerID { get; set; }
        public string Username { get; set; }
        public string Description { get; set; }
        public string CustomData { get; set; }
        public decimal? MerchantServicesFee { get; set; }
        public string MerchantServicesKey { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// WalletItemId is nullable, so having no wallet item is different from an id of zero;
        /// SaveToWallet is a separate flag.
        /// </summary>
        public int? WalletItemId { get; set; }
        public bool SaveToWallet { get; set; }
        public string ClientUserName { get; set; }
        public string Vendor { get; set; }
        public bool IsRecurring { get; set; }
        /// <summary>
        /// AccountTypeID and AccountType are set independently of each other.
        /// </summary>
        public int AccountTypeID { get; set; }
        public AccountType AccountType { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string UtilityName { get; set; }
    }
}
