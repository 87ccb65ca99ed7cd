/*
 * Handler signature for ICallRecorderController.RecordedCallRetrieved, which passes
 * RecordedCallEventArgs.
 */
using System;

namespace NORDABEX.UMS.Common.VOIPModule
{
    public delegate void RecordedCallEventHandler(Object sender, RecordedCallEventArgs e);
}
