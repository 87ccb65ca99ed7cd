/*
 * Holds one payout history entry with only its created value, an int.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripePayoutHistoryDto
    {
        public int created { get; set; }
    }
}
