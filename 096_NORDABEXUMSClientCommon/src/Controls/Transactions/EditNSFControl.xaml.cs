/*
 * Code-behind for a WPF user control that loads its markup and then builds one set of three
 * Windows Forms grid column definitions, exposed through GridColumns. The nested column set binds
 * each column to a named property of the row objects, takes its header text from ResourceHolder,
 * and marks all three columns read-only.
 */
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions
{
    /// <summary>
    /// Interaction logic for EditNSFControl.xaml
    /// </summary>
    public partial class EditNSFControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Assigned once in the constructor and not replaced afterwards, since the setter is
        /// private. It is still null while InitializeComponent is loading the markup.
        /// </summary>
        public EditNSFPageGridColumns GridColumns { get; private set; }

        public EditNSFControl()
        {
            InitializeComponent();
            GridColumns = new EditNSFPageGridColumns();
        }


        /// <summary>
        /// Each instance creates its own new column objects, so two controls never share a column.
        /// </summary>
        public class EditNSFPageGridColumns : DataGridViewColumns
        {
            public DataGridViewTextBoxColumn ServiceNameColumn;
            public DataGridViewTextBoxColumn TranTypeColumn;
            public DataGridViewCurrencyColumn AmountColumn;

            public EditNSFPageGridColumns()
            {
                ServiceNameColumn = new DataGridViewTextBoxColumn();
                // The binding is a string match against a property name on the bound row type, so
                // the compiler does not check it.
                ServiceNameColumn.DataPropertyName = "ServiceName";
                // Every header key here starts with the same TransactionsWizardEditNSF prefix,
                // followed by the column's own suffix.
                ServiceNameColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardEditNSF.ServiceName");
                ServiceNameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The user cannot edit cells in this column.
                ServiceNameColumn.ReadOnly = true;

                TranTypeColumn = new DataGridViewTextBoxColumn();
                TranTypeColumn.DataPropertyName = "TranTypeDescription";
                TranTypeColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardEditNSF.TranType");
                TranTypeColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                TranTypeColumn.ReadOnly = true;

                AmountColumn = new DataGridViewCurrencyColumn();
                AmountColumn.DataPropertyName = "Amount";
                AmountColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardEditNSF.Amount");
                AmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The "c2" format renders a value as currency with two decimals in the current
                // culture, so 12.5 shows as $12.50 under en-US.
                AmountColumn.DefaultCellStyle.Format = "c2";
                AmountColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                AmountColumn.ReadOnly = true;
            }
        }
    }
}
