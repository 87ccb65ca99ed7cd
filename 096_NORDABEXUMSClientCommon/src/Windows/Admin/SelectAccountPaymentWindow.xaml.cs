/*
 * Window whose constructor loads its XAML, sets the title to a fixed payment stub endorsement
 * caption, and builds four Windows Forms text columns that it exposes through GridColumns. The
 * nested column class binds each column through DataPropertyName to a property of the same name on
 * the bound items (AccountNo, LocationNo, CustomerName, PaymentAmount). It reuses that name as
 * literal header text and centers it. GridColumns is assigned only after InitializeComponent, so
 * it is still null while the XAML loads.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Windows.Admin
{
	/// <summary>
	/// Interaction logic for SelectAccountPaymentWindow.xaml
	/// </summary>
	public partial class SelectAccountPaymentWindow : NordabexWindow
	{
		#region NESTED CLASSES
		/// <summary>
		/// SelectAccountPaymentGridColumns
		/// </summary>
		public class SelectAccountPaymentGridColumns : DataGridViewColumns
		{
			#region CLASS CONSTRUCTORS	

			/// <summary>
			/// SelectAccountPaymentGridColumns
			/// </summary>
			public SelectAccountPaymentGridColumns()
			{
				// Each column follows the same steps: it is created, given literal header text,
				// bound to the matching item property through DataPropertyName, and given a
				// centered header cell.
				AccountTextColumn = new DataGridViewTextBoxColumn();
				AccountTextColumn.HeaderText = "AccountNo";
				AccountTextColumn.DataPropertyName = "AccountNo";
				AccountTextColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

				LocationTextColumn = new DataGridViewTextBoxColumn();
				LocationTextColumn.HeaderText = "LocationNo";
				LocationTextColumn.DataPropertyName = "LocationNo";
				LocationTextColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

				CustomerNameTextColumn = new DataGridViewTextBoxColumn();
				CustomerNameTextColumn.HeaderText = "CustomerName";
				CustomerNameTextColumn.DataPropertyName = "CustomerName";
				CustomerNameTextColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

				PaymentAmountTextColumn = new DataGridViewTextBoxColumn();
				PaymentAmountTextColumn.HeaderText = "PaymentAmount";
				PaymentAmountTextColumn.DataPropertyName = "PaymentAmount";
				PaymentAmountTextColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			#endregion CLASS CONSTRUCTORS

			#region PUBLIC DATA MEMBERS
			/// <summary>
			/// These fields are readonly, so an instance's four columns are fixed once the
			/// constructor has run.
			/// </summary>
			public readonly DataGridViewTextBoxColumn AccountTextColumn;
			public readonly DataGridViewTextBoxColumn LocationTextColumn;
			public readonly DataGridViewTextBoxColumn CustomerNameTextColumn;
			public readonly DataGridViewTextBoxColumn PaymentAmountTextColumn;
			#endregion PUBLIC DATA MEMBERS
		}
		#endregion NESTED CLASSES

		#region PUBLIC PROPERTIES
		/// <summary>
		/// GridColumns
		/// </summary>
		public SelectAccountPaymentGridColumns GridColumns { get; private set; }
		#endregion PUBLIC PROPERTIES

		#region CLASS CONSTRUCTORS
		/// <summary>
		/// SelectAccountPaymentWindow
		/// </summary>
		public SelectAccountPaymentWindow()
		{
			InitializeComponent();
			// This runs after InitializeComponent, so it overrides any Title set in the XAML.
			this.Title = "Print Payment Stub Endorsement";
			GridColumns = new SelectAccountPaymentGridColumns();
		}
		#endregion CLASS CONSTRUCTORS
	}
}
