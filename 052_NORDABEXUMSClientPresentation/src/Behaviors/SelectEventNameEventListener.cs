/*
 * Re-subscribes a select handler from an element's previous data context to its new one on every
 * data context change; the handler is named by an event name stored through Navigation.
 */
using System;
using System.Windows;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    internal class SelectEventNameEventListener : IWeakEventListener
    {
        /// <summary>
        /// Handler for the data context changed event
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            // Events from any other manager are refused with false, while null or unexpected
            // senders and arguments are swallowed with true.
            if (managerType != typeof(DataContextChangedEventManager))
            {
                return false;
            }

            var element = sender as FrameworkElement;
            if (element == null)
            {
                return true;
            }
            var eventArgs = args as Common.DependencyPropertyChangedEventArgsEx;
            if (eventArgs == null)
            {
                return true;
            }

            var eventName = Navigation.GetSelectEventName(element);
            var handlerDelegate = Navigation.GetSelectEventNameDelegate(element);
            // Old then new: the handler never ends up on two data contexts at once.
            Navigation.DetachFromEventName(eventArgs.OldValue, eventName, handlerDelegate);
            Navigation.AttachToEventName(eventArgs.NewValue, eventName, handlerDelegate);

            return true;
        }
    }
}
