/*
 * A plain data carrier for one dispute, with no behavior. It holds the amounts and dates, the
 * customer and location, and nested charge and evidence objects.
 */
using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    /// <summary>
    /// A dispute on a charge, with the disputed charge and the evidence submitted so far.
    /// </summary>
    public class DisputedTransactionDto
    {
        public string Id { get; set; }
        public decimal Amount { get; set; }
        public string TransactionId { get; set; }
        public DateTime TransactionDate { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime DisputeDate { get; set; }
        public int CustomerId { get; set; }
        public string CustomerNo { get; set; }
        public string CustomerName { get; set; }
        public int LocationId { get; set; }
        public string LocationNo { get; set; }
        public string Invoice { get; set; }
        public string Reason { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Created is an int, unlike the DateTime fields above.
        /// </summary>
        public int Created { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// Charge, Evidence and EvidenceDetails are references that stay null unless the code
        /// building this object sets them.
        /// </summary>
        public DashboardTransactionDto Charge { get; set; }
        public DisputeEvidenceDto Evidence { get; set; }
        public DisputeEvidenceDetailsDto EvidenceDetails { get; set; }
    }
}
