using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the TreeViewSelectedItemChangedEventManager to add event handlers to monitor the SelectedItemChanged event of a TreeView and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class TreeViewSelectedItemChangedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private TreeViewSelectedItemChangedEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the SelectedItemChanged event of the source passed as a parameter.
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
        ///   Remove a handler for the SelectedItemChanged event.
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
        ///   The TreeViewSelectedItemChangedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static TreeViewSelectedItemChangedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(TreeViewSelectedItemChangedEventManager);
                TreeViewSelectedItemChangedEventManager manager = (TreeViewSelectedItemChangedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new TreeViewSelectedItemChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the SelectedItemChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a TreeView raises SelectedItemChanged; other sources are ignored.
            TreeView element = source as TreeView;
            if (element == null)
                return;

            element.SelectedItemChanged += OnSelectedItemChanged;
        }

        /// <summary>
        ///   Stop listening to the SelectedItemChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            TreeView element = source as TreeView;
            if (element == null)
                return;

            element.SelectedItemChanged -= OnSelectedItemChanged;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
