using System;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    /// <summary>
    /// Raised by a check box column when a cell's value is switched; BoolValue is the new value.
    /// </summary>
    public class BoolValueChangedEventArgs : EventArgs
    {
        public BoolValueChangedEventArgs(int row, int column, bool boolValue)
        {
            this.Row = row;
            this.Column = column;
            this.BoolValue = boolValue;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public bool BoolValue { get; private set; }
    }

    /// <summary>
    /// Raised when the edit box of a column is left: the row and the column index in the table
    /// style, and the cell's value at that time.
    /// </summary>
    public class DataGridCellLeaveArgs : EventArgs
    {
        public DataGridCellLeaveArgs(int row, int column, object value)
        {
            this.Row = row;
            this.Column = column;
            this.Value = value;
        }

        public int Row { get; private set; }
        public int Column { get; private set; }
        public object Value { get; private set; }
    }
}
