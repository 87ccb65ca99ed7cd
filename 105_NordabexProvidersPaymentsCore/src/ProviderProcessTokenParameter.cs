/*
 * Input to ICreditCardPaymentProvider.ProcessTokenTransaction: a stored Token plus customer,
 * location, amount, invoice, fee, contact and relay details, and the gateway configuration.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class ProviderProcessTokenParameter
    {
        public ProviderConfiguration Configuration { get; set; }
        public int CustomerId { get; set; }
        public string CustomerAccountNo { get; set; }
        public int LocationId { get; set; }
        public string LocationNumber { get; set; }
        /// <summary>
        /// Unlike PaymentProviderParameter, there is no initializer here, so AccountType starts at
        /// zero unless it is set.
        /// </summary>
        public AccountType AccountType { get; set; }
        public decimal Amount { get; set; }
        public string CustomData { get; set; }
        public string Invoice { get; set; }
        public string RelayUserName { get; set; }
        public string Token { get; set; }
        /// <summary>
        /// MerchantServicesFee is nullable, and MerchantServicesKey travels with it.
        /// </summary>
        public decimal? MerchantServicesFee { get; set; }
        public string MerchantServicesKey { get; set; }
        public int CompanyId { get; set; }
        public string EmailAddress { get; set; }
        public string Description { get; set; }
        public string Currency { get; set; }
        public string UtilityName { get; set; }
        public string RelayUrl { get; set; }
        public string ReceiptLinkUrl { get; set; }
        public string CustomerToken { get; set; }

    }
}
