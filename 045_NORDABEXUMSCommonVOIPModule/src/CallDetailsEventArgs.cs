/*
 * Event data that carries the details of a call. The constructor rejects null, so handlers can
 * read CallDetails without checking it.
 */
using System;
using System.Diagnostics;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Common.VOIPModule
{
    [DebuggerStepThrough()]
    [Serializable()]
    public class CallDetailsEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and never null.
        /// </summary>
        public CallDetails CallDetails { get; private set; }

        public CallDetailsEventArgs(CallDetails callDetails)
        {
            if (callDetails == null)
                {throw new ArgumentNullException("callDetails");}

            this.CallDetails = callDetails;
        }
    }
}
