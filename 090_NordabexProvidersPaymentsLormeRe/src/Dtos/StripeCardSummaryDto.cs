/*
 * Summarises activity for one card type: counts, sales, refunds, adjustments, net, average,
 * interchange, fees and EMV count.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeCardSummaryDto
    {
        public string type { get; set; }
        public int count { get; set; }
        public double sales { get; set; }
        public double refundAmount { get; set; }
        public List<StripeRefundDto> refunds { get; set; }
        public int refundCount { get; set; }
        public List<StripeRefundDto> adjustments { get; set; }
        /// <summary>
        /// net and average are stored values. Nothing here derives them from sales, refundAmount or
        /// count, and the refund and adjustment lists are not initialised.
        /// </summary>
        public double net { get; set; }

        public double average { get; set; }
        
        
        public double interchange { get; set; }
        public double feesCharged { get; set; }

        public int emvCount { get; set; }
    }
}
