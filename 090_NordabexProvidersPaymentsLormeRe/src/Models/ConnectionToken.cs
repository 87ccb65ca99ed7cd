/*
 * Holds a connection token's id, object kind and secret string.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class ConnectionToken
	{
		public string @object { get; set; }

		public string secret { get; set; }

		public string id { get; set; }
	}
}
