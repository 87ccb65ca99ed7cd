using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the SelectionChangedEventManager to add event handlers to monitor the SelectionChanged event of a Selector and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class SelectionChangedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private SelectionChangedEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the SelectionChanged event of the source passed as a parameter.
        /// </summary>
        public static void AddListener(DependencyObject source, IWeakEventListener listener)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            if (listener == null)
            {
                throw new ArgumentNullException("listener");
            }
            // The listener is held weakly, so the source does not keep it alive.
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        ///   Remove a handler for the SelectionChanged event.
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
        ///   The SelectionChangedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static SelectionChangedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(SelectionChangedEventManager);
                SelectionChangedEventManager manager = (SelectionChangedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new SelectionChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the SelectionChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a Selector raises SelectionChanged; other sources are ignored.
            Selector element = source as Selector;
            if (element == null)
                return;

            element.SelectionChanged += OnSelectionChanged;
        }

        /// <summary>
        ///   Stop listening to the SelectionChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            Selector element = source as Selector;
            if (element == null)
                return;

            element.SelectionChanged -= OnSelectionChanged;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
