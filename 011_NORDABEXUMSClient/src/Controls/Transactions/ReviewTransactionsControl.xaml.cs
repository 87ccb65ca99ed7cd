/*
 * Code-behind for a WPF transactions grid whose DataContext is a
 * ReviewTransactionsProcessController. It copies the grid's multi-selection into that controller,
 * and when bound data arrives it re-measures the columns and focuses the grid.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Controls.Transactions
{
    /// <summary>
    /// Interaction logic for ReviewTransactionsControl.xaml
    /// </summary>
    public partial class ReviewTransactionsControl : NordabexUserControl
    {
        public ReviewTransactionsControl()
        {
            InitializeComponent();
        }

        private void TransactionsDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns when DataContext is not the controller, which includes null.
            if (!(DataContext is ReviewTransactionsProcessController process)) //Don't register on design surface!
                return;

            var selectedTransactions = transactionsDataGrid.SelectedItems.OfType<TransactionRecordViewModel>();
            // OfType drops any selected item that is not a TransactionRecordViewModel, and a new
            // collection hands the controller a fresh snapshot each time.
            process.SelectedTransactions = new ObservableCollection<TransactionRecordViewModel>(selectedTransactions);
        }

        private void NordabexUserControl_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void TransactionsDataGrid_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            foreach (var column in this.transactionsDataGrid.Columns)
            {
                var orig = column.Width;
                // Collapsing to zero and forcing layout before restoring the width lets a
                // content-sized column measure the new rows again instead of keeping the width it
                // reached earlier.
                column.Width = new DataGridLength(0d);
                this.transactionsDataGrid.UpdateLayout();
                column.Width = orig;
            }

            transactionsDataGrid.Focus();
        }
    }

}
