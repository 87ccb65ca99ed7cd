using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    /// <summary>
    /// Contructs a MultiAccountPaymentEventArgs object
    /// </summary>
    public class MultiAccountPaymentEventArgs: CancelEventArgs
    {
        /// <summary>
        /// Account Identifcation
        /// </summary>
        public int AccountID { get; set; }
        
        /// <summary>
        /// Pay Method Detail Identification
        /// </summary>
        public long PayMethodDetailID { get; private set; }

        /// <summary>
        /// Constructor for the MultiAccountPaymentEventArgs object
        /// </summary>
        /// <param name="payMethodDetailID"></param>
        public MultiAccountPaymentEventArgs(long payMethodDetailID)
        {
            // Zero is treated as a missing pay method detail and rejected; negative values are
            // accepted as they are.
            if (payMethodDetailID == 0)
            {
                throw new ArgumentNullException("PayMethodDetailID"); 
            }

            // The ID is fixed at construction, while AccountID stays settable so handlers can fill
            // it in and use Cancel from CancelEventArgs.
            PayMethodDetailID = payMethodDetailID;
        }
    }
}
