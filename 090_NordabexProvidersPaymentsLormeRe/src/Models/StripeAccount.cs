/*
 * An account's id, country, default currency, statement descriptor and nested StripeKey.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeAccount
	{
		public string id { get; set; }

		public string country { get; set; }

		public string default_currency { get; set; }

		public StripeKey keys { get; set; }

		public string statement_descriptor { get; set; }
	}
}
