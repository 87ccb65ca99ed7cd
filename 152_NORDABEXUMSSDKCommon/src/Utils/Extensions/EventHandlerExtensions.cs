using System;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// The handler-first form of Events.RaiseEvent, as the settings and control panels call it
    /// (CompanyIDChanged.RaiseEvent(this)). Kept apart from Events so that Events.RaiseEvent(null, Handler)
    /// stays unambiguous.
    /// </summary>
    public static class EventHandlerExtensions
    {
        /// <summary>
        /// Raises the event with the sender given; a null handler raises nothing.
        /// </summary>
        public static void RaiseEvent(this EventHandler Handler, object sender)
        {
            Events.RaiseEvent(sender, Handler);
        }
    }
}
