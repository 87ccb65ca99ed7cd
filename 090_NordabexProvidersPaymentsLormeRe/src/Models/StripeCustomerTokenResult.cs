/*
 * Wraps a StripeTokenInfo under a single Result property.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeCustomerTokenResult
	{
		public StripeTokenInfo Result { get; set; }
	}
}
