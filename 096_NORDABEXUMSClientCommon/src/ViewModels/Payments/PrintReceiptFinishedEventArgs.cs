using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Constructs a PrintReceiptFinishedEventArgs object
    /// </summary>
    public class PrintReceiptFinishedEventArgs : PaymentEventArgs
    {
        #region "MEMBERS"

        /// <summary>
        /// A possible exception
        /// </summary>
        private readonly Exception _Error;

        /// <summary>
        /// An Error.
        /// </summary>
        public Exception Error => _Error;

        #endregion

        /// <summary>
        /// Constructor for the PrintReceiptFinishedEventArgs object
        /// </summary>
        /// <param name="Payment"></param>
        /// <param name="Error"></param>
        public PrintReceiptFinishedEventArgs(Payment Payment, Exception Error) : base(Payment)
        {
            // Error is null when the print finished without a failure, so handlers should test it
            // before treating the receipt as printed.
            _Error = Error;
        }
    }
}
