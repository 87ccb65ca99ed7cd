/*
 * Token record for a bank account, nesting its BankDetails; StripePayment carries one as its
 * source.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class BankToken
	{
		public string id { get; set; }

		public string stripe_account_id { get; set; }

		public int created { get; set; }

		public string type { get; set; }

		public bool used { get; set; }
		public BankDetails bank_account { get; set; }
	}
}
