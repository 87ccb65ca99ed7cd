/*
 * Supplies call events to the host as a MEF-exported IPhoneController. Initialize stores this
 * object in the static Instance. MitelEasyPopSvc uses Instance to raise CallOffered and then
 * CallConnected for each incoming request, so Initialize must run before the first request
 * arrives.
 */
using NORDABEX.UMS.Common.VOIPModule;
using NORDABEX.UMS.Common.VOIPModule.Interfaces;
using NORDABEX.UMS.Shared.Models.VOIP;
using System;
using System.ComponentModel.Composition;

namespace NORDABEX.UMS.Client.PhoneSystemModule.MitelEasyPop.Controllers
{
    [Export(typeof(IPhoneController))]
    public class MitelController : IPhoneController
    {
        internal static MitelController PhoneController { get; set; }
        /// <summary>
        /// Set only by Initialize and stays null until then.
        /// </summary>
        internal static MitelController Instance { get; set; }

                
        private string _LineExtension;
        public event EventHandler LineExtensionChanged;
        public event CallDetailsEventHandler CallOffered;
        public event CallEventHandler CallConnected;
        public event CallEventHandler CallEnded;

        public string LineExtension 
        { 
            get 
            {
                return _LineExtension;
            } 
            private set 
            {
                // Equal values return early, and this setter raises no LineExtensionChanged event.
                if (_LineExtension == value)
                {
                    return;
                }
                _LineExtension = value;
            }
        }

        public void Initialize()
        {
            Instance = this;
        }

        public void Shutdown()
        {

        }

        internal void RaiseCallOffered(CallDetails callDetails)
        {
            // The null-conditional invoke does nothing when there are no subscribers.
            this.CallOffered?.Invoke(this, new CallDetailsEventArgs(callDetails));
        }

        /// <summary>
        /// Receives the same CallID that was placed in the offered CallDetails, so handlers can
        /// match the two events.
        /// </summary>
        internal void RaiseCallConnected(int callID)
        {
            this.CallConnected?.Invoke(this, new CallEventArgs(callID));
        }

        private void RaiseLineExtensionChanged()
        {
            this.LineExtensionChanged.Invoke(this, EventArgs.Empty);
        }

        private void RaiseCallEnded(int callID)
        {
            this.CallEnded.Invoke(this, new CallEventArgs(callID));
        }
    }
}
