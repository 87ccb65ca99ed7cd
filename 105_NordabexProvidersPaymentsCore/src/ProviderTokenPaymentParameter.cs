/*
 * Input to ICreditCardPaymentProvider.CreateToken. It carries the configuration, customer and
 * location details, a provider reference, a third-party fee transaction id, a contact email and a
 * Success flag.
 */
namespace Nordabex.Providers.Payments.Core
{
    public class ProviderTokenPaymentParameter
    {
        public ProviderConfiguration Configuration { get; set; }
        public bool Success { get; set; }
        public int CustomerId { get; set; }
        public string AccountNumber { get; set; }
        public int LocationId { get; set; }
        public string LocationNumber { get; set; }
        public AccountType AccountType { get; set; }
        public string ProviderReference { get; set; }
        public string ThirdPartyFeeTransactionId { get; set; }
        public int CompanyId { get; set; }
        public string EmailAddress { get; set; }
    }
}
