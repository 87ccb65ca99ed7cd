/*
 * Holds a refund's id and its amount as an int.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeRefund
	{
		public string id { get; set; }
		public int amount { get; set; }
	}
}
