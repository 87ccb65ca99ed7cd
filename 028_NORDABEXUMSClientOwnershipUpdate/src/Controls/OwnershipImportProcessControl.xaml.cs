/*
 * Code-behind for a user control with two WinForms grids, imported records and final customers.
 * The constructor gives each grid its own column set and a DataError handler.
 * SetManualDataBindings ties each grid's DataSource to a property of an
 * OwnershipImportProcessViewModel, and ClearManualDataBindings removes those bindings before the
 * base class clears its own.
 */
namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
    using System;
    using System.Windows.Forms;

    using NORDABEX.UMS.FWK.UI.DataGridView;

    using NORDABEX.UMS.Client.Presentation;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;

    using NORDABEX.UMS.Common.OwnershipUpdate.Models;
    using NORDABEX.UMS.Client.OwnershipUpdate.Forms;

    /// <summary>
    /// Interaction logic for OwnershipImportProcessControl.xaml
    /// </summary>
    public partial class OwnershipImportProcessControl : NordabexUserControl
    {
        public OwnershipImportProcessControl()
        {
            InitializeComponent();

            var LocationColumns = new InfoColumns();
            // The empty handler swallows DataError, so a cell value that cannot be formatted or
            // parsed leaves the cell unshown instead of opening the grid's default error dialog.
            ImportedRecordsGrid.DataError += (s, e) => { };
            ImportedRecordsGrid.Columns.AddRange(LocationColumns.AllColumns);

            var CustomerColumns = new FinalCustomerColumns();
            FinalCustomersGrid.DataError += (s, e) => { };
            FinalCustomersGrid.Columns.AddRange(CustomerColumns.AllColumns);
        }
       
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            // A null or differently typed view model throws here, before the base bindings are set
            // up.
            var ImportViewModel = ViewModel as OwnershipImportProcessViewModel;
            if (ImportViewModel == null)
                throw new ArgumentException("Type mismatch", "ViewModel");

            base.SetManualDataBindings(ViewModel);

            ImportedRecordsGrid.DataBindings.AddBinding(() => ImportedRecordsGrid.DataSource, ImportViewModel, () => ImportViewModel.ImportedRecords);
            FinalCustomersGrid.DataBindings.AddBinding(() => FinalCustomersGrid.DataSource, ImportViewModel, () => ImportViewModel.FinalCustomers);
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            ImportedRecordsGrid.DataBindings.Clear();
            FinalCustomersGrid.DataBindings.Clear();

            base.ClearManualDataBindings(ViewModel);
        }


    }
}
