namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// Collection of total amounts for various transactions types. Used to validate totals after a post
    /// </summary>
    public class BatchTotals : ModelBase
    {
        /// <summary>
        /// The BatchID of the Payments posted
        /// </summary>
        public int BatchId { get; set; }

        /// <summary>
        /// The total amount for all Payments, TranTypeID = 1
        /// </summary>
        public decimal ActualPaymentTotal { get; set; }

        /// <summary>
        /// The count for all Payments, TranTypeID = 1
        /// </summary>
        public int ActualPaymentCount { get; set; }
    }
}
