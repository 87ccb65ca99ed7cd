/*
 * Holds an id and its charges, a StripeListResponse of StripePaymentResult.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class PaymentIntent
	{
		public string id { get; set; }
		public StripeListResponse<StripePaymentResult> charges { get; set; }
	}
}
