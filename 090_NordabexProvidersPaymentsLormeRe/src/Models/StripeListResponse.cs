/*
 * Generic list page: an array of items plus a has_more flag.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripeListResponse<T>
	{
		public bool has_more { get; set; }
		public T[] data { get; set; }
	}
}
