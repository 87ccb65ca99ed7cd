/*
 * Gateway settings: base URL, test-mode switch, live and test account ids, and public client key.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeSetting
	{
		public string BaseUrl { get; set; }
		public bool TestMode { get; set; }
		public string AccountId { get; set; }
		public string TestAccountId { get; set; }
		public string PublicClientKey { get; set; }
	}
}
