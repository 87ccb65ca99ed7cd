/*
 * Receipt body that GetReceipt unwraps from PayworksResponse.data. Single fields such as amount,
 * date and status are KeyLabelValue entries. The clearing, payment and merchant sections are lists
 * of such entries, and signatureLineRequired is a plain flag.
 */
using System.Collections.Generic;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public class PayworksReceipt
    {
        public KeyLabelValue amountAndCurrency { get; set; }
        public KeyLabelValue receiptType { get; set; }
        public KeyLabelValue transactionType { get; set; }
        public KeyLabelValue subject { get; set; }
        public KeyLabelValue date { get; set; }
        public KeyLabelValue time { get; set; }
        public KeyLabelValue statusText { get; set; }
        public KeyLabelValue identifier { get; set; }
        public List<KeyLabelValue> clearingDetails { get; set; }
        public List<KeyLabelValue> paymentDetails { get; set; }
        public bool signatureLineRequired { get; set; }
        public List<KeyLabelValue> merchantDetails { get; set; }
    }
}
