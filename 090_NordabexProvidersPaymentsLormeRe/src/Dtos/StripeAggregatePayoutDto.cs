/*
 * Summarises one funded payout: counts and int totals for payments, refunds and adjustments,
 * double fees and funded amount, and an int date range.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeAggregatePayoutDto
    {
        public int dateFunded { get; set; }
        public int paymentCount { get; set; }
        public int submittedAmount { get; set; }
        public int refundCount { get; set; }
        public int refunds { get; set; }
        public int adjustmentCount { get; set; }
        public int adjustments { get; set; }
        /// <summary>
        /// Fees and funded amount are double while the other totals are int, so arithmetic that
        /// mixes them converts the ints to double.
        /// </summary>
        public double feesCharged { get; set; }
        public double fundedAmount { get; set; }
        public int tranStartDate { get; set; }
        public int tranEndDate { get; set; }
    }
}
