/*
 * Holds a token's id with brand, last4 and the int expiry month and year.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeTokenInfo
	{
		public string id { get; set; }
		public string brand { get; set; }
		public string last4 { get; set; }
		public int exp_month { get; set; }
		public int exp_year { get; set; }
	}
}
