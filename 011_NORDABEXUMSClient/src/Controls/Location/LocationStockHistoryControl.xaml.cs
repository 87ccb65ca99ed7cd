/*
 * Shows a list of stock certificates in a WinForms grid and keeps the grid's current row in step
 * with LocationStockHistoryViewModel.SelectedStockCertificate in both directions. Row changes push
 * the bound item into the view model. RequestSelectedItem lets the view model pick a row, and
 * setting the current cell then raises CurrentRowChanged, which writes that choice back.
 * SetManualDataBindings attaches the data source and the request handler, and
 * ClearManualDataBindings detaches both.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Location {
    public partial class LocationStockHistoryControl : NordabexUserControl {
        /// <summary>
        /// A fresh GridColumns instance supplies new column objects for this grid, and the
        /// row-change handler is wired once, whatever view model is bound later.
        /// </summary>
        public LocationStockHistoryControl() {
            this.InitializeComponent();
            this.StockHistoryGrid.DataGridView.Columns.AddRange(new GridColumns().AllColumns);
            this.StockHistoryGrid.CurrentRowChanged += this.StockHistoryGrid_CurrentRowChanged;
        }

        /// <summary>
        /// Sets SelectedStockCertificate to the current row's bound item. It becomes null when
        /// there is no current row or the item is not a StockCertificateViewModel, and nothing
        /// happens while ViewModel is another type or unset.
        /// </summary>
        void StockHistoryGrid_CurrentRowChanged(object sender, EventArgs e) {
            var vm = this.ViewModel as LocationStockHistoryViewModel;
            if (vm == null)
                return;

            if (this.StockHistoryGrid.DataGridView.CurrentRow != null) {
                vm.SelectedStockCertificate =
                    this.StockHistoryGrid.DataGridView.CurrentRow.DataBoundItem as StockCertificateViewModel;
            } else {
                vm.SelectedStockCertificate = null;
            }
        }

        /// <summary>
        /// Ignores a null certificate or one that has no matching row, but throws ArgumentException
        /// when the grid is missing.
        /// </summary>
        void x_LocationStockHistoryViewModel_RequestSelectedItem(object sender, StockCertificateViewModelEventArgs e) {
            var grid = this.StockHistoryGrid;
            var certificate = e.StockCertificateViewModel;
            if (grid == null)
                throw new ArgumentException("Grid");
            if (certificate == null)
                return;

            // The cast to object makes this a reference comparison, so only the exact instance in
            // the data source matches, not an equal copy.
            var row = grid.DataGridView.Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => r.DataBoundItem == (object)certificate);
            if (row == null)
                return;

            // Making the first cell current selects that row, which lets CurrentRowChanged push the
            // choice back to the view model.
            grid.DataGridView.CurrentCell = row.Cells[0];
            grid.Focus();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel) {
            var vm = ViewModel as LocationStockHistoryViewModel;
            base.SetManualDataBindings(ViewModel);

            this.StockHistoryGrid.DataGridView.DataBindings.Add(() => this.StockHistoryGrid.DataSource, vm, 
                () => vm.StockCertificates);

            // Each call adds a subscription, so it must be paired with ClearManualDataBindings, or
            // the handler runs once per extra subscription.
            vm.RequestSelectedItem += this.x_LocationStockHistoryViewModel_RequestSelectedItem;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel) {
            base.ClearManualDataBindings(ViewModel);

            // Clear removes every binding on the inner DataGridView, not only the DataSource
            // binding added above.
            this.StockHistoryGrid.DataGridView.DataBindings.Clear();
            (ViewModel as LocationStockHistoryViewModel).RequestSelectedItem -= this.x_LocationStockHistoryViewModel_RequestSelectedItem;
        }

        /// <summary>
        /// Read-only, header-sortable text columns, where DataPropertyName names the bound item's
        /// property; for example, "Shares" shows NumberOfStocks.
        /// </summary>
        class GridColumns {
            public readonly DataGridViewTextBoxColumn CertificateNoColumn = new DataGridViewTextBoxColumn() {
                HeaderText = "Certificate No",
                DataPropertyName = "CertificateNo",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic
            };

            public readonly DataGridViewTextBoxColumn DateIssuedColumn = new DataGridViewTextBoxColumn() {
                HeaderText = "Issued",
                DataPropertyName = "DateIssued",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic
            };

            public readonly DataGridViewTextBoxColumn StockStatusColumn = new DataGridViewTextBoxColumn() {
                HeaderText = "Status",
                DataPropertyName = "StockStatus",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic
            };

            public readonly DataGridViewTextBoxColumn StockClassCodeColumn = new DataGridViewTextBoxColumn() {
                HeaderText = "Class",
                DataPropertyName = "StockClassCode",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic
            };

            public readonly DataGridViewTextBoxColumn NumberOfSharesColumn = new DataGridViewTextBoxColumn() {
                HeaderText = "Shares",
                DataPropertyName = "NumberOfStocks",
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.Automatic
            };

            /// <summary>
            /// Reflects over instance fields whose type TypeIs matches DataGridViewColumn, so
            /// adding a column field here adds it to the grid.
            /// </summary>
            public DataGridViewColumn[] AllColumns {
                get {
                    return this.GetType().GetFields(System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                        .Where(FieldInfo => FieldInfo.FieldType.TypeIs(typeof(DataGridViewColumn)))
                        .Select(FieldInfo => FieldInfo.GetValue(this) as DataGridViewColumn).ToArray();
                }
            }
        }
    }
}
