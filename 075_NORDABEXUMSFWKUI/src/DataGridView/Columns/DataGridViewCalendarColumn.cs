using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    /// <summary>
    /// Grid column of dates, shown in the short date format and edited through
    /// DataGridViewCalendarControl (a drop-down calendar).
    /// </summary>
    public class DataGridViewCalendarColumn : System.Windows.Forms.DataGridViewColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // New rows clone the template, so it must be a DataGridViewCalendarCell.
                if (value == null)
                {
                    throw new ArgumentNullException("CellTemplate");
                }
                else if (!(value is DataGridViewCalendarCell))
                {
                    throw new InvalidCastException("CellTemplate must be a DataGridViewCalendarCell");
                }
                base.CellTemplate = value;
            }
        }

        public DataGridViewCalendarColumn()
            : base(new DataGridViewCalendarCell())
        { }
    }
}
