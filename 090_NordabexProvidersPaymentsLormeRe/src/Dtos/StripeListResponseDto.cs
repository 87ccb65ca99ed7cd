/*
 * One page of a Stripe list; has_more says more pages follow.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeListResponseDto<T>
    {
        public bool has_more { get; set; }
        public T[] data { get; set; }
    }
}
