using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the InitializingNewItemCommandEventManager to add event handlers to monitor if a command has been executed to create a new item and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class InitializingNewItemCommandEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private InitializingNewItemCommandEventManager() { }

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
            // The listener is held weakly, so the grid does not keep it alive.
            CurrentManager.ProtectedAddListener(source, listener);
        }

        /// <summary>
        ///   Remove a handler for the InitializingNewItem event.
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
        ///   The InitializingNewItemCommandEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static InitializingNewItemCommandEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(InitializingNewItemCommandEventManager);
                // One shared manager per type; it is created and registered on first use.
                InitializingNewItemCommandEventManager manager = (InitializingNewItemCommandEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new InitializingNewItemCommandEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening InitializingNewItem event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only DataGrid raises InitializingNewItem; other sources are accepted but never
            // hooked.
            DataGrid dataGrid = source as DataGrid;
            if (dataGrid == null)
            {
                return;
            }
            // Raised when the grid creates a new item, letting listeners fill in its initial
            // values.
            dataGrid.InitializingNewItem += OnInitializingNewItemCommand;
        }

        /// <summary>
        ///   Stop listening InitializingNewItem event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            DataGrid dataGrid = source as DataGrid;
            if (dataGrid == null)
            {
                return;
            }
            // Must remove the same handler StartListening added.
            dataGrid.InitializingNewItem -= OnInitializingNewItemCommand;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnInitializingNewItemCommand(object sender, InitializingNewItemEventArgs args)
        {
            // Every listener receives the same args, so all of them see the same NewItem.
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
