/*
 * Holds a payout: int amount, created and arrival_date, currency, method, type, status with its
 * failure_code and failure_message, the destination as BankDetails, and the transactions as a
 * StripePayoutHistory list.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripePayout
	{
		public string id { get; set; }
		public int amount { get; set; }
		public int arrival_date { get; set; }
		public int created { get; set; }
		public string currency { get; set; }
		public string description { get; set; }
		public string method { get; set; }
		public string type { get; set; }
		public string source_type { get; set; }
		public string status { get; set; }
		public bool automatic { get; set; }
		public string failure_code { get; set; }
		public string failure_message { get; set; }
		public BankDetails destination { get; set; }
		public List<StripePayoutHistory> transactions { get; set; }
	}
}
