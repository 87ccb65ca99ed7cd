using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    /// <summary>
    /// Grid column of dates whose editor carries a check box beside the date (the notes grid's
    /// grace date: checked while the note is in grace).
    /// </summary>
    public class DataGridViewCheckedCalendarColumn : DataGridViewCalendarColumn
    {
        public DataGridViewCheckedCalendarColumn()
        {
            CellTemplate = new DataGridViewCheckedCalendarCell();
        }
    }

    /// <summary>
    /// Calendar cell edited through DataGridViewCheckedCalendarControl.
    /// </summary>
    public class DataGridViewCheckedCalendarCell : DataGridViewCalendarCell
    {
        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewCheckedCalendarControl);
            }
        }
    }

    /// <summary>
    /// Calendar editing control with the date picker's check box shown; CheckedChanged is raised
    /// when the box is ticked or cleared.
    /// </summary>
    public class DataGridViewCheckedCalendarControl : DataGridViewCalendarControl
    {
        private bool _lastChecked;

        public event EventHandler CheckedChanged;

        public DataGridViewCheckedCalendarControl() : base()
        {
            this.ShowCheckBox = true;
            _lastChecked = base.Checked;
        }

        /// <summary>
        /// Setting the box from code raises no CheckedChanged; it only moves the point the next
        /// user change is measured from.
        /// </summary>
        public new bool Checked
        {
            get { return base.Checked; }
            set
            {
                base.Checked = value;
                _lastChecked = value;
            }
        }

        /// <summary>
        /// The date picker reports a tick or clear of its check box as a value change.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (base.Checked != _lastChecked)
            {
                _lastChecked = base.Checked;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
