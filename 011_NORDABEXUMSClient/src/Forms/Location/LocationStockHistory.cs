/*
 * Shows one location's stock history in a form that hosts a LocationStockHistoryControl, with a
 * view model built from the location ID. On close, it commits any pending grid edit, copies the
 * view model's selected stock certificate into selectedModel for the caller, and lets the view
 * model decide whether closing goes ahead.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.Controls.Location;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Location
{
    public class LocationStockHistory : NordabexBaseElementHostForm
    {
        private readonly LocationStockHistoryControl LocationStockHistoryControl;
        /// <summary>
        /// Updated on every close attempt, even one the view model then cancels.
        /// </summary>
        public StockCertificateModel selectedModel;
        private IContainer components;

        public LocationStockHistory(int locationID)
        {
            InitializeComponent();

            LocationStockHistoryControl = new LocationStockHistoryControl();
            this.ElementHost.Child = LocationStockHistoryControl;
            this.ViewModel = new LocationStockHistoryViewModel(locationID);
            // Replaces the placeholder title set in InitializeComponent.
            this.Text = ResourceHolder.GetString("LocationStockHistory");
            this.FormClosing += LocationStockHistory_FormClosing;
        }

        private void LocationStockHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits an unfinished cell edit first, so the view model sees the latest value
            // before it is asked about closing.
            if (LocationStockHistoryControl.StockHistoryGrid.DataGridView.IsCurrentRowDirty)   
            {
                LocationStockHistoryControl.StockHistoryGrid.DataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            var viewModel = LocationStockHistoryControl.DataContext as LocationStockHistoryViewModel;
            this.selectedModel = viewModel.SelectedStockModel;

            // A false result keeps the form open.
            e.Cancel = !viewModel.MainFormClosing_EventHandler();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.Size = new Size(500, 300);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "LocationStockHistory";
        }
    }
}
