/*
 * Date range that GetPayouts, GetPayoutEstimates and CreateManualPayouts take.
 */
using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class PayoutFilterDto
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
