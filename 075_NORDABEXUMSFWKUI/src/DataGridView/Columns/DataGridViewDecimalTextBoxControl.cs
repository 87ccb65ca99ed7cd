/*
 * Hosts a decimal text box as the grid's editing control for decimal cells. The grid hands it a
 * cell style, a row index and the formatted text through the interface members. Every text change
 * sets EditingControlValueChanged and marks the grid's current cell dirty, so the edit gets
 * committed.
 */
using System;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.ErrorProvider;

using NORDABEX.UMS.FWK.UI.TextBox;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
	public class DataGridViewDecimalTextBoxControl : DecimalTextBox, IDataGridViewEditingControl
	{
		private DataGridViewCellStyle _style;

		public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Font and both colours are copied so the editor looks like the cell it covers.
			this._style = dataGridViewCellStyle;
			this.Font = dataGridViewCellStyle.Font;
			this.BackColor = dataGridViewCellStyle.BackColor;
			this.ForeColor = dataGridViewCellStyle.ForeColor;
		}

		public virtual System.Windows.Forms.DataGridView EditingControlDataGridView { get; set; }
		public virtual object EditingControlFormattedValue
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value == null ? string.Empty : value.ToString();
			}
		}
		public virtual int EditingControlRowIndex { get; set; }
		public virtual bool EditingControlValueChanged { get; set; }
		public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			// Unlike the currency editor, no navigation keys are reserved: any key the grid claims
			// goes to the grid.
			return !dataGridViewWantsInputKey;
		}
		public virtual Cursor EditingPanelCursor
		{
			get
			{
				return base.Cursor;
			}
		}
		public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}
		public virtual void PrepareEditingControlForEdit(bool selectAll)
		{
			// With selectAll false the current selection is left as it is.
			if (selectAll) this.SelectAll();
		}
		public virtual bool RepositionEditingControlOnValueChange
		{
			get
			{
				return false;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);

			EditingControlValueChanged = true;
			EditingControlDataGridView.NotifyCurrentCellDirty(true);
		}
	}
}
