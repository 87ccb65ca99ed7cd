using System;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the AccessKeyPressedEventManager to add event handlers to monitor if an object's access key has been pressed and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class AccessKeyPressedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private AccessKeyPressedEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler to the Dependency Object passed as a parameter.
        /// </summary>
        public static void AddListener(DependencyObject source, IWeakEventListener listener)
        {
            // Both arguments are required; a null for either throws before anything is registered.
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }
            // The listener is held weakly, so registering it here does not keep it alive through
            // the source.
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        ///   Remove a handler for the AccessKeyPressed event.
        /// </summary>
        public static void RemoveListener(DependencyObject source, IWeakEventListener listener)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }
            CurrentManager.ProtectedRemoveListener(source, listener);
        }

        #endregion Public Static Methods

        #region Public Properties

        /// <summary>
        ///   The AccessKeyPressedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static AccessKeyPressedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(AccessKeyPressedEventManager);
                // WeakEventManager keeps one manager per manager type; the first caller creates
                // and registers it.
                AccessKeyPressedEventManager manager = (AccessKeyPressedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new AccessKeyPressedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening AccessKeyPressed event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Sources that are not UIElements pass AddListener but are never hooked, so their
            // listeners receive nothing.
            UIElement textElement = source as UIElement;
            if (textElement == null)
            {
                return;
            }

            // AccessKeyPressed is an attached routed event, so it is hooked through
            // AccessKeyManager rather than a CLR event.
            AccessKeyManager.AddAccessKeyPressedHandler(textElement, OnAccessKeyPressed);
        }

        /// <summary>
        ///   Stop listening AccessKeyPressed event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            UIElement textElement = source as UIElement;
            if (textElement == null)
            {
                return;
            }

            // Must mirror StartListening so the same handler is removed.
            AccessKeyManager.RemoveAccessKeyPressedHandler(textElement, OnAccessKeyPressed);
        }

        #endregion Protected Methods

        #region Private Methods

        // event handler for AccessKeyPressed event
        private void OnAccessKeyPressed(object sender, AccessKeyPressedEventArgs args)
        {
            // Forwards the event to every live listener registered for this sender under this
            // manager type.
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
