using NORDABEX.UMS.Client.Presentation.EventManagers;
using System;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// ContentAdornerDataContextWeakEventListener is a IWeakEventListener that listens for the data context
    /// of an element to change and passes the new data context on to the content adorner attached to it.
    /// </summary>
    internal class ContentAdornerDataContextWeakEventListener : IWeakEventListener
    {
        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the System.Windows.WeakEventManager calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>true if the listener handled the event; otherwise false.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only data context changes are handled; any other manager gets false.
            if (managerType != typeof(DataContextChangedEventManager))
                return false;

            var SenderElement = sender as FrameworkElement;
            // A sender that is not a FrameworkElement, or has no content adorner, is still
            // reported handled because there is nothing to update.
            if (SenderElement == null)
                return true;

            var Target = AdornerExtensions.GetContentAdorner(SenderElement);
            if (Target == null)
                return true;
            // Adorners do not inherit the adorned element's data context, so it is copied to let
            // their bindings resolve against the same data.
            Target.DataContext = SenderElement.DataContext;

            return true;
        }
    }



}
