/*
 * Carries everything IElectronicCheckProvider.ProcessElectronicCheck takes: the gateway
 * configuration, customer and location ids, the bank account and routing numbers, the amount, an
 * optional fee, and invoice, relay and receipt details.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class ElectronicCheckParameter
    {
        public ProviderConfiguration Configuration { get; set; }

        public int CustomerId { get; set; }
        public string CustomerAccountNo { get; set; }
        public int LocationId { get; set; }
        public string LocationNumber { get; set; }
        /// <summary>
        /// AccountType has no initializer here, so unless it is set it stays zero, which names
        /// neither Traditional nor Turnkey.
        /// </summary>
        public AccountType AccountType { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AccountNo { get; set; }
        public string RoutingNo { get; set; }
        public int DraftTypeId { get; set; }
        public decimal Amount { get; set; }
        public string CustomData { get; set; }
        public string Invoice { get; set; }
        /// <summary>
        /// MerchantServicesFee is nullable, so a missing fee is different from a fee of zero.
        /// </summary>
        public decimal? MerchantServicesFee { get; set; }
        public string RelayUserName { get; set; }
        public int CompanyId { get; set; }
        public string EmailAddress { get; set; }
        public string Description { get; set; }
        public string Currency { get; set; }
        public string UtilityName { get; set; }
        public string RelayUrl { get; set; }
        public string ReceiptLinkUrl { get; set; }
        public string CustomerToken { get; set; }
        public string BankAccountType { get; set; }
        public string ThirdPartyKey { get; set; }
        public string CheckNo { get; set; }
        public string RemoteIp { get; set; }
    }
}
