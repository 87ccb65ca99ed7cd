/*
 * Represents one entry in an account's transaction history: amounts and created time as ints,
 * payer and card details, refund and dispute state, status, metadata and refunds.
 * StripeAccountHistoryDtoEx reads its metadata by key.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeAccountHistoryDto
    {
        /// <summary>
        /// Creates empty refunds and metadata, so TryGetMetadata and loops over refunds work on a
        /// new instance; source stays null.
        /// </summary>
        public StripeAccountHistoryDto()
        {
            refunds = new List<StripeRefundDto>();
            metadata = new Dictionary<string, string>();
        }
        public string id { get; set; }
        public string history_id { get; set; }
        public string description { get; set; }
        public string result { get; set; }
        public int amount { get; set; }
        public int created { get; set; }
        public string tran_type { get; set; }

        public string name { get; set; }
        public string account { get; set; }
        public string last4 { get; set; }
        public string tender_type { get; set; }
        public string card_type { get; set; }
        public bool refunded { get; set; }
        public string dispute { get; set; }
        public string status { get; set; }

        public Dictionary<string, string> metadata { get; set; }

        public List<StripeRefundDto> refunds { get; set; }
        public StripePaymentSourceDto source { get; set; }
        /// <summary>
        /// amount_refunded is stored apart from the refunds list and is not recomputed from it
        /// here.
        /// </summary>
        public int amount_refunded { get; set; }
    }
}
