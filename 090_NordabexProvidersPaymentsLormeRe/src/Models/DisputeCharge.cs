/*
 * Charge data attached to a dispute: amount, currency, status, payment source and string metadata,
 * which StripeChargeEx.TryGetMetadata reads.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class DisputeCharge
	{
		public string id { get; set; }
		public decimal amount { get; set; }
		public long created { get; set; }
		public string currency { get; set; }
		public string description { get; set; }
		public Dictionary<string, string> metadata { get; set; }
		public StripePaymentSource source { get; set; }
		public string status { get; set; }
	}
}
