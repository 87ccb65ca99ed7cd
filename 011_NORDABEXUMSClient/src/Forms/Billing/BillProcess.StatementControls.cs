/*
 * Configures the statement tab of the billing form so that its controls match the statement action
 * chosen in lcgStatementAction. SetStatementControls first applies a baseline to a few controls,
 * then runs a switch on the numeric action code that enables, disables, checks, clears, shows or
 * hides the sort, print, include, date, comment and totals controls. After the switch, a
 * limit-options rule can override what the switch chose. The method ends by checking and enabling
 * the set-as-printed box. Reads form state (IsProcessing, intPreferredDateID, _canDoExportToOSG,
 * LimitOptionsSelectedValue, the selected billing tab) and the global
 * NORDABEXInit.WillAllowBillSuppression flag.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public partial class BillProcess : BaseLimitOptions
    {
        /// <summary>
        /// Recomputes the statement tab's control state from the selected action, so it can run
        /// again each time an input changes. A control that neither the baseline nor the taken
        /// branch touches keeps whatever Checked, Enabled or Visible state an earlier call or the
        /// user left on it. The order of steps matters: baseline, then the action branch, then the
        /// limit-options override, then the set-as-printed reset. Each later step can undo an
        /// earlier one.
        /// </summary>
        private void SetStatementControls()
        {
            // The process button follows the form's busy flag here. Only the default branch
            // overrides this, turning the button off for an unrecognised action even when the form
            // is idle.
            btnStatementProcess.Enabled = !this.IsProcessing;
            // Baseline applied before every branch: bill-type group and statement date on,
            // optional date off, the e-mail bill-type box hidden and the final bill-type box
            // shown, set-as-printed and OSG export hidden. Branches only change the parts that
            // differ from this.
            this.grpStatementBillType.EnableControl(true);
            this.ldpStatementStatementDate.EnableControl(true);
            this.ldpStatementOptionalDate.EnableControl(false);
            this.chkStatementBillTypeEmail.Visible = false;
            this.chkStatementBillTypeFinal.Visible = true;
            this.chkSetAsPrinted.Visible = false;
            this.chkExportToOSG.Visible = false;
            // With no action selected, the switch is skipped entirely. The form keeps the baseline
            // above plus whatever the earlier state was, and then still runs the limit-options
            // block and the set-as-printed reset.
            if (this.lcgStatementAction.ComboBoxSelectedValue != null)
            {
                // The combo value is turned into text and parsed as an Int32, so it must be the
                // numeric code of a JobActionCodes member. Non-numeric text makes Int32.Parse
                // throw a FormatException. A number that matches no case falls to the default
                // branch.
                switch (Int32.Parse(this.lcgStatementAction.ComboBoxSelectedValue.ToString()))
                {
                    // Preview mode locks sort, print, include and the from/to date range, and
                    // opens the comment and optional date. It clears every include and print
                    // option so nothing carried over from another action affects the preview, and
                    // hides the totals group.
                    case (int)jbDocumentAction.JobActionCodes.StatementsPreview:
                        this.lcgStatementSort.EnableControl(false);
                        this.grpPrint.EnableControl(false);
                        this.grpInclude.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(false);
                        this.ldpStatementToDate.EnableControl(false);
                        this.ltgStatementComment.EnableControl(true);
                        this.ldpStatementOptionalDate.EnableControl(true);
                        this.chkIncludeAutoPayment.Checked = false;
                        this.chkIncludeCreditBalance.Checked = false;
                        this.chkIncludeZeroBalance.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAutoPayOnly.Checked = false;
                        this.chkIncludeSuppressedStatements.Checked = false;
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        // The due date is editable only when intPreferredDateID is -1. For
                        // example, -1 turns ldpStatementDueDate on, and any other value such as 3
                        // turns it off.
                        if (intPreferredDateID == -1)
                        {
                            this.ldpStatementDueDate.EnableControl(true);
                        }
                        else
                        {
                            this.ldpStatementDueDate.EnableControl(false);
                        }
                        break;
                    // Same settings as the bulk preview above, for a single statement. Only the
                    // order of the label and totals lines differs, which has no effect because
                    // they touch separate controls.
                    case (int)jbDocumentAction.JobActionCodes.IndividualStatementPreview:
                        this.lcgStatementSort.EnableControl(false);
                        this.grpPrint.EnableControl(false);
                        this.grpInclude.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(false);
                        this.ldpStatementToDate.EnableControl(false);
                        this.ltgStatementComment.EnableControl(true);
                        this.ldpStatementOptionalDate.EnableControl(true);
                        this.chkIncludeAutoPayment.Checked = false;
                        this.chkIncludeCreditBalance.Checked = false;
                        this.chkIncludeZeroBalance.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAutoPayOnly.Checked = false;
                        this.chkIncludeSuppressedStatements.Checked = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        // Same due-date rule as the bulk preview: editable only while
                        // intPreferredDateID is -1.
                        if (intPreferredDateID == -1)
                        {
                            this.ldpStatementDueDate.EnableControl(true);
                        }
                        else
                        {
                            this.ldpStatementDueDate.EnableControl(false);
                        }
                        break;
                    // List output switches sorting and include options on and turns the print
                    // group off with its duplicate, e-mail and address boxes cleared. It turns
                    // statement date, due date and comment off, leaving only the from/to range as
                    // date input.
                    case (int)jbDocumentAction.JobActionCodes.StatementsList:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.grpStatementBillType.EnableControl(true);
                        // For list actions the e-mail bill-type box replaces the final bill-type
                        // box. This reverses the baseline visibility set at the top of the method.
                        this.chkStatementBillTypeEmail.EnableControl(true);
                        this.chkStatementBillTypeEmail.Visible = true;
                        this.chkStatementBillTypeFinal.Visible = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        // Suppressed statements are forced off and locked for lists, whatever
                        // WillAllowBillSuppression says.
                        this.chkIncludeSuppressedStatements.Checked = false;
                        this.chkIncludeSuppressedStatements.Enabled = false;
                        this.chkPrintAutoPayOnly.EnableControl(true);
                        break;
                    // Summary list shares the list settings but also opens the comment, optional
                    // date and statement date. The due date follows the same intPreferredDateID ==
                    // -1 rule used by the previews.
                    case (int)jbDocumentAction.JobActionCodes.StatementSummaryList:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(true);
                        this.ldpStatementOptionalDate.EnableControl(true);
                        ldpStatementStatementDate.EnableControl(true);
                        grpStatementBillType.EnableControl(true);
                        this.chkStatementBillTypeEmail.EnableControl(true);
                        this.chkStatementBillTypeEmail.Visible = true;
                        this.chkStatementBillTypeFinal.Visible = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        if (intPreferredDateID == -1)
                        {
                            this.ldpStatementDueDate.EnableControl(true);
                        }
                        else
                        {
                            this.ldpStatementDueDate.EnableControl(false);
                        }
                        // As with the plain list, suppressed statements are cleared and locked,
                        // and the auto-pay-only option is made available.
                        this.chkIncludeSuppressedStatements.Checked = false;
                        this.chkIncludeSuppressedStatements.Enabled = false;
                        this.chkPrintAutoPayOnly.EnableControl(true);
                        break;
                    // Standard billing opens sort, print and include, and fixes statement and due
                    // dates. It is the only branch that labels chkPrintEmail "Electronic
                    // Statement". Every other branch, including default, resets the label to
                    // "E-mail statement", so the wording never lingers after the action changes.
                    case (int)jbDocumentAction.JobActionCodes.StandardBillingStatements:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(true);
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintEmail.Text = "Electronic Statement";
                        // Where the global setting disallows bill suppression, the
                        // suppressed-statements box is cleared and locked. When suppression is
                        // allowed it is left exactly as the user set it.
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        // Auto-pay-only forces the include-auto-payment box checked and locked.
                        // For example, with chkPrintAutoPayOnly checked, chkIncludeAutoPayment
                        // becomes checked and disabled. When it is unchecked, this branch leaves
                        // chkIncludeAutoPayment's state alone.
                        if (chkPrintAutoPayOnly.Checked)
                        {
                            this.chkIncludeAutoPayment.Checked = true;
                            this.chkIncludeAutoPayment.Enabled = false;
                        }
                        // Totals are shown and usable, and the set-as-printed option becomes
                        // visible for this action.
                        grpStatementTotals.EnableControl(true);
                        this.grpStatementTotals.Visible = true;
                        this.chkSetAsPrinted.Visible = true;
                        break;
                    // Coupon variant of standard billing: same sort, print, include and date
                    // settings, but with the ordinary e-mail label and the totals group hidden.
                    // Set-as-printed stays hidden from the baseline.
                    case (int)jbDocumentAction.JobActionCodes.StandardBillingStatementsWithCoupons:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(true);
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        // Same suppression rule: cleared and locked only when the global setting
                        // disallows it.
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        break;
                    // Guaranteed billing locks sorting and the print group, then directly sets the
                    // duplicate box checked with Enabled true. Because this runs after the group
                    // call, the group call does not have the last word on it. The e-mail box is
                    // pre-checked and the address box cleared.
                    case (int)jbDocumentAction.JobActionCodes.GuaranteedBillingStatements:
                        this.lcgStatementSort.EnableControl(false);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = true;
                        this.chkPrintDuplicate.Enabled = true;
                        this.chkPrintEmail.Checked = true;
                        this.chkPrintAddress.Checked = false;
                        // Any exception raised while locking the address box is caught and
                        // discarded, so the rest of this branch still runs.
                        try
                        {
                            this.chkPrintAddress.EnableControl(false);
                        }
                        catch
                        {
                        }
                        // The include group is locked when the inherited limit-options value is 2
                        // and opened for every other value.
                        if (base.LimitOptionsSelectedValue == 2)
                        {
                            this.grpInclude.EnableControl(false);
                        }
                        else
                        {
                            this.grpInclude.EnableControl(true);
                        }
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        // Suppressed statements are always cleared and locked for guaranteed
                        // billing, independent of the global suppression setting.
                        this.chkIncludeSuppressedStatements.Checked = false;
                        this.chkIncludeSuppressedStatements.Enabled = false;
                        this.chkPrintAutoPayOnly.EnableControl(true);
                        this.chkSetAsPrinted.Visible = true;
                        break;

                    // Minimum billing turns the print group off and clears its duplicate, e-mail
                    // and address boxes. It keeps sorting and include open, shows totals and
                    // exposes set-as-printed.
                    case (int)jbDocumentAction.JobActionCodes.MinimumBillingStatements:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        // Suppression is cleared and locked only when the global setting disallows
                        // it.
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        this.grpStatementTotals.EnableControl(true);
                        this.grpStatementTotals.Visible = true;
                        this.chkSetAsPrinted.Visible = true;
                        break;
                    // Coupon variant of minimum billing opens the print group and explicitly opens
                    // the address and duplicate boxes, without changing their checked state. Only
                    // the e-mail box is cleared. Totals are shown, but set-as-printed stays hidden
                    // from the baseline.
                    case (int)jbDocumentAction.JobActionCodes.MinimumBillingStatementsWithCoupons:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(true);
                        chkPrintAddress.EnableControl(true);
                        chkPrintDuplicate.EnableControl(true);
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        this.grpStatementTotals.EnableControl(true);
                        this.grpStatementTotals.Visible = true;
                        break;
                    // Minimum payment coupons turn the print group off with its three boxes
                    // cleared, keep sorting and include open, and hide totals.
                    case (int)jbDocumentAction.JobActionCodes.MinimumPaymentCoupons:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        break;
                    // Statements open the print group and clear only the e-mail box, show totals
                    // and expose set-as-printed.
                    case (int)jbDocumentAction.JobActionCodes.Statements:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.grpPrint.EnableControl(true);
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        this.grpStatementTotals.EnableControl(true);
                        this.grpStatementTotals.Visible = true;
                        this.chkSetAsPrinted.Visible = true;
                        // This is the only branch that can show the OSG export box. Its visibility
                        // follows _canDoExportToOSG, and the baseline hides it for every other
                        // action.
                        this.chkExportToOSG.Visible = _canDoExportToOSG;
                        break;
                    // Statements with coupons turn the print group off and clear its three boxes,
                    // while still showing totals and set-as-printed.
                    case (int)jbDocumentAction.JobActionCodes.StatementsWithCoupons:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        this.grpStatementTotals.EnableControl(true);
                        this.grpStatementTotals.Visible = true;
                        this.chkSetAsPrinted.Visible = true;
                        break;
                    // Final statements open the print group but hide totals. The final bill-type
                    // box stays visible from the baseline, unlike the list actions that swap it
                    // out.
                    case (int)jbDocumentAction.JobActionCodes.FinalStatements:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.grpPrint.EnableControl(true);
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        break;
                    // Final coupons without totals turn the print group off and clear its boxes,
                    // hide totals, and always clear and lock suppressed statements regardless of
                    // the global setting.
                    case (int)jbDocumentAction.JobActionCodes.FinalStatementCouponsWithoutTotals:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintAddress.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        this.chkIncludeSuppressedStatements.Checked = false;
                        this.chkIncludeSuppressedStatements.Enabled = false;
                        break;
                    // Print-only final statements open the print group and explicitly open the
                    // address and duplicate boxes. Totals stay hidden and the e-mail box is
                    // cleared.
                    case (int)jbDocumentAction.JobActionCodes.FinalStatementPrintOnly:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(true);
                        this.chkPrintAddress.EnableControl(true);
                        this.chkPrintDuplicate.EnableControl(true);
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        this.chkPrintEmail.Checked = false;
                        this.chkPrintEmail.Text = "E-mail statement";
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        break;
                    // The print group is first turned off and later turned on again, so its net
                    // state here is on. The address and duplicate boxes are then disabled one by
                    // one after that, so those two child calls decide their final state.
                    case (int)jbDocumentAction.JobActionCodes.FinalStatementWithoutCoupons:
                        this.lcgStatementSort.EnableControl(true);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.grpInclude.EnableControl(true);
                        this.ldpStatementStatementDate.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(true);
                        this.ldpStatementToDate.EnableControl(true);
                        this.ltgStatementComment.EnableControl(false);
                        this.grpPrint.EnableControl(true);
                        this.chkPrintAddress.EnableControl(false);
                        this.chkPrintDuplicate.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        if (!NORDABEXInit.WillAllowBillSuppression)
                        {
                            this.chkIncludeSuppressedStatements.Checked = false;
                            this.chkIncludeSuppressedStatements.Enabled = false;
                        }
                        // Totals and set-as-printed are shown. Auto-pay-only is cleared and
                        // locked, which is the reverse of the list actions that open it.
                        this.grpStatementTotals.EnableControl(true);
                        this.grpStatementTotals.Visible = true;
                        this.chkSetAsPrinted.Visible = true;
                        this.chkPrintAutoPayOnly.Checked = false;
                        this.chkPrintAutoPayOnly.EnableControl(false);
                        break;


                    // Any action code not matched above disables the process button and turns off
                    // sorting, printing, include, bill type, the due, from and to dates, and the
                    // ldpStatementDate control. ldpStatementStatementDate is not touched here, so
                    // it keeps the enabled state from the baseline.
                    default:
                        this.btnStatementProcess.Enabled = false;
                        this.lcgStatementSort.EnableControl(false);
                        this.grpPrint.EnableControl(false);
                        this.chkPrintDuplicate.Checked = false;
                        this.chkPrintEmail.Checked = false;
                        this.grpInclude.EnableControl(false);
                        this.ldpStatementDueDate.EnableControl(false);
                        this.ldpStatementFromDate.EnableControl(false);
                        this.ldpStatementToDate.EnableControl(false);
                        this.grpStatementBillType.EnableControl(false);
                        this.ldpStatementDate.EnableControl(false);
                        this.chkPrintEmail.Text = "E-mail statement";
                        this.grpStatementTotals.EnableControl(false);
                        this.grpStatementTotals.Visible = false;
                        break;
                }
            }

            // This check runs after the switch, so it overrides what the branch chose. When the
            // limit-options value is 2 and the first billing tab is selected, the credit,
            // zero-balance, auto-payment and address boxes are cleared and the include and print
            // groups turned off.
            if (base.LimitOptionsSelectedValue == 2 && this.tabBillingType.SelectedIndex == 0)
            {
                this.chkIncludeCreditBalance.Checked = false;
                this.chkIncludeZeroBalance.Checked = false;
                this.chkIncludeAutoPayment.Checked = false;
                this.chkPrintAddress.Checked = false;
                this.grpInclude.EnableControl(false);
                this.grpPrint.EnableControl(false);
                // The action code is parsed again here. Guaranteed billing keeps its pre-checked
                // e-mail box and gets the duplicate box re-opened after the print group was turned
                // off. Every other action has the e-mail box cleared. For example, Guaranteed with
                // limit value 2 on tab 0 ends with e-mail still checked and duplicate enabled.
                if (int.Parse(this.lcgStatementAction.ComboBoxSelectedValue.ToString()) != (int)jbDocumentAction.JobActionCodes.GuaranteedBillingStatements)
                {
                    this.chkPrintEmail.Checked = false;
                }
                else
                {
                    this.chkPrintDuplicate.EnableControl(true);
                }
            }

            // Set-as-printed is checked and enabled on every call, even when the baseline left it
            // hidden. Any unchecking the user did before the inputs changed is therefore undone.
            this.chkSetAsPrinted.Checked = true;
            this.chkSetAsPrinted.EnableControl(true);
        }
    }
}
