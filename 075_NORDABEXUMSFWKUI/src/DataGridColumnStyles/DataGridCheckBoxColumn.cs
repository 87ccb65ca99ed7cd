using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    /// <summary>
    /// A check box column for the framework grids: a DataGridBoolColumn that raises
    /// BoolValueChanged with the row, the column's index and the new value whenever a cell is
    /// switched, and carries the tooltip text the grid shows over it.
    /// </summary>
    public class DataGridCheckBoxColumn : DataGridBoolColumn
    {
        public event BoolValueChangedEventHandler BoolValueChanged;

        public DataGridCheckBoxColumn()
        {
            this.ToolTipText = string.Empty;
        }

        public string ToolTipText { get; set; }

        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            object old = GetColumnValueAtRow(source, rowNum);
            base.SetColumnValueAtRow(source, rowNum, value);
            if (!Equals(old, value) && value is bool)
            {
                int column = DataGridTableStyle == null ? -1 : DataGridTableStyle.GridColumnStyles.IndexOf(this);
                BoolValueChangedEventHandler handler = BoolValueChanged;
                if (handler != null)
                    handler(this, new BoolValueChangedEventArgs(rowNum, column, (bool)value));
            }
        }
    }
}
