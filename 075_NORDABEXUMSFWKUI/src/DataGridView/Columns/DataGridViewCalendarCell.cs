using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    /// <summary>
    /// Text cell holding a DateTime, shown in the short date format ("d") unless the column's
    /// style gives another. A new row starts with no date.
    /// </summary>
    public class DataGridViewCalendarCell : System.Windows.Forms.DataGridViewTextBoxCell
    {
        public DataGridViewCalendarCell()
            : base()
        {
            this.Style.Format = "d";
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewCalendarControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(DateTime);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The calendar opens on the cell's date, or on today for a cell with no date.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex,
            object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewCalendarControl control = DataGridView.EditingControl as DataGridViewCalendarControl;
            if (control == null) return;

            object value = this.GetValue(rowIndex);
            control.Value = value is DateTime ? (DateTime)value : DateTime.Today;
        }
    }
}
