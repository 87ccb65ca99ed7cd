/*
 * Defines six read-only Windows Forms text-box columns for a testers grid, covering the name and
 * the street number, street name, city, state and ZIP parts of the address. Each column is titled
 * from a resource key and bound to a property of the row objects. A WPF user control builds this
 * set after loading its markup and exposes it as TesterColumns. Inside a designer the guard skips
 * creation, so every column field stays null.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;


namespace NORDABEX.UMS.Client.Common.Controls.Testing
{
    public class TesterGridColumns : FWK.UI.DataGridView.Columns.DataGridViewColumns
    {
        public readonly DataGridViewTextBoxColumn Name;
        public readonly DataGridViewTextBoxColumn StreetNo;
        public readonly DataGridViewTextBoxColumn StreetName;
        public readonly DataGridViewTextBoxColumn City;
        public readonly DataGridViewTextBoxColumn State;
        public readonly DataGridViewTextBoxColumn ZipCode;
        public TesterGridColumns()
        {
            // The runtime check keeps the resource holder from being called while a designer hosts
            // the control.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // Every column sets ReadOnly, so cells cannot be edited in place in the grid.
                Name = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTesters.Name"),
                    DataPropertyName = "Name",
                    ReadOnly = true
                };

                StreetNo = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTesters.StreetNo"),
                    DataPropertyName = "StreetNo",
                    ReadOnly = true
                };

                StreetName = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTesters.StreetName"),
                    DataPropertyName = "StreetName",
                    ReadOnly = true
                };

                City = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTesters.City"),
                    DataPropertyName = "City",
                    ReadOnly = true
                };

                // The field is State, but it binds StateAbv, so the grid shows that property of
                // each row.
                State = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTesters.State"),
                    DataPropertyName = "StateAbv",
                    ReadOnly = true
                };

                // The bound name is ZIPCode, which differs in case from the field name ZipCode.
                ZipCode = new DataGridViewTextBoxColumn()
                {
                    HeaderText = FWK.UI.ResourceHolder.GetGridHeaders("TesterMaintenance.dgvTesters.ZipCode"),
                    DataPropertyName = "ZIPCode",
                    ReadOnly = true
                };
            }
        }
    }

    public partial class TestersGridControl : System.Windows.Controls.UserControl
    {
        public TesterGridColumns TesterColumns { get; private set; }
        public TestersGridControl()
        {
            InitializeComponent();
            TesterColumns = new TesterGridColumns();
        }
    }
}
