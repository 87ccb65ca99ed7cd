/*
 * Event handlers for the owner panel's address, country, state, primary-address and phone parts.
 * Country and state lookups open edit dialogs, reload the code tables from the remote code
 * library, and rebind the combos. Changing the country re-filters the state and county tables and
 * sets the mandatory flags for the address fields. The state and county combos, and the primary
 * checkbox, write straight into drOnrAddress and the CustomerAddress rows of dsOwner, so those
 * must be loaded first. Phone toolbar handlers call AddPhone, EditPhone or DeletePhone, then
 * refresh the list. Errors are shown in message boxes and are not rethrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Windows.Common.Address;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Address;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels;
using UMSFormMode = NORDABEX.UMS.FWK.UI.AccessPermission;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        #region Preview Address
        /// <summary>
        /// Builds an Address from the current field values and shows it, with the owner's name, in
        /// a modal preview window. Empty text fields become string.Empty, and building and unit
        /// numbers are always blank.
        /// </summary>
        private void ShowPreviewAddress(object sender, EventArgs e)
        {
            try
            {
                var address = new Address();
                address.Address1 = string.IsNullOrEmpty(ltgOnrCustomerAdrs1.TextBoxText) ? string.Empty : ltgOnrCustomerAdrs1.TextBoxText;
                address.Address2 = string.IsNullOrEmpty(txtOnrCustomerAdrs2.Text) ? string.Empty : txtOnrCustomerAdrs2.Text;
                address.Address3 = string.IsNullOrEmpty(txtOnrCustomerAdrs3.Text) ? string.Empty : txtOnrCustomerAdrs3.Text;
                address.Address4 = string.IsNullOrEmpty(txtOnrCustomerAdrs4.Text) ? string.Empty : txtOnrCustomerAdrs4.Text;
                address.BuildingNo = string.Empty;
                address.UnitNo = string.Empty;
                address.City = string.IsNullOrEmpty(ltgOnrCustomerCity.TextBoxText) ? string.Empty : ltgOnrCustomerCity.TextBoxText;
                address.State = new State();
                // State and county come from the selected DataRowView of their combo. With no
                // selection, both name and abbreviation are set to string.Empty rather than left
                // null.
                if (lcgOnrStateID.SelectedValue != null)
                {
                    address.State.StateName = Convert.ToString(((DataRowView)lcgOnrStateID.ComboBoxSelectedItem).Row["StateName"]);
                    address.State.StateAbv = Convert.ToString(((DataRowView)lcgOnrStateID.ComboBoxSelectedItem).Row["StateAbv"]);
                }
                else
                {
                    address.State.StateName = string.Empty;
                    address.State.StateAbv = string.Empty;
                }
                // Unlike state and county, the country is read without checking for a selection.
                // Convert.ToInt32 turns a null value into 0.
                object countryId = lcgOnrCountryID.SelectedValue;
                address.Country = new Country();
                address.Country.CountryID = Convert.ToInt32(countryId);
                address.Country.CountryName = Convert.ToString(((DataRowView)lcgOnrCountryID.ComboBoxSelectedItem).Row["CountryName"]);
                address.Country.CountryAbv = Convert.ToString(((DataRowView)lcgOnrCountryID.ComboBoxSelectedItem).Row["CountryAbv"]);
                address.County = new County();
                if (lcgOnrCountyID.SelectedValue != null)
                {
                    address.County.CountyName = Convert.ToString(((DataRowView)lcgOnrCountyID.ComboBoxSelectedItem).Row["CountyName"]);
                    address.County.CountyAbv = Convert.ToString(((DataRowView)lcgOnrCountyID.ComboBoxSelectedItem).Row["CountyAbv"]);
                }
                else
                {
                    address.County.CountyName = string.Empty;
                    address.County.CountyAbv = string.Empty;
                }
                address.ZIPCode = string.IsNullOrEmpty(ltgOnrZIPCode.TextBoxText) ? string.Empty : ltgOnrZIPCode.TextBoxText;
                address.CareOf = string.IsNullOrEmpty(ltgOnrCareOf.TextBoxText) ? string.Empty : ltgOnrCareOf.TextBoxText;

                // Name parts are joined with single spaces, and an empty part adds nothing. For
                // example, "Ann", "" and "Lee" give "Ann Lee", while an empty first name with
                // "Lee" gives " Lee".
                var accountName = string.IsNullOrEmpty(ltgOnrPersonFName.TextBoxText) ? string.Empty : ltgOnrPersonFName.TextBoxText;
                accountName += string.IsNullOrEmpty(ltgOnrPersonMName.TextBoxText) ? string.Empty : " " + ltgOnrPersonMName.TextBoxText;
                accountName += string.IsNullOrEmpty(ltgOnrPersonLName.TextBoxText) ? string.Empty : " " + ltgOnrPersonLName.TextBoxText;

                using (var previewCountryAddressViewModel = new PreviewCountryAddressViewModel(address, accountName))
                {
                    using (var previewCountryAddressWindow = new PreviewCountryAddressWindow())
                    {
                        ((NordabexWindow)previewCountryAddressWindow).ViewModel = previewCountryAddressViewModel;
                        ((NordabexWindow)previewCountryAddressWindow).OwnerForm = this;
                        // The window and its view model each hold owner references. These are
                        // cleared after ShowDialog returns and before the using blocks dispose
                        // them.
                        previewCountryAddressViewModel.OwnerForm = previewCountryAddressWindow;
                        previewCountryAddressWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        previewCountryAddressWindow.ShowDialog();
                        ((NordabexWindow)previewCountryAddressWindow).OwnerForm = null;
                    }
                    previewCountryAddressViewModel.OwnerForm = null;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region Phone Numbers
        /// <summary>
        /// Sets the phone toolbar buttons for the selected number. An empty selection disables Edit
        /// and Delete. Edit permission while the owner is in View mode, or a permission value of
        /// exactly 1, turns Edit into a View button and leaves Delete unchanged. Delete-level
        /// permission enables Edit and Delete only when CustomerID is 0 or differs from OwnerID.
        /// </summary>
        private void lstPhoneNos_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (lstOwnerPhoneNos.Text == string.Empty)
                {
                    tbgOwnerPhone.EditBtnEnabled = false;
                    tbgOwnerPhone.DeleteBtnEnabled = false;
                }
                else
                {
                    if ((AccessManager.GetPermission(((int)UMSForm.OwnerDetail)) == (int)UMSFormMode.Edit && OwnerMode == (int)UMSFormMode.View) || AccessManager.GetPermission(((int)UMSForm.OwnerDetail)) == 1)
                    {
                        tbgOwnerPhone.EditBtnEnabled = true;
                        tbgOwnerPhone.EditBtnText = ResourceHolder.GetString("NordabexViewBtn");
                        tbgOwnerPhone.Refresh();
                    }
                    else if (AccessManager.GetPermission(((int)UMSForm.OwnerDetail)) >= (int)UMSFormMode.Delete)
                    {
                        // Examples: CustomerID 0 enables both buttons. CustomerID 7 with OwnerID 3
                        // enables both. CustomerID 7 with OwnerID 7 disables both.
                        tbgOwnerPhone.DeleteBtnEnabled = (CustomerID > 0 && CustomerID != OwnerID) || CustomerID == 0;
                        tbgOwnerPhone.EditBtnEnabled = (CustomerID > 0 && CustomerID != OwnerID) || CustomerID == 0;
                    }
                    else
                    {
                        tbgOwnerPhone.EditBtnEnabled = false;
                        tbgOwnerPhone.DeleteBtnEnabled = false;
                    }
                    // Runs after the permission branches, so in Add mode with at least Edit
                    // permission it overrides them. All three buttons are enabled and the caption
                    // is set back to Edit.
                    if (OwnerMode == (int)UMSFormMode.Add && AccessManager.GetPermission(((int)UMSForm.OwnerDetail)) >= (int)UMSFormMode.Edit)
                    {
                        tbgOwnerPhone.AddBtnEnabled = true;
                        tbgOwnerPhone.EditBtnEnabled = true;
                        tbgOwnerPhone.EditBtnText = ResourceHolder.GetString("NordabexEditBtn");
                        tbgOwnerPhone.DeleteBtnEnabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region Country
        /// <summary>
        /// Copies the selected county into the current address row. It does nothing when no county
        /// is selected or no address row is loaded.
        /// </summary>
        private void lcgOnrCountyID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgOnrCountyID.ComboBoxSelectedValue != null)
                {
                    if (drOnrAddress != null)
                    {
                        drOnrAddress["CountyID"] = Convert.ToInt32(lcgOnrCountyID.ComboBoxSelectedValue);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Opens the country editor for a new country (id 0). On confirmation it reloads all
        /// countries into dtbOwnerCountry. The owner country combo is rebound and set to the new
        /// country only when the call came from btnOwnerCntryLookup. NotifyStateChange runs for any
        /// sender.
        /// </summary>
        private void CountryLookUp(object sender, EventArgs e)
        {
            try
            {
                var countryViewModel = new CountryViewModel(new Country());
                
                using (var editCountryViewModel = new EditCountryViewModel(0))
                using (var editCountryWindow = new EditCountryWindow())
                {
                    ((NordabexWindow)editCountryWindow).ViewModel = editCountryViewModel;
                    ((NordabexWindow)editCountryWindow).OwnerForm = this;
                    editCountryWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                    var dialogResult = editCountryWindow.ShowDialog();
                    // ShowDialog returns a nullable bool. Null or false means the dialog was
                    // dismissed, so nothing is reloaded.
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        var dtblCountry = RemoteObjects.Invoke<ICodeLibrary, DataTable>(r => r.ListCountries());
                        dtblCountry.TableName = "Country";
                        dtbOwnerCountry = dtblCountry.Copy();
                        if (sender == btnOwnerCntryLookup)
                        {
                            lcgOnrCountryID.Bind(dtbOwnerCountry, "CountryAbv", "CountryID");
                            lcgOnrCountryID.ComboBoxSelectedValue = editCountryViewModel.ActiveCountry.CountryID;
                            RebindCountryDropDownControls();
                        }
                        NotifyStateChange();
                    }

                    ((NordabexWindow)editCountryWindow).OwnerForm = null;
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Re-filters states and counties for the selected country, keeps the address's state when
        /// it belongs to that country, and applies the country's required-field rules. It does
        /// nothing until a country is selected and dtbOnrState is loaded.
        /// </summary>
        private void OnOwnerCountryChange()
        {
            try
            {
                if (lcgOnrCountryID.ComboBoxSelectedValue != null && dtbOnrState != null)
                {
                    // stateID stays 0 unless the address row's StateID exists under the new
                    // country. For example, with country 1 and StateID 5, it is kept only if
                    // dtbOnrState has a row matching "CountryID = 1 AND StateID = 5".
                    Int32 stateID = 0;
                    if (drOnrAddress != null)
                    {
                        drOnrAddress["CountryID"] = Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue);
                        if (drOnrAddress["StateID"] != DBNull.Value && dtbOnrState.Select("CountryID = " + (lcgOnrCountryID.ComboBoxSelectedValue).ToString() + " AND StateID = " + Convert.ToString(drOnrAddress["StateID"])).Length > 0)
                        {
                            stateID = Convert.ToInt32(drOnrAddress["StateID"]);
                        }
                    }
                    // The filter and sort are set on the table's DefaultView before the combo is
                    // bound. The filter string is built directly from the selected value.
                    dtbOnrState.DefaultView.RowFilter = "CountryID = " + (lcgOnrCountryID.ComboBoxSelectedValue).ToString();
                    dtbOnrState.DefaultView.Sort = "StateAbv ASC";
                    lcgOnrStateID.Bind(dtbOnrState, "StateAbv", "StateID", "StateName");
                    if (lcgOnrStateID.ComboBoxSelectedValue != null)
                    {
                        // Keeps the selected state's counties plus the row with CountyID -1. With
                        // no state selected, the county view keeps whatever filter it already had.
                        dtbOwnerCounty.DefaultView.RowFilter = "StateID = " + (lcgOnrStateID.ComboBoxSelectedValue).ToString() + " OR CountyID = -1";
                        dtbOwnerCounty.DefaultView.Sort = "StateAbv DESC";
                    }
                    lcgOnrCountyID.Bind(dtbOwnerCounty, "CountyAbv", "CountyID", "CountyName");
                    // The address's earlier state is selected again only when the check above
                    // found it valid for this country.
                    if (stateID > 0)
                    {
                        lcgOnrStateID.ComboBoxSelectedValue = stateID;
                    }
                    // Scans the country table for the selected country. The first match sets the
                    // five requirement flags and the matching mandatory markers on the address,
                    // state and county controls. If no row matches, the flags keep their previous
                    // values.
                    foreach (DataRow datarow in dtbOwnerCountry.Rows)
                    {
                        if (Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue) == Convert.ToInt32(datarow["CountryID"]))
                        {
                            blnRequireAddressLine2 = Convert.ToBoolean(datarow["RequireAddressLine2"]);
                            txtOnrCustomerAdrs2.IsMandatory = blnRequireAddressLine2;
                            blnRequireAddressLine3 = Convert.ToBoolean(datarow["RequireAddressLine3"]);
                            txtOnrCustomerAdrs3.IsMandatory = blnRequireAddressLine3;
                            blnRequireAddressLine4 = Convert.ToBoolean(datarow["RequireAddressLine4"]);
                            txtOnrCustomerAdrs4.IsMandatory = blnRequireAddressLine4;
                            blnRequireState = Convert.ToBoolean(datarow["RequireState"]);
                            lcgOnrStateID.IsMandatory = blnRequireState;
                            lcgOnrStateID.IsRequired = blnRequireState;
                            blnRequireCounty = Convert.ToBoolean(datarow["RequireCounty"]);
                            lcgOnrCountyID.IsMandatory = blnRequireCounty;
                            lcgOnrCountyID.IsRequired = blnRequireCounty;
                            break;
                        }
                    }
                    // Runs after the state restore above. Whenever the state list has more than
                    // one item, the selection ends up cleared.
                    if (lcgOnrStateID.ComboBoxItems.Count > 1)
                    {
                        lcgOnrStateID.ComboBoxSelectedValue = (-1);
                        lcgOnrStateID.ComboBoxSelectedIndex = -1;
                    }
                    // In Add mode, both state and county start unselected whatever the steps above
                    // chose.
                    if (OwnerMode == (int)UMSFormMode.Add)
                    {
                        lcgOnrStateID.ComboBoxSelectedIndex = -1;
                        lcgOnrCountyID.ComboBoxSelectedIndex = -1;
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion
        #region State
        /// <summary>
        /// Opens the state editor in Add mode for the current country. On OK it reloads all states
        /// into both state tables and rebinds the state combo. The country list is reloaded and
        /// rebound only if the country was changed inside the dialog. The new state is selected
        /// last.
        /// </summary>
        private void StateLookUp(object sender, EventArgs e)
        {
            try
            {
                // Captured before the dialog, so the comparisons below can detect a country
                // changed inside it.
                int previousCountryId = 0;
                using (EditState editState = new EditState())
                {
                    editState.CountryID = Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue);
                    previousCountryId = Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue);
                    editState.FormParent = this.FindFormEx() as NordabexBaseForm;
                    editState.FormMode = (int)UMSFormMode.Add;
                    if (editState.ShowDialog(this) == DialogResult.OK)
                    {
                        var dtblState = RemoteObjects.Invoke<ICodeLibrary, DataTable>(r => r.ListStates());
                        dtblState.TableName = "State";
                        dtbOnrState = dtblState.Copy();
                        dtbOwnrDlState = dtblState.Copy();

                        if (previousCountryId != editState.CountryID)
                        {
                            var dtblCountry = RemoteObjects.Invoke<ICodeLibrary, DataTable>(r => r.ListCountries());
                            dtblCountry.TableName = "Country";
                            dtbOwnerCountry = dtblCountry.Copy();
                        }

                        if (previousCountryId != editState.CountryID)
                        {
                            lcgOnrCountryID.Bind(dtbOwnerCountry, "CountryAbv", "CountryID");
                            lcgOnrCountryID.ComboBoxSelectedValue = editState.CountryID;
                            RebindCountryDropDownControls();
                        }
                        lcgOnrStateID.Bind(dtbOnrState, "StateAbv", "StateID", "StateName");
                        // Re-filters the states for the now selected country and may clear the
                        // state selection. That is why editState.StateID is assigned after this
                        // call.
                        OnOwnerCountryChange();
                        lcgOnrStateID.ComboBoxSelectedValue = editState.StateID;
                        RebindStateDropDownControls();
                        NotifyStateChange();
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Copies the selected state into the current address row. It does nothing when no state is
        /// selected or no address row is loaded.
        /// </summary>
        private void lcgOnrStateID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgOnrStateID.ComboBoxSelectedValue != null)
                {
                    if (drOnrAddress != null)
                    {
                        drOnrAddress["StateID"] = Convert.ToInt32(lcgOnrStateID.ComboBoxSelectedValue);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region Owner Primary
        /// <summary>
        /// Keeps the IsPrimary flags in the CustomerAddress rows consistent with the checkbox. Rows
        /// whose IsPrimary is DBNull are skipped in both branches.
        /// </summary>
        private void chkOnrIsPrimary_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Checked: every primary row of a different address type is cleared, then the
                // current row is marked primary. For example, with type Home selected and both
                // Home and Mail rows primary, only the Mail row is cleared.
                if (chkOnrIsPrimary.Checked)
                {
                    foreach (DataRow datarow in dsOwner.Tables["CustomerAddress"].Rows)
                    {
                        if (datarow["IsPrimary"] != DBNull.Value)
                        {
                            if ((Convert.ToBoolean(datarow["IsPrimary"])) && Convert.ToInt32(datarow["AdrsTypeID"]) != Convert.ToInt32(lcgOnrAdrsTypeID.ComboBoxSelectedValue))
                            {
                                datarow["IsPrimary"] = false;
                            }
                        }
                    }
                    if (drOnrAddress != null)
                    {
                        drOnrAddress["IsPrimary"] = true;
                    }
                }
                else
                {
                    // Unchecked: primary rows of the selected address type are cleared, and so is
                    // the current row. This branch skips the loop when the table is missing.
                    if (dsOwner.Tables.Contains("CustomerAddress"))
                    {
                        foreach (DataRow datarow in dsOwner.Tables["CustomerAddress"].Rows)
                        {
                            if (datarow["IsPrimary"] != DBNull.Value)
                            {
                                if ((Convert.ToBoolean(datarow["IsPrimary"])) && Convert.ToInt32(datarow["AdrsTypeID"]) == Convert.ToInt32(lcgOnrAdrsTypeID.ComboBoxSelectedValue))
                                {
                                    datarow["IsPrimary"] = false;
                                }
                            }
                        }
                    }
                    if (drOnrAddress != null)
                    {
                        drOnrAddress["IsPrimary"] = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        #endregion
        #region AddressType
        /// <summary>
        /// Turns validation on only while the combo is enabled. When it is disabled, moving focus
        /// into it does not raise validation on the control being left.
        /// </summary>
        private void lcgOnrAdrsTypeID_Enter(object sender, EventArgs e)
        {
            try
            {
                lcgOnrAdrsTypeID.CausesValidation = lcgOnrAdrsTypeID.ComboBoxEnabled;
            }
            catch (Exception ex)
            {
                // The catch also makes the account number box editable before showing the error.
                ltgOnrAccountNo.TextBoxReadOnly = false;
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
        #region Phone Number
        /// <summary>
        /// After a successful AddPhone, phones are reloaded from the server only for a saved owner
        /// (OwnerID &gt; 0). The list is then rebound from dsOwner's CustomerPhone table in either
        /// case.
        /// </summary>
        private void tbgOwnerPhone_AddClicked()
        {
            try
            {
                if (AddPhone())
                {
                    if (OwnerID > 0)
                    {
                        PopulateCustomerPhone();
                    }
                    BindPhoneNumbers(dsOwner.Tables["CustomerPhone"]);
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Edits only when the phone record still exists. Otherwise message 408 is shown and
        /// blnExists is set.
        /// </summary>
        private void tbgOwnerPhone_EditClicked()
        {
            try
            {
                bool blnOk = false;
                bool blnExists = false;
                if (IsPhoneRecordExists())
                {
                    blnOk = EditPhone();
                }
                else
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    blnExists = true;
                }
                // The list is refreshed after a successful edit and after the not-found message. A
                // failed or cancelled EditPhone skips the refresh.
                if (blnOk || blnExists)
                {
                    if (OwnerID > 0)
                    {
                        PopulateCustomerPhone();
                    }
                    BindPhoneNumbers(dsOwner.Tables["CustomerPhone"]);
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Deletes only after a Yes on the confirmation. The list is refreshed after either the
        /// delete or the not-found message.
        /// </summary>
        private void tbgOwnerPhone_DeleteClicked()
        {
            try
            {
                if (MessageBox.Show(ResourceHolder.GetMessage(((int)CommonMessage.DeleteConfirmation).ToString()),
                                       ResourceHolder.GetDeleteTitles(((int)DeleteTitles.Phone).ToString()),
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                       MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (IsPhoneRecordExists())
                    {
                        DeletePhone("Owner", lstOwnerPhoneNos);
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("408"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    if (OwnerID > 0)
                    {
                        PopulateCustomerPhone();
                    }
                    BindPhoneNumbers(dsOwner.Tables["CustomerPhone"]);
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // After a facade error, the list is still reloaded and rebound so it shows the
                // current data. This second attempt has its own error handling, so its failure is
                // reported separately.
                try
                {
                    if (OwnerID > 0)
                    {
                        PopulateCustomerPhone();
                    }
                    BindPhoneNumbers(dsOwner.Tables["CustomerPhone"]);
                }
                catch (FacadeException ex)
                {
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }



        #endregion

        /// <summary>
        /// Requires a loaded owner, meaning OwnerID &gt; 0 and a Customer table with at least one
        /// row. CheckOnrAllowedAutopay must also pass. The first Customer row is passed on as the
        /// owner record.
        /// </summary>
        private void btnOnrConfigureRecurringPaymentToken_Click(object sender, EventArgs e)
        {
            //if owner is not selected
            if (OwnerID <= 0 || dsOwner == null || dsOwner.Tables["Customer"] == null || dsOwner.Tables["Customer"].Rows.Count == 0)
            {
                MessageBox.Show(this, ResourceHolder.GetMessage(ClientExceptionName.NoRecordSelectedToView), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!CheckOnrAllowedAutopay()) return;

            var drOwner = dsOwner.Tables["Customer"].Rows[0];

            CustomerControlPanel.ConfigureRecurringPaymentToken(OwnerID, drOwner, isOwner: true);
        }
    }
}
