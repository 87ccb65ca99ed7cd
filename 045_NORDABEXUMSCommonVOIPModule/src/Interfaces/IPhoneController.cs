/*
 * Phone controller contract that exposes the line extension and its change event, Initialize and
 * Shutdown, and the call offered, connected and ended events.
 */
using System;

namespace NORDABEX.UMS.Common.VOIPModule.Interfaces
{
    public interface IPhoneController
    {
        String LineExtension {get;}

        event EventHandler LineExtensionChanged;

        void Initialize();
        void Shutdown();

        event CallDetailsEventHandler CallOffered;
        event CallEventHandler CallConnected;
        event CallEventHandler CallEnded;

    }
}
