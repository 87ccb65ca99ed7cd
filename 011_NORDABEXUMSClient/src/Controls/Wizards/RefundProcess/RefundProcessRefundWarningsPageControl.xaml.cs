/*
 * Code-behind for the refund-warnings wizard page. Inside WarningGrid, a Windows Forms
 * DataGridView lists the warnings, and this class connects that grid's events to
 * RefundProcessRefundWarningsPageViewModel. Begin-edit events are handed to the view model's
 * OnCellBeginEdit. Tooltips for the warning-image column come from each row's bound
 * RefundWarningsViewModel. SetManualDataBindings and ClearManualDataBindings attach and detach the
 * choice list of the ProcessType combo column. Two further handlers run grid focus and edit commit
 * through the WPF Dispatcher.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Controls.Wizards.RefundProcess
{
    /// <summary>
    /// Interaction logic for RefundProcessRefundWarningsPageControl.xaml
    /// </summary>

    public partial class RefundProcessRefundWarningsPageControl : NordabexUserControl
    {
        public RefundProcessRefundWarningsPageControl()
        {
            InitializeComponent();

            // These subscriptions need the grid created by InitializeComponent, so they must stay
            // after it.
            this.WarningGrid.DataGridView.CellToolTipTextNeeded += WarningGrid_CellToolTipTextNeeded;
            this.WarningGrid.DataGridView.CellBeginEdit += DataGridView_CellBeginEdit;
        }

        /// <summary>
        /// Forwards each begin-edit event to the page view model. It passes the event args, so the
        /// view model can set Cancel. It also passes the column's bound property name and a
        /// deferred lookup of the edited cell.
        /// </summary>
        private void DataGridView_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            var viewModel = this.ViewModel as RefundProcessRefundWarningsPageViewModel;
            if (viewModel == null)
            {
                return;
            }

            // Header cells report an index of -1. Skipping them keeps the Columns and cell
            // indexers in range.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            System.Windows.Forms.DataGridViewColumn column = this.WarningGrid.DataGridView.Columns[e.ColumnIndex];

            // The lambda defers the cell lookup until the view model asks for it, using the
            // indices captured from this event.
            viewModel.OnCellBeginEdit(e, column.DataPropertyName, () => this.WarningGrid.DataGridView[e.ColumnIndex, e.RowIndex]);
        }

        /// <summary>
        /// Supplies a tooltip only for cells in the column bound to WarningImage. Every other cell
        /// keeps its default tooltip.
        /// </summary>
        private void WarningGrid_CellToolTipTextNeeded(object sender, System.Windows.Forms.DataGridViewCellToolTipTextNeededEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            System.Windows.Forms.DataGridViewColumn column = this.WarningGrid.DataGridView.Columns[e.ColumnIndex];
            System.Windows.Forms.DataGridViewRow row = this.WarningGrid.DataGridView.Rows[e.RowIndex];

            // DataBoundItem is null for a row with no bound object, and the 'as' cast also gives
            // null for items of another type. Either case leaves the tooltip unset.
            var warning = this.WarningGrid.DataGridView.Rows[e.RowIndex].DataBoundItem as RefundWarningsViewModel;
            if (warning == null)
            {
                return;
            }

            if (column.DataPropertyName == "WarningImage")
            {
                e.ToolTipText = warning.WarningToolTipText;
            }
        }

        private void PageViewModel_RequestGridFocus(object sender, EventArgs e)
        {
            // Runs the grid's Focus through the WPF Dispatcher at Input priority, so the call
            // happens on the dispatcher's thread.
            this.Dispatcher.Invoke(new Func<bool>(this.WarningGrid.DataGridView.Focus), System.Windows.Threading.DispatcherPriority.Input);
        }

        private void PageViewModel_RequestEndEdit(object sender, EventArgs e)
        {
            // Commits any pending cell edit by calling the grid's EndEdit with the Commit context
            // on the dispatcher's thread.
            this.Dispatcher.Invoke(new Func<System.Windows.Forms.DataGridViewDataErrorContexts, bool>(this.WarningGrid.DataGridView.EndEdit), new object[] { System.Windows.Forms.DataGridViewDataErrorContexts.Commit });
        }

        /// <summary>
        /// Calls the base method first, then fills the ProcessType combo column's choices from
        /// vm.AllProcessTypes. Any other view model type raises ArgumentException.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var vm = ViewModel as RefundProcessRefundWarningsPageViewModel;
            if (vm == null)
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }

            var cb = this.WarningGrid.GridColumnsEx["ProcessType"].Column as System.Windows.Forms.DataGridViewComboBoxColumn;
            cb.DataSource = vm.AllProcessTypes;
        }

        /// <summary>
        /// Mirrors SetManualDataBindings. Setting DataSource to null detaches the combo column from
        /// the view model's process-type list.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);

            var vm = ViewModel as RefundProcessRefundWarningsPageViewModel;
            if (vm == null)
            {
                throw new ArgumentException("Type mismatch", nameof(ViewModel));
            }

            var cb = this.WarningGrid.GridColumnsEx["ProcessType"].Column as System.Windows.Forms.DataGridViewComboBoxColumn;
            cb.DataSource = null;
        }
    }
}
