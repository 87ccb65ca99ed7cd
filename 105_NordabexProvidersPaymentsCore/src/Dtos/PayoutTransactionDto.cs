/*
 * A flat record for one payout transaction with settable properties and no logic: amounts, the
 * paying source, the customer and location, and the billing-system match.
 */
using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    /// <summary>
    /// One transaction covered by a payout; refunds are negative amounts.
    /// </summary>
    public class PayoutTransactionDto
    {
        public string Id { get; set; }
        public DateTime Date { get; set; }
        public string Type { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
        public decimal Fee { get; set; }
        /// <summary>
        /// Total is stored as given; nothing here derives it from Amount and Fee.
        /// </summary>
        public decimal Total { get; set; }
        public decimal RefundAmount { get; set; }
        public string Source { get; set; }
        public string CustomerName { get; set; }
        /// <summary>
        /// Unlike DisputedTransactionDto, the customer and location ids here are strings.
        /// </summary>
        public string CustomerId { get; set; }
        public string AccountNumber { get; set; }
        public string LocationId { get; set; }
        public string LocationNumber { get; set; }
        public string Invoice { get; set; }
        public bool IsTurnKey { get; set; }
        public bool FoundInBillingSystem { get; set; }
    }
}
