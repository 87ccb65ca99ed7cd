/*
 * Extends PaymentIntent with the reason string given for its cancellation.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class PaymentIntentCancellation : PaymentIntent
	{
		public string cancellation_reason { get; set; }
	}
}
