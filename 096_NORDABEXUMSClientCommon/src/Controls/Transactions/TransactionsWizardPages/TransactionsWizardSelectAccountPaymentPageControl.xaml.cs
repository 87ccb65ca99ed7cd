/*
 * Code-behind for a WPF control that loads its markup and then builds six Windows Forms grid
 * columns describing account payments. They are exposed through GridColumns. Each column is bound
 * by property name to the row objects, and its header text comes from ResourceHolder under
 * TransactionsWizardSelectAccountPayment keys. The date and amount values are right-aligned, and
 * every header is centred.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    /// <summary>
    /// Interaction logic for TransactionsWizardSelectAccountPaymentPageControl.xaml
    /// </summary>
    public partial class TransactionsWizardSelectAccountPaymentPageControl
    {
        /// <summary>
        /// Set once in the constructor, after InitializeComponent, so it is null while the markup
        /// is loading.
        /// </summary>
        public TransactionsWizardSelectAccountPaymentPageGridColumns GridColumns { get; private set; }

        public TransactionsWizardSelectAccountPaymentPageControl()
        {
            InitializeComponent();
            GridColumns = new TransactionsWizardSelectAccountPaymentPageGridColumns();
        }

        /// <summary>
        /// The constructor creates new column instances every time, and the public fields expose
        /// them for whoever assembles the grid.
        /// </summary>
        public class TransactionsWizardSelectAccountPaymentPageGridColumns : DataGridViewColumns
        {
            public DataGridViewTextBoxColumn AccountNoColumn;
            public DataGridViewTextBoxColumn LocationNoColumn;
            public DataGridViewTextBoxColumn PayMethodColumn;
            public DataGridViewTextBoxColumn BatchNoColumn;
            public DataGridViewCalendarColumn PaymentDateColumn;
            public DataGridViewCurrencyColumn AmountColumn;

            public TransactionsWizardSelectAccountPaymentPageGridColumns()
            {
                AccountNoColumn = new DataGridViewTextBoxColumn();
                // Bindings are string matches against property names on the row type, so the
                // compiler does not check them.
                AccountNoColumn.DataPropertyName = "AccountNo";
                AccountNoColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardSelectAccountPayment.AccountNo");
                AccountNoColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                LocationNoColumn = new DataGridViewTextBoxColumn();
                LocationNoColumn.DataPropertyName = "LocationNo";
                LocationNoColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardSelectAccountPayment.LocationNo");
                LocationNoColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                PayMethodColumn = new DataGridViewTextBoxColumn();
                PayMethodColumn.DataPropertyName = "PayMethod";
                PayMethodColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardSelectAccountPayment.PayMethod");
                PayMethodColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                BatchNoColumn = new DataGridViewTextBoxColumn();
                // This column is bound to the BatchNumber property, while its field and header key
                // use BatchNo.
                BatchNoColumn.DataPropertyName = "BatchNumber";
                BatchNoColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardSelectAccountPayment.BatchNo");
                BatchNoColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // The payment date uses a calendar column type rather than a text box column.
                PaymentDateColumn = new DataGridViewCalendarColumn();
                PaymentDateColumn.DataPropertyName = "PaymentDate";
                PaymentDateColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardSelectAccountPayment.PaymentDate");
                // No Format is set on the date column, so the date text follows whatever the
                // column and cell defaults produce.
                PaymentDateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                PaymentDateColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                AmountColumn = new DataGridViewCurrencyColumn();
                AmountColumn.DataPropertyName = "Amount";
                AmountColumn.HeaderText = ResourceHolder.GetGridHeaders("TransactionsWizardSelectAccountPayment.Amount");
                // Like the date, the amount is right-aligned while its header is centred.
                AmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The "c2" format shows currency with two decimals, so 1234.5 appears as $1,234.50
                // under en-US.
                AmountColumn.DefaultCellStyle.Format = "c2";
                AmountColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
        }
    }
}
