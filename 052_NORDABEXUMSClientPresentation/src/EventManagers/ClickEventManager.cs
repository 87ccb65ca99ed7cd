using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the ClickEventManager to add event handlers to monitor if an UIElement has been clicked and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class ClickEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private ClickEventManager() { }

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
            // The listener is held weakly, so a button does not keep it alive.
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        ///   Remove a handler for the Click event.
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
        ///   The ClickEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static ClickEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(ClickEventManager);
                // One shared manager per type; it is created and registered on first use.
                ClickEventManager manager = (ClickEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new ClickEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to Click event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only ButtonBase raises Click; other sources are ignored, so listeners on them never
            // fire.
            ButtonBase btn = source as ButtonBase;
            if (btn == null)
                return;

            // Hooked once per source when its first listener arrives; later listeners share this
            // handler.
            btn.Click += OnMouseClick;
        }

        /// <summary>
        ///   Stop listening to Click event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            ButtonBase btn = source as ButtonBase;
            if (btn == null)
                return;

            // Runs when the source has no listeners left, and must remove the same handler that
            // was added.
            btn.Click -= OnMouseClick;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnMouseClick(object sender, RoutedEventArgs args)
        {
            // The args are passed on unchanged, so a listener that sets Handled affects the rest
            // of the routed Click.
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
