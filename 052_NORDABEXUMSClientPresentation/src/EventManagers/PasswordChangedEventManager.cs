using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the PasswordChangedEventManager to add event handlers to monitor the PasswordChanged event of a PasswordBox and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class PasswordChangedEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private PasswordChangedEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the PasswordChanged event of the source passed as a parameter.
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
        ///   Remove a handler for the PasswordChanged event.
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
        ///   The PasswordChangedEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static PasswordChangedEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(PasswordChangedEventManager);
                PasswordChangedEventManager manager = (PasswordChangedEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new PasswordChangedEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the PasswordChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a PasswordBox raises PasswordChanged; other sources are ignored.
            PasswordBox element = source as PasswordBox;
            if (element == null)
                return;

            element.PasswordChanged += OnPasswordChanged;
        }

        /// <summary>
        ///   Stop listening to the PasswordChanged event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            PasswordBox element = source as PasswordBox;
            if (element == null)
                return;

            element.PasswordChanged -= OnPasswordChanged;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnPasswordChanged(object sender, RoutedEventArgs args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
