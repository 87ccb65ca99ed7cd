/*
 * Hosts a currency text box as the grid's editing control for currency cells. The grid assigns
 * EditingControlDataGridView and EditingControlRowIndex, writes the cell text through
 * EditingControlFormattedValue, and reads it back through GetEditingControlFormattedValue when it
 * commits. Each text change sets the value-changed flag and marks the grid's current cell dirty,
 * which is how the grid learns that an edit is pending.
 */
using System;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.ErrorProvider;

using NORDABEX.UMS.FWK.UI.TextBox;
namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
    public class DataGridViewCurrencyControl : CurrencyTextBox, IDataGridViewEditingControl
    {
        private System.Windows.Forms.DataGridView DataGridView;
        private int RowIndex;
        /// <summary>
        /// Set on each text change and exposed through EditingControlValueChanged for the grid to
        /// read and clear.
        /// </summary>
        private bool ControlValueChanged = false;

        public DataGridViewCurrencyControl() : base()
        {
            Precision = 13;
            // Scale follows the culture's currency digits, e.g. 2 under en-US, so the box takes as
            // many decimals as that currency shows; Precision is fixed at 13.
            Scale = Convert.ToByte(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {

            // Notify the DataGridView that the contents of the cell
            // have changed. 
            base.OnTextChanged(e);
            this.NotifyCurrentCellDirty();
        }

        private void NotifyCurrentCellDirty()
        {
            this.ControlValueChanged = true;
            // Uses the grid assigned through EditingControlDataGridView, so text changes are
            // expected only once the control is hosted in a grid.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get { return DataGridView; }
            set { DataGridView = value; }
        }

        public object EditingControlFormattedValue
        {
            get { return this.Text; }
            set
            {
                // Null has no ToString to call, so it is mapped to an empty string.
                if (value != null)
                {
                    this.Text = value.ToString();
                }
                else
                {
                    this.Text = string.Empty;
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
            // The grid keeps the editor's position and size when the value changes.
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
        }

        public object GetEditingControlFormattedValue(
             DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {

        }

        public bool EditingControlWantsInputKey(
            Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Let the text box handle the keys listed. 
            switch (keyData & Keys.KeyCode)
            {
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
                    // Every other key goes to the box only when the grid does not claim it.
                    return !dataGridViewWantsInputKey;
            }
        }

    }
}
