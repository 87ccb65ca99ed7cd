/*
 * Handler signature for events that pass CallDetailsEventArgs, such as
 * IPhoneController.CallOffered.
 */
using System;

namespace NORDABEX.UMS.Common.VOIPModule
{
    public delegate void CallDetailsEventHandler(Object sender, CallDetailsEventArgs e);
}
