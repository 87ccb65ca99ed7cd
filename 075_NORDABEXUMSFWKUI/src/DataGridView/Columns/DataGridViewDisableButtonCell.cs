/*
 * Button cell that can be shown disabled, either on its own or because its column is disabled:
 * Enabled is true only when both the cell's own flag and the column flag are true. The column sets
 * ColumnEnabled and repaints for that case, while setting Enabled on the cell queues the cell's
 * own repaint. Paint draws a greyed button with grey text when the cell is disabled, and otherwise
 * uses the normal button painting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
	public class DataGridViewDisableButtonCell : DataGridViewButtonCell
	{
		private bool enabledValue;
		/// <summary>
		/// Mirrors the owning column's Enabled state; DataGridViewDisableButtonColumn sets it and
		/// repaints the column itself.
		/// </summary>
		private bool _ColumnEnabled;

		public bool Enabled
		{
			get
			{
				//If enabledValue is false then don't worry about the value of ColumnEnabled
				return enabledValue && ColumnEnabled;
			}
			set
			{
				if (this.enabledValue == value)
					return;
				this.enabledValue = value;
				// BeginInvoke needs a created handle, and queuing the invalidate lets a caller on
				// another thread repaint on the grid's thread; before the handle exists nothing
				// has been drawn that needs repainting.
				if (DataGridView != null && DataGridView.IsHandleCreated)
					DataGridView.BeginInvoke(new Action<DataGridViewCell>(DataGridView.InvalidateCell), new object[] { this });
			}
		}
		internal bool ColumnEnabled
		{
			get
			{
				return _ColumnEnabled;
			}
			set
			{
				if (_ColumnEnabled == value)
					return;
				this._ColumnEnabled = value;
			}
		}
		public override object Clone()
		{
			DataGridViewDisableButtonCell dataGridViewCell = (DataGridViewDisableButtonCell)base.Clone();
			// Both flags are copied by hand because the base clone does not carry fields declared
			// in derived cells.
			dataGridViewCell.enabledValue = this.enabledValue;
			dataGridViewCell._ColumnEnabled = this._ColumnEnabled;
			return dataGridViewCell;
		}
		public DataGridViewDisableButtonCell() : base()
		{
			this.enabledValue = true;
			_ColumnEnabled = true;
		}
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
					DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
					DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			if (!Enabled)
			{
				//draw the background

				if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
				{
					SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
					graphics.FillRectangle(cellBackground, cellBounds);
					cellBackground.Dispose();
				}

				//draw the border
				if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
				{
					PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
				}

				//calculate the borders
				Rectangle buttonArea = cellBounds;
				// BorderWidths returns the left and top widths in X and Y and the right and bottom
				// widths in Width and Height; e.g. bounds 0,0,100,22 with widths 0,0,1,1 give a
				// button area of 0,0,99,21.
				Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
				buttonArea.X += buttonAdjustment.X;
				buttonArea.Y += buttonAdjustment.Y;
				buttonArea.Height -= buttonAdjustment.Height;
				buttonArea.Width -= buttonAdjustment.Width;

				//draw the buttom
				ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);
				
				//draw the text
				if (RowIndex > -1 && FormattedValue is string)
				{
					TextRenderer.DrawText(graphics, (string)FormattedValue, DataGridView.Font, buttonArea, SystemColors.GrayText);
				}
			}
			else
			{
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
						  cellStyle, advancedBorderStyle, paintParts);
			}
		}

	}
}
