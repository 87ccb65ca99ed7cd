/*
 * Builds four read-only grid text columns for account number, location number, customer name and
 * utility status. Each column binds to a property of the grid's data source by name. AllColumns
 * collects them by reflection over the public instance fields, so callers can add every column at
 * once.
 */
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.OwnershipUpdate.Forms
{
	public class FinalCustomerColumns
	{
		public readonly DataGridViewTextBoxColumn AccountNoColumn;
		public readonly DataGridViewTextBoxColumn LocationNoColumn;
		public readonly DataGridViewTextBoxColumn CustomerNameColumn;
		public readonly DataGridViewTextBoxColumn UtilityStatusColumn;

		/// <summary>
		/// The grid's data source must expose properties with exactly these DataPropertyName
		/// values; HeaderText is only the visible caption, and ReadOnly stops edits in every
		/// column.
		/// </summary>
		public FinalCustomerColumns()
		{
			AccountNoColumn = new DataGridViewTextBoxColumn();
			AccountNoColumn.DataPropertyName = "AccountNo";
			AccountNoColumn.HeaderText = "Customer No";
			AccountNoColumn.ReadOnly = true;

			LocationNoColumn = new DataGridViewTextBoxColumn();
			LocationNoColumn.DataPropertyName = "LocationNo";
			LocationNoColumn.HeaderText = "Location No";
			LocationNoColumn.ReadOnly = true;

			CustomerNameColumn = new DataGridViewTextBoxColumn();
			CustomerNameColumn.DataPropertyName = "CustomerName";
			CustomerNameColumn.HeaderText = "Customer Name";
			CustomerNameColumn.ReadOnly = true;

			UtilityStatusColumn = new DataGridViewTextBoxColumn();
			UtilityStatusColumn.DataPropertyName = "UtilityStatus";
			UtilityStatusColumn.HeaderText = "Utility Status";
			UtilityStatusColumn.ReadOnly = true;
		}


		public DataGridViewColumn[] AllColumns
		{
			get
			{
				// Keeps the public instance fields whose type passes TypeIs against
				// DataGridViewColumn, reads each from this instance and drops nulls. A new public
				// column field is picked up without editing this getter, but the array order comes
				// from GetFields, which does not promise declaration order.
				return GetType()
					.GetFields(BindingFlags.Public | BindingFlags.Instance)
					.Where(f => f.FieldType.TypeIs(typeof(DataGridViewColumn)))
					.Select(f => new { FieldInfo = f, Column = f.GetValue(this) as DataGridViewColumn })
					.Where(e => e.Column != null)
					.Select(e => e.Column)
					.ToArray();
			}
		}
	}
}
