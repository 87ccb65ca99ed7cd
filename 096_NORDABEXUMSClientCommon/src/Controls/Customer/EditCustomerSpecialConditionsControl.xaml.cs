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
    /// Interaction logic for EditCustomerSpecialConditionsControl.xaml
    /// </summary>
    public partial class EditCustomerSpecialConditionsControl : NordabexUserControl
    {
        #region Constructors

        public EditCustomerSpecialConditionsControl()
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
            // Returns without doing anything when no special conditions view model is bound.
            var viewModel = ViewModel as EditCustomerSpecialConditionsViewModel;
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
            var viewModel = ViewModel as EditCustomerSpecialConditionsViewModel;
            if (viewModel == null)
                return;

            viewModel.OnCellEndEdit(e);
        }

        /// <summary>
        /// Header cells and rows without a bound special condition item keep their default
        /// formatting.
        /// </summary>
        private void Grid_CellFormatting(object sender, DataGridViewCellFormattingRoutedEventArgs e)
        {
            var viewModel = ViewModel as EditCustomerSpecialConditionsViewModel;
            if (viewModel == null)
                return;

            if (e.ColumnIndex < 0)
                return;

            var column = Grid.DataGridView.Columns[e.ColumnIndex];

            if (e.RowIndex < 0)
                return;

            var item = Grid.DataGridView.Rows[e.RowIndex].SafeGetDataBoundItem() as CustomerLocationSpecialConditionViewModel;
            if (item == null)
                return;

            // A condition without an expiration shows a blank ExpirationDate, not a date value.
            if (Grid.DataGridView.Columns[e.ColumnIndex].DataPropertyName == "ExpirationDate" && !item.HasExpiration)
            {
                e.Value = string.Empty;
                e.FormattingApplied = true;
                e.Handled = true;
            }

            // This runs even after the blank expiration above, so the view model can still style
            // that cell.
            viewModel.OnCellFormatting(e, Grid.DataGridView.Font, column.DataPropertyName, item);
        }

        /// <summary>
        /// Handles the RequestGridFocus event of the EditViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EditViewModel_RequestGridFocus(object sender, EventArgs e)
        {
            // Focus runs on the dispatcher at Input priority, for the same reason as in the
            // recurring items control.
            Dispatcher.Invoke(Grid.DataGridView.Focus, DispatcherPriority.Input);
        }

        /// <summary>
        /// Handles the RequestEndEdit event of the EditViewModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void EditViewModel_RequestEndEdit(object sender, EventArgs e)
        {
            // Commits the pending edit so the view model sees the value the user typed.
            Dispatcher.Invoke(new Func<DataGridViewDataErrorContexts, bool>(Grid.DataGridView.EndEdit), DataGridViewDataErrorContexts.Commit);
        }
        #endregion Event Handlers

        #region Private Methods
        #endregion

        #region Protected Methods

        /// <summary>
        /// The combo box columns take their item lists from the view model; they are set to null
        /// again when unbinding.
        /// </summary>
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            var viewModel = ViewModel as EditCustomerSpecialConditionsViewModel;
            if (viewModel == null)
                throw new ArgumentException("Type mismatch", "ViewModel");

            viewModel.RequestGridFocus += EditViewModel_RequestGridFocus;
            viewModel.RequestEndEdit += EditViewModel_RequestEndEdit;

            (Grid.GridColumnsEx["SpecialConditionType"].Column as DataGridViewComboBoxColumn).DataSource = viewModel.SpecialConditionTypes;
            (Grid.GridColumnsEx["SpecialCondition"].Column as DataGridViewComboBoxColumn).DataSource = viewModel.SpecialConditions;
        }

        /// <summary>
        /// The sources are cleared and the handlers removed before the base unbinding, the reverse
        /// of the binding order.
        /// </summary>
        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            var viewModel = ViewModel as EditCustomerSpecialConditionsViewModel;
            if (viewModel == null)
                throw new ArgumentException("Type mismatch", "ViewModel");

            (Grid.GridColumnsEx["SpecialConditionType"].Column as DataGridViewComboBoxColumn).DataSource = null;
            (Grid.GridColumnsEx["SpecialCondition"].Column as DataGridViewComboBoxColumn).DataSource = null;

            viewModel.RequestGridFocus -= EditViewModel_RequestGridFocus;
            viewModel.RequestEndEdit -= EditViewModel_RequestEndEdit;

            base.ClearManualDataBindings(ViewModel);
        }
        #endregion Protected Methods
    }
}
