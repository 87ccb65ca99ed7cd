/*
 * Reads a payment result's metadata value, or null when the result, its metadata or the key is
 * missing.
 */
using Nordabex.Providers.Payments.LormeRex.Models;

namespace Nordabex.Providers.Payments.LormeRex.Extensions
{
	public static class StripePaymentResultEx
	{
		public static string TryGetMetadata(this StripePaymentResult result, string key)
		{
			string value = null;
			result?.metadata?.TryGetValue(key, out value);
			return value;
		}
	}
}
