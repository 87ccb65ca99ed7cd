/*
 * Defines the four grid columns for a transactions wizard page: account number, location number,
 * date and amount. Each column reads a named property from every bound row, takes its header text
 * by key from ResourceHolder, and centers its header; date and amount cells are right-aligned. The
 * control creates one column set after its markup is built and exposes it read-only to other
 * classes.
 */
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
	public partial class TransactionsWizardTransactionsPageControl
	{
		/// <summary>
		/// Each field is readonly, so a given instance always holds the same four column objects
		/// set up in the constructor.
		/// </summary>
		public class TransactionsWizardTransactionsPageGridColumns : DataGridViewColumns
		{
			public readonly DataGridViewTextBoxColumn AccountNoColumn;
			public readonly DataGridViewTextBoxColumn LocationNoColumn;
			public readonly DataGridViewCalendarColumn TranDateColumn;
			public readonly DataGridViewCurrencyColumn AmountColumn;

			public TransactionsWizardTransactionsPageGridColumns()
			{
				#region AccountNoColumn
				// DataPropertyName names the row property each cell displays, here
				// ReversalAccountNo.
				AccountNoColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "ReversalAccountNo",
					HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardTransactionsPage.AccountNo"),
					HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } }
				};
				#endregion
				#region LocationNoColumn
				LocationNoColumn = new DataGridViewTextBoxColumn
				{
					DataPropertyName = "ReversalLocationNo",
					HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardTransactionsPage.LocationNo"),
					HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } }
				};
				#endregion
				#region TranDateColumn
				// The calendar column binds ReversalDate and right-aligns its cells, like the
				// amount column.
				TranDateColumn = new DataGridViewCalendarColumn
				{
					DataPropertyName = "ReversalDate",
					DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight },
					HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardTransactionsPage.TranDate"),
					HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } }
				};
				#endregion
				#region AmountColumn
				// The "c2" format shows currency with two decimals in the current culture, for
				// example 1234.5 as $1,234.50 under en-US.
				AmountColumn = new DataGridViewCurrencyColumn
				{
					DataPropertyName = "DisplayAmount",
					DefaultCellStyle = { Format = "c2", Alignment = DataGridViewContentAlignment.MiddleRight },
					HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardTransactionsPage.Amount"),
					HeaderCell = { Style = { Alignment = DataGridViewContentAlignment.MiddleCenter } }
				};
				#endregion
			}
		}

		public TransactionsWizardTransactionsPageControl()
		{
			InitializeComponent();
			// Created after InitializeComponent; the private setter means only this class can
			// replace the column set.
			GridColumns = new TransactionsWizardTransactionsPageGridColumns();
		}

		public TransactionsWizardTransactionsPageGridColumns GridColumns { get; private set; }
	}
}
