/*
 * One payout history row with integer gross amount, net, refunded amount, refunds, source, status
 * and string metadata.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripePayoutHistory
	{
		public string id { get; set; }

		public string description { get; set; }
		public int amount { get; set; }
		public int created { get; set; }
		public string tran_type { get; set; }
		public int net { get; set; }
		public List<StripeRefund> refunds { get; set; }
		public StripePaymentSource source { get; set; }
		public string status { get; set; }
		public Dictionary<string, string> metadata { get; set; }
		public int amount_refunded { get; set; }
	}
}
