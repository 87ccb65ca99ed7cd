/*
 * Provides a user control that adds one thing to its base: a set of read-only, data-bound column
 * definitions for a backflow test result grid. The constructor runs the generated
 * InitializeComponent and then builds the nested column set, exposing it through a property with a
 * private setter. Each column takes its header text from ResourceHolder.GetGridHeaders by key and
 * binds to a row property through DataPropertyName.
 */
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Client.Presentation;
using NordabexUserControl = NORDABEX.UMS.Client.Presentation.NordabexUserControl;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;

namespace NORDABEX.UMS.Client.Common.Controls.Utility
{
    public partial class BackflowTestResultControlPanelControl : NordabexUserControl
    {
        /// <summary>
        /// Assigned once in the constructor after InitializeComponent, so anything that reads it
        /// during that call sees null.
        /// </summary>
        public BackflowTestResultGridColumns GridColumns { get; private set; }

        public BackflowTestResultControlPanelControl()
        {
            InitializeComponent();
            GridColumns = new BackflowTestResultGridColumns();
        }

        /// <summary>
        /// Keeps each column as a readonly field, so a built instance cannot have its columns
        /// swapped, and every control instance gets its own set.
        /// </summary>
        public class BackflowTestResultGridColumns: DataGridViewColumns
        {
            public readonly DataGridViewCalendarColumn TestDateColumn;
            public readonly DataGridViewTextBoxColumn ItemType;
            public readonly DataGridViewTextBoxColumn TestResultColumn;
            public readonly DataGridViewTextBoxColumn TesterNameColumn;
            public readonly DataGridViewTextBoxColumn TestingCompanyNameColumn;
            public readonly DataGridViewTextBoxColumn CertificateColumn;
            public readonly DataGridViewTextBoxColumn TestKitColumn;
            public readonly DataGridViewTextBoxColumn DeviceColumn;

            public BackflowTestResultGridColumns()
            {
                // Headers come from resource keys, not literal text; DataPropertyName must match a
                // property on the bound rows, and ReadOnly true stops cells from being edited.
                TesterNameColumn = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TesterName"), DataPropertyName = "TesterName", ReadOnly = true };
                // This header key uses the TestResultControlPanelControl prefix instead of this
                // control's prefix, so its text comes from that entry.
                ItemType = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("TestResultControlPanelControl.TestResult.InventoryItemType"), DataPropertyName = "InventoryItemType", ReadOnly = true};
                TestResultColumn = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestResult"), DataPropertyName = "TestResult", ReadOnly = true };
                TestingCompanyNameColumn = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestingCompanyName"), DataPropertyName = "TestingCompanyName", ReadOnly = true };
                // Several bound names differ from the column names: this column reads
                // CertificateNo, the test kit column TestKitDescriptionReduced, and the device
                // column DeviceSerialNo.
                CertificateColumn = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.Certificate"), DataPropertyName = "CertificateNo", ReadOnly = true};
                TestKitColumn = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestKit"), DataPropertyName = "TestKitDescriptionReduced", ReadOnly = true };
                // The date uses the library's calendar column type rather than a text box column,
                // but it is still read-only like the others.
                TestDateColumn = new DataGridViewCalendarColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.TestDate"), DataPropertyName = "TestDate", ReadOnly = true};
                DeviceColumn = new DataGridViewTextBoxColumn { HeaderText = ResourceHolder.GetGridHeaders("BackflowTestResultControlPanelControl.BackflowTestResult.Device"), DataPropertyName = "DeviceSerialNo", ReadOnly = true };
            }
        }
    }
}
