using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView
{
    /// <summary>
    /// A click on the link content of a cell: column and row index, the column and the cell value
    /// (the Windows Forms form of the presentation layer's LinkContentClickedRoutedEventArgs).
    /// </summary>
    public class LinkContentClickedEventArgs : EventArgs
    {
        public LinkContentClickedEventArgs(int columnIndex, int rowIndex, DataGridViewColumn viewColumn, object value)
        {
            this.ColumnIndex = columnIndex;
            this.RowIndex = rowIndex;
            this.ViewColumn = viewColumn;
            this.Value = value;
        }

        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }
        public DataGridViewColumn ViewColumn { get; private set; }
        public object Value { get; private set; }
    }
}
