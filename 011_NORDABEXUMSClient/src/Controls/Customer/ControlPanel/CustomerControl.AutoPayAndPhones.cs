/*
 * Drives the automatic-payment and phone sections of the customer control panel. When the payment
 * method changes, the remote payment method record is fetched and its core pay method selects one
 * of three layouts: bank draft, recurring card, or none. Leaving an existing method first goes
 * through token verification or a Yes/No warning, and confirmed changes clear the matching fields
 * in the first row of the Customer table. The recurring-option handler, which the pay-method
 * handler calls, sets up the amount box. Country selection filters the state list, and the phone
 * add, edit and delete handlers refresh the phone grid after each action.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using Nordabex.Ums.Security;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using CrystalDecisions.CrystalReports.Engine;
using Newtonsoft.Json;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Client.ClientValidator;
using CommunicationType = NORDABEX.UMS.Shared.Models.Notifications.CommunicationType;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class CustomerControl : ControlPanelUserControlBase
    {

        /// <summary>
        /// Rebuilds the auto-pay panel for the payment method now in lcgPayMethodID.
        /// intCustPayMethodID is the customer's current method, and the handler compares the
        /// selection against it.
        /// </summary>
        private void lcgCustAutoPayType_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Paired with ResumeVisibility in the finally block, so every early return and
                // every caught exception below still resumes the panel.
                _customerAutoPaymentTabPanel.SuspendVisibility();
                // A value of zero or less means no payment method. selectedPaymentMethod then
                // stays null and the final else branch hides every auto-pay field.
                int SelectedPaymentMethodID = Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue);

                PaymentMethod selectedPaymentMethod = SelectedPaymentMethodID > 0
                    ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(objCommonUtils => objCommonUtils.GetPayMethod(SelectedPaymentMethodID))
                    : null;

                // When the selection equals the customer's current method, the record already
                // fetched is reused instead of making a second remote call. A current ID of 0
                // gives null, which skips the change prompts in the first two branches.
                PaymentMethod previousPaymentMethod = intCustPayMethodID == SelectedPaymentMethodID ? selectedPaymentMethod :
                    intCustPayMethodID > 0 ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(objCommon => objCommon.GetPayMethod(intCustPayMethodID)) : null;

                // Returns before any field is changed, and the finally block still resumes
                // visibility.
                if (!CheckAllowedAutopay())
                    return;

                // bank draft was selected
                if (selectedPaymentMethod != null && selectedPaymentMethod.CorePayMethod == CorePayMethod.NORDABEX_PaymentServices)
                {
                    //if bank draft was not the previous option
                    if (intCustPayMethodID > 0 && previousPaymentMethod != null && previousPaymentMethod.CorePayMethod != CorePayMethod.NORDABEX_PaymentServices && CustomerID > 0)
                    {
                        // Runs only when an existing customer moves from a different saved method
                        // to bank draft. The result decides whether to undo the selection, warn
                        // and clear values, or stop after a deleted token.
                        VerifyDeletePaymentTokenResult result = VerifyDeletePaymentToken();
                        // RestoreState puts the combo back on the customer's saved method and
                        // leaves the layout as it was.
                        if (result == VerifyDeletePaymentTokenResult.RestoreState)
                        {
                            lcgPayMethodID.ComboBoxSelectedValue = intCustPayMethodID;
                            return;
                        }
                        if (result == VerifyDeletePaymentTokenResult.ClearValues)
                        {
                            // Answering No puts the combo back on the saved method. Answering Yes
                            // resets the recurring option and the maximum amount but keeps the
                            // draft fields, because bank draft still uses them.
                            DialogResult ds = MessageBox.Show(this, ResourceHolder.GetMessage(((int)ControlEnumerations.ClientExceptionName.WarnProceedWithoutTokens).ToString()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (ds == DialogResult.No)
                            {
                                lcgPayMethodID.ComboBoxSelectedValue = intCustPayMethodID;
                                return;
                            }
                            else
                            {
                                // Assumes the Customer table holds at least one row. The edit is
                                // begun before the amount field is written.
                                CustomerData.Tables["Customer"].Rows[0].BeginEdit();
                                lcgRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                                CustomerData.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                            }
                        }
                        else if (result == VerifyDeletePaymentTokenResult.TokenDeleted)
                        {
                            // After a deleted token, both method IDs are zeroed and the combo is
                            // set to 0, so the handler returns with no method selected instead of
                            // showing the draft layout.
                            intCustPayMethodID = 0;
                            _payMethodID = 0;
                            lcgPayMethodID.ComboBoxSelectedValue = intCustPayMethodID;

                            return;
                        }
                    }

                    // Shows every bank-draft field before the permission check below decides
                    // whether each one can be edited and is required.
                    lcgDraftTypeID.Visible = true;
                    lcgBankID.Visible = true;
                    ltgNameOnAccount.Visible = true;
                    btnNewBankCode.Visible = true;
                    ltgDraftAccountNoString.Visible = true;
                    lcgRecurringPayOptionID.Visible = true;
                    chkWillPrenotify.Visible = true;

                    // The permission is read twice. Below PartialAccess, every field is read-only.
                    // Exactly PartialAccess while modifying a customer is also read-only. Any
                    // other case at PartialAccess or above is editable and required.
                    if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) >= (int)Permission2States.PartialAccess)
                    {
                        if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) == (int)Permission2States.PartialAccess && CustomerMode == (int)ControlEnumerations.CustomerMode.Modify)
                        {
                            lcgDraftTypeID.EnableControl(false);
                            lcgBankID.EnableControl(false);
                            lcgBankID.IsMandatory = false;
                            ltgNameOnAccount.EnableControl(false);
                            lcgDraftTypeID.IsMandatory = false;
                            ltgDraftAccountNoString.EnableControl(false);
                            ltgDraftAccountNoString.ControlGroup.IsMandatory = false;

                            lcgRecurringPayOptionID.EnableControl(false);
                            chkWillPrenotify.Enabled = false;

                        }
                        else
                        {
                            lcgDraftTypeID.EnableControl(true);
                            lcgBankID.EnableControl(true);
                            lcgBankID.IsMandatory = true;
                            ltgNameOnAccount.EnableControl(true);
                            lcgDraftTypeID.IsMandatory = true;
                            ltgDraftAccountNoString.EnableControl(true);
                            ltgDraftAccountNoString.ControlGroup.IsMandatory = true;
                            lcgRecurringPayOptionID.EnableControl(true);
                            chkWillPrenotify.Enabled = true;

                        }
                    }
                    else
                    {
                        lcgDraftTypeID.EnableControl(false);
                        lcgBankID.EnableControl(false);
                        lcgBankID.IsMandatory = false;
                        ltgNameOnAccount.EnableControl(false);
                        lcgDraftTypeID.IsMandatory = false;
                        ltgDraftAccountNoString.EnableControl(false);
                        ltgDraftAccountNoString.ControlGroup.IsMandatory = false;
                        lcgRecurringPayOptionID.EnableControl(false);
                        chkWillPrenotify.Enabled = false;
                    }

                    // Bank-draft layout. The recurring option sits below the draft fields (y=166),
                    // with the amount box at y=205 and the credit-balance checkbox beside it.
                    ltgMaxAmt.Size = new Size(110, 36);
                    lcgRecurringPayOptionID.Location = new Point(8, 166);
                    ltgMaxAmt.Location = new Point(8, 205);
                    chkIncludeCreditBalCust.Location = new Point(110, 223);
                    // Runs the option handler on the current index first. An index of -1 takes
                    // that handler's else branch, hiding and zeroing the amount, and only then is
                    // the index defaulted to 0.
                    lcgRecurringPayOptionID_ComboBoxSelectedIndexChanged();
                    if (lcgRecurringPayOptionID.ComboBoxSelectedIndex == -1)
                        lcgRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                    // The token configuration button and the enrollment date are hidden in the
                    // bank-draft layout.
                    btnConfigureRecurringPaymentToken.Visible = false;
                    btnConfigureRecurringPaymentToken.Enabled = false;
                    ltgEnrollDate.Visible = false;
                }
                // Recurring Card was selected
                else if (selectedPaymentMethod != null && selectedPaymentMethod.CorePayMethod == CorePayMethod.NORDABEX_Recurring)
                {
                    // Applies only to an existing customer switching to recurring card from
                    // another saved method.
                    if (intCustPayMethodID > 0 && previousPaymentMethod != null && previousPaymentMethod.CorePayMethod != CorePayMethod.NORDABEX_Recurring && CustomerID > 0)
                    {
                        DialogResult ds = DialogResult.No;
                        // The enclosing condition already requires intCustPayMethodID > 0, so the
                        // warning is always shown whenever this block runs.
                        if (_payMethodID > 0 || intCustPayMethodID > 0)
                            ds = MessageBox.Show(this, ResourceHolder.GetMessage(((int)ControlEnumerations.ClientExceptionName.WarnProceedWithoutTokens).ToString()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (ds == DialogResult.No)
                        {
                            lcgPayMethodID.ComboBoxSelectedValue = intCustPayMethodID;
                            return;
                        }
                        else
                        {
                            // Answering Yes clears every bank-draft column, the amount and
                            // PayIdentifier, then zeroes both method IDs.
                            CustomerData.Tables["Customer"].Rows[0].BeginEdit();
                            lcgDraftTypeID.ComboBoxSelectedIndex = -1;
                            CustomerData.Tables["Customer"].Rows[0]["DraftTypeID"] = DBNull.Value;
                            lcgBankID.ComboBoxSelectedIndex = -1;
                            CustomerData.Tables["Customer"].Rows[0]["BankID"] = DBNull.Value;
                            CustomerData.Tables["Customer"].Rows[0]["DraftAccountNoString"] = DBNull.Value;
                            CustomerData.Tables["Customer"].Rows[0]["NameOnAccount"] = DBNull.Value;
                            lcgRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                            CustomerData.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                            CustomerData.Tables["Customer"].Rows[0]["PayIdentifier"] = DBNull.Value;
                            intCustPayMethodID = 0;
                            _payMethodID = 0; //force not to go into delete process.

                        }
                    }


                    // The recurring option uses the same three-way permission rule as the
                    // bank-draft fields.
                    lcgRecurringPayOptionID.Visible = true;
                    if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) >= (int)Permission2States.PartialAccess)
                    {
                        if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) == (int)Permission2States.PartialAccess && CustomerMode == (int)ControlEnumerations.CustomerMode.Modify)
                        {
                            lcgRecurringPayOptionID.EnableControl(false);

                        }
                        else
                        {
                            lcgRecurringPayOptionID.EnableControl(true);

                        }
                    }
                    else
                    {
                        lcgRecurringPayOptionID.EnableControl(false);
                    }
                    // Hides, disables and un-requires every bank-draft field so that hidden fields
                    // cannot fail validation.
                    lcgDraftTypeID.EnableControl(false);
                    lcgDraftTypeID.Visible = false;
                    lcgDraftTypeID.ComboBoxSelectedIndex = -1;
                    lcgBankID.EnableControl(false);
                    lcgBankID.Visible = false;
                    ltgNameOnAccount.EnableControl(false);
                    ltgNameOnAccount.Visible = false;
                    btnNewBankCode.Visible = false;
                    lcgBankID.ComboBoxSelectedIndex = -1;
                    lcgBankID.IsMandatory = false;
                    ltgNameOnAccount.IsMandatory = false;
                    lcgDraftTypeID.IsMandatory = false;
                    ltgDraftAccountNoString.EnableControl(false);
                    ltgDraftAccountNoString.Visible = false;
                    ltgDraftAccountNoString.ControlGroup.IsMandatory = false;
                    ltgDraftAccountNoString.ControlGroup.TextBoxText = string.Empty;
                    // With the draft fields hidden, the option, amount and checkbox move up onto
                    // one row at y=49.
                    lcgRecurringPayOptionID.Location = new Point(8, 49);
                    ltgMaxAmt.Location = new Point(199, 49);
                    chkIncludeCreditBalCust.Location = new Point(299, 67);
                    // The index is defaulted to 0 before the option handler runs, the reverse of
                    // the bank-draft order, so that handler never sees -1 here.
                    if (lcgRecurringPayOptionID.ComboBoxSelectedIndex == -1)
                        lcgRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                    lcgRecurringPayOptionID_ComboBoxSelectedIndexChanged();
                    chkWillPrenotify.Visible = false;
                    lcgBankID.ComboBoxSelectedIndex = -1;
                    lcgDraftTypeID.ComboBoxSelectedIndex = -1;

                    // Refreshes the caption of the payment token button for the recurring-card
                    // layout.
                    SetPaymentTokenButtonText();
                }
                else
                {
                    // Covers no method at all and any core pay method other than the two above. An
                    // existing customer with a saved method goes through token verification.
                    if (intCustPayMethodID > 0 && CustomerID > 0)
                    {
                        VerifyDeletePaymentTokenResult result = VerifyDeletePaymentToken();
                        if (result == VerifyDeletePaymentTokenResult.RestoreState)
                        {
                            lcgPayMethodID.ComboBoxSelectedValue = intCustPayMethodID;
                            return;
                        }
                        if (result == VerifyDeletePaymentTokenResult.ClearValues)
                        {
                            // Same warning as in the bank-draft branch, but with the
                            // automatic-payment caption instead of the control's Text.
                            DialogResult ds = MessageBox.Show(this, ResourceHolder.GetMessage(((int)ControlEnumerations.ClientExceptionName.WarnProceedWithoutTokens).ToString()), ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.AutomaticPaymentCaption), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (ds == DialogResult.No)
                            {
                                lcgPayMethodID.ComboBoxSelectedValue = intCustPayMethodID;
                                return;
                            }
                            else
                            {
                                // Answering Yes clears the bank-draft columns, the recurring
                                // option and the amount, and zeroes both IDs. PayIdentifier is not
                                // cleared here, unlike in the recurring-card branch.
                                CustomerData.Tables["Customer"].Rows[0].BeginEdit();
                                lcgDraftTypeID.ComboBoxSelectedIndex = -1;
                                CustomerData.Tables["Customer"].Rows[0]["DraftTypeID"] = DBNull.Value;
                                lcgBankID.ComboBoxSelectedIndex = -1;
                                CustomerData.Tables["Customer"].Rows[0]["BankID"] = DBNull.Value;
                                CustomerData.Tables["Customer"].Rows[0]["DraftAccountNoString"] = DBNull.Value;
                                CustomerData.Tables["Customer"].Rows[0]["NameOnAccount"] = DBNull.Value;
                                lcgRecurringPayOptionID.ComboBoxSelectedIndex = 0;
                                CustomerData.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                                intCustPayMethodID = 0;
                                _payMethodID = 0;
                            }
                        }
                        else if (result == VerifyDeletePaymentTokenResult.TokenDeleted)
                        {
                            // Unlike the bank-draft branch, a deleted token does not return, so
                            // the layout below is still hidden.
                            intCustPayMethodID = 0;
                            _payMethodID = 0;
                        }
                    }

                    // Hides and un-requires every auto-pay control, including the amount box and
                    // the token button.
                    lcgDraftTypeID.EnableControl(false);
                    lcgDraftTypeID.Visible = false;
                    lcgDraftTypeID.ComboBoxSelectedIndex = -1;
                    lcgBankID.EnableControl(false);
                    lcgBankID.Visible = false;
                    ltgNameOnAccount.EnableControl(false);
                    ltgNameOnAccount.Visible = false;
                    btnNewBankCode.Visible = false;
                    lcgBankID.IsMandatory = false;
                    lcgDraftTypeID.IsMandatory = false;
                    lcgBankID.ComboBoxSelectedIndex = -1;
                    ltgDraftAccountNoString.EnableControl(false);
                    ltgDraftAccountNoString.Visible = false;
                    ltgDraftAccountNoString.ControlGroup.IsMandatory = false;
                    ltgDraftAccountNoString.ControlGroup.TextBoxText = string.Empty;
                    chkWillPrenotify.Visible = false;
                    lcgRecurringPayOptionID.EnableControl(false);
                    lcgRecurringPayOptionID.Visible = false;
                    ltgEnrollDate.Visible = false;
                    ltgMaxAmt.Visible = false;
                    ltgMaxAmt.EnableControl(false);
                    ltgMaxAmt.IsMandatory = false;
                    chkIncludeCreditBalCust.Visible = false;
                    btnConfigureRecurringPaymentToken.Visible = false;
                    btnConfigureRecurringPaymentToken.Enabled = false;
                    chkIncludeCreditBalCust.Visible = false;
                }

                // True for a customer with no saved method or after one of the branches above
                // zeroed it. The option combo is set by value 1, not by index, and its handler
                // runs again to match the amount box.
                if (intCustPayMethodID == 0)
                {
                    lcgRecurringPayOptionID.ComboBoxSelectedValue = 1;
                    lcgRecurringPayOptionID_ComboBoxSelectedIndexChanged();
                }

                // A null selection passes null, so the tab panel receives no core pay method.
                _customerAutoPaymentTabPanel.ToggleAutoPayTypeView(selectedPaymentMethod?.CorePayMethod);
            }
            catch (Exception ex)
            {
                // Any failure, including a failed remote fetch, is reported in a dialog, and the
                // panel is left as far as it had been updated.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _customerAutoPaymentTabPanel.ResumeVisibility();
            }
        }
        /// <summary>
        /// Configures the amount box for the selected recurring option. Index 1 is a maximum
        /// amount, index 2 is a fixed amount, and any other index, including -1 and 0, hides the
        /// box.
        /// </summary>
        private void lcgRecurringPayOptionID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Maximum-amount mode: wider box and no credit-balance checkbox.
                if (lcgRecurringPayOptionID.ComboBoxSelectedIndex == 1)
                {
                    ltgMaxAmt.Tag = ResourceHolder.GetString("ltgMaxTax");
                    ltgMaxAmt.LabelText = "Maximum amount:";
                    chkIncludeCreditBalCust.Visible = false;
                    ltgMaxAmt.Size = new Size(110, 36);
                    ltgMaxAmt.TextBoxWidth = 110;
                    ltgMaxAmt.Visible = true;
                    // Same permission rule as the pay-method fields: editable and required unless
                    // access is below PartialAccess, or exactly PartialAccess while modifying.
                    if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) >= (int)Permission2States.PartialAccess)
                    {
                        if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) == (int)Permission2States.PartialAccess && CustomerMode == (int)ControlEnumerations.CustomerMode.Modify)
                        {
                            ltgMaxAmt.IsMandatory = false;
                            ltgMaxAmt.EnableControl(false);
                        }
                        else
                        {
                            ltgMaxAmt.IsMandatory = true;
                            ltgMaxAmt.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgMaxAmt.IsMandatory = false;
                        ltgMaxAmt.EnableControl(false);
                    }
                    // When compare validation is on, the amount must be greater than 0, so a
                    // visible zero amount does not validate.
                    ltgMaxAmt.compareValidation = true;
                    ltgMaxAmt.Operator = ValidationCompareOperator.GreaterThan;
                    ltgMaxAmt.ValueToCompare = "0";

                    // The stored MaxAmt is shown only when the saved option ID is 2. Example: a
                    // saved ID of 3 with MaxAmt 50.00 shows 0.00 here, but 50.00 under index 2. A
                    // DBNull option short-circuits before Convert.ToInt16.
                    if (CustomerData.Tables["Customer"].Rows[0]["RecurringPayOptionID"] == DBNull.Value || Convert.ToInt16(CustomerData.Tables["Customer"].Rows[0]["RecurringPayOptionID"]) != 2)
                        ((DecimalTextBox)ltgMaxAmt.NordabexTextBox).Value = 0.0m;
                    else
                        ((DecimalTextBox)ltgMaxAmt.NordabexTextBox).Value = Convert.ToDecimal(CustomerData.Tables["Customer"].Rows[0]["MaxAmt"]);
                    ltgMaxAmt.Refresh();

                }
                else if (lcgRecurringPayOptionID.ComboBoxSelectedIndex == 2)
                {
                    // Fixed-amount mode: narrower box (94) to fit the credit-balance checkbox,
                    // which is shown and follows the same permission rule.
                    ltgMaxAmt.Tag = ResourceHolder.GetString("ltgFixedCost");
                    ltgMaxAmt.LabelText = "Fixed amount:";
                    chkIncludeCreditBalCust.Visible = true;
                    ltgMaxAmt.Size = new Size(94, 36);
                    ltgMaxAmt.TextBoxWidth = 94;
                    ltgMaxAmt.Visible = true;
                    if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) >= (int)Permission2States.PartialAccess)
                    {
                        if (AccessManager.GetPermission((int)PaymentManagerMenu.AllowAutomaticPayment) == (int)Permission2States.PartialAccess && CustomerMode == (int)ControlEnumerations.CustomerMode.Modify)
                        {
                            ltgMaxAmt.IsMandatory = false;
                            ltgMaxAmt.EnableControl(false);
                            chkIncludeCreditBalCust.Enabled = false;
                        }
                        else
                        {
                            ltgMaxAmt.IsMandatory = true;
                            ltgMaxAmt.EnableControl(true);
                            chkIncludeCreditBalCust.Enabled = true;
                        }
                    }
                    else
                    {
                        ltgMaxAmt.IsMandatory = false;
                        ltgMaxAmt.EnableControl(false);
                        chkIncludeCreditBalCust.Enabled = false;
                    }
                    ltgMaxAmt.compareValidation = true;
                    ltgMaxAmt.Operator = ValidationCompareOperator.GreaterThan;
                    ltgMaxAmt.ValueToCompare = "0";

                    // Index 2 pairs with saved option ID 3. Any other saved value, or DBNull,
                    // starts the fixed amount at 0.00.
                    if (CustomerData.Tables["Customer"].Rows[0]["RecurringPayOptionID"] == DBNull.Value || Convert.ToInt16(CustomerData.Tables["Customer"].Rows[0]["RecurringPayOptionID"]) != 3)
                        ((DecimalTextBox)ltgMaxAmt.NordabexTextBox).Value = 0.0m;
                    else
                        ((DecimalTextBox)ltgMaxAmt.NordabexTextBox).Value = Convert.ToDecimal(CustomerData.Tables["Customer"].Rows[0]["MaxAmt"]);
                }
                else
                {
                    // Compare validation is turned off and any existing error cleared before the
                    // box is hidden, so a hidden amount cannot block validation.
                    ltgMaxAmt.compareValidation = false;
                    ltgMaxAmt.Visible = false;
                    CustomerControlPanel.ClearError(ltgMaxAmt);
                    ltgMaxAmt.IsMandatory = false;
                    ltgMaxAmt.EnableControl(false);
                    chkIncludeCreditBalCust.Visible = false;
                    ((DecimalTextBox)ltgMaxAmt.NordabexTextBox).Value = 0.0m;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a dialog. This handler has no suspend and resume pairing of
                // its own.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the state combo for the country chosen in lcgCountryID.
        /// </summary>
        private void CountrySelectionChange(object sender, EventArgs e)
        {
            try
            {
                // Only reacts when the sending combo's parent is named lcgCountryID. Other senders
                // are ignored.
                if (((NordabexCombo)sender).Parent.Name == "lcgCountryID")
                {
                    // The sort and filter are set on the table's shared DefaultView, so every
                    // other binding to that view sees the same filtered states.
                    System.Data.DataView dv = ComboBoxesData.Tables["State"].DefaultView;
                    dv.Sort = "StateAbv ASC";
                    // Filters on the country combo's displayed text, matched against CountryAbv.
                    dv.RowFilter = "CountryAbv = '" + lcgCountryID.ComboBoxText + "'";
                    lcgStateID.ComboBoxDataSource = dv;
                    lcgStateID.Bind(dv, "StateAbv", "StateID", "StateName");
                    // In Add mode the state is left unselected. In any other mode the list keeps
                    // whatever selection the rebinding gives.
                    if (CustomerControlPanel.FormMode == (int)ControlEnumerations.FormMode.Add)
                    {
                        lcgStateID.ComboBoxSelectedIndex = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// AddPhone returns true only when a phone was added, and only then is the list refreshed.
        /// </summary>
        private void tbgCustPhone_AddClicked()
        {
            try
            {
                if (AddPhone())
                {
                    // Phones are reloaded from the server only for a saved customer (ID above 0).
                    // The grid is then rebound from the local CustomerPhone table either way.
                    if (CustomerID > 0)
                        PopulateCustomerPhone();
                    BindPhoneNumbers(CustomerData.Tables["CustomerPhone"]);
                }
            }
            catch (FacadeException ex)
            {
                // FacadeException messages are shown as they are. Every other exception goes
                // through CustomMessage.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Edits the selected phone and refreshes the list, except when the edit returns false.
        /// </summary>
        private void tbgCustPhone_EditClicked()
        {

            try
            {
                bool recFound = false;
                bool recNotFound = false;
                // A missing selected record shows message 408 and still triggers a refresh, so the
                // grid reflects current data.
                if (IsPhoneRecordExists())
                    recFound = EditPhone();
                else
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    recNotFound = true;
                }

                // The only case that skips the refresh is a record that exists but whose EditPhone
                // call returns false.
                if (recFound || recNotFound)
                {
                    if (CustomerID > 0)
                        PopulateCustomerPhone();

                    BindPhoneNumbers(CustomerData.Tables["CustomerPhone"]);

                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Confirms, then deletes the selected phone and refreshes the list. The refresh also runs
        /// after a not-found error.
        /// </summary>
        private void tbgCustPhone_DeleteClicked()
        {
            try
            {
                DialogResult dr = MessageBox.Show(ResourceHolder.GetMessage(132.ToString()), ResourceHolder.GetDeleteTitles(47.ToString()), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (dr == DialogResult.Yes)
                {
                    if (IsPhoneRecordExists())
                    {
                        // The remote RoboCall preference check runs only when this is the last
                        // phone number, because of the short-circuit &&. It only warns, so the
                        // deletion goes ahead afterwards.
                        if (phoneNumberCount == 1 && RemoteObjects.Invoke<ICustomer, bool>(obj => obj.HasCommunicationTypeAsCommunicationPreference(CustomerID, (int)CommunicationType.RoboCall)))
                            MessageBox.Show(this, Globalization.GetMessage("MSG_CUSTOMER_HAS_ROBOCALL_AS_PREFERENCE"), ResourceHolder.GetString("lblDeletePhone"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Deletes the phones selected in lstPhoneNos.
                        DeletePhone(lstPhoneNos);

                    }
                    else
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Reloads from the server for a saved customer, then rebinds from the local
                    // table.
                    if (CustomerID > 0)
                        PopulateCustomerPhone();

                    BindPhoneNumbers(CustomerData.Tables["CustomerPhone"]);
                }
            }
            catch (FacadeException ex)
            {
                // After a facade error, the list is still refreshed so the grid matches the
                // server. The nested catches stop a failed refresh from escaping the handler.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    if (CustomerID > 0)
                        PopulateCustomerPhone();

                    BindPhoneNumbers(CustomerData.Tables["CustomerPhone"]);
                }
                catch (FacadeException fEx)
                {
                    MessageBox.Show(this, fEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ce)
                {
                    MessageBox.Show(this, CustomMessage.Get(ce), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                // Other exceptions are shown without a refresh.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
