using System;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.EventManagers
{
    /// <summary>
    ///   <para>Use the PreviewMouseMoveEventManager to add event handlers to monitor the PreviewMouseMove event of a UIElement and to control how the event handler is attached to the event source.</para>
    /// </summary>
    public class PreviewMouseMoveEventManager : WeakEventManager
    {
        #region Constructors

        // no public constructor - static only
        private PreviewMouseMoveEventManager() { }

        #endregion Constructors

        #region Public Static Methods

        /// <summary>
        ///   Add a handler for the PreviewMouseMove event of the source passed as a parameter.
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
        ///   Remove a handler for the PreviewMouseMove event.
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
        ///   The PreviewMouseMoveEventManager that is used by the helper methods to add and remove listeners.
        /// </summary>
        private static PreviewMouseMoveEventManager CurrentManager
        {
            get
            {
                Type managerType = typeof(PreviewMouseMoveEventManager);
                PreviewMouseMoveEventManager manager = (PreviewMouseMoveEventManager)GetCurrentManager(managerType);

                // at first use, create and register a new manager
                if (manager == null)
                {
                    manager = new PreviewMouseMoveEventManager();
                    SetCurrentManager(managerType, manager);
                }

                return manager;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        /// <summary>
        ///   Start listening to the PreviewMouseMove event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StartListening(object source)
        {
            // Only a UIElement raises PreviewMouseMove; other sources are ignored.
            UIElement element = source as UIElement;
            if (element == null)
                return;

            element.PreviewMouseMove += OnPreviewMouseMove;
        }

        /// <summary>
        ///   Stop listening to the PreviewMouseMove event.
        /// </summary>
        /// <param name="source">Reference to object affected by the event.</param>
        protected override void StopListening(object source)
        {
            UIElement element = source as UIElement;
            if (element == null)
                return;

            element.PreviewMouseMove -= OnPreviewMouseMove;
        }

        #endregion Protected Methods

        #region Private Methods
        private void OnPreviewMouseMove(object sender, MouseEventArgs args)
        {
            DeliverEvent(sender, args);
        }

        #endregion Private Methods
    }
}
