/*
 * Event handlers for the customer control panel react to user and panel events by changing which
 * fields and buttons are shown, enabled or mandatory. They create a bank record through a modal
 * dialog, pass a changed customer ID to the documents grid and the document-management provider,
 * highlight the documents tab when the grid holds matching data, and fill in document-management
 * request arguments. Phone toolbar buttons and the general-info fields are enabled from
 * AccessManager permissions combined with CustomerMode. The customer-type handler switches between
 * person and business layouts inside a suspended-visibility block, then refreshes credit review
 * and personal-info permissions.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class CustomerControl : ControlPanelUserControlBase
    {
        #region Event Handlers

        /// <summary>
        /// Open New Bank Name / Code Form
        /// </summary>
        private void btnNewBankCode_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once it closes, whatever the result.
            using (var frm = new EditBank())
            {
                // The dialog is parented to the hosting NordabexBaseForm; the as cast leaves
                // FormParent null when the hosting form is not of that type.
                frm.FormParent = this.FindFormEx() as NordabexBaseForm;
                frm.FormMode = (int)Constants.FormModes.New;
                frm.StartPosition = FormStartPosition.CenterParent;
                // The bank list is reloaded and state change is signalled only when the dialog
                // returns OK; Cancel leaves the list untouched.
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The list is always fetched after OK, but it is rebound only when this
                    // handler was raised by btnNewBankCode itself. If another sender is wired to
                    // this handler, the fetched list is discarded.
                    var objBankList = GetBankList();
                    if (sender == this.btnNewBankCode)
                    {
                        BindBankList(objBankList);
                    }
                    // Raising state change after a save tells the panel that the customer data may
                    // now differ.
                    this.NotifyStateChange();
                }
                // The auto-payment tab is repainted even when the dialog was cancelled.
                this.tpgCustAutoPayment.Refresh();
            }
        }

        /// <summary>
        /// Forwards view-model state changes so that they surface through this control's own
        /// NotifyStateChange.
        /// </summary>
        private void ViewModel_NotifyStateChange(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        private void ControlPanel_CustomerIDChanged(object sender, EventArgs e)
        {
            // Only a CustomerControlPanel sender carries a CustomerID; any other sender, or null,
            // makes the handler return without changes.
            CustomerControlPanel cControlPanel = sender as CustomerControlPanel;

            if (cControlPanel == null)
                return;

            // Document Management
            grdCustomerDocuments.CustomerID = cControlPanel.CustomerID;

            // The provider field may be unset, so the ID is pushed to it only when one exists; the
            // grid always receives the new ID.
            if(documentManagementProvider != null)
            {
                documentManagementProvider.CustomerId = cControlPanel.CustomerID;
            }
        }

        private void grdCustomerDocuments_DataSourceChanged(object sender, System.EventArgs e)
        {
            // The as cast hands UDCTabHighlight null when DataSource is not a DataTable. Its
            // boolean result picks between the active-record highlight and no highlight for the
            // documents tab.
            if (UDCTabHighlight(grdCustomerDocuments.DataSource as System.Data.DataTable))
                this.tpgCustDocuments.Highlight = Skins.HighlightType.ActiveRecordColor;
            else
                this.tpgCustDocuments.Highlight = Skins.HighlightType.NoHighlight;

            // A repaint is needed so the new highlight colour appears straight away.
            this.tpgCustDocuments.Refresh();
        }

        /// <summary>
        /// Fills the outgoing request arguments in place with the current account number, customer
        /// ID and the session's document-management credential, so the provider that raised the
        /// event can read them afterwards.
        /// </summary>
        private void ControlPanelDocMgmtMessage(object sender, DocMgmtProviderEventArgs args)
        {
            args.AccountNo = this.AccountNumber;
            args.CustomerID = this.CustomerID;
            args.CurrentDocMgmtCred = NORDABEXInit.CurrentDocMgmtProviderCredential;
        }

        private void lstPhoneNos_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no phone number selected, Edit and Delete are disabled and the handler
                // returns before any permission check, so the Add button keeps its current state.
                if (lstPhoneNos.Text == String.Empty)
                {
                    tbgCustomerPhone.EditBtnEnabled = false;
                    tbgCustomerPhone.DeleteBtnEnabled = false;
                    return;
                }

                // Because && binds tighter than ||, this reads as (view access and Edit mode) or
                // edit access. In that case only the Edit button is enabled, relabelled with the
                // view text, and Delete keeps whatever state it already had.
                if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerPhone) == (int)Constants.PermissionValue.ViewAccess && CustomerMode == (int)Constants.FormModes.Edit
                    || AccessManager.GetPermission((int)Constants.UMSForm.CustomerPhone) == (int)Constants.PermissionValue.EditAccess)
                {
                    this.tbgCustomerPhone.EditBtnEnabled = true;
                    this.tbgCustomerPhone.EditBtnText = ResourceHolder.GetString("NordabexViewBtn");
                    this.tbgCustomerPhone.Refresh();
                }
                else if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerPhone) >= (int)Constants.PermissionValue.DeleteAccess)
                {
                    this.tbgCustomerPhone.EditBtnEnabled = true;
                    this.tbgCustomerPhone.DeleteBtnEnabled = true;
                }
                else
                {
                    this.tbgCustomerPhone.EditBtnEnabled = false;
                    this.tbgCustomerPhone.DeleteBtnEnabled = false;
                }


                // In New mode, create access overrides the choices above and enables Add, Edit and
                // Delete together.
                if (this.CustomerMode == (int)Constants.FormModes.New 
                    && (AccessManager.GetPermission((int)Constants.UMSForm.CustomerPhone) >= (int)Constants.PermissionValue.CreateAccess))
                {
                    this.tbgCustomerPhone.AddBtnEnabled = true;
                    this.tbgCustomerPhone.EditBtnEnabled = true;
                    this.tbgCustomerPhone.DeleteBtnEnabled = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown as a developer-error message box captioned with the
                // control's Text, and the handler then ends.
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.DevError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the general-info layout for the selected customer type. Any value other than
        /// Person gets the business layout, and Person gets the personal-name layout; permissions
        /// and CustomerMode then decide which visible fields are editable.
        /// </summary>
        private void lcgCustomerType_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // Both panels suspend visibility updates while many controls are toggled; the
                // finally block resumes them even if an exception occurs.
                _customerInfoPanel.SuspendVisibility();
                _customerPersonalInfoTabPanel.SuspendVisibility();

                // Convert.ToInt16 yields 0 for a null selection, so an empty combo takes the
                // business branch; a non-numeric value throws and is reported by the catch.
                if (Convert.ToInt16(lcgCustomerTypeID.ComboBoxSelectedValue) != (int)Constants.Customers.CustomerTypes.Person)
                {
                    lcgTitleID.EnableControl(false);
                    lcgTitleID.Visible = false;
                    ltgPersonFName.EnableControl(false);
                    ltgPersonFName.Visible = false;
                    ltgPersonFName.IsMandatory = false;
                    ltgPersonMName.EnableControl(false);
                    ltgPersonMName.Visible = false;
                    ltgPersonLName.EnableControl(false);
                    ltgPersonLName.Visible = false;
                    ltgPersonLName.IsMandatory = false;
                    lcgPersonSfx.EnableControl(false);
                    lcgPersonSfx.Visible = false;
                    ltgSpousename.EnableControl(false);
                    ltgSpousename.Visible = false;
                    ltgBusinessName.Visible = true;
                    ldpPersonDOB.EnableControl(false);
                    ldpPersonDOB.Visible = false;
                    ltgPersonSSNString.EnableControl(false);
                    ltgPersonSSNString.Visible = false;
                    // General-info permission controls the business name and the shared ID and
                    // flag fields; the business name is mandatory only when it is editable.
                    if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerGeneralInfo) >= (int)Constants.PermissionValue.CreateAccess)
                    {
                        if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerGeneralInfo) == (int)Constants.PermissionValue.ViewAccess && CustomerMode == (int)Constants.FormModes.Edit)
                        {
                            ltgBusinessName.EnableControl(false);
                            ltgBusinessName.IsMandatory = false;
                            ltgCBSWCustID.EnableControl(false);
                            chkIsActive.EnableControl(false);
                            chkIsPublic.EnableControl(false);
                            chkIsBankrupt.EnableControl(false);
                        }
                        else
                        {
                            ltgBusinessName.EnableControl(true);
                            ltgBusinessName.IsMandatory = true;
                            ltgCBSWCustID.EnableControl(true);
                            chkIsActive.EnableControl(true);
                            chkIsPublic.EnableControl(true);
                            chkIsBankrupt.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgBusinessName.EnableControl(false);
                        ltgBusinessName.IsMandatory = false;
                        ltgCBSWCustID.EnableControl(false);
                        chkIsActive.EnableControl(false);
                        chkIsPublic.EnableControl(false);
                        chkIsBankrupt.EnableControl(false);
                    }

                    ltgPersonDLNoString.EnableControl(false);
                    ltgPersonDLNoString.Visible = false;
                    lcgPersonDLStateID.EnableControl(false);
                    lcgPersonDLStateID.Visible = false;
                    ltgPersonSSNString.EnableControl(false);
                    ltgPersonSSNString.Visible = false;
                    ldpPersonDOB.EnableControl(false);
                    ldpPersonDOB.Visible = false;
                    ltgBusinessTaxNoString.Visible = true;
                    // The business tax number is always visible for business customers, but only
                    // the CustomerBusinessTaxID permission and the mode decide whether it can be
                    // edited.
                    if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerBusinessTaxID) >= (int)Constants.PermissionValue.CreateAccess)
                    {
                        if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerBusinessTaxID) == (int)Constants.PermissionValue.ViewAccess && CustomerMode == (int)Constants.FormModes.Edit)
                        {
                            ltgBusinessTaxNoString.EnableControl(false);
                        }
                        else
                        {
                            ltgBusinessTaxNoString.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgBusinessTaxNoString.EnableControl(false);
                    }

                    // With the person fields hidden, the tax number moves to the left-hand slot.
                    ltgBusinessTaxNoString.Location = new System.Drawing.Point(8, 10);
                }
                else
                {
                    lcgTitleID.Visible = true;
                    ltgPersonFName.Visible = true;
                    ltgPersonMName.Visible = true;
                    ltgPersonLName.Visible = true;
                    lcgPersonSfx.Visible = true;
                    ltgSpousename.Visible = true;
                    if (AccessManager.GetPermission((int)Constants.UMSForm.CustomerGeneralInfo) >= (int)Constants.PermissionValue.CreateAccess)
                    {
                        // An uninitialized mode disables every person field regardless of
                        // permission, and first and last name stop being mandatory so that
                        // validation does not demand fields that cannot be edited.
                        if (CustomerMode == (int)Constants.FormModes.UnInitialized || AccessManager.GetPermission((int)Constants.UMSForm.CustomerGeneralInfo) == (int)Constants.PermissionValue.ViewAccess && CustomerMode == (int)Constants.FormModes.Edit)
                        {
                            lcgTitleID.EnableControl(false);
                            ltgPersonFName.EnableControl(false);
                            ltgPersonFName.IsMandatory = false;
                            ltgPersonMName.EnableControl(false);
                            ltgPersonLName.EnableControl(false);
                            ltgPersonLName.IsMandatory = false;
                            lcgPersonSfx.EnableControl(false);
                            ltgSpousename.EnableControl(false);
                            ltgCBSWCustID.EnableControl(false);
                            chkIsActive.EnableControl(false);
                            chkIsPublic.EnableControl(false);
                            chkIsBankrupt.EnableControl(false);
                        }
                        else
                        {
                            lcgTitleID.EnableControl(true);
                            ltgPersonFName.EnableControl(true);
                            ltgPersonFName.IsMandatory = true;
                            ltgPersonMName.EnableControl(true);
                            ltgPersonLName.EnableControl(true);
                            ltgPersonLName.IsMandatory = true;
                            lcgPersonSfx.EnableControl(true);
                            ltgSpousename.EnableControl(true);
                            ltgCBSWCustID.EnableControl(true);
                            chkIsActive.EnableControl(true);
                            chkIsPublic.EnableControl(true);
                            chkIsBankrupt.EnableControl(true);
                        }
                    }
                    else
                    {
                        lcgTitleID.EnableControl(false);
                        ltgPersonFName.EnableControl(false);
                        ltgPersonFName.IsMandatory = false;
                        ltgPersonMName.EnableControl(false);
                        ltgPersonLName.EnableControl(false);
                        ltgPersonLName.IsMandatory = false;
                        lcgPersonSfx.EnableControl(false);
                        ltgSpousename.EnableControl(false);
                        ltgCBSWCustID.EnableControl(false);
                        chkIsActive.EnableControl(false);
                        chkIsPublic.EnableControl(false);
                        chkIsBankrupt.EnableControl(false);
                    }
                    // The business name is hidden and made optional so that it cannot block saving
                    // a person record.
                    ltgBusinessName.Visible = false;
                    ltgBusinessName.IsMandatory = false;
                    // The driver's licence field is first enabled here, and the permission check
                    // below then sets its final state.
                    ltgPersonDLNoString.EnableControl(true);
                    ltgPersonDLNoString.Visible = true;
                    lcgPersonDLStateID.Visible = true;
                    ltgPersonSSNString.Visible = true;
                    ldpPersonDOB.Visible = true;
                    // The driver's licence permission also governs SSN and date of birth. Below
                    // create access in Edit mode it makes these fields read-only, and with no
                    // access they are disabled in every mode.
                    if (AccessManager.GetPermission((int)Constants.UMSForm.PersonDriversLicense) > (int)Constants.PermissionValue.NoAccess)
                    {
                        if (AccessManager.GetPermission((int)Constants.UMSForm.PersonDriversLicense) < (int)Constants.PermissionValue.CreateAccess && CustomerMode == (int)Constants.FormModes.Edit)
                        {
                            ltgPersonDLNoString.EnableControl(false);
                            lcgPersonDLStateID.EnableControl(false);
                            ltgPersonSSNString.EnableControl(false);
                            ldpPersonDOB.EnableControl(false);
                        }
                        else
                        {
                            ltgPersonDLNoString.EnableControl(true);
                            lcgPersonDLStateID.EnableControl(true);
                            ltgPersonSSNString.EnableControl(true);
                            ldpPersonDOB.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgPersonDLNoString.EnableControl(false);
                        lcgPersonDLStateID.EnableControl(false);
                        ltgPersonSSNString.EnableControl(false);
                        ldpPersonDOB.EnableControl(false);
                    }
                    ltgBusinessTaxNoString.EnableControl(false);
                    ltgBusinessTaxNoString.Visible = false;
                    // The hidden tax field returns to its right-hand position, so a later switch
                    // to business moves it back to the left.
                    ltgBusinessTaxNoString.Location = new System.Drawing.Point(229, 10);
                }
                // Credit review is recalculated after either layout, inside the try, so its errors
                // are reported by the same message box.
                PopulateReviewCredit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.DevError), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _customerInfoPanel.ResumeVisibility();
                _customerPersonalInfoTabPanel.ResumeVisibility();
            }

            // Personal-info permissions are applied after visibility resumes and outside the try,
            // so exceptions from this call are not caught by this handler.
            GetPersonalInfoPermissions();
        }

        #endregion
    }
}
