using NORDABEX.UMS.Client.Presentation.Common;
using System;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the DataContextChangedEventManager to add event handlers to monitor if an UIElement's data context has been changed and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class DataContextChangedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private DataContextChangedEventManager() { }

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
        ///   Remove a handler for the DataContextChanged event.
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
        ///   The DataContextChangedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static DataContextChangedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(DataContextChangedEventManager);
                // One shared manager per type; it is created and registered on first use.
                DataContextChangedEventManager manager = (DataContextChangedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new DataContextChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening DataContextChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // DataContext exists only on FrameworkElement; other sources are accepted but never
            // hooked.
            FrameworkElement textElement = source as FrameworkElement;
            if (textElement == null)
            {
                return;
            }

            // Hooked once per source when its first listener arrives.
            textElement.DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        ///   Stop listening DataContextChanged event.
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
            textElement.DataContextChanged -= OnDataContextChanged;
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Listener for DataContextChangeEvent
        /// </summary>
        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // DependencyPropertyChangedEventArgs is a struct rather than EventArgs, so its
            // property, old value and new value are copied into
            // DependencyPropertyChangedEventArgsEx, which DeliverEvent can accept.
            DependencyPropertyChangedEventArgsEx eventArgs = new DependencyPropertyChangedEventArgsEx(args.Property, args.OldValue, args.NewValue);

            DeliverEvent(sender, eventArgs);
        }

        #endregion Private Methods
    }
}
