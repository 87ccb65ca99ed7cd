/*
 * Drives the owner payment section of the customer control panel and the owner's user-defined-code
 * and document tabs. A pay method change looks up the newly selected and the previously stored
 * payment methods through remote calls, checks that autopay is allowed, and then takes one of
 * three paths by core pay method: ACH, virtual terminal, or anything else including no selection.
 * Each path may ask the user to confirm, clear bank and amount values in row 0 of the dataset's
 * "Customer" table, reset intOnrPayMethodID and _payMethodID, and lay out, show, hide, enable or
 * disable the draft fields. The recurring pay option handler is called from those paths to set up
 * the amount box, so the two methods share the amount and credit-balance controls. The grid
 * handlers pass work to the control panel and then update the tab highlight.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CorePaymentMethod = NORDABEX.UMS.Shared.Models.CorePayMethod;
using HighlightType = NORDABEX.UMS.Skins.HighlightType;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        #region Methods
        /// <summary>
        /// Runs when the owner pay method combo changes. intOnrPayMethodID still holds the
        /// previously stored method while this runs, which is how a real switch is told apart from
        /// reselecting the same entry. Early returns put the combo back to that previous value, or
        /// to zero after a token deletion, and leave the data unchanged.
        /// </summary>
        private void lcgOnrPayMethodID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Paired with ResumeVisibility in the finally block, so every early return and
                // every caught exception still resumes the auto payment panel.
                _ownerAutoPaymentTabPanel.SuspendVisibility();

                // An ID of zero or less counts as no selection: no remote lookup is made and
                // selectedPayMethod stays null, which sends control to the last branch below.
                int SelectedPayMethodID = Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue);
                PaymentMethod selectedPayMethod = SelectedPayMethodID > 0 ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(r => r.GetPayMethod(SelectedPayMethodID)) : null;

                PaymentMethod currentPayMethod = SelectedPayMethodID == this.intOnrPayMethodID        // If current selected = previously selected
                                                    ? selectedPayMethod                                 // We can reuse the result from above...
                                                    : (this.intOnrPayMethodID > 0                       // If not, look up the previously selected pay method, if there is one...
                                                        ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(r => r.GetPayMethod(this.intOnrPayMethodID))
                                                        : null);                                        // Failing all that, just set to null...

                // When autopay is not allowed the method stops before any field or data change;
                // the finally block still resumes visibility.
                if (!CheckOnrAllowedAutopay())
                    return;

                // The null-conditional makes a null selection compare unequal to both ACH and
                // VirtualTerminal, so it falls through to the final else branch.
                if (selectedPayMethod?.CorePayMethod == CorePaymentMethod.UPI_ACH)
                {
                    // Token verification runs only when a saved owner switches from a different,
                    // existing, non-ACH method to ACH; a new owner or a first selection skips
                    // straight to the layout below.
                    if (this.intOnrPayMethodID > 0 &&
                        currentPayMethod != null &&
                        currentPayMethod.CorePayMethod != CorePaymentMethod.UPI_ACH &&
                        OwnerID > 0)
                    {
                        // The result decides how the switch goes on: RestoreState reverts the
                        // combo, UserDecisionRequired asks the user, TokenDeleted resets the
                        // stored IDs. Any other result continues to the layout unchanged.
                        VerifyDeletePaymentTokenResult verifyDeletePaymentTokenResult = VerifyOwnerDeletePaymentToken();

                        if (verifyDeletePaymentTokenResult == VerifyDeletePaymentTokenResult.RestoreState)
                        {
                            // Putting back intOnrPayMethodID undoes the user's selection, and the
                            // return skips every layout change below.
                            lcgOnrPayMethodID.ComboBoxSelectedValue = this.intOnrPayMethodID;
                            return;
                        }
                        else if (verifyDeletePaymentTokenResult == VerifyDeletePaymentTokenResult.UserDecisionRequired)
                        {
                            // Answering No reverts the combo to the stored method, the same way as
                            // RestoreState.
                            if (MessageBox.Show(this, ResourceHolder.GetMessage("483"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                lcgOnrPayMethodID.ComboBoxSelectedValue = this.intOnrPayMethodID;
                                return;
                            }

                            // Clear Out BankAccountInformation
                            dsOwner.Tables["Customer"].Rows[0].BeginEdit();

                            // Only the recurring option and MaxAmt are reset here; the draft type,
                            // bank and account values in the row are left as they are, unlike the
                            // clearing done in the other two branches.
                            lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                            dsOwner.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                        }
                        else if (verifyDeletePaymentTokenResult == VerifyDeletePaymentTokenResult.TokenDeleted)
                        {
                            // After a token deletion both stored IDs become zero and the combo is
                            // set to that zero value before returning, so the ACH layout below is
                            // not applied on this call.
                            this.intOnrPayMethodID = 0;
                            this._payMethodID = 0;
                            lcgOnrPayMethodID.ComboBoxSelectedValue = this.intOnrPayMethodID;

                            return;
                        }
                    }

                    // ACH uses the draft type, bank, account number, recurring option and
                    // prenotify controls, so all of them are shown before permissions decide
                    // whether they can be edited.
                    lcgOnrDraftTypeID.Visible = true;
                    lcgOnrBankID.Visible = true;
                    lcgOnrDraftAccountNoString.Visible = true;
                    lcgOnrRecurringPayOptionID.Visible = true;
                    chkOnrWillPrenotify.Visible = true;

                    // Permission rule shared by every branch: below ViewOnly the fields are
                    // disabled and optional; exactly ViewOnly while the owner tab is in Add mode
                    // they are also disabled and optional; any other case, including ViewOnly
                    // outside Add mode, enables them and makes the draft fields mandatory.
                    if (AccessManager.GetPermission((int)PermissionId.Owners) >= (int)AccessPermission.ViewOnly)
                    {
                        if (AccessManager.GetPermission((int)PermissionId.Owners) == (int)AccessPermission.ViewOnly && CustomerControlPanel.tpgOwner.Mode == FormMode.Add)
                        {
                            lcgOnrDraftTypeID.EnableControl(false);
                            lcgOnrDraftTypeID.IsMandatory = false;
                            lcgOnrBankID.EnableControl(false);
                            lcgOnrBankID.IsMandatory = false;
                            lcgOnrDraftAccountNoString.EnableControl(false);
                            lcgOnrDraftAccountNoString.IsMandatory = false;
                            lcgOnrRecurringPayOptionID.EnableControl(false);
                            chkOnrWillPrenotify.Enabled = false;
                        }
                        else
                        {
                            lcgOnrDraftTypeID.EnableControl(true);
                            lcgOnrDraftTypeID.IsMandatory = true;
                            lcgOnrBankID.EnableControl(true);
                            lcgOnrBankID.IsMandatory = true;
                            lcgOnrDraftAccountNoString.EnableControl(true);
                            lcgOnrDraftAccountNoString.IsMandatory = true;
                            lcgOnrRecurringPayOptionID.EnableControl(true);

                            chkOnrWillPrenotify.Enabled = true;
                        }
                    }
                    else
                    {
                        lcgOnrDraftTypeID.EnableControl(false);
                        lcgOnrDraftTypeID.IsMandatory = false;
                        lcgOnrBankID.EnableControl(false);
                        lcgOnrBankID.IsMandatory = false;
                        lcgOnrDraftAccountNoString.EnableControl(false);
                        lcgOnrDraftAccountNoString.IsMandatory = false;
                        lcgOnrRecurringPayOptionID.EnableControl(false);

                        chkOnrWillPrenotify.Enabled = false;
                    }

                    // With the bank fields visible, the recurring option and amount controls are
                    // stacked lower, at y 166 and 205, below the draft fields.
                    ltgOnrMaxAmt.Size = new Size(110, 36);
                    lcgOnrRecurringPayOptionID.Location = new Point(8, 166);
                    lcgOnrRecurringPayOptionID.Size = new Size(206, 37);
                    lcgOnrRecurringPayOptionID.ComboBoxWidth = 206;
                    ltgOnrMaxAmt.Location = new Point(8, 205);
                    chkOnrIncludeCreditBalCust.Location = new Point(110, 223);

                    // The recurring handler runs before the -1 default is replaced. With nothing
                    // selected it falls to its last branch, which hides the amount box and sets it
                    // to "0.00".
                    lcgOnrRecurringPayOptionID_ComboBoxSelectedIndexChanged();

                    if (lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex == -1)
                        lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex = 0;

                    // ACH has no use for the token configuration button or enroll date, so they
                    // are hidden and the button is also disabled.
                    btnOnrConfigureRecurringPaymentToken.Visible = false;
                    btnOnrConfigureRecurringPaymentToken.Enabled = false;
                    ltgEnrollDate.Visible = false;
                }
                else if (selectedPayMethod?.CorePayMethod == CorePaymentMethod.VirtualTerminal)
                {
                    // Same trigger as the ACH branch: a saved owner switching to a virtual
                    // terminal from a different existing method.
                    if (this.intOnrPayMethodID > 0 &&
                        currentPayMethod != null &&
                        currentPayMethod.CorePayMethod != CorePaymentMethod.VirtualTerminal &&
                        OwnerID > 0)
                    {
                        // clear draft specific data
                        DialogResult dialogResult = DialogResult.No;
                        // Inside this block intOnrPayMethodID is already above zero, so the
                        // confirmation is always shown and the No default is never used here.
                        if (this._payMethodID > 0 || this.intOnrPayMethodID > 0)
                        {
                            dialogResult = MessageBox.Show(this
                                , ResourceHolder.GetMessage("483")
                                , ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UMSClient_System_GeneralMessageBoxCaption)
                                , MessageBoxButtons.YesNo
                                , MessageBoxIcon.Warning);
                        }

                        // Declining reverts the combo to the stored method and leaves the data
                        // untouched.
                        if (dialogResult == DialogResult.No)
                        {
                            lcgOnrPayMethodID.ComboBoxSelectedValue = intOnrPayMethodID;
                            return;
                        }
                        else
                        {
                            // Clear out draft specific data
                            dsOwner.Tables["Customer"].Rows[0].BeginEdit();

                            // Each draft value is cleared twice, once in the combo and once in the
                            // row, so the control and the dataset agree; PayIdentifier is cleared
                            // as well and both stored IDs go to zero.
                            lcgOnrDraftTypeID.ComboBoxSelectedIndex = -1;
                            dsOwner.Tables["Customer"].Rows[0]["DraftTypeID"] = DBNull.Value;

                            lcgOnrBankID.ComboBoxSelectedIndex = -1;
                            dsOwner.Tables["Customer"].Rows[0]["BankID"] = DBNull.Value;

                            dsOwner.Tables["Customer"].Rows[0]["DraftAccountNoString"] = DBNull.Value;
                            lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                            dsOwner.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                            dsOwner.Tables["Customer"].Rows[0]["PayIdentifier"] = DBNull.Value;
                            this.intOnrPayMethodID = 0;
                            this._payMethodID = 0;
                        }
                    }

                    // A virtual terminal keeps only the recurring option from the ACH fields; it
                    // uses the same permission rule as the draft fields, without the mandatory
                    // flag.
                    lcgOnrRecurringPayOptionID.Visible = true;
                    if (AccessManager.GetPermission((int)PermissionId.Owners) >= (int)AccessPermission.ViewOnly)
                    {
                        if (AccessManager.GetPermission((int)PermissionId.Owners) == (int)AccessPermission.ViewOnly && CustomerControlPanel.tpgOwner.Mode == FormMode.Add)
                        {
                            lcgOnrRecurringPayOptionID.EnableControl(false);
                        }
                        else
                        {
                            lcgOnrRecurringPayOptionID.EnableControl(true);
                        }
                    }
                    else
                    {
                        lcgOnrRecurringPayOptionID.EnableControl(false);
                    }

                    // BankAccount info may still be enabled if we came from this pay method, set to false regardless
                    lcgOnrDraftTypeID.EnableControl(false);
                    // Draft fields are hidden, disabled and emptied here whether or not the user
                    // was asked above.
                    lcgOnrDraftTypeID.Visible = false;
                    lcgOnrDraftTypeID.ComboBoxSelectedIndex = -1;

                    lcgOnrBankID.EnableControl(false);
                    lcgOnrBankID.Visible = false;
                    lcgOnrBankID.ComboBoxSelectedIndex = -1;

                    // mandatory fields clean up, hiding previous ACH
                    lcgOnrBankID.IsMandatory = false;
                    lcgOnrDraftTypeID.IsMandatory = false;

                    lcgOnrDraftAccountNoString.EnableControl(false);
                    lcgOnrDraftAccountNoString.Visible = false;
                    // Clearing the mandatory flags keeps hidden draft fields from failing
                    // validation.
                    lcgOnrDraftAccountNoString.IsMandatory = false;
                    // The account number box keeps a plain and a displayed text, so both are
                    // emptied.
                    lcgOnrDraftAccountNoString.NonConcealedText = string.Empty;
                    lcgOnrDraftAccountNoString.ControlGroup.TextBoxText = string.Empty;

                    // With the draft fields hidden, the recurring option, amount box and
                    // credit-balance checkbox move up to one row at y 49, and the combo narrows
                    // from 206 to 185.
                    lcgOnrRecurringPayOptionID.Location = new Point(8, 49);

                    lcgOnrRecurringPayOptionID.Size = new Size(185, 37);
                    lcgOnrRecurringPayOptionID.ComboBoxWidth = 185;

                    ltgOnrMaxAmt.Location = new Point(199, 49);
                    chkOnrIncludeCreditBalCust.Location = new Point(299, 67);

                    // Unlike the ACH branch, the -1 default is replaced before the handler runs,
                    // so index 0 is in place when the amount box is set up.
                    if (lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex == -1)
                        lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex = 0;

                    lcgOnrRecurringPayOptionID_ComboBoxSelectedIndexChanged();

                    chkOnrWillPrenotify.Visible = false;
                    lcgOnrBankID.ComboBoxSelectedIndex = -1;
                    lcgOnrDraftTypeID.ComboBoxSelectedIndex = -1;

                    // Virtual terminal is the only branch that shows the token configuration
                    // button; SetOwnerPaymentTokenButtonText sets its caption.
                    btnOnrConfigureRecurringPaymentToken.Visible = true;
                    SetOwnerPaymentTokenButtonText();
                }
                else
                {
                    // The last branch covers a null selection and any core method other than ACH
                    // or VirtualTerminal. Verification is skipped while the owner is being cleared
                    // during populate and also needs a stored method, a saved owner and a
                    // location; it does not check the previous method's type.
                    if (!IsClearingOwnerDuringPopulate &&
                        this.intOnrPayMethodID > 0 &&
                        OwnerID > 0 &&
                        LocationID > 0)
                    {
                        // Same result handling as the ACH branch, with two differences: on Yes the
                        // draft values are cleared in full, and a token deletion only zeroes the
                        // IDs and then goes on to hide the fields instead of returning.
                        VerifyDeletePaymentTokenResult verifyDeletePaymentTokenResult = VerifyOwnerDeletePaymentToken();

                        if (verifyDeletePaymentTokenResult == VerifyDeletePaymentTokenResult.RestoreState)
                        {
                            lcgOnrPayMethodID.ComboBoxSelectedValue = this.intOnrPayMethodID;
                            return;
                        }
                        else if (verifyDeletePaymentTokenResult == VerifyDeletePaymentTokenResult.UserDecisionRequired)
                        {
                            // This prompt uses the general message box caption, where the ACH
                            // branch uses the control's Text.
                            if (MessageBox.Show(this, ResourceHolder.GetMessage("483"), ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.UMSClient_System_GeneralMessageBoxCaption), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                lcgOnrPayMethodID.ComboBoxSelectedValue = this.intOnrPayMethodID;
                                return;
                            }

                            // Clear Out BankAccountInformation
                            dsOwner.Tables["Customer"].Rows[0].BeginEdit();

                            lcgOnrDraftTypeID.ComboBoxSelectedIndex = -1;
                            dsOwner.Tables["Customer"].Rows[0]["DraftTypeID"] = DBNull.Value;

                            lcgOnrBankID.ComboBoxSelectedIndex = -1;
                            dsOwner.Tables["Customer"].Rows[0]["BankID"] = DBNull.Value;

                            dsOwner.Tables["Customer"].Rows[0]["DraftAccountNoString"] = DBNull.Value;
                            lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                            dsOwner.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                            dsOwner.Tables["Customer"].Rows[0]["PayIdentifier"] = DBNull.Value;
                            this.intOnrPayMethodID = 0;
                            this._payMethodID = 0;
                        }
                        else if (verifyDeletePaymentTokenResult == VerifyDeletePaymentTokenResult.TokenDeleted)
                        {
                            this.intOnrPayMethodID = 0;
                            this._payMethodID = 0;
                        }
                    }

                    // Every payment control is hidden, disabled and made optional, including the
                    // recurring option and amount box that the virtual terminal branch keeps.
                    lcgOnrDraftTypeID.EnableControl(false);
                    lcgOnrDraftTypeID.Visible = false;
                    lcgOnrDraftTypeID.ComboBoxSelectedIndex = -1;

                    lcgOnrBankID.EnableControl(false);
                    lcgOnrBankID.Visible = false;
                    // mandatory fields clean up, hiding previous ACH
                    lcgOnrBankID.IsMandatory = false;
                    lcgOnrDraftTypeID.IsMandatory = false;

                    lcgOnrBankID.ComboBoxSelectedIndex = -1;

                    lcgOnrDraftAccountNoString.EnableControl(false);
                    // The account number text is emptied below, so a hidden field carries no old
                    // value.
                    lcgOnrDraftAccountNoString.Visible = false;



                    lcgOnrDraftAccountNoString.IsMandatory = false;
                    // mandatory fields clean up, hiding previous ACH
                    lcgOnrDraftAccountNoString.NonConcealedText = string.Empty;
                    lcgOnrDraftAccountNoString.ControlGroup.TextBoxText = string.Empty;

                    chkOnrWillPrenotify.Visible = false;

                    lcgOnrRecurringPayOptionID.EnableControl(false);
                    lcgOnrRecurringPayOptionID.Visible = false;

                    ltgOnrMaxAmt.Visible = false;
                    ltgOnrMaxAmt.EnableControl(false);
                    ltgOnrMaxAmt.IsMandatory = false;

                    chkOnrIncludeCreditBalCust.Visible = false;

                    btnOnrConfigureRecurringPaymentToken.Visible = false;
                    btnOnrConfigureRecurringPaymentToken.Enabled = false;

                    ltgEnrollDate.Visible = false;
                }


                // When no method is stored, either because none was saved or because a branch
                // above reset it, the recurring option is set by value to 1 and the handler rerun
                // so the amount box matches.
                if (this.intOnrPayMethodID == 0)
                {
                    lcgOnrRecurringPayOptionID.ComboBoxSelectedValue = 1;
                    lcgOnrRecurringPayOptionID_ComboBoxSelectedIndexChanged();
                }

                // The auto payment panel receives the selected core method, or null when nothing
                // is selected, and switches its view to match.
                _ownerAutoPaymentTabPanel.ToggleAutoPayTypeView(selectedPayMethod?.CorePayMethod);

            }
            catch (Exception ex)
            {
                // Any failure, including a failed remote lookup, is shown to the user instead of
                // escaping the event.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _ownerAutoPaymentTabPanel.ResumeVisibility();
            }
        }

        /// <summary>
        /// Sets up the amount box for the selected recurring option. Index 1 is a maximum amount,
        /// index 2 is a fixed amount with the include-credit-balance checkbox, and any other index,
        /// including -1, hides the amount. Both pay method branches that show the recurring option
        /// call this after changing it.
        /// </summary>
        private void lcgOnrRecurringPayOptionID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex == 1)
                {
                    // The Tag and the label change together, so one text box serves both the
                    // maximum and the fixed amount.
                    ltgOnrMaxAmt.Tag = ResourceHolder.GetString("ltgMaxTax");
                    ltgOnrMaxAmt.LabelText = Properties.Resources.MaximumAmount;
                    chkOnrIncludeCreditBalCust.Visible = false;

                    ltgOnrMaxAmt.Size = new Size(110, 36);
                    ltgOnrMaxAmt.TextBoxWidth = 110;
                    ltgOnrMaxAmt.Visible = true;

                    if (AccessManager.GetPermission((int)PermissionId.Owners) >= (int)AccessPermission.ViewOnly)
                    {
                        // This check reads OwnerMode, while the fixed-amount branch and the pay
                        // method handler read the owner tab's Mode.
                        if (AccessManager.GetPermission((int)PermissionId.Owners) == (int)AccessPermission.ViewOnly && OwnerMode == (int)FormMode.Add)
                        {
                            ltgOnrMaxAmt.IsMandatory = false;
                            ltgOnrMaxAmt.EnableControl(false);
                        }
                        else
                        {
                            ltgOnrMaxAmt.IsMandatory = true;
                            ltgOnrMaxAmt.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgOnrMaxAmt.IsMandatory = false;
                        ltgOnrMaxAmt.EnableControl(false);
                    }

                    // Compare validation accepts any amount greater than or equal to zero, so
                    // "0.00" passes.
                    ltgOnrMaxAmt.compareValidation = true;
                    ltgOnrMaxAmt.Operator = ValidationCompareOperator.GreaterThanEqual;
                    ltgOnrMaxAmt.ValueToCompare = "0";

                    // The stored MaxAmt is shown only when the row's RecurringPayOptionID is 2;
                    // for example, a row saved with option 3 and MaxAmt 50.00 shows "0.00" once
                    // the user picks index 1.
                    if (dsOwner.Tables["Customer"].Rows[0]["RecurringPayOptionID"] == DBNull.Value || Convert.ToInt16(dsOwner.Tables["Customer"].Rows[0]["RecurringPayOptionID"]) != 2)
                        ltgOnrMaxAmt.TextBoxText = "0.00";
                    else
                        ltgOnrMaxAmt.TextBoxText = Convert.ToString(dsOwner.Tables["Customer"].Rows[0]["MaxAmt"]);

                    // The box is refreshed after its text is set.
                    ltgOnrMaxAmt.Refresh();


                }
                else if (lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex == 2)
                {
                    ltgOnrMaxAmt.Tag = ResourceHolder.GetString("ltgFixedCost");
                    ltgOnrMaxAmt.LabelText = Properties.Resources.FixedAmount;
                    chkOnrIncludeCreditBalCust.Visible = true;
                    // The box narrows to 94 so the credit-balance checkbox, shown only for this
                    // option, fits beside it.
                    ltgOnrMaxAmt.Size = new Size(94, 36);
                    ltgOnrMaxAmt.TextBoxWidth = 94;
                    ltgOnrMaxAmt.Visible = true;
                    if (AccessManager.GetPermission((int)PermissionId.Owners) >= (int)AccessPermission.ViewOnly)
                    {
                        if (AccessManager.GetPermission((int)PermissionId.Owners) == (int)AccessPermission.ViewOnly && CustomerControlPanel.tpgOwner.Mode == FormMode.Add)
                        {
                            ltgOnrMaxAmt.IsMandatory = false;
                            ltgOnrMaxAmt.EnableControl(false);
                        }
                        else
                        {
                            ltgOnrMaxAmt.IsMandatory = true;
                            ltgOnrMaxAmt.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgOnrMaxAmt.IsMandatory = false;
                        ltgOnrMaxAmt.EnableControl(false);
                    }

                    ltgOnrMaxAmt.compareValidation = true;
                    ltgOnrMaxAmt.Operator = ValidationCompareOperator.GreaterThanEqual;
                    ltgOnrMaxAmt.ValueToCompare = "0";

                    // Here the stored amount is kept only when the row's RecurringPayOptionID is
                    // 3; any other stored option shows "0.00".
                    if (dsOwner.Tables["Customer"].Rows[0]["RecurringPayOptionID"] == DBNull.Value || Convert.ToInt16(dsOwner.Tables["Customer"].Rows[0]["RecurringPayOptionID"]) != 3)
                        ltgOnrMaxAmt.TextBoxText = "0.00";
                    else
                        ltgOnrMaxAmt.TextBoxText = Convert.ToString(dsOwner.Tables["Customer"].Rows[0]["MaxAmt"]);
                }
                else
                {
                    // Compare validation is turned off and any error already shown on the box is
                    // cleared, so a hidden amount cannot block saving.
                    ltgOnrMaxAmt.compareValidation = false;
                    ltgOnrMaxAmt.Visible = false;
                    CustomerControlPanel.ClearError(ltgOnrMaxAmt);
                    ltgOnrMaxAmt.IsMandatory = false;
                    ltgOnrMaxAmt.EnableControl(false);
                    chkOnrIncludeCreditBalCust.Visible = false;
                    // The text is set to "0.00" while hidden, so any amount typed earlier is
                    // dropped.
                    ltgOnrMaxAmt.TextBoxText = "0.00";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Adds a user-defined code for this owner through the control panel, then marks the codes
        /// tab as newly added if the grid now calls for it, or blank otherwise.
        /// </summary>
        private void grdOwnerUDC_AddClick()
        {
            try
            {
                CustomerControlPanel.AddUDC(grdOwnerUDC, OwnerID);

                if (UDCTabHighlight(grdOwnerUDC))
                    tpgOwnerCodes.Highlight = HighlightType.newAdd;
                else
                    tpgOwnerCodes.Highlight = HighlightType.blank;

                // Text is assigned its own value before the tab is refreshed, after the highlight
                // change.
                tpgOwnerCodes.Text = tpgOwnerCodes.Text;
                tpgOwnerCodes.Refresh();
            }
            catch (FacadeException fex)
            {
                // Facade exceptions show their own message; any other exception text goes through
                // CustomMessage.Get.
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Editing a code leaves the tab highlight as it is, unlike add and delete.
        /// </summary>
        private void grdOwnerUDC_EditClick()
        {
            try
            {
                CustomerControlPanel.EditUDC(grdOwnerUDC, OwnerID);
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Deletes the selected user-defined code for this owner, then updates the codes tab
        /// highlight the same way as adding.
        /// </summary>
        private void grdOwnerUDC_DeleteClick()
        {
            try
            {
                CustomerControlPanel.DeleteUDC(grdOwnerUDC, OwnerID);

                // The grid style is applied again only when the "CustomerUDC" table style is no
                // longer present after the delete.
                if (!grdOwnerUDC.TableStyles.Contains("CustomerUDC"))
                    ApplyOwnerUDCGridStyle();

                if (UDCTabHighlight(grdOwnerUDC))
                    tpgOwnerCodes.Highlight = HighlightType.newAdd;
                else
                    tpgOwnerCodes.Highlight = HighlightType.blank;

                tpgOwnerCodes.Text = tpgOwnerCodes.Text;
                tpgOwnerCodes.Refresh();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Highlights the documents tab when the new data source calls for it. The cast gives null
        /// when the data source is not a DataTable, and that null goes to UDCTabHighlight.
        /// </summary>
        private void grdOnrCustomerDocuments_DataSourceChanged(object sender, EventArgs e)
        {
            if (UDCTabHighlight(grdOnrCustomerDocuments.DataSource as DataTable))
                tpgOwnerDocuments.Highlight = HighlightType.newAdd;
            else
                tpgOwnerDocuments.Highlight = HighlightType.blank;

            tpgOwnerDocuments.Refresh();
        }
        #endregion
    }
}
