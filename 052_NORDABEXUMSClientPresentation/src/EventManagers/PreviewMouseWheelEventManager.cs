using System;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the PreviewMouseWheelEventManager to add event handlers to monitor the PreviewMouseWheel event of a UIElement and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class PreviewMouseWheelEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private PreviewMouseWheelEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the PreviewMouseWheel event of the source passed as a parameter.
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
        ///   Remove a handler for the PreviewMouseWheel event.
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
        ///   The PreviewMouseWheelEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static PreviewMouseWheelEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(PreviewMouseWheelEventManager);
                PreviewMouseWheelEventManager manager = (PreviewMouseWheelEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new PreviewMouseWheelEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the PreviewMouseWheel event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a UIElement raises PreviewMouseWheel; other sources are ignored.
            UIElement element = source as UIElement;
            if (element == null)
                return;

            element.PreviewMouseWheel += OnPreviewMouseWheel;
        }

        /// <summary>
        ///   Stop listening to the PreviewMouseWheel event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            UIElement element = source as UIElement;
            if (element == null)
                return;

            element.PreviewMouseWheel -= OnPreviewMouseWheel;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
