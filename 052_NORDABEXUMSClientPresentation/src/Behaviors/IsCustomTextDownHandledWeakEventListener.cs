using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NORDABEX.UMS.Client.Presentation.Controls.DataGrid;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// <see cref="CustomTextDownColumn"/> 에서 사용됨.
    /// <see cref="DataGridCell"/> 의 <see cref="DataGridCell.TextInput"/> 이벤트를 등록하여 <see cref="ICustomTextDownColumn"/> 의 구현 메서드를 호출해준다.
    /// </summary>
    internal class IsCustomTextDownHandledWeakEventListener : IWeakEventListener
    {
        /// <summary>Receives events from the centralized event manager.</summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>true if the listener handled the event; otherwisefalse.</returns>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // One listener serves the PreviewKeyDown, KeyDown and TextInput managers; all three
            // reach the column through the same OnInput call.
            if (managerType != typeof(EventManagers.PreviewKeyDownEventManager)
                && managerType != typeof(EventManagers.KeyDownEventManager)
                && managerType != typeof(EventManagers.TextInputEventManager)
            )
            { return false; }

            // DataGridCell 에서만 처리
            DataGridCell dataGridCell = sender as DataGridCell;
            // A recognized event from a non-cell sender still returns true, so the manager never
            // counts it as unhandled.
            if (dataGridCell == null) { return true; }

            InputEventArgs inputEventArgs = e as InputEventArgs;
            if ((inputEventArgs == null)) { return true; }

            // Only columns implementing ICustomTextDownColumn receive input; plain grid columns
            // are skipped and the event still counts as handled.
            ICustomTextDownColumn customTextDownColumn = dataGridCell.Column as ICustomTextDownColumn;
            if (customTextDownColumn == null) { return true; }
            customTextDownColumn.OnInput(inputEventArgs);

            return true;
        }
    }
}
