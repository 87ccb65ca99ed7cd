using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.FWK.UI.DataGridView;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// Interaction logic for EditCustomerRecurringItemsControl.xaml
    /// </summary>
    public partial class EditCustomerRecurringItemsControl : NordabexUserControl
    {
        #region Constructors

        public EditCustomerRecurringItemsControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the CellBeginEdit event of the Grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellCancelRoutedEventArgs"/> instance containing the event data.</param>
        private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelRoutedEventArgs e)
        {
            // Returns without doing anything when no recurring items view model is bound.
            var viewModel = ViewModel as EditCustomerRecurringItemsViewModel;
            if (viewModel == null)
                return;

            // We don't want to cancel edit for negative rows or columns
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;

            var column = Grid.DataGridView.Columns[e.ColumnIndex];
            // The cell is passed lazily as a function, so it is only looked up if the view model
            // needs it.
            viewModel.OnCellBeginEdit(e, column.DataPropertyName, () => Grid.DataGridView[e.ColumnIndex, e.RowIndex]);
        }

        /// <summary>
        /// Handles the CellEndEdit event of the Grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellRoutedEventArgs"/> instance containing the event data.</param>
        private void Grid_CellEndEdit(object sender, DataGridViewCellRoutedEventArgs e)
        {
            var viewModel = ViewModel as EditCustomerRecurringItemsViewModel;
            if (viewModel == null)
                return;

            viewModel.OnCellEndEdit(e);
        }

        /// <summary>
        /// Header cells, with a negative row or column index, and rows without a
        /// RecurringItemAssocationViewModel are left to the default formatting.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingRoutedEventArgs e)
        {
            var viewModel = ViewModel as EditCustomerRecurringItemsViewModel;
            if (viewModel == null)
                return;

            if (e.ColumnIndex < 0)
                return;

            var column = Grid.DataGridView.Columns[e.ColumnIndex];

            if (e.RowIndex < 0)
                return;

            // SafeGetDataBoundItem is used so rows without a bound item, such as the new-row
            // placeholder, produce null instead of throwing.
            var item = Grid.DataGridView.Rows[e.RowIndex].SafeGetDataBoundItem() as RecurringItemAssocationViewModel;
            if (item == null)
                return;

            viewModel.OnCellFormatting(e, Grid.DataGridView.Font, column.DataPropertyName, item);
        }

        /// <summary>
        /// Handles the RequestGridFocus event of the EditViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EditViewModel_RequestGridFocus(object sender, EventArgs e)
        {
            // Focus runs on the dispatcher at Input priority, because the request may come from
            // the view model while the layout is not ready to take focus.
            Dispatcher.Invoke(Grid.DataGridView.Focus, DispatcherPriority.Input);
        }

        /// <summary>
        /// Handles the RequestEndEdit event of the EditViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EditViewModel_RequestEndEdit(object sender, EventArgs e)
        {
            // Commits the pending cell edit; the bool returned by EndEdit is discarded.
            Dispatcher.Invoke(new Func<DataGridViewDataErrorContexts, bool>(Grid.DataGridView.EndEdit), DataGridViewDataErrorContexts.Commit);
        }
        #endregion Event Handlers

        #region Private Methods
        #endregion

        #region Protected Methods

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var viewModel = ViewModel as EditCustomerRecurringItemsViewModel;
            if (viewModel == null)
                throw new ArgumentException("Type mismatch", "ViewModel");

            // The handlers are attached after the base binding; the combo box sources are set from
            // this view model's lists.
            viewModel.RequestGridFocus += EditViewModel_RequestGridFocus;
            viewModel.RequestEndEdit += EditViewModel_RequestEndEdit;

            (Grid.GridColumnsEx["RecurringAssociationType"].Column as DataGridViewComboBoxColumn).DataSource = viewModel.RecurringAssociationTypes;
            (Grid.GridColumnsEx["RecurringItem"].Column as DataGridViewComboBoxColumn).DataSource = viewModel.RecurringItems;
        }

        /// <summary>
        /// Tears down in reverse order: the combo box sources are cleared and the handlers removed
        /// before the base unbinding runs last.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var viewModel = ViewModel as EditCustomerRecurringItemsViewModel;
            if (viewModel == null)
                throw new ArgumentException("Type mismatch", "ViewModel");

            (Grid.GridColumnsEx["RecurringAssociationType"].Column as DataGridViewComboBoxColumn).DataSource = null;
            (Grid.GridColumnsEx["RecurringItem"].Column as DataGridViewComboBoxColumn).DataSource = null;

            viewModel.RequestGridFocus -= EditViewModel_RequestGridFocus;
            viewModel.RequestEndEdit -= EditViewModel_RequestEndEdit;

            base.ClearManualDataBindings(ViewModel);
        }
        #endregion Protected Methods
    }
}
