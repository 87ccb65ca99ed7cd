using System;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the KeyDownEventManager to add event handlers to monitor if a key is pressed and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class KeyDownEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private KeyDownEventManager() { }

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
            // The listener is held weakly, so the element does not keep it alive.
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        ///   Remove a handler for the KeyDown event.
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
        ///   The KeyDownEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static KeyDownEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(KeyDownEventManager);
                // One shared manager per type; it is created and registered on first use.
                KeyDownEventManager manager = (KeyDownEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new KeyDownEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening KeyDown event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Requires a FrameworkElement even though KeyDown is defined on UIElement; a plain
            // UIElement source is never hooked.
            FrameworkElement textElement = source as FrameworkElement;
            if (textElement == null)
            {
                return;
            }
            textElement.KeyDown += OnKeyDown;
        }

        /// <summary>
        ///   Stop listening KeyDown event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            FrameworkElement textElement = source as FrameworkElement;
            if (textElement == null)
            {
                return;
            }
            // Must remove the same handler StartListening added.
            textElement.KeyDown -= OnKeyDown;
        }

        #endregion Protected Methods

        #region Private Methods

        private void OnKeyDown(object sender, KeyEventArgs args)
        {
            // All listeners share one KeyEventArgs, so one that marks it Handled changes what
            // later handlers see.
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
