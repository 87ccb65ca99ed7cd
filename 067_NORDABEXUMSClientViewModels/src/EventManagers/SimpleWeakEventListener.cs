using System;
using System.Windows;

namespace NORDABEX.UMS.SDK.Common.EventManagers
{
    /// <summary>
    /// Weak event listener that hands every event a weak event manager delivers to it on to its
    /// own ReceivedWeakEvent, so a view model can listen through a WeakEventManager with a plain
    /// handler and the event source holds no strong reference to the view model.
    /// </summary>
    public class SimpleWeakEventListener : IWeakEventListener
    {
        /// <summary>
        /// Raised with the sender and arguments of each event received.
        /// </summary>
        public event EventHandler ReceivedWeakEvent;

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            ReceivedWeakEvent?.Invoke(sender, e);

            return true;
        }
    }
}
