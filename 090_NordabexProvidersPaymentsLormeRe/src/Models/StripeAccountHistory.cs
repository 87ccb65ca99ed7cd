/*
 * One account history entry combining charge, refund, dispute and payout details: integer amounts,
 * tender and card data, refund list, source, status and string metadata.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeAccountHistory
	{
		/// <summary>
		/// Starts refunds and metadata empty so a new instance can be added to without null checks;
		/// setters can still assign null.
		/// </summary>
		public StripeAccountHistory()
		{
			refunds = new List<StripeRefund>();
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
		public object dispute { get; set; }

		public string status { get; set; }
		public Dictionary<string, string> metadata { get; set; }
		public List<StripeRefund> refunds { get; set; }
		public StripePaymentSource source { get; set; }
		public int amount_refunded { get; set; }

		public string payout_id { get; set; }
		/// <summary>
		/// Nullable so an entry without a payout can leave the arrival unset.
		/// </summary>
		public int? payout_arrival_date { get; set; }
	}
}
