namespace NORDABEX.UMS.SDK.Common.EventManagers
{
    using System;
    using System.Reflection;
    using System.Windows;

    /// <summary>
    /// Reflection handles that let a weak event manager hook an event of any handler type.
    /// </summary>
    internal static class WeakEventHandlerHelper
    {
        /// <summary>
        /// The manager's protected DeliverEvent(object, EventArgs), bound as the handler of the
        /// source event so that each raise reaches the manager's listeners.
        /// </summary>
        public static readonly MethodInfo DeliverEventInfo = typeof(WeakEventManager).GetMethod(
            "DeliverEvent",
            BindingFlags.Instance | BindingFlags.NonPublic,
            null,
            new[] { typeof(object), typeof(EventArgs) },
            null);
    }
}
