/*
 * Builds the two columns for the grid of customer verifications and turns verification-type cells
 * into localized text while the grid formats them. The CellFormatting handler only acts on the
 * column bound to CustomerVerificationType. Values that cannot be cast to that enum, and enum
 * members outside the three listed cases, keep the grid's default formatting.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Shared.Models.VOIP;

namespace NORDABEX.UMS.Client.VOIPModule.Controls.IncomingCallWizardPages
{
    /// <summary>
    /// Interaction logic for IncomingWizardVerifyPageControl.xaml
    /// </summary>
    public partial class IncomingWizardVerifyPageControl
    {
        public VerifyPageGridColumns GridColumns { get; private set; }

        public IncomingWizardVerifyPageControl()
        {
            InitializeComponent();
            GridColumns = new VerifyPageGridColumns();
        }

        private void VerificationGrid_CellFormatting(object sender, DataGridViewCellFormattingRoutedEventArgs e)
        {
            var grid = sender as NORDABEX.UMS.Client.Presentation.Controls.DataGridView.NordabexDataGridView;

            if (grid == null) return;

            // Looks the column up by the index of the cell being formatted; the string check below
            // must match the DataPropertyName given in VerifyPageGridColumns.
            var column = grid.DataGridView.Columns[e.ColumnIndex];

            if (column == null) return;
            if (column.DataPropertyName != "CustomerVerificationType") return;

            CustomerVerificationType verificationType;

            try
            {
                // A null or differently typed cell value makes the cast throw; the catch leaves
                // the cell unformatted instead of failing the paint.
                verificationType = (CustomerVerificationType)e.Value;
            }
            catch
            {
                return;
            }

            switch (verificationType)
            {
                case CustomerVerificationType.Driver:
                case CustomerVerificationType.Last4OfSSN:
                case CustomerVerificationType.PhoneNumber:
                    // The resource key is built from the enum member's name, e.g. Driver gives
                    // "IncomingCallWizard.CustomerVerificationType.Driver".
                    e.Value = ResourceHolder.GetString("IncomingCallWizard.CustomerVerificationType." + Convert.ToString(e.Value));
                    // Marks the value as already formatted so the grid shows the localized string
                    // as it is.
                    e.Handled = true;
                    break;
            }
        }

        public class VerifyPageGridColumns : DataGridViewColumns
        {
            public DataGridViewTextBoxColumn VerificationTypeColumn;
            public DataGridViewTextBoxColumn ValueColumn;

            public VerifyPageGridColumns()
            {
                VerificationTypeColumn = new DataGridViewTextBoxColumn();
                // Must stay equal to the name tested in VerificationGrid_CellFormatting, or type
                // cells are no longer localized.
                VerificationTypeColumn.DataPropertyName = "CustomerVerificationType";
                // Sizes this column to fit every cell; ValueColumn sets no AutoSizeMode and so
                // keeps the grid's default sizing.
                VerificationTypeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                VerificationTypeColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                VerificationTypeColumn.HeaderText = ResourceHolder.GetGridHeaders("IncomingCallWizard.VerifyPage.CustomerVerificationType");

                ValueColumn = new DataGridViewTextBoxColumn();
                ValueColumn.DataPropertyName = "Value";
                ValueColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ValueColumn.HeaderText = ResourceHolder.GetGridHeaders("IncomingCallWizard.VerifyPage.Value");
            }
        }
    }
}
