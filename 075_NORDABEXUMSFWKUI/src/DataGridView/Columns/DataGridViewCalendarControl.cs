/*
 * Hosts a short-format DateTimePicker as the grid's cell editor by implementing
 * IDataGridViewEditingControl. The grid attaches itself through EditingControlDataGridView, passes
 * the cell's style to ApplyCellStyleToEditingControl and reads the edited date back as short date
 * text through EditingControlFormattedValue. Each date change goes through OnValueChanged, which
 * sets the changed flag and tells the owning grid that the current cell is dirty. The grid reads
 * and resets that flag through EditingControlValueChanged.
 */
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    /// <summary>
    /// Editing control that the grid hosts for calendar cells: a short-format date picker. Every
    /// date change marks the current cell dirty.
    /// </summary>
    public class DataGridViewCalendarControl : System.Windows.Forms.DateTimePicker, IDataGridViewEditingControl
    {
        private System.Windows.Forms.DataGridView DataGridView;
        private int RowIndex;
        /// <summary>
        /// Set by OnValueChanged. It is read and reset by the grid through
        /// EditingControlValueChanged.
        /// </summary>
        private bool ControlValueChanged = false;

        public DataGridViewCalendarControl() : base()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            this.ControlValueChanged = true;
            // The grid is null until it attaches the control, so a change before then only sets
            // the flag.
            if (this.EditingControlDataGridView != null)
            {
                this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            }
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get { return DataGridView; }
            set { DataGridView = value; }
        }

        /// <summary>
        /// The date as the short date text; text that is no date leaves the value as it is.
        /// </summary>
        public object EditingControlFormattedValue
        {
            // Formatted with the current culture, which is also the culture TryParse in the setter
            // uses, so the grid's text round-trips.
            get { return this.Value.ToShortDateString(); }
            set
            {
                DateTime date;
                // Any value that is not a string, a DateTime included, is ignored as well.
                if (value is string && DateTime.TryParse((string)value, out date))
                {
                    // A changed date raises OnValueChanged, so an accepted parse also marks the
                    // cell dirty.
                    this.Value = date;
                }
            }
        }

        public int EditingControlRowIndex
        {
            get { return RowIndex; }
            set { RowIndex = value; }
        }

        public bool EditingControlValueChanged
        {
            get { return ControlValueChanged; }
            set { ControlValueChanged = value; }
        }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            // false means the grid leaves the control where it is when the date changes.
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            // The cell's fore and back colours go to the drop-down calendar's text and month
            // background. This method does not set the edit box's colours.
            this.CalendarForeColor = dataGridViewCellStyle.ForeColor;
            this.CalendarMonthBackground = dataGridViewCellStyle.BackColor;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // The picker keeps the keys that move within the date and open the calendar.
            switch (keyData & Keys.KeyCode)
            {
                // The switch masks with Keys.KeyCode, which drops Shift, Ctrl and Alt, so
                // Shift+Left or Ctrl+End also stay with the picker.
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    // Any other key stays with the picker only when the grid has not claimed it.
                    return !dataGridViewWantsInputKey;
            }
        }
    }
}
