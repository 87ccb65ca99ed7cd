/*
 * Groups a payment method's id, object kind, PaymentMethodType and billing details into one
 * record.
 */
using Nordabex.Providers.Payments.LormeRex.Enumerations;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class PaymentMethod
	{
		public string id { get; set; }
		public string @object { get; set; }
		public PaymentMethodType  type { get; set; }
		public StripeBillingDetails billing_details { get; set; }
	}

}
