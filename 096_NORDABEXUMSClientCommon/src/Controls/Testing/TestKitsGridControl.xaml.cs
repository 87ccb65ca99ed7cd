/*
 * Defines the Windows Forms text-box columns of a test kits grid, with headers fetched from the
 * resource holder by key and bindings to DescriptionReduced, PurchaseDate and LastCalibrationDate.
 * A WPF user control creates this column set right after InitializeComponent and exposes it as
 * TestKitColumns. Creation is guarded on runtime usage, so in a designer all three fields are
 * null.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.Controls.Testing
{
    public class TestKitGridColumns : FWK.UI.DataGridView.Columns.DataGridViewColumns
    {
        public readonly DataGridViewTextBoxColumn Description;
        public readonly DataGridViewTextBoxColumn PurchaseDate;
        public readonly DataGridViewTextBoxColumn LastCalibrationDate;

        public TestKitGridColumns()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // The header key ends in Description, but the column binds DescriptionReduced, so
                // cells show that property of each row object.
                Description = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTestKits.Description"),
                    DataPropertyName = "DescriptionReduced",                    
                };

                PurchaseDate = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTestKits.PurchaseDate"),                    
                    DataPropertyName = "PurchaseDate",                    
                };

                LastCalibrationDate = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTestKits.LastCalibrationDate"),
                    DataPropertyName = "LastCalibrationDate"
                };
            }
        }
    }

    public partial class TestKitsGridControl : System.Windows.Controls.UserControl
    {
        public TestKitGridColumns TestKitColumns { get; private set; }
        public TestKitsGridControl()
        {
            InitializeComponent();
            TestKitColumns = new TestKitGridColumns();
        }
    }
}
