/*
 * Event data that carries a recorded call ID for ICallRecorderController.RecordedCallRetrieved.
 * Any integer is stored unchecked.
 */
using System;
using System.Diagnostics;

namespace NORDABEX.UMS.Common.VOIPModule
{
    [DebuggerStepThrough()]
    [Serializable()]
    public class RecordedCallEventArgs : EventArgs
    {
        public Int32 RecordedCallID {get; private set;}
   
        public RecordedCallEventArgs(Int32 recordedCallID)
        {
            this.RecordedCallID = recordedCallID;
        }
    }
}
