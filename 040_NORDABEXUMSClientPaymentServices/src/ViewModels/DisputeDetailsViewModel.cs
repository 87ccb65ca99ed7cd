/*
 * Wraps a disputed transaction for display. It passes the dispute's charge to the base
 * transaction-details view model and shows the evidence due date as a short date string. The
 * constructor reads disputedTransaction.Charge before storing the dispute, so a null argument
 * throws there.
 */
using Nordabex.Providers.Payments.Core.Dtos;
using System;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    /// <summary>
    /// <see cref="TransactionDetailsViewModel"/> for <see cref="DisputedTransactionDto"/>
    /// </summary>
    public class DisputeDetailsViewModel:TransactionDetailsViewModel
    {
        /// <summary>
        /// Encapsulator <see cref="DisputedTransactionDto"/>
        /// </summary>
        private readonly DisputedTransactionDto _disputedTransaction;

        /// <summary>
        /// <see cref="DisputedTransactionDto"/> accessor
        /// </summary>
        public DisputedTransactionDto DisputedTransaction { get { return _disputedTransaction; } }

        public string DueDateString { 
            get
            {
                DateTime ConvertToDate(int? unixDate)
                {
                    // Reads the value as seconds since the Unix epoch in UTC, so 86400 gives 2
                    // January 1970. A null due date becomes 0 and shows as 1 January 1970. The
                    // date is formatted as is, with no conversion to local time.
                    return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixDate ?? 0);
                }
                return ConvertToDate(_disputedTransaction?.EvidenceDetails?.DueBy).ToShortDateString(); 
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="disputedTransaction"></param>
        public DisputeDetailsViewModel(DisputedTransactionDto disputedTransaction)
            : base(disputedTransaction.Charge)
        {
            _disputedTransaction = disputedTransaction;
        }
    }
}
