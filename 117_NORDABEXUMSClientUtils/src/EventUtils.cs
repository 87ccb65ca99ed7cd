using System;

namespace NORDABEX.UMS.Client.Utils
{
    public static class EventUtils
    {
        /// <summary>
        /// Raises the event with the given args when it has subscribers.
        /// </summary>
        public static void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> Handler, object sender, TEventArgs e)
        {
            EventHandler<TEventArgs> tmp = Handler;
            if (tmp != null)
            {
                tmp.Invoke(sender, e);
            }
        }
    }
}
