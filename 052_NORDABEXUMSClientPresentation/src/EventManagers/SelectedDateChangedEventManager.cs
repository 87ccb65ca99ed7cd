using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the SelectedDateChangedEventManager to add event handlers to monitor the SelectedDateChanged event of a DatePicker and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class SelectedDateChangedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private SelectedDateChangedEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the SelectedDateChanged event of the source passed as a parameter.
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
        ///   Remove a handler for the SelectedDateChanged event.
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
        ///   The SelectedDateChangedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static SelectedDateChangedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(SelectedDateChangedEventManager);
                SelectedDateChangedEventManager manager = (SelectedDateChangedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new SelectedDateChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the SelectedDateChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a DatePicker raises SelectedDateChanged; other sources are ignored.
            DatePicker element = source as DatePicker;
            if (element == null)
                return;

            element.SelectedDateChanged += OnSelectedDateChanged;
        }

        /// <summary>
        ///   Stop listening to the SelectedDateChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            DatePicker element = source as DatePicker;
            if (element == null)
                return;

            element.SelectedDateChanged -= OnSelectedDateChanged;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnSelectedDateChanged(object sender, SelectionChangedEventArgs args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
