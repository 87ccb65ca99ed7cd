namespace Nordabex.Providers.Payments.Core.Dtos
{
    /// <summary>
    /// The card or bank account a transaction was paid from; the checks are true when the gateway reported a pass.
    /// </summary>
    public class TransactionSourceDto
    {
        public string Id { get; set; }
        public string ObjectType { get; set; }
        public bool IsBankAccount { get; set; }
        public string Name { get; set; }
        public string Brand { get; set; }
        public string Funding { get; set; }
        public string Last4 { get; set; }
        public int ExpMonth { get; set; }
        public int ExpYear { get; set; }
        public string Fingerprint { get; set; }
        public string BankName { get; set; }
        public string RoutingNumber { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public bool CvcCheck { get; set; }
        public bool StreetCheck { get; set; }
        public bool ZipCheck { get; set; }
    }
}
