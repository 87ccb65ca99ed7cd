/*
 * Wraps a payout's transactions as a list of StripePayoutHistoryDto entries.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripePayoutDto
    {
        public List<StripePayoutHistoryDto> transactions { get; set; }
    }
}
