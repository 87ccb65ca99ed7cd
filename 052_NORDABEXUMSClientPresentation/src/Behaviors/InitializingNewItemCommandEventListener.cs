using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// <see cref="DataGrid"/> 의 InitializingNewItem 이벤트 발생 시 <see cref="WPFToolkitExtensions.InitializingNewItemCommand"/> 의 Execute(Object instance) 메서드를 호출하는 EventListener.
    /// </summary>
    internal class InitializingNewItemCommandEventListener : IWeakEventListener
    {
        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="args">Event data.</param>
        /// <returns>
        /// true if the listener handled the event. It is considered an error by the <see cref="T:System.Windows.WeakEventManager"/> handling in WPF to register a listener for an event that the listener does not handle. Regardless, the method should return false if it receives an event that it does not recognize or handle.
        /// </returns>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs args)
        {
            // Any other manager type is reported as not handled, so WeakEventManager can flag a
            // listener registered for an event it does not recognize.
            if (managerType != typeof(EventManagers.InitializingNewItemCommandEventManager)) { return false; }

            DataGrid dataGrid = sender as DataGrid;
            // Events from the right manager return true even when nothing runs, since the event
            // was recognized and only the sender or data did not fit.
            if (dataGrid == null) { return true; }

            InitializingNewItemEventArgs e = args as InitializingNewItemEventArgs;
            if (e == null) { return true; }

            ICommand initializingNewItemCommand = WPFToolkitExtensions.GetInitializingNewItemCommand(dataGrid);
            if (initializingNewItemCommand == null) { return true; }

            // CanExecute gates Execute with the same new item, so a command that rejects the item
            // leaves it exactly as the grid created it.
            if (!initializingNewItemCommand.CanExecute(e.NewItem)) { return true; }
            initializingNewItemCommand.Execute(e.NewItem);
            return true;
        }
    }
}
