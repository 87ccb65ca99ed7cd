/*
 * Flat, string-only form of a receipt for reports. Each detail section is a single string, the
 * amount is split into label and value, and only SignatureLineRequired is still a bool.
 */
namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class PayworksReceiptForReport
    {
        public string MerchantDetails { get; set; }
        public string PaymentDetails { get; set; }

        public string ClearingDetails { get; set; }
        public string AmountLabel { get; set; }
        public string AmountValue { get; set; }
        
        public string ReceiptType { get; set; }
        public string TransactionType { get; set; }
        public string StatusText { get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public bool SignatureLineRequired { get; set; }
    }
}
