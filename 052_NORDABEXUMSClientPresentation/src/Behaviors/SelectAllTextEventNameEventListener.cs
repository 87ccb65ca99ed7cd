/*
 * Keeps a select-all-text handler subscribed on whatever object is the current data context of a
 * text box, and re-points it each time the data context changes.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    internal class SelectAllTextEventNameEventListener : IWeakEventListener
    {
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(DataContextChangedEventManager))
            {
                return false;
            }
            // Only TextBoxBase senders are processed; any other element is acknowledged with true
            // and left alone.
            var element = sender as TextBoxBase;
            if (element == null)
            {
                return true;
            }
            var eventArgs = args as DependencyPropertyChangedEventArgsEx;
            if (eventArgs == null)
            {
                return true;
            }

            var eventName = Navigation.GetSelectAllTextEventName(element);
            var handlerDelegate = Navigation.GetSelectAllTextEventNameDelegate(element);
            // The named event is detached from the old data context before being attached to the
            // new one, so only the current context drives it.
            Navigation.DetachFromEventName(eventArgs.OldValue, eventName, handlerDelegate);
            Navigation.AttachToEventName(eventArgs.NewValue, eventName, handlerDelegate);

            return true;
        }
    }
}
