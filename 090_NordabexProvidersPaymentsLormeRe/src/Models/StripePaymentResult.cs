using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	/// <summary>
	/// A charge as the back end returns it after processing; failure_code is empty on success.
	/// </summary>
	public class StripePaymentResult
	{
		public string id { get; set; }
		public string status { get; set; }
		public string failure_code { get; set; }
		public string failure_message { get; set; }
		public StripeOutcome outcome { get; set; }
		public Dictionary<string, string> metadata { get; set; }
	}

	public class StripeOutcome
	{
		public string type { get; set; }
	}
}
