using System;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Constructs an EmailReceiptFinishedEventArgs object
    /// </summary>
    public class EmailReceiptFinishedEventArgs : PaymentEventArgs
    {
        #region "MEMBERS"
        
        /// <summary>
        /// A possible exception
        /// </summary>
        private readonly Exception _Error;

        /// <summary>
        /// An error as a result of the email
        /// </summary>
        public Exception Error => _Error;

        #endregion

        /// <summary>
        /// Constructor for the EmailReceiptFinishedEventArgs object
        /// </summary>
        /// <param name="Payment"></param>
        /// <param name="Error"></param>
        public EmailReceiptFinishedEventArgs(Payment Payment, Exception Error) : base(Payment)
        {
            // Error is stored as given and may be null; a null value means the e-mail finished
            // without a failure reported by the sender.
            _Error = Error;
        }
    }
}
