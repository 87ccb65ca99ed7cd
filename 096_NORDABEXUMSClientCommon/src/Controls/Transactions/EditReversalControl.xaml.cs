/*
 * Code-behind for a WPF user control that loads its markup and then builds one set of three
 * Windows Forms grid columns, exposed through GridColumns. Each column is bound by property name
 * and headed by text looked up through ResourceHolder under TransactionsWizardEditReversal keys.
 */
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions
{
    /// <summary>
    /// Interaction logic for EditReversalControl.xaml
    /// </summary>
    public partial class EditReversalControl : System.Windows.Controls.UserControl
    {
        public EditReversalPageGridColumns GridColumns { get; private set; }

        public EditReversalControl()
        {
            InitializeComponent();
            GridColumns = new EditReversalPageGridColumns();
        }

        /// <summary>
        /// Every instance creates fresh column objects in its constructor, and the public fields
        /// keep those references.
        /// </summary>
        public class EditReversalPageGridColumns : DataGridViewColumns
        {
            public DataGridViewTextBoxColumn ServiceNameColumn;
            public DataGridViewTextBoxColumn TranTypeColumn;
            public DataGridViewCurrencyColumn AmountColumn;

            public EditReversalPageGridColumns()
            {
                ServiceNameColumn = new DataGridViewTextBoxColumn();
                ServiceNameColumn.DataPropertyName = "ServiceName";
                ServiceNameColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardEditReversal.ServiceName");
                // ReadOnly is left at the column default here, so whether these cells can be
                // edited is decided by the grid they are added to.
                ServiceNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                TranTypeColumn = new DataGridViewTextBoxColumn();
                TranTypeColumn.DataPropertyName = "TranTypeDescription";
                TranTypeColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardEditReversal.TranType");
                TranTypeColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                AmountColumn = new DataGridViewCurrencyColumn();
                AmountColumn.DataPropertyName = "Amount";
                AmountColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardEditReversal.Amount");
                // Amounts are right-aligned while their header stays centred.
                AmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // With "c2", an amount of 7 is shown as currency with two decimals, for example
                // $7.00 under en-US.
                AmountColumn.DefaultCellStyle.Format = "c2";
                AmountColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
    }
}
