/*
 * Saved wallet entry linking a token to its company, location, customer and gateway by numeric id
 * and string number, plus email and wallet page URL.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeWalletItem
	{
		public int companyId { get; set; }
		public int locationId { get; set; }
		public int customerId { get; set; }
		public int gatewayId { get; set; }
		public string customerNo { get; set; }
		public string locationNo { get; set; }
		public string emailAddress { get; set; }
		public string token { get; set; }
		public string company { get; set; }
		public string walletPageUrl { get; set; }
	}
}
