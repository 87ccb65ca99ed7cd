/*
 * Handler signature for the IPhoneController.CallConnected and CallEnded events.
 */
using System;

namespace NORDABEX.UMS.Common.VOIPModule
{
    public delegate void CallEventHandler(Object sender, CallEventArgs e);
}
