/*
 * Builds the customer information area as two stacked rows of controls made elsewhere. The first
 * row holds type, title, name parts, spouse and business name; the second holds the alternate ID,
 * up to three optional extra controls and four status check boxes. The constructor suspends every
 * input, wraps the labeled ones, places everything in two child tables, adds both to this panel
 * and then resumes all of them, children first.
 */
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Panel;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
    internal class CustomerInfoControl : NordabexTableLayoutPanel
    {
        /// <summary>
        /// miscControl1, miscControl2 and miscControl3 may be null. miscControl1 arrives as
        /// ILabeledInput and is cast to Control wherever Control members are needed.
        /// </summary>
        internal CustomerInfoControl(NordabexLblComboGrp type, NordabexLblComboGrp title, NordabexLblStrTxtGrp firstName, NordabexLblStrTxtGrp middleName, NordabexLblStrTxtGrp lastName, NordabexLblComboGrp suffix, NordabexLblStrTxtGrp spouseName, NordabexLblStrTxtGrp businessName, NordabexLblStrTxtGrp alternateId, ILabeledInput miscControl1, Control miscControl2, Control miscControl3, NordabexCheckBox isActive, NordabexCheckBox isInternal, NordabexCheckBox isBankrupt, NordabexCheckBox noPayments)
        {
            SetOptimizationStyles();
            SuspendLayout();
            TabIndex = type.TabIndex;
            // Sized for the two child panels that are added as this panel's only controls at the
            // end of the constructor.
            AddRowStyles(2);
            AddColumnStyles(1);
            Name = "CustomerInfoControl";
            AutoSize = true;
            Dock = DockStyle.Fill;
            Margin = Padding.Empty;
            // Only bottom padding is kept, which spaces this block from the controls below it.
            Padding = new Padding(0, 0, 0, ACPSizeManager.ControlPadding.Bottom);

            type.SuspendLayout();
            title.SuspendLayout();
            firstName.SuspendLayout();
            middleName.SuspendLayout();
            lastName.SuspendLayout();
            suffix.SuspendLayout();
            spouseName.SuspendLayout();
            businessName.SuspendLayout();
            alternateId.SuspendLayout();
            (miscControl1 as Control)?.SuspendLayout();
            miscControl2?.SuspendLayout();
            miscControl3?.SuspendLayout();
            isActive.SuspendLayout();
            isInternal.SuspendLayout();
            isBankrupt.SuspendLayout();
            noPayments.SuspendLayout();

            ACPResizeUtils.CreateTableLayoutForLabeledInput(type, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(title, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(firstName, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(middleName, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(lastName, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(suffix, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(spouseName, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(businessName, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(alternateId, Name);

            ACPResizeUtils.CreateTableLayoutForLabeledInput(miscControl1, Name);

            isActive.AutoSize = isInternal.AutoSize = isBankrupt.AutoSize = noPayments.AutoSize = true;
            isActive.Dock = isInternal.Dock = isBankrupt.Dock = noPayments.Dock = DockStyle.Fill;

            var ownerInfoPanel = ACPResizeUtils.CreateTable("OwnerInfoPanel");
            ownerInfoPanel.SuspendLayout();
            ownerInfoPanel.Clear();

            // Seven columns (12/8/18/18/18/8/18, total 100) hold the seven controls added next, in
            // order. businessName is then set at column 1 spanning columns 1–3, the same cells
            // that title, firstName and middleName take.
            ownerInfoPanel.AddColumnStyles(12f, 8f, 18f, 18f, 18f, 8f, 18f);
            ownerInfoPanel.AddRowStyles(1);
            ownerInfoPanel.Controls.AddRange(new Control[] { type, title, firstName, middleName, lastName, suffix, spouseName });
            ownerInfoPanel.Controls.Add(businessName, 1, 0);
            ownerInfoPanel.SetColumnSpan(businessName, 3);

            var miscDetailsPanel = ACPResizeUtils.CreateTable("MiscDetailsPanel");
            miscDetailsPanel.SuspendLayout();
            miscDetailsPanel.Clear();

            // Eight columns adding up to 100. Column 0 is the alternate ID, columns 1–3 are the
            // optional extra controls, and columns 4–7 are the Active, Internal, Bankrupt and No
            // Payments check boxes.
            miscDetailsPanel.AddColumnStyles(17f, 17f, 18f, 18f, 6f, 6f, 8f, 10f);
            miscDetailsPanel.AddRowStyles(1);
            miscDetailsPanel.Controls.Add(alternateId, 0, 0);
            miscDetailsPanel.Controls.Add(isActive, 4, 0);
            miscDetailsPanel.Controls.Add(isInternal, 5, 0);
            miscDetailsPanel.Controls.Add(isBankrupt, 6, 0);
            miscDetailsPanel.Controls.Add(noPayments, 7, 0);

            // When an optional control is null its column is left empty, so the check boxes keep
            // the same columns.
            if (miscControl1 != null)
            {
                miscDetailsPanel.Controls.Add(miscControl1 as Control, 1, 0);
            }
            if (miscControl2 != null)
            {
                // Undocked and anchored left, so it keeps its own size instead of filling the 18%
                // column.
                miscControl2.Dock = DockStyle.None;
                miscControl2.Anchor = AnchorStyles.Left;
                miscDetailsPanel.Controls.Add(miscControl2, 2, 0);
            }
            if (miscControl3 != null)
            {
                miscDetailsPanel.Controls.Add(miscControl3, 3, 0);
            }

            Controls.AddRange(new Control[] { ownerInfoPanel, miscDetailsPanel });

            // The order follows the suspend block: inputs first, then the two child tables, then
            // this panel. The false argument skips an immediate layout pass.
            type.ResumeLayout(false);
            title.ResumeLayout(false);
            firstName.ResumeLayout(false);
            middleName.ResumeLayout(false);
            lastName.ResumeLayout(false);
            suffix.ResumeLayout(false);
            spouseName.ResumeLayout(false);
            businessName.ResumeLayout(false);
            alternateId.ResumeLayout(false);
            (miscControl1 as Control)?.ResumeLayout(false);
            miscControl2?.ResumeLayout(false);
            miscControl3?.ResumeLayout(false);
            isActive.ResumeLayout(false);
            isInternal.ResumeLayout(false);
            isBankrupt.ResumeLayout(false);
            noPayments.ResumeLayout(false);
            miscDetailsPanel.ResumeLayout(false);
            ownerInfoPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
