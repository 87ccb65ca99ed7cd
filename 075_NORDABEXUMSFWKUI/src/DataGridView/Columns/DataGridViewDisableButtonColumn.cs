/*
 * Button column whose Enabled flag greys out all of its DataGridViewDisableButtonCell cells at
 * once. Setting Enabled updates the template and each row's cell under a lock. It then invalidates
 * the column, going through the grid's thread when called from another thread.
 */
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridView.Columns
{
	public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
	{
		private readonly object EnableLock = new object();//Dummy object for lock on enable property
		private bool _Enabled;
		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				base.CellTemplate = value;
			}
		}
		internal DataGridViewDisableButtonCell ButtonCellTemplate
		{
			get
			{
				return CellTemplate as DataGridViewDisableButtonCell;
			}
		}
		public bool Enabled
		{
			get
			{
				return _Enabled;
			}
			set
			{
				System.Windows.Forms.DataGridView dgc = null;
				lock (EnableLock)
				{
					if (this._Enabled == value)
						return;
					this._Enabled = value;
					this.ButtonCellTemplate.ColumnEnabled = value;
					dgc = DataGridView;
					if (dgc != null)
					{
						DataGridViewRowCollection rows = dgc.Rows;
						for (int i = 0; i < rows.Count; i++)
						{
							// SharedRow avoids unsharing rows; the cell of a shared row serves
							// every row sharing it, so one assignment covers all of them.
							DataGridViewDisableButtonCell cell = rows.SharedRow(i).Cells[this.Index] as DataGridViewDisableButtonCell;
							if (cell != null)
								cell.ColumnEnabled = value;
						}
					}
				}
				// Invalidation runs outside the lock, and an Index of -1 means the column is not
				// in a grid.
				if (this.Index > -1 && dgc != null)
				{
					if (dgc.InvokeRequired)
						dgc.BeginInvoke(new Action<int>(dgc.InvalidateColumn), new object[] { this.Index });
					else
						dgc.InvalidateColumn(this.Index);
				}
			}
		}
		public DataGridViewDisableButtonColumn() : base()
		{
			CellTemplate = new DataGridViewDisableButtonCell();
		}

	}
}
