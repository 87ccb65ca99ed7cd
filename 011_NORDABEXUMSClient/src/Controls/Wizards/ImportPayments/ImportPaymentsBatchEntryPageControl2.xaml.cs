/*
 * Hosts a Windows Forms grid, reached through Grid.DataGridView, where batch-entry payments are
 * edited, and wires it to ImportPaymentsBatchEntryViewModel2. SetManualDataBindings arranges the
 * columns from the view model's ColumnOrder, gives the PayMethod combo column its choices and
 * subscribes to the view model's focus and end-edit requests. ClearManualDataBindings removes
 * those subscriptions and that data source, so the two are meant to be called as a pair for the
 * same view model. Grid events for begin edit, end edit, column reordering and cell button clicks
 * are passed to the view model, each after finding the row's bound BatchEntryPaymentViewModel
 * where one is needed.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Payments;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cell = System.Windows.Forms.DataGridViewCell;
using CellEventArgs = System.Windows.Forms.DataGridViewCellEventArgs;
using ColumnClickEventArgs = System.Windows.Forms.DataGridViewCellMouseEventArgs;
using CommitMode = System.Windows.Forms.DataGridViewDataErrorContexts;
using CellFormattingEventArgs = System.Windows.Forms.DataGridViewCellFormattingEventArgs;
using Column = System.Windows.Forms.DataGridViewColumn;
using static NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments.ImportPaymentsBatchEntryViewModel2;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Wizards.ImportPayments
{
    /// <summary>
    /// Container user control that holds the NordabexDataGridView as its child.
    /// This is the page of the ImportPayment wizard where the user can edit the data
    ///     received from a BatchEntry process and import payments.
    /// </summary>
    public partial class ImportPaymentsBatchEntryPageControl2 : NordabexUserControl
    {
        public ImportPaymentsBatchEntryPageControl2()
        {
            InitializeComponent();

            // Skip only the first column index for this data grid.
            this.Grid.DataGridView.SkipColumnIndicies = new int[] { 0 };
        }

        /// <summary>
        /// Invoke blocks until the focus call has run on the control's dispatcher thread at Input
        /// priority, so the view model may raise this request from any thread.
        /// </summary>
        private void PageViewModel_RequestGridFocus(object sender, EventArgs e)
        {
            Action action = new Action(() =>
            {
                this.Grid.DataGridView.Focus();
            });

            this.Dispatcher.Invoke(action, System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Commits the cell being edited, so a value the user typed but has not yet left the cell
        /// with reaches the bound row before the view model goes on.
        /// </summary>
        private void PageViewModel_RequestEndEdit(object sender, EventArgs e)
        {
            Action action = new Action(() =>
            {
                this.Grid.DataGridView.EndEdit(CommitMode.Commit);
            });

            this.Dispatcher.Invoke(action);
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // The base bindings are already set before this type check throws.
            var viewModel = ViewModel as ImportPaymentsBatchEntryViewModel2;
            if (viewModel == null)
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }

            // Entries are applied in ascending SortIndex order and matched to grid columns by name
            // ignoring case, and names with no matching column are skipped. For example, {Amount,
            // 2} and {Account, 0} set Account to display index 0 first and then Amount to 2.
            foreach (var Column in viewModel.ColumnOrder.OrderBy(o => o.SortIndex))
            {
                var gridColumns = this.Grid.DataGridView.Columns.Cast<Column>();
                var OneColumn = gridColumns.Where(o =>
                {
                    return string.Equals(o.Name, Column.ColumnName, StringComparison.OrdinalIgnoreCase);
                }).FirstOrDefault();

                if (OneColumn != null)
                {
                    OneColumn.DisplayIndex = Column.SortIndex;
                }
            }

            // Set the 'PayMethod' column to use the 'Payment Method' combo box filter
            var payMethodColumn = this.Grid.GridColumnsEx["PayMethod"].Column as DataGridViewComboBoxColumn;
            payMethodColumn.DataSource = viewModel.PayMethodsFilterConditions.DisplayItems;

            // Both handlers are removed again in ClearManualDataBindings, which keeps the view
            // model from holding on to this control.
            viewModel.RequestGridFocus += PageViewModel_RequestGridFocus;
            viewModel.RequestEndEdit += PageViewModel_RequestEndEdit;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);

            var viewModel = ViewModel as ImportPaymentsBatchEntryViewModel2;
            // The base bindings are already cleared before this check can throw.
            if (!(ViewModel is ImportPaymentsBatchEntryViewModel2))
            {
                throw new ArgumentException("Type mismatch", "ViewModel");
            }

            viewModel.RequestGridFocus -= PageViewModel_RequestGridFocus;
            viewModel.RequestEndEdit -= PageViewModel_RequestEndEdit;

            // Clear the data source of the 'PayMethod' column
            var payMethodColumn = this.Grid.GridColumnsEx["PayMethod"].Column as DataGridViewComboBoxColumn;
            // Detaches the combo column from the filter's item list that was set in
            // SetManualDataBindings.
            payMethodColumn.DataSource = null;
        }

        private void Grid_CellBeginEdit(object sender, Presentation.Common.DataGridViewCellCancelRoutedEventArgs e)
        {
            var viewModel = this.ViewModel as ImportPaymentsBatchEntryViewModel2;
            if (viewModel == null)
            {
                return;
            }

            // A negative row index means the header row, and the event is left alone without
            // cancelling.
            if (e.RowIndex < 0)
            {
                return;
            }

            BatchEntryPaymentViewModel entryViewModel = null;
            try
            {
                var gridRow = this.Grid.DataGridView.Rows[e.RowIndex];
                entryViewModel = gridRow.DataBoundItem as BatchEntryPaymentViewModel;
            }
            catch
            {
                // Exceptions here are ok; the remainder of the method will handle these kinds of errors.
            }

            // The edit is cancelled when the row has no bound payment, whether the cast failed or
            // the row lookup threw.
            if (entryViewModel == null)
            {
                e.Cancel = true;
                return;
            }

            // The view model decides per payment whether the row may be edited, and a false result
            // cancels the edit.
            if (!viewModel.OnCellBeginEdit(entryViewModel))
            {
                e.Cancel = true;
            }
        }

        private void Grid_CellEndEdit(object sender, Presentation.Common.DataGridViewCellRoutedEventArgs e)
        {
            var viewModel = this.ViewModel as ImportPaymentsBatchEntryViewModel2;
            if (viewModel == null)
            {
                return;
            }

            viewModel.OnCellEndEdit();
        }

        private void Grid_ColumnDisplayIndexChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = this.ViewModel as ImportPaymentsBatchEntryViewModel2;
            if (viewModel == null)
            {
                return;
            }

            // Every grid column is passed, carrying its current DisplayIndex, so the view model
            // sees the whole new order and not only the column that moved.
            viewModel.OnColumnDisplayIndexChanged(this.Grid.DataGridView.Columns.Cast<Column>().ToArray());
        }

        private void Grid_CellButtonClicked(object sender, Presentation.Common.DataGridViewCellRoutedEventArgs e)
        {
            var viewModel = this.ViewModel as ImportPaymentsBatchEntryViewModel2;
            if (viewModel == null)
            {
                return;
            }

            // Clicks on header cells carry a negative row or column index and are ignored.
            if(e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            var columnName = this.Grid.DataGridView.Columns[e.ColumnIndex].Name;

            BatchEntryPaymentViewModel gridPayment = null;
            
            try
            {
                var gridRow = this.Grid.DataGridView.Rows[e.RowIndex];
                gridPayment = gridRow.DataBoundItem as BatchEntryPaymentViewModel;
            }
            catch
            {
                // Exceptions here are ok; the remainder of the method will handle these kinds of errors.
            }

            // A row with no bound payment is ignored without telling the view model.
            if (gridPayment == null)
            {
                return;
            }

            viewModel.OnCellButtonClicked(gridPayment, columnName);
        }
    }
}
