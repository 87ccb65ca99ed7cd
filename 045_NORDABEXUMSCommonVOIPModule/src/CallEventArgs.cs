/*
 * Event data that identifies a call by its integer ID. Any value is stored unchecked, including
 * zero or a negative number.
 */
using System;
using System.Diagnostics;

namespace NORDABEX.UMS.Common.VOIPModule
{
    [DebuggerStepThrough()]
    [Serializable()]
    public class CallEventArgs : EventArgs
    {
        public Int32 CallID {get; private set;}

        public CallEventArgs(Int32 callID)
        {
            this.CallID = callID;
        }
    }
}
