/*
 * A read-only grid with no borders, headers or selection colouring, whose rows share the control's
 * height equally so that a fixed set of label/value rows fills the whole control. Row heights are
 * recalculated when rows are added and when the control's height moves away from the height last
 * used.
 */
using System;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.DataGridView;


namespace NORDABEX.UMS.Client.Controls.Common
{
    internal class BasicInfoGrid : NordabexDataGridView
    {
        /// <summary>
        /// Usable height (control height minus 2) that the current row heights were computed from;
        /// OnResize compares against it so a change in width alone does not recompute rows.
        /// </summary>
        private int _height;

        internal BasicInfoGrid()
        {
            this.AutoSize = true;
            this.Dock = DockStyle.Fill;
            this.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // Remove the "SelectionBackColor".
            this.DefaultCellStyle.SelectionBackColor = this.DefaultCellStyle.BackColor;
            this.DefaultCellStyle.SelectionForeColor = this.DefaultCellStyle.ForeColor;
            // Alternating rows get the same treatment, so no row style shows a selection
            // highlight.
            this.AlternatingRowsDefaultCellStyle.SelectionBackColor = this.AlternatingRowsDefaultCellStyle.BackColor;
            this.AlternatingRowsDefaultCellStyle.SelectionForeColor = this.AlternatingRowsDefaultCellStyle.ForeColor;

            this.ColumnHeadersVisible = false;
            this.RowHeadersVisible = false;
            this.MultiSelect = false;
            this.ReadOnly = true;
            this.AllowUserToAddRows = false;
            this.AllowUserToResizeColumns = false;
            this.AllowUserToResizeRows = false;
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            ResizeRowHeights();

            base.OnRowsAdded(e);
        }

        protected override void OnResize(EventArgs e)
        {
            // Only a change in height triggers a recalculation; the 2 here must match the offset
            // subtracted in ResizeRowHeights.
            if (_height != Size.Height - 2) { ResizeRowHeights(); }

            base.OnResize(e);
        }

        private void ResizeRowHeights()
        {
            // Returns when Rows is null or empty, which also avoids dividing by zero below.
            if (!(Rows?.Count > 0)) { return; }

            _height = Size.Height - 2;

            // Integer division drops the remainder: height 102 with 5 rows gives 100 / 5 = 20 per
            // row, while height 103 gives 101 / 5 = 20 and leaves 1 pixel unused.
            var newRowHeight = _height / Rows.Count;

            // Layout is suspended so that setting each row's height does not trigger a separate
            // layout pass.
            SuspendLayout();
            foreach (DataGridViewRow row in Rows) { row.Height = newRowHeight; }
            ResumeLayout();
        }
    }
}
