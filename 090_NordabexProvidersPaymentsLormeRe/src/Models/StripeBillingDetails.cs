/*
 * Declares an empty class; no properties are defined on it.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeBillingDetails
	{
	}
}
