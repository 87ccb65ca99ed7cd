using System;
using System.Windows;

namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
    /// <summary>
    /// A weak event listener that hands every event it receives on to its ReceivedWeakEvent
    /// handlers, so a view model can listen to a page or group without being kept alive by it.
    /// </summary>
    public class SimpleWeakEventListener : IWeakEventListener
    {
        /// <summary>
        /// Raised with the original sender and arguments of each weak event received.
        /// </summary>
        public event EventHandler ReceivedWeakEvent;

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            EventHandler handler = ReceivedWeakEvent;
            if (handler != null)
                handler(sender, e);
            return true;
        }
    }
}
