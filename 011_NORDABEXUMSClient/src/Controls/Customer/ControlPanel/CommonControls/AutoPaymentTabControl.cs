/*
 * Lays out the auto-payment tab of a customer control panel from input controls built elsewhere,
 * and changes that layout when the payment method changes. The constructor suspends every control
 * it receives, then wraps them into sub-panels: a draft panel for bank fields and a
 * special-options panel for the recurring option and maximum amount. It also builds a pay-method
 * panel and, when both print buttons exist, a print-buttons panel. These panels, the token button
 * and the enroll date are added to this grid with no cell positions. ToggleAutoPayTypeView sets
 * the grid's columns, rows and each panel's cell for credit card, ACH, or any other value.
 */
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.Shared.Models;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls
{
    internal class AutoPaymentTabControl : NordabexTableLayoutPanel
    {
        /// <summary>
        /// Kept so ToggleAutoPayTypeView can place the enroll date in the credit-card layout.
        /// </summary>
        private Control _enrollDate;
        private Control _configureRecurringPaymentToken;
        private NordabexTableLayoutPanel _draftPanel;
        private NordabexTableLayoutPanel _specialOptionsPanel;
        private NordabexTableLayoutPanel _payMethodWillNotifyPanel;
        /// <summary>
        /// Stays null unless both print buttons are passed to the constructor, so every use checks
        /// it first.
        /// </summary>
        private NordabexTableLayoutPanel _printButtonsPanel;

        /// <summary>
        /// nameOnAccount, newBankCode and the two print buttons may be null; all other arguments
        /// are used directly.
        /// </summary>
        internal AutoPaymentTabControl(NordabexLblCurTxtGrp maxAmount, NordabexLblCurTxtGrp enrollDate, NordabexCheckBox includeCreditBalance, NordabexCheckBox willPreNotify, NordabexLblComboGrp payMethod, NordabexLblComboGrp recurringPayOption, NordabexLblComboGrp draftType, NordabexLblComboGrp bank, NordabexLblStrTxtGrp nameOnAccount, NordabexButtonBase newBankCode, NordabexPwdTxtGrp draftAccountNo, NordabexButtonBase configureRecurringPaymentToken, NordabexButtonBase printRecurringCCPayment, NordabexButtonBase printRecurringBankDraft)
        {
            SetOptimizationStyles();
            SuspendLayout();
            Name = "AutoPaymentTabControl";
            AutoSize = true;
            Dock = DockStyle.Fill;
            Margin = Padding.Empty;
            Padding = ACPSizeManager.ControlPadding;

            // Each control is suspended while it is restyled and wrapped, and resumed in the
            // matching block at the end.
            maxAmount.SuspendLayout();
            enrollDate.SuspendLayout();
            includeCreditBalance.SuspendLayout();
            willPreNotify.SuspendLayout();
            payMethod.SuspendLayout();
            recurringPayOption.SuspendLayout();
            draftType.SuspendLayout();
            bank.SuspendLayout();
            nameOnAccount?.SuspendLayout();
            newBankCode?.SuspendLayout();
            draftAccountNo.SuspendLayout();
            configureRecurringPaymentToken.SuspendLayout();
            printRecurringCCPayment?.SuspendLayout();
            printRecurringBankDraft?.SuspendLayout();

            enrollDate.NordabexTextBox.TextAlign = HorizontalAlignment.Left;

            includeCreditBalance.AutoSize = willPreNotify.AutoSize = true;
            includeCreditBalance.Dock = willPreNotify.Dock = DockStyle.Fill;

            ACPResizeUtils.CreateTableLayoutForLabeledInput(maxAmount, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(enrollDate, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(payMethod, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(recurringPayOption, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(draftType, Name);
            ACPResizeUtils.CreateTableLayoutForLabeledInput(bank, Name);
            if (nameOnAccount != null)
            {
                ACPResizeUtils.CreateTableLayoutForLabeledInput(nameOnAccount, Name);
            }
            ACPResizeUtils.CreateTableLayoutForLabeledInput(draftAccountNo, Name);

            _enrollDate = enrollDate;

            _configureRecurringPaymentToken = configureRecurringPaymentToken;
            _configureRecurringPaymentToken.AutoSize = true;
            _configureRecurringPaymentToken.Anchor = AnchorStyles.Left;

            // Both buttons are needed; if only one is passed, neither is placed on the tab.
            if (printRecurringCCPayment != null && printRecurringBankDraft != null)
            {
                printRecurringCCPayment.AutoSize = printRecurringBankDraft.AutoSize = true;
                printRecurringCCPayment.Dock = printRecurringBankDraft.Dock = DockStyle.Fill;

                _printButtonsPanel = ACPResizeUtils.CreateVerticalTableFromControls("AutoPaymentTabPrintButtonsPanel", printRecurringCCPayment, printRecurringBankDraft);
                _printButtonsPanel.SuspendLayout();
                _printButtonsPanel.Dock = DockStyle.None;
                _printButtonsPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            }

            _draftPanel = ACPResizeUtils.CreateTable("AutoPaymentTabDraftPanel");
            _specialOptionsPanel = ACPResizeUtils.CreateTable("AutoPaymentTabSpecialOptionsPanel");
            _payMethodWillNotifyPanel = ACPResizeUtils.AddLabeledInputAndControl(payMethod, willPreNotify, 50f);
            _payMethodWillNotifyPanel.SuspendLayout(); // keep suspended during staggered pop-up of 'willPreNotify'

            // Tab order comes from the first input in each group: this panel follows payMethod,
            // the draft panel follows draftType, and the options panel follows recurringPayOption.
            TabIndex = payMethod.TabIndex;
            _draftPanel.TabIndex = draftType.TabIndex;
            _specialOptionsPanel.TabIndex = recurringPayOption.TabIndex;

            // Without the optional partner control, the bare input goes into the draft panel. With
            // it, a two-part panel is used instead, and the column span below changes to match.
            Control draftName = draftType;
            Control draftBank = bank;

            if (nameOnAccount != null)
            {
                draftName = ACPResizeUtils.AddLabeledInputAndControl(draftType, nameOnAccount, 50f);
            }

            if (newBankCode != null)
            {
                newBankCode.AutoSize = true;
                newBankCode.Anchor = AnchorStyles.Left;

                draftBank = ACPResizeUtils.AddLabeledInputAndControl(bank, newBankCode, 50f);
            }

            draftName.SuspendLayout();
            draftBank.SuspendLayout();

            NordabexTableLayoutPanel maxAmountIncludeCreditBal = ACPResizeUtils.AddLabeledInputAndControl(maxAmount, includeCreditBalance, 60f);
            maxAmountIncludeCreditBal.SuspendLayout(); // keep suspended till ' CreditBalance' Value is set

            _draftPanel.SuspendLayout();
            // Columns 50/12/38 add up to 100. A wrapped name or bank row spans all three columns,
            // a bare one uses only column 0, and the account number spans the first two columns
            // (62%).
            _draftPanel.AddColumnStyles(50f, 12f, 38f);
            _draftPanel.AddRowStyles(3);
            _draftPanel.Controls.Add(draftName, 0, 0);
            _draftPanel.Controls.Add(draftBank, 0, 1);
            _draftPanel.Controls.Add(draftAccountNo, 0, 2);
            _draftPanel.SetColumnSpan(draftAccountNo, 2);
            _draftPanel.SetColumnSpan(draftName, nameOnAccount != null ? 3 : 1);
            _draftPanel.SetColumnSpan(draftBank, newBankCode != null ? 3 : 1);

            _specialOptionsPanel.SuspendLayout();
            // Two columns, 38/62, for the recurring option and then the combined max-amount panel,
            // filled in the order they are added.
            _specialOptionsPanel.AddColumnStyles(38f, 62f);
            _specialOptionsPanel.AddRowStyles(1);
            _specialOptionsPanel.Controls.AddRange(new Control[] { recurringPayOption, maxAmountIncludeCreditBal });

            // No cell positions are given here; ToggleAutoPayTypeView chooses them for the current
            // payment method.
            Controls.Add(_payMethodWillNotifyPanel);
            Controls.Add(_draftPanel);
            Controls.Add(_specialOptionsPanel);
            Controls.Add(_configureRecurringPaymentToken);
            Controls.Add(_enrollDate);
            if (_printButtonsPanel != null)
            {
                Controls.Add(_printButtonsPanel);
            }

            // Children are resumed before the panels that hold them, and this panel is resumed
            // last. The false argument resumes without forcing a layout pass right away.
            maxAmount.ResumeLayout(false);
            enrollDate.ResumeLayout(false);
            includeCreditBalance.ResumeLayout(false);
            willPreNotify.ResumeLayout(false);
            payMethod.ResumeLayout(false);
            recurringPayOption.ResumeLayout(false);
            draftType.ResumeLayout(false);
            bank.ResumeLayout(false);
            nameOnAccount?.ResumeLayout(false);
            newBankCode?.ResumeLayout(false);
            draftAccountNo.ResumeLayout(false);
            draftName.ResumeLayout(false);
            draftBank.ResumeLayout(false);
            configureRecurringPaymentToken.ResumeLayout(false);
            printRecurringCCPayment?.ResumeLayout(false);
            printRecurringBankDraft?.ResumeLayout(false);
            maxAmountIncludeCreditBal.ResumeLayout(false);
            _payMethodWillNotifyPanel.ResumeLayout(false);
            _printButtonsPanel?.ResumeLayout(false);
            _draftPanel.ResumeLayout(false);
            _specialOptionsPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Rebuilds the grid for the given payment method; null or any method other than credit
        /// card or ACH takes the default branch. The pay-method panel is always in cell (0,0).
        /// </summary>
        internal void ToggleAutoPayTypeView(CorePayMethod? payMethod)
        {
            SuspendLayout();
            ClearControlPositions();

            SetCellPosition(_payMethodWillNotifyPanel, new TableLayoutPanelCellPosition(0, 0));

            switch (payMethod)
            {
                case CorePayMethod.CreditCard:
                    {
                        // Credit card: three columns (38/38/24) and five rows. The pay-method
                        // panel spans two columns, special options span all three, and the token
                        // button and enroll date each take a row of their own.
                        AddColumnStyles(38f, 38f, 24f);
                        AddRowStyles(15f, 15f, 10f, 15f, 45f);

                        SetCellPosition(_specialOptionsPanel, new TableLayoutPanelCellPosition(0, 1));
                        SetCellPosition(_configureRecurringPaymentToken, new TableLayoutPanelCellPosition(0, 2));
                        SetCellPosition(_enrollDate, new TableLayoutPanelCellPosition(0, 3));

                        SetColumnSpan(_payMethodWillNotifyPanel, 2);
                        SetColumnSpan(_specialOptionsPanel, 3);
                        break;
                    }
                case CorePayMethod.ACH:
                    {
                        // ACH: two columns (76/24) and four rows. The draft panel sits in row 1
                        // and special options span both columns in row 2; the token button and
                        // enroll date get no cell.
                        AddColumnStyles(76f, 24f);
                        AddRowStyles(15f, 45f, 15f, 25f);

                        SetCellPosition(_draftPanel, new TableLayoutPanelCellPosition(0, 1));
                        SetCellPosition(_specialOptionsPanel, new TableLayoutPanelCellPosition(0, 2));

                        SetColumnSpan(_specialOptionsPanel, 2);
                        break;
                    }
                // Other methods: only the pay-method panel is positioned, in a 76/24, 15/85 grid.
                default:
                {
                    AddColumnStyles(76f, 24f);
                    AddRowStyles(15f, 85f);

                    break;
                }
            }

            if (_printButtonsPanel != null)
            {
                // Puts the print buttons in the last column and row of the grid as ColumnCount and
                // RowCount now stand. With the credit-card styles, that is (2,4) if the counts
                // match the styles added above.
                SetCellPosition(_printButtonsPanel, new TableLayoutPanelCellPosition(ColumnCount - 1, RowCount - 1));
            }

            ResumeLayout(false);
        }
    }
}
