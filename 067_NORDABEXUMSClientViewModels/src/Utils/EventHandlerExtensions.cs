using System;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Raising of events whose handler list may be empty.
    /// </summary>
    public static class EventHandlerExtensions
    {
        /// <summary>
        /// Calls the handlers with the sender and arguments; an event with no handlers does nothing.
        /// </summary>
        public static void Raise<T>(this EventHandler<T> handler, object sender, T e) where T : EventArgs
        {
            if (handler != null)
                handler(sender, e);
        }
    }
}
