using System;
using System.Diagnostics;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.Controllers
{
    /// <summary>
    /// The call processed event.
    /// </summary>
    [DebuggerStepThrough]
    public class CallProcessedEventArgs : EventArgs
    {
        /// <summary>
        /// Call details associated with call processed event.
        /// </summary>
        public CallDetails CallDetails { get; private set; }

        /// <summary>
        /// The account that the call was processed for or null if a account was 
        /// not populated.
        /// </summary>
        public Account Account { get; private set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CallProcessedEventArgs(CallDetails callDetails, Account account)
        {
            // Call details are required, but the account may be null when the wizard was cancelled
            // or no account was chosen.
            if(callDetails == null)
            {
                throw new ArgumentNullException(nameof(callDetails));
            }
            this.CallDetails = callDetails;
            this.Account = account;
        }
        
    }
}
