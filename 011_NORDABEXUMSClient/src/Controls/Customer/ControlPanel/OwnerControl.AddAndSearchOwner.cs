/*
 * Drives the add and search flow for an account owner on the customer control panel, and keeps the
 * owner fields in step with the owner's type, the user's permissions and the tab modes. A new
 * owner gets an account number either from the NewAccountLocationNo dialog or, when numbers are
 * generated, with the field left blank; the tabs then switch to Add mode before PopulateOwnerInfo
 * runs. An existing owner is found by the panel's Search or, when the account field is left after
 * an edit, by a remote GetLocationOwner call; both store a table in dtbOwnerSearchResult and hand
 * it to OwnerSearchOperation. The blnOwnerAccountNumberTextChanged flag is shared across these
 * handlers: a text change sets it, and a search, an add or a field leave clears it, so a lookup
 * runs once per edit. The customer type combo switches the panel between individual and business
 * fields.
 */
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    using System;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Client.Common;
    using Skins;
    using UMS.Client.Common;
    using UMS.Client.Common.Controllers;
    using UMS.Client.Forms.Customer;
    using UMS.Client.Utils;
    using UMS.FWK.UI;
    using UMS.FWK.UI.Button;
    using AccessLevel = NORDABEX.UMS.FWK.UI.AccessPermission;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

    /// <summary>
    /// Owner Control.
    /// </summary>
    public partial class OwnerControl : UMS.Client.Controls.Customer.ControlPanel.ControlPanelUserControlBase
    {
        #region Methods

        /// <summary>
        /// Attach customer control panel.
        /// </summary>
        /// <param name="controlPanel">Control Panel.</param>
        protected override void AttachCustomerControlPanel(CustomerControlPanel controlPanel)
        {
            // The base attach runs before the panel's handler is subscribed, and
            // DetachCustomerControlPanel unsubscribes before calling the base, so the two stay in
            // reverse order of each other.
            base.AttachCustomerControlPanel(controlPanel);

            // Both sensitive-number fields raise ViewEnabled, and the attached panel's
            // OnShowSensitiveInformation handles it.
            this.ltgOnrPersonSSNString.ViewEnabled += controlPanel.OnShowSensitiveInformation;
            this.ltgOnrPersonDLNoString.ViewEnabled += controlPanel.OnShowSensitiveInformation;
        }

        /// <summary>
        /// Detach customer control panel.
        /// </summary>
        /// <param name="controlPanel">Control Panel.</param>
        protected override void DetachCustomerControlPanel(CustomerControlPanel controlPanel)
        {
            // These remove the same handlers that AttachCustomerControlPanel added, so a detached
            // panel gets no more ViewEnabled events and this control no longer holds a reference
            // to its handler.
            this.ltgOnrPersonSSNString.ViewEnabled -= controlPanel.OnShowSensitiveInformation;
            this.ltgOnrPersonDLNoString.ViewEnabled -= controlPanel.OnShowSensitiveInformation;

            base.DetachCustomerControlPanel(controlPanel);
        }

        /// <summary>
        /// Get all controls.
        /// </summary>
        /// <returns>IEnumerable Control.</returns>
        protected override IEnumerable<Control> GetAllControls()
        {
            // Builds a new list on each call, with the account, personal, address,
            // sensitive-number and auto-payment fields. A field added to the designer is not in
            // the returned set until it is listed here.
            return new List<Control>()
            {
                this.ltgOnrAccountNo,
                this.chkOnrIsPublic,
                this.ltgOnrCBSWCustID,
                this.chkOnrIsBankrupt,
                this.chkOnrIsActive,
                this.ltgOnrSpousename,
                this.lcgOnrCustomerTypeID,
                this.lcgOnrPersonSfx,
                this.ltgOnrPersonFName,
                this.ltgOnrPersonMName,
                this.ltgOnrPersonLName,
                this.lcgOnrTitleID,
                this.ltgOnrBusinessName,
                this.txtOnrCustomerAdrs4,
                this.txtOnrCustomerAdrs3,
                this.txtOnrCustomerAdrs2,
                this.lblOwnerPhoneNo,
                this.ltgOnrEmailAdrs,
                this.lcgOnrCountyID,
                this.lcgOnrCountryID,
                this.ltgOnrZIPCode,
                this.ltgOnrCustomerCity,
                this.lcgOnrStateID,
                this.ltgOnrCustomerAdrs1,
                this.ltgOnrCareOf,
                this.chkOnrIsPrimary,
                this.lcgOnrAdrsTypeID,
                this.ltgOnrGeoCode,
                this.ltgOnrBusinessTaxNoString,
                this.ldpOnrPersonDOB,
                this.ltgOnrPersonSSNString,
                this.lcgOnrPersonDLStateID,
                this.ltgOnrPersonDLNoString,
                this.chkOnrIncludeCreditBalCust,
                this.ltgOnrMaxAmt,
                this.chkOnrWillPrenotify,
                this.lcgOnrPayMethodID,
                this.lcgOnrRecurringPayOptionID,
                this.lcgOnrDraftTypeID,
                this.lcgOnrBankID,
                this.lcgOnrDraftAccountNoString,
                this.chkOnrNoPayments,
                this.ltgEnrollDate
            };
        }

        /// <summary>
        /// Add owner when clicked.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void AddOwner(object sender, EventArgs e)
        {
            // Errors are shown in a message box and do not escape the click handler. A
            // FacadeException's own message is shown as it is, and any other exception is
            // formatted by CustomMessage with ErrorCode4.
            try
            {
                // When numbers are not generated, the user must supply an account number through
                // the dialog before Add mode begins.
                if (!NORDABEXInit.AutoGenerateAccountNo)
                {
                    this.ltgOnrAccountNo.IsMandatory = true;

                    using (NewAccountLocationNo cfm = new NewAccountLocationNo())
                    {
                        // Tells the dialog to ask for an account number rather than a location
                        // number.
                        cfm.TypeAccountOrLocation = (int)Utils.Enumerations.AccountLocation.Account;

                        cfm.ShowDialog(this);

                        // A null, empty or whitespace-only entry such as "  " is treated as a
                        // cancel. The method returns before any mode change, so the tabs keep
                        // their previous mode, but IsMandatory has already been set to true.
                        if (cfm.AccountORLocationNo != null && cfm.AccountORLocationNo.Trim().Length > 0)
                        {
                            this.ltgOnrAccountNo.TextBoxText = cfm.AccountORLocationNo;
                        }
                        else
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // With generated numbers the field is blanked, made optional and disabled, so
                    // the user never types one.
                    this.ltgOnrAccountNo.TextBoxText = string.Empty;
                    this.ltgOnrAccountNo.IsMandatory = false;
                    this.ltgOnrAccountNo.EnableControl(false);
                }

                // The Add mode is applied to the owner, address and auto-payment tabs before
                // PopulateOwnerInfo is called, so that call runs with OwnerMode already set to
                // Add.
                this.OwnerMode = (int)FormMode.Add;
                this.CustomerControlPanel.tpgOwner.Mode = (FormMode)this.OwnerMode;
                this.tpgOwnerAddress.Mode = (FormMode)this.OwnerMode;
                this.tpgOwnerAutoPayment.Mode = (FormMode)this.OwnerMode;
                // Only an admin can edit the public flag on a new owner.
                this.chkOnrIsPublic.EnableControl(NORDABEXInit.IsAdmin);

                this.OwnerNumber = string.Empty;

                this.PopulateOwnerInfo();

                // Sets the account field's enabled state again after PopulateOwnerInfo: enabled
                // only when numbers are typed by hand. With generated numbers this repeats the
                // earlier disable.
                this.ltgOnrAccountNo.EnableControl(!NORDABEXInit.AutoGenerateAccountNo);

                // Clearing the flag keeps the next leave of the account field from treating the
                // number set above as a user edit and starting a lookup.
                this.blnOwnerAccountNumberTextChanged = false;
            }
            catch (ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this, ((Exception)fe).Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Search account occurs when clicked the search button.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void SearchOwner(object sender, EventArgs e)
        {
            // The button handler delegates to the internal SearchOwner, which other code in the
            // assembly can also call.
            this.SearchOwner();
        }

        /// <summary>
        /// Setup communication preferences.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnSetupCommunicationPref_Click(object sender, EventArgs e)
        {
            // Opens the communication preferences for the current OwnerID, using the Account
            // entity type.
            CommunicationPreferenceController.Show(this, this.OwnerID, (int)EntityTypes.Account);
        }

        /// <summary>
        /// Disallowed Pay Methods.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnDisallowedPayMethods_Click(object sender, EventArgs e)
        {
            // Takes PropertyID from the first CustomerLocation row, so that table must have at
            // least one row. The "as int?" cast gives null when the cell is DBNull or not an int.
            int? propertyId = CustomerData.Tables["CustomerLocation"].Rows[0]["PropertyID"] as int?;
            DisallowedPaymentMethodsController.Show(this, this.OwnerID, propertyId);
            // The list is read after Show returns, so it reflects what the dialog saved.
            var disallowedPaymentMethods = this.GetDisallowedPaymentMethods();

            // The event is raised only when Email or SMS is among the disallowed methods. For
            // example, a list that holds only other methods raises nothing.
            bool emailResend = disallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)Utils.Enumerations.CorePaymentMethods.Email);
            bool smsResend = disallowedPaymentMethods.Any(p => p.CorePayMethodID == (int)Utils.Enumerations.CorePaymentMethods.SMS);
            if (emailResend || smsResend)
            {
                this.disallowedSaved(this, this.OwnerID, disallowedPaymentMethods);
            }
        }
        #endregion

        #region Functons and Procedures
        /// <summary>
        /// Search Location Account.
        /// </summary>
        internal void SearchOwner()
        {
            try
            {
                // Searches by the account number text as an Account search. The table is kept in
                // dtbOwnerSearchResult, where OwnerSearchOperation reads it.
                this.dtbOwnerSearchResult = this.CustomerControlPanel.Search(this.ltgOnrAccountNo.TextBoxText, SearchType.Account, true);
                this.OwnerSearchOperation();

                // Cleared after a successful search so that leaving the account field does not run
                // the same lookup again. If the search throws, the flag stays as it was.
                this.blnOwnerAccountNumberTextChanged = false;
            }
            catch (ExceptionManager.FacadeException fe)
            {
                MessageBox.Show(this, ((Exception)fe).Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Account Number Text Box triggered when Leave.
        /// </summary>
        private void ltgOnrAccountNo_TextBoxLeave()
        {
            try
            {
                // Empty number with manual numbering: focus returns to the account field if the
                // customer type or address type combo is enabled. The type, title, suffix and
                // address type combos are then disabled, and the account field is made editable.
                if (this.ltgOnrAccountNo.TextBoxText.Trim().Length == 0 && !NORDABEXInit.AutoGenerateAccountNo)
                {
                    if (this.lcgOnrCustomerTypeID.ComboBoxEnabled)
                    {
                        this.ltgOnrAccountNo.Focus();
                    }
                    else if (this.lcgOnrAdrsTypeID.ComboBoxEnabled)
                    {
                        this.ltgOnrAccountNo.Focus();
                    }

                    this.lcgOnrCustomerTypeID.EnableControl(false);
                    this.lcgOnrTitleID.EnableControl(false);
                    this.lcgOnrPersonSfx.EnableControl(false);
                    this.ltgOnrAccountNo.TextBoxReadOnly = false;
                    this.lcgOnrAdrsTypeID.EnableControl(false);
                }

                // Any empty number, whether numbers are generated or typed, clears the owner tab's
                // data bindings and stops the customer type combo from causing validation.
                if (this.ltgOnrAccountNo.TextBoxText.Trim().Length == 0)
                {
                    this.lcgOnrCustomerTypeID.CausesValidation = false;
                    this.CustomerControlPanel.tpgOwner.DataBindings.Clear();
                }

                // A lookup runs only when the text was edited since the last search and is not
                // blank. The number is zero-padded on the left to AccountNoLength; for example,
                // "123" with a length of 6 becomes "000123". The padding applies to the untrimmed
                // text, so surrounding spaces count toward the length, and PadLeft leaves longer
                // text unchanged.
                if (this.blnOwnerAccountNumberTextChanged && this.ltgOnrAccountNo.TextBoxText.Trim().Length > 0)
                {
                    this.dtbOwnerSearchResult = RemoteObjects.Invoke<UMS.Interfaces.ILocationUtils, DataTable>(r =>
                        r.GetLocationOwner(this.ltgOnrAccountNo.TextBoxText.ToString().PadLeft(NORDABEXInit.AccountNoLength, '0'), NORDABEXInit.CompanyID));
                    this.OwnerSearchOperation();
                }

                // A number edited down to blank clears the current owner. OwnerID becomes 0, the
                // tabs return to Normal, the controls and dataset are emptied, and the buttons are
                // reset by permission.
                if (this.ltgOnrAccountNo.TextBoxText.Trim().Length == 0 && this.blnOwnerAccountNumberTextChanged)
                {
                    this.OwnerID = 0;
                    this.CustomerControlPanel.tpgOwner.Mode = FormMode.Normal;
                    this.tpgOwnerPersonalInfo.Mode = FormMode.Normal;
                    this.tpgOwnerAutoPayment.Mode = FormMode.Normal;
                    this.ClearAllControls();

                    if (this.dsOwner != null)
                    {
                        this.dsOwner.Clear();
                    }

                    // Assigning Text its own value together with Refresh repaints each tab header
                    // after its highlight is removed.
                    this.tpgOwnerAutoPayment.Highlight = HighlightType.None;
                    this.tpgOwnerAutoPayment.Text = this.tpgOwnerAutoPayment.Text;
                    this.tpgOwnerAutoPayment.Refresh();

                    this.tpgOwnerCodes.Highlight = HighlightType.None;
                    this.tpgOwnerCodes.Text = this.tpgOwnerCodes.Text;
                    this.tpgOwnerCodes.Refresh();

                    this.lcgOnrPersonSfx.NordabexCombo.Text = string.Empty;
                    this.lcgOnrCustomerTypeID.CausesValidation = false;

                    this.CustomerControlPanel.tpgOwner.EnableControl(false);
                    this.lcgOnrAdrsTypeID.EnableControl(false);
                    this.lcgOnrPersonSfx.CausesValidation = false;
                    this.tbgOwnerPhone.EnableControl(false);
                    this.tbgOwnerPhone.AddBtnEnabled = false;
                    this.tbgOwnerPhone.DeleteBtnEnabled = false;
                    this.tbgOwnerPhone.EditBtnEnabled = false;
                    this.imgOnrGeoCode.Enabled = false;

                    // The add button is enabled only when all of these hold: LocationOwner
                    // permission is at least View; it is not exactly View while the owner tab is
                    // in Edit; Customer permission is at least View; and it is not exactly View
                    // while the location tab is in Edit. For example, LocationOwner above View
                    // with Customer exactly View and the location tab in Normal enables it.
                    if (AccessManager.GetPermission((int)ModuleType.LocationOwner) >= (int)AccessLevel.View)
                    {
                        if (AccessManager.GetPermission((int)ModuleType.LocationOwner) == (int)AccessLevel.View &&
                            this.CustomerControlPanel.tpgOwner.Mode == FormMode.Edit)
                        {
                            this.btnOwnerAdd.EnableControl(false);
                        }
                        else if (AccessManager.GetPermission((int)ModuleType.Customer) >= (int)AccessLevel.View)
                        {
                            if (AccessManager.GetPermission((int)ModuleType.Customer) == (int)AccessLevel.View &&
                                this.CustomerControlPanel.tpgLocation.Mode == FormMode.Edit)
                            {
                                this.btnOwnerAdd.EnableControl(false);
                            }
                            else
                            {
                                this.btnOwnerAdd.EnableControl(true);
                            }
                        }
                        else
                        {
                            this.btnOwnerAdd.EnableControl(false);
                        }
                    }
                    else
                    {
                        this.btnOwnerAdd.EnableControl(false);
                    }

                    // The account field and the search button depend only on Customer permission.
                    // They are disabled below View, or at exactly View while the location tab is
                    // in Edit.
                    if (AccessManager.GetPermission((int)ModuleType.Customer) >= (int)AccessLevel.View)
                    {
                        if (AccessManager.GetPermission((int)ModuleType.Customer) == (int)AccessLevel.View &&
                            this.CustomerControlPanel.tpgLocation.Mode == FormMode.Edit)
                        {
                            this.ltgOnrAccountNo.EnableControl(false);
                            this.btnOwnerSearch.EnableControl(false);
                        }
                        else
                        {
                            this.ltgOnrAccountNo.EnableControl(true);
                            this.btnOwnerSearch.EnableControl(true);
                        }
                    }
                    else
                    {
                        this.ltgOnrAccountNo.EnableControl(false);
                        this.btnOwnerSearch.EnableControl(false);
                    }

                    // The phone list is unbound before its items are cleared, since items of a
                    // bound list cannot be cleared directly.
                    this.lstOwnerPhoneNos.DataSource = null;
                    this.lstOwnerPhoneNos.Items.Clear();
                    this.ldpOnrPersonDOB.DatePickerValue = new DateTime(1900, 1, 1);
                    // The notes grid is cleared only when it has a data source, and the cast
                    // requires that source to be a DataTable.
                    if (this.grdOwnerAccNotes.DataSource != null)
                    {
                        ((DataTable)this.grdOwnerAccNotes.DataSource).Clear();
                        this.grdOwnerAccNotes.Refresh();
                    }

                    // Company defaults are applied after ClearAllControls, so the clear does not
                    // overwrite them.
                    this.SetCompanyDefaultValuesForOwner();

                    this.blnOwnerAccountNumberTextChanged = false;
                }

                // The flag is cleared on every path that does not throw, whether or not a search
                // ran. If an exception comes first, the flag stays set, and the next leave tries
                // the lookup again.
                this.blnOwnerAccountNumberTextChanged = false;
            }
            catch (ExceptionManager.FacadeException fe)
            {
                // After a failed lookup the field is made editable so that the user can correct
                // the number.
                this.ltgOnrAccountNo.TextBoxReadOnly = false;

                MessageBox.Show(this, ((Exception)fe).Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                this.ltgOnrAccountNo.TextBoxReadOnly = false;
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// TextBox validation occures when one control is Validating.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void ltgOnrAccountNo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Validating only makes the field editable and never sets e.Cancel, so focus can
                // always leave the account field.
                this.ltgOnrAccountNo.TextBoxReadOnly = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Account Number Text Box Text Changed.
        /// </summary>
        private void ltgOnrAccountNo_TextBoxTextChanged()
        {
            try
            {
                // Only records that the text changed. The lookup waits until the field is left, so
                // typing does not start a remote call for each keystroke.
                this.blnOwnerAccountNumberTextChanged = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Customer Type ID Combo Box Selected Index Changed.
        /// </summary>
        private void lcgOnrCustomerTypeID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Both panels suspend visibility during the many Visible changes below, and the
                // finally block resumes them even when an exception is shown.
                this._customerInfoPanel.SuspendVisibility();
                this._ownerPersonalInfoTabPanel.SuspendVisibility();

                bool enableControls = true;
                // A selected value of 1 sets _isIndividual, and any other value is treated as
                // non-individual. A null value converts to 0; a non-numeric value throws and is
                // shown by the catch.
                this._isIndividual = Convert.ToInt16(this.lcgOnrCustomerTypeID.ComboBoxSelectedValue) == 1;
                // && binds tighter than ||, so the fields are disabled when permission is exactly
                // View with the owner tab in Edit, or when the account is blank while OwnerMode is
                // Edit. Permission below View also disables them.
                if (AccessManager.GetPermission((int)ModuleType.LocationOwner) >= (int)AccessLevel.View)
                {
                    if (AccessManager.GetPermission((int)ModuleType.LocationOwner) == (int)AccessLevel.View &&
                        this.CustomerControlPanel.tpgOwner.Mode == FormMode.Edit ||
                        (this.ltgOnrAccountNo.TextBoxText.Trim().Length == 0 && this.OwnerMode == (int)FormMode.Edit))
                    {
                        enableControls = false;
                    }
                    else
                    {
                        enableControls = true;
                    }
                }
                else
                {
                    enableControls = false;
                }

                // Business branch: the person fields are hidden, disabled and made optional, and
                // the business name and tax number are shown. The business name is mandatory only
                // when the fields are editable.
                if (!this._isIndividual)
                {
                    this.lcgOnrTitleID.EnableControl(false);
                    this.lcgOnrTitleID.Visible = false;
                    this.ltgOnrPersonFName.EnableControl(false);
                    this.ltgOnrPersonFName.Visible = false;
                    this.ltgOnrPersonFName.IsMandatory = false;
                    this.ltgOnrPersonMName.EnableControl(false);
                    this.ltgOnrPersonMName.Visible = false;
                    this.ltgOnrPersonLName.EnableControl(false);
                    this.ltgOnrPersonLName.Visible = false;
                    this.ltgOnrPersonLName.IsMandatory = false;
                    this.lcgOnrPersonSfx.EnableControl(false);
                    this.lcgOnrPersonSfx.Visible = false;
                    this.ltgOnrSpousename.EnableControl(false);
                    this.ltgOnrSpousename.Visible = false;

                    this.ltgOnrBusinessName.EnableControl(enableControls);
                    this.ltgOnrBusinessName.Visible = true;
                    this.ltgOnrBusinessName.IsMandatory = enableControls;

                    this.ltgOnrPersonDLNoString.EnableControl(false);
                    this.ltgOnrPersonDLNoString.Visible = false;
                    this.lcgOnrPersonDLStateID.EnableControl(false);
                    this.lcgOnrPersonDLStateID.Visible = false;
                    this.ltgOnrPersonSSNString.EnableControl(false);
                    this.ltgOnrPersonSSNString.Visible = false;
                    this.ldpOnrPersonDOB.EnableControl(false);
                    this.ldpOnrPersonDOB.Visible = false;

                    this.ltgOnrBusinessTaxNoString.EnableControl(enableControls);
                    this.ltgOnrBusinessTaxNoString.Visible = true;
                    // The tax number takes the slot of the driver's licence field, which is hidden
                    // in this branch. The individual branch moves it back to a fixed point.
                    this.ltgOnrBusinessTaxNoString.Location = this.ltgOnrPersonDLNoString.Location;
                }
                else
                {
                    this.lcgOnrTitleID.EnableControl(enableControls);
                    this.lcgOnrTitleID.Visible = true;
                    this.ltgOnrPersonFName.EnableControl(enableControls);
                    this.ltgOnrPersonFName.Visible = true;
                    // First and last name are mandatory in the individual branch whatever
                    // enableControls is, unlike the business name in the other branch.
                    this.ltgOnrPersonFName.IsMandatory = true;
                    this.ltgOnrPersonMName.EnableControl(enableControls);
                    this.ltgOnrPersonMName.Visible = true;
                    this.ltgOnrPersonLName.EnableControl(enableControls);
                    this.ltgOnrPersonLName.Visible = true;
                    this.ltgOnrPersonLName.IsMandatory = true;
                    this.lcgOnrPersonSfx.EnableControl(enableControls);
                    this.lcgOnrPersonSfx.Visible = true;
                    this.ltgOnrSpousename.EnableControl(enableControls);
                    this.ltgOnrSpousename.Visible = true;

                    this.ltgOnrBusinessName.EnableControl(false);
                    this.ltgOnrBusinessName.Visible = false;
                    this.ltgOnrBusinessName.IsMandatory = false;

                    this.ltgOnrPersonDLNoString.EnableControl(enableControls);
                    this.ltgOnrPersonDLNoString.Visible = true;
                    this.lcgOnrPersonDLStateID.EnableControl(enableControls);
                    this.lcgOnrPersonDLStateID.Visible = true;
                    this.ltgOnrPersonSSNString.EnableControl(enableControls);
                    this.ltgOnrPersonSSNString.Visible = true;
                    this.ldpOnrPersonDOB.EnableControl(enableControls);
                    this.ldpOnrPersonDOB.Visible = true;

                    this.ltgOnrBusinessTaxNoString.EnableControl(false);
                    this.ltgOnrBusinessTaxNoString.Visible = false;
                    this.ltgOnrBusinessTaxNoString.Location = new System.Drawing.Point(229, 10);
                }

                // Runs for both customer types, after the field visibility and enabled states are
                // set.
                this.PopulateReviewCredit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this._customerInfoPanel.ResumeVisibility();
                this._ownerPersonalInfoTabPanel.ResumeVisibility();
            }
        }

        /// <summary>
        /// Customer Type ID.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void lcgOnrCustomerTypeID_Enter(object sender, EventArgs e)
        {
            try
            {
                // In WinForms, the CausesValidation of the control receiving focus decides whether
                // the control being left is validated. Tying it to ComboBoxEnabled means entering
                // a disabled combo does not validate the previous field.
                this.lcgOnrCustomerTypeID.CausesValidation = this.lcgOnrCustomerTypeID.ComboBoxEnabled;
            }
            catch (Exception ex)
            {
                this.ltgOnrAccountNo.TextBoxReadOnly = false;

                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// PersonSfx.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void lcgOnrPersonSfx_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the customer type combo, applied to the suffix combo.
                this.lcgOnrPersonSfx.CausesValidation = this.lcgOnrPersonSfx.ComboBoxEnabled;
            }
            catch (Exception ex)
            {
                this.ltgOnrAccountNo.TextBoxReadOnly = false;

                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.ErrorCode4), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Determine geo-code value.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void DetermineGeoCode(object sender, EventArgs e)
        {
            bool stateChanged = false;

            // Only the geo-code image starts a lookup; any other sender leaves stateChanged false
            // and nothing happens. NotifyStateChange runs only when GeoCodeOwnerAdrs returns true.
            if (sender == this.imgOnrGeoCode)
            {
                stateChanged = this.GeoCodeOwnerAdrs(true);
            }

            if (stateChanged)
            {
                this.NotifyStateChange();
            }
        }
        #endregion
    }
}
