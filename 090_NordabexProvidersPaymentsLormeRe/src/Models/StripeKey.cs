/*
 * Holds an account's publishable key; StripeAccount nests it as keys.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeKey
	{
		public string publishable { get; set; }
	}
}
