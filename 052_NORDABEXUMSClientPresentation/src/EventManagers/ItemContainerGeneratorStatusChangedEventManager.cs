using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the ItemContainerGeneratorStatusChangedEventManager to add event handlers to monitor the StatusChanged event of a ItemContainerGenerator and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class ItemContainerGeneratorStatusChangedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private ItemContainerGeneratorStatusChangedEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the StatusChanged event of the source passed as a parameter.
        /// </summary>
        public static void AddListener(ItemContainerGenerator source, IWeakEventListener listener)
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
        ///   Remove a handler for the StatusChanged event.
        /// </summary>
        public static void RemoveListener(ItemContainerGenerator source, IWeakEventListener listener)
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
        ///   The ItemContainerGeneratorStatusChangedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static ItemContainerGeneratorStatusChangedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(ItemContainerGeneratorStatusChangedEventManager);
                ItemContainerGeneratorStatusChangedEventManager manager = (ItemContainerGeneratorStatusChangedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new ItemContainerGeneratorStatusChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the StatusChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a ItemContainerGenerator raises StatusChanged; other sources are ignored.
            ItemContainerGenerator element = source as ItemContainerGenerator;
            if (element == null)
                return;

            element.StatusChanged += OnStatusChanged;
        }

        /// <summary>
        ///   Stop listening to the StatusChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            ItemContainerGenerator element = source as ItemContainerGenerator;
            if (element == null)
                return;

            element.StatusChanged -= OnStatusChanged;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnStatusChanged(object sender, EventArgs args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
