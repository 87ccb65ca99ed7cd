/*
 * Saves the customer and location being edited in this control panel, and provides the validation,
 * create, refresh and shortcut-key handling that goes with it. Save first restores the account and
 * location numbers when they were not changed through the context menu. It then lets every tab
 * control prepare, validates, and saves contacts. Next it copies the numbers into the shared
 * dsCustomer DataSet, serializes that DataSet to XML, and sends it to the remote ICustomer add or
 * edit call chosen by Operation and the mode fields. The returned row supplies the new IDs and
 * numbers, which move the tabs into view mode before the panel is repopulated. Any exception is
 * shown in a message box and makes Save return false.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Models;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Forms.Customer
{
    public partial class CustomerControlPanel : NORDABEX.UMS.Client.Common.ControlPanelBase
    {
        /// <summary>
        /// Returns true only after every step has finished, including the after-save refresh when
        /// it runs. A false return means the user was told why, or cancelled a warning.
        /// CustomerMode and LocationMode act as add (1) or edit (2) switches that pick the server
        /// call below.
        /// </summary>
        protected override bool Save()
        {
            try
            {

                // The old number is compared only when it was not changed through the context
                // action. A differing number typed here is reverted to the stored value, and the
                // saved old IDs are dropped.
                if (!blnCntxChangeAccountNo)//check for original change
                {
                    string strOldAccountNo = string.Empty;
                    changedInfo.TryGetValue("OldAccountNo", out strOldAccountNo);
                    if ((AccountNoTextBox.Text != strOldAccountNo) && (addCustomerClicked == false))
                    {
                        // The first Customer row of a copy is read, so restoring the text box
                        // leaves the DataSet rows untouched; column index 2 is taken by position.
                        DataTable dt = dsCustomer.Tables["Customer"].Copy();
                        if (dt.Rows.Count > 0)
                        {
                            AccountNoTextBox.Text = dt.Rows[0][2].ToString();
                        }

                        // Both tracked keys are removed so a later save does not treat the
                        // reverted number as a pending change.
                        changedInfo.Remove("OldAccountNo");
                        changedInfo.Remove("OldCustomerID");
                    }
                }

                if (!blnCntxChangeLocationNo)
                {
                    string strOldLocationNo = string.Empty;
                    changedInfo.TryGetValue("OldLocationNo", out strOldLocationNo);
                    // A missing key can leave the out value null; mapping it to empty means an
                    // empty LocationNoTextBox counts as unchanged instead of triggering a revert.
                    if (string.IsNullOrEmpty(strOldLocationNo)) strOldLocationNo = string.Empty;
                    if ((LocationNoTextBox.Text != strOldLocationNo) &&
                        (addLocationClicked == false))
                    {
                        // Mirrors the account case, but the number comes from column index 5 of
                        // the first CustomerLocation row.
                        DataTable dt = dsCustomer.Tables["CustomerLocation"].Copy();
                        if (dt.Rows.Count > 0)
                        {
                            LocationNoTextBox.Text = dt.Rows[0][5].ToString();
                        }


                        changedInfo.Remove("OldLocationNo");
                        changedInfo.Remove("OldLocationID");
                    }
                }
                // Every tab control is notified before Validate runs and before any data is
                // serialized, so their pending edits can reach the DataSet first.
                ILists.ForEach<ControlPanelUserControlBase>(UserControls, (o) => o.OnBeforeSave());

                //Call validate to see if all required data is present and is valid.
                Validate();

                //Save contacts if there by building xml for each container one container at a time.
                NORDABEX.UMS.Client.Controls.Customer.ControlPanel.ContactsControl.SaveContactsResult saveContactsResuIt = ContactsControl.SaveChangedAndNewContacts();
                //if save contacts failed then do not save contact and display message.
                if (NORDABEX.UMS.Client.Controls.Customer.ControlPanel.ContactsControl.SaveContactsResult.Failed == saveContactsResuIt)
                {
                    // A Failed contacts result stops the save before any account or location data
                    // is written to the DataSet or sent to the server.
                    MessageBox.Show("Some errors have occurred. Please enter correct values in the indicated fields and try again.", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                // If user has cancelled warning flags then prevent Account and Location save
                if (NORDABEX.UMS.Client.Controls.Customer.ControlPanel.ContactsControl.SaveContactsResult.Canceled == saveContactsResuIt)
                {
                    // A Canceled result aborts quietly, with no message, because the user already
                    // dismissed the warning.
                    return false;
                }

                // It starts as an empty table, so if no save branch below matches, the result has
                // no rows.
                DataTable dtbSaveResult = new DataTable();
                string xmlCustomer = string.Empty, xmlLocation = string.Empty, xmlOwner = string.Empty;

                //check if accountno and location are autogenerated if autogenerted do not pass these values to database 
                if ((Operation == ControlPanelOperation.Customer) || (Operation == ControlPanelOperation.CustomerLocation))
                {
                    // Typed numbers are written into the DataSet only when the server will not
                    // generate them; otherwise the server-assigned value comes back in the result
                    // row. This line expects the Customer table to have a first row, whereas the
                    // location step below checks the row count first.
                    if (!NORDABEXInit.AutoGenerateAccountNo)
                    {
                        dsCustomer.Tables["Customer"].Rows[0].BeginEdit();
                        dsCustomer.Tables["Customer"].Rows[0]["AccountNo"] = AccountTextBox.Text;
                    }
                }
                if ((Operation == ControlPanelOperation.Location) || (Operation == ControlPanelOperation.CustomerLocation))
                {
                    if (!NORDABEXInit.AutoGenerateLocationNo && dsCustomer.Tables["CustomerLocation"].Rows.Count > 0)
                    {
                        dsCustomer.Tables["CustomerLocation"].Rows[0]["LocationNo"] = LocationTextBox.Text;
                    }
                }

                // The secure-value save runs only when a customer mode is set (non-zero), and a
                // false result ends the save without a message here.
                ValueSettings();
                if (CustomerMode != 0 && !CustomerControl.SaveSecureValues())
                {
                    return false;
                }

                // Certification is tried only when SingleAddressCorrection allows it; a failed
                // certification aborts before geocoding and before the server call.
                if (SingleAddressCorrection.CanCertify() && !CertifyAddresses()) return false;

                GeoCodeAddresses();

                // Owner XML is filled only for rentals; otherwise xmlOwner stays empty and is
                // passed that way to the server.
                if (LocationControl.GetIsRentalChecked())
                {
                    OwnerControl.SaveSensitiveInformation(out xmlOwner);
                }

                // The branches are tested in order: customer add, location add, customer edit,
                // location edit, then the combined operation whatever its modes. An Operation of
                // Customer with CustomerMode other than 1 or 2 matches none of them.
                if (Operation == ControlPanelOperation.Customer && CustomerMode == 1)
                {
                    // The whole DataSet goes into the customer XML while xmlLocation stays empty,
                    // which tells the add call to create only the customer.
                    xmlCustomer = this.dsCustomer.GetXml();
                    dtbSaveResult = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.AddCustomerControlPanel(xmlCustomer, xmlLocation, xmlOwner));
                    if (dtbSaveResult.Rows.Count > 0)
                    {
                        NORDABEX.UMS.Shared.Models.Customer objNewCustomer = new NORDABEX.UMS.Shared.Models.Customer
                        {
                            AccountNo =
                                Convert.ToString(dtbSaveResult.Rows[0]["AccountNo"]),
                            CustomerID = Convert.ToInt32(dtbSaveResult.Rows[0]["CustomerID"])
                        };

                        AccountTextBox.Text = objNewCustomer.AccountNo;
                        CustomerID = objNewCustomer.CustomerID;

                        // The generated number is announced only when auto-generation is on and
                        // the server returned a non-empty number.
                        if (NORDABEXInit.AutoGenerateAccountNo.Equals(true) &&
                            !string.IsNullOrEmpty(AccountTextBox.Text))
                        {
                            string accountGeneratedMsg =
                                Globalization.GetMessage(
                                    ClientExceptionName.MSG_AUTO_GENERATED_ACCOUNTNO);
                            accountGeneratedMsg =
                                CustomMessage.Get(accountGeneratedMsg, AccountTextBox.Text.Trim());
                            MessageBox.Show(this, accountGeneratedMsg, this.Text, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        }

                        this.AddAccountLookupHistoryItem(objNewCustomer, null);
                        
                        // Custom fields are saved after CustomerID has been set from the result,
                        // because a new customer has no ID before the add call.
                        this.CustomerControl.SaveCustomFields(CustomerID);
                        this.LocationControl.SaveCustomFields(LocationID);
                    }

                    // This runs even when the server returned no rows.
                    this.CustomerControl.CheckMailingAddressPermissions();

                }
                else if (Operation == ControlPanelOperation.Location && LocationMode == 1)
                {
                    // Unlike the earlier step, LocationNo is written here whatever the
                    // auto-generate setting is, just before serializing.
                    this.dsCustomer.Tables["CustomerLocation"].Rows[0]["LocationNo"] = LocationTextBox.Text;
                    xmlLocation = this.dsCustomer.GetXml();
                    dtbSaveResult = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.AddCustomerControlPanel(xmlCustomer, xmlLocation, xmlOwner));
                    if (dtbSaveResult.Rows.Count > 0)
                    {
                        NORDABEX.UMS.Shared.Models.Location objNewLocation = new NORDABEX.UMS.Shared.Models.Location()
                        {
                            LocationNo =
                                Convert.ToString(dtbSaveResult.Rows[0]["LocationNo"]),
                            LocationID = Convert.ToInt32(dtbSaveResult.Rows[0]["LocationID"])
                        };

                        LocationTextBox.Text = objNewLocation.LocationNo;
                        LocationID = objNewLocation.LocationID;

                        // Display the message that Location has been automatically created
                        if (NORDABEXInit.AutoGenerateLocationNo == true)
                        {
                            MessageBox.Show(CustomMessage.Get(Globalization.GetMessage((244).ToString()), LocationTextBox.Text), this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        if (LocationControl.GetIsRentalChecked() && OwnerControl.OwnerMode == 1 && NORDABEXInit.AutoGenerateAccountNo
                            && dtbSaveResult.Columns.Contains("OwnerNo") && dtbSaveResult.Rows[0]["OwnerNo"] != DBNull.Value)
                        {
                            string _strTemp = Globalization.GetMessage(ClientExceptionName.MSG_AUTO_GENERATED_ACCOUNTNO);
                            _strTemp = CustomMessage.Get(_strTemp, Convert.ToString(dtbSaveResult.Rows[0]["OwnerNo"]));
                            MessageBox.Show(this, _strTemp, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        
                        // A null customer argument records the new location alone in the lookup
                        // history.
                        this.AddAccountLookupHistoryItem(null, objNewLocation);
                    }

                    this.CustomerControl.CheckMailingAddressPermissions();
                }
                else if (CustomerMode == 2 && Operation == ControlPanelOperation.Customer)
                {
                    xmlCustomer = this.dsCustomer.GetXml();
                    // In edit mode the same XML payload goes to EditCustomerControlPanel instead
                    // of the add call.
                    dtbSaveResult = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.EditCustomerControlPanel(xmlCustomer, xmlLocation, xmlOwner));
                    if (dtbSaveResult.Rows.Count > 0)
                    {
                        // The dependent tabs are saved only after the edit returned a row, using
                        // the CustomerID and LocationID already held by the panel.
                        this.NotesControl.SaveNotes();
                        this.RecurringItemsControl.SaveRecurringItems();
                        this.SpecialConditionsControl.SaveSpecialCondtions();
                        this.StocksControl.SaveStocks();
                        this.CustomerControl.SaveDeferredCharges();
                        this.CustomerControl.SaveCustomFields(CustomerID);
                        this.LocationControl.SaveCustomFields(LocationID);
                        // After the tab saves, the result row refreshes the displayed number and
                        // the ID.
                        AccountTextBox.Text = Convert.ToString(dtbSaveResult.Rows[0]["AccountNo"]);
                        CustomerID = Convert.ToInt32(dtbSaveResult.Rows[0]["CustomerID"]);
                    }

                    this.CustomerControl.CheckMailingAddressPermissions();
                }
                else if (LocationMode == 2 && Operation == ControlPanelOperation.Location)
                {
                    // In the location edit the whole DataSet goes in xmlLocation, with xmlCustomer
                    // left empty.
                    xmlLocation = this.dsCustomer.GetXml();
                    dtbSaveResult = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.EditCustomerControlPanel(xmlCustomer, xmlLocation, xmlOwner));
                    if (dtbSaveResult.Rows.Count > 0)
                    {
                        this.NotesControl.SaveNotes();
                        this.RecurringItemsControl.SaveRecurringItems();
                        this.SpecialConditionsControl.SaveSpecialCondtions();
                        this.StocksControl.SaveStocks();
                        this.CustomerControl.SaveDeferredCharges();
                        this.CustomerControl.SaveCustomFields(CustomerID);
                        this.LocationControl.SaveCustomFields(LocationID);
                        LocationTextBox.Text = Convert.ToString(dtbSaveResult.Rows[0]["LocationNo"]);
                        LocationID = Convert.ToInt32(dtbSaveResult.Rows[0]["LocationID"]);

                        if (LocationControl.GetIsRentalChecked() && OwnerControl.OwnerMode == 1 && NORDABEXInit.AutoGenerateAccountNo
                            && dtbSaveResult.Columns.Contains("OwnerNo") && dtbSaveResult.Rows[0]["OwnerNo"] != DBNull.Value)
                        {
                            string _strTemp = Globalization.GetMessage(ClientExceptionName.MSG_AUTO_GENERATED_ACCOUNTNO);
                            _strTemp = CustomMessage.Get(_strTemp, Convert.ToString(dtbSaveResult.Rows[0]["OwnerNo"]));
                            MessageBox.Show(this, _strTemp, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    this.CustomerControl.CheckMailingAddressPermissions();
                }
                else if (Operation == ControlPanelOperation.CustomerLocation)
                {
                    // The combined operation sends the same DataSet XML as both the customer and
                    // the location payload.
                    xmlCustomer = this.dsCustomer.GetXml();
                    xmlLocation = this.dsCustomer.GetXml();
                    dtbSaveResult = RemoteObjects.Invoke<ICustomer, DataTable>(objCustomer => objCustomer.EditCustomerControlPanel(xmlCustomer, xmlLocation, xmlOwner));
                    if (dtbSaveResult.Rows.Count > 0)
                    {
                        this.NotesControl.SaveNotes();
                        // The account status is saved only in this combined branch.
                        this.CustomerControl.SaveAccountStatus();
                        this.RecurringItemsControl.SaveRecurringItems();
                        this.SpecialConditionsControl.SaveSpecialCondtions();
                        this.StocksControl.SaveStocks();
                        this.CustomerControl.SaveDeferredCharges();
                        this.CustomerControl.SaveCustomFields(CustomerID);
                        this.LocationControl.SaveCustomFields(LocationID);
                        LocationTextBox.Text = Convert.ToString(dtbSaveResult.Rows[0]["LocationNo"]);
                        LocationID = Convert.ToInt32(dtbSaveResult.Rows[0]["LocationID"]);
                        AccountTextBox.Text = Convert.ToString(dtbSaveResult.Rows[0]["AccountNo"]);
                        CustomerID = Convert.ToInt32(dtbSaveResult.Rows[0]["CustomerID"]);

                        if (LocationControl.GetIsRentalChecked() && OwnerControl.OwnerMode == 1 && NORDABEXInit.AutoGenerateAccountNo
                            && dtbSaveResult.Columns.Contains("OwnerNo") && dtbSaveResult.Rows[0]["OwnerNo"] != DBNull.Value)
                        {
                            string _strTemp = Globalization.GetMessage(ClientExceptionName.MSG_AUTO_GENERATED_ACCOUNTNO);
                            _strTemp = CustomMessage.Get(_strTemp, Convert.ToString(dtbSaveResult.Rows[0]["OwnerNo"]));
                            MessageBox.Show(this, _strTemp, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    this.CustomerControl.CheckMailingAddressPermissions();
                }


                // The refresh runs only for an explicit save click or when child windows are open;
                // otherwise the method returns true without changing modes.
                if (IsSaveClicked || base.ChildCount > 0)
                {
                    // Every tab control receives the server result table, which may be empty if no
                    // branch matched.
                    ILists.ForEach<ControlPanelUserControlBase>(UserControls,
                        (o) => o.OnAfterSave(dtbSaveResult));

                    // when email goes from having an address to NOT having an address prompt - has to be added as email pref
                    string afterSaveEmailAdrs =
                        Convert.ToString(dsCustomer.Tables["Customer"].Rows[0]["EmailAdrs"]);
                    // strPrevEmailAddress is compared with the DataSet value after save. The
                    // server is asked only when an email was removed and no warning has been shown
                    // yet.
                    if ((!string.IsNullOrEmpty(CustomerControl.strPrevEmailAddress)) &&
                        string.IsNullOrEmpty(afterSaveEmailAdrs) && !hasBeenWarnedAboutRemovingEmail)
                    {
                        // check if there are any communication preferences
                        bool hasCommunicationPreference =
                            RemoteObjects.Invoke<ICustomer, bool>(obj => obj.HasCommunicationTypeAsCommunicationPreference(CustomerID, 1));

                        if (hasCommunicationPreference)
                        {
                            MessageBox.Show(this, Globalization.GetMessage("MSG_CUSTOMER_HAS_EMAIL_AS_PREFERENCE"),
                            ResourceHolder.GetString("lblDeleteEmail"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            hasBeenWarnedAboutRemovingEmail = true; // only prompt once.
                        }
                    }
                    else if (hasBeenWarnedAboutRemovingEmail && !String.IsNullOrEmpty(afterSaveEmailAdrs))
                    {
                       // after having their email address removed, they've readded one, reactivate prompt.
                       hasBeenWarnedAboutRemovingEmail = false;
                    }

                    // Only the first result row is read here; an empty result raises an exception
                    // that the catch blocks below turn into a message and a false return.
                    if (dtbSaveResult.Rows[0]["OwnerID"] != DBNull.Value)
                    {
                        OwnerControl.OwnerMode = 2;
                        tpgOwner.Mode = FWK.UI.FormMode.STATE_VIEW;

                        OwnerControl.OwnerID = Convert.ToInt32(dtbSaveResult.Rows[0]["OwnerID"]);
                    }
                    // Each section with an ID is switched to edit mode 2 and view state, and its
                    // earlier tab mode is kept first in the enm...ModeBefore fields.
                    if (LocationID > 0)
                    {
                        enmLocModeBefore = this.tpgLocation.Mode;
                        LocationMode = 2;
                        tpgLocation.Mode = FWK.UI.FormMode.STATE_VIEW;
                    }
                    if (CustomerID > 0)
                    {
                        // CustomerTypeID 1 builds the name from the person fields. For example,
                        // "Ana" and "Ruiz" give "Ana Ruiz", and with account 1001 the title reads
                        // "Account Control Panel - 1001 - Ana Ruiz". Any other type uses
                        // BusinessName.
                        if (Convert.ToInt16(dsCustomer.Tables["Customer"].Rows[0]["CustomerTypeID"]) == 1)
                        {
                            CustomerName = Convert.ToString(dsCustomer.Tables["Customer"].Rows[0]["PersonFName"])
                                + " " + Convert.ToString(dsCustomer.Tables["Customer"].Rows[0]["PersonLName"]);
                        }
                        else
                        {
                            CustomerName = Convert.ToString(dsCustomer.Tables["Customer"].Rows[0]["BusinessName"]);
                        }
                        enmCustModeBefore = this.tpgCustomer.Mode;
                        CustomerMode = 2;
                        tpgCustomer.Mode = FWK.UI.FormMode.STATE_VIEW;
                        this.Text = "Account Control Panel" + " - " + AccountTextBox.Text + " - " + CustomerName;
                    }
                    // The trimmed numbers are cached and both boxes re-enabled before
                    // repopulating, so the Populate calls see the saved identifiers.
                    AccountNumber = AccountTextBox.Text.Trim();
                    LocationNumber = LocationTextBox.Text.Trim();
                    AccountTextBox.IsEnabled = true;
                    LocationTextBox.IsEnabled = true;
                    PopulateBaseCustomerInfo();
                    PopulateBaseLocationInfo();
                    PopulateUtilityInfo();
                    PopulateCustomerInfo();
                    //reset
                    LocationControl.CheckPropertyIDAfterSave();
                    CustomerControl.CheckMailingAddressPermissions();
                }

                // Reached both after a full refresh and when the refresh was skipped.
                return true;
            }
            catch (FacadeException ex)
            {
                // The exception text decides which number-changed flag to reset: a message
                // containing "Location No." clears the location flag, and any other clears the
                // account flag. The text shown then comes from the MSG72 resource.
                if (ex.ErrorCode == 90105)
                {
                    string _strTemp = ex.Message;
                    if (_strTemp.IndexOf("Location No.") > -1)
                        blnLocationNumberTextChanged = false;
                    else
                        blnAccountNumberTextChanged = false;
                    _strTemp = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.MSG72);
                    //NewValidation Control focus on Error
                    SetControlFocus();

                    MessageBox.Show(this, _strTemp, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
                else if (ex.ErrorCode == 90119)//duplicate account no
                {
                    //NewValidation Control focus on Error
                    SetControlFocus();

                    // Focus is moved to the failing control before the already-exists message is
                    // shown.
                    MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.AlreadyExists), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }

                else
                {
                    // Any other facade error is formatted with the eprValidate error provider and
                    // this form.
                    MessageBox.Show(this, CustomMessage.Get(ex, this.eprValidate, this), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            catch (SDKException ex)
            {
                // SDK errors show their raw message, and all other exceptions go through
                // CustomMessage.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
        }

        /// <summary>
        /// The first group of checks always runs, so each control can mark its own errors even
        /// after an earlier failure. From the draft checks on, each check runs only while the
        /// result is still valid, which stops at the first failure. Returns the combined result.
        /// </summary>
        public override bool IsValidData()
        {
            bool blnIsValid = true;

            // Mandatory user-defined field errors are checked only for sections in edit mode 2.
            if (CustomerMode == 2 && !CustomerControl.SetMandatoryCustomerUDCError())
            {
                blnIsValid = false;
            }

            if (LocationMode == 2 && !LocationControl.SetMandatoryLocationUDCError())
            {
                blnIsValid = false;
            }

            // The primary address is required only when the operation includes the customer.
            if (Operation == ControlPanelOperation.CustomerLocation ||
                Operation == ControlPanelOperation.Customer)
            {
                if (CustomerControl.SetPrimaryAddressError() == false) blnIsValid = false;
            }

            if (LocationControl.GetIsRentalChecked() && !OwnerControl.CheckIsValid()) blnIsValid = false;

            // The combined operation needs both numbers; an empty account box fails before the
            // location box is looked at.
            if (Operation == ControlPanelOperation.CustomerLocation)
            {
                if (string.IsNullOrEmpty(this.AccountTextBox.Text)) blnIsValid = false;
                else if (string.IsNullOrEmpty(this.LocationTextBox.Text)) blnIsValid = false;
            }
            if (!CustomerControl.SetPersonDOBError()) blnIsValid = false;

            // The draft checks run only if every earlier check passed; the owner draft is checked
            // only for rentals.
            if (blnIsValid == true)
            {
                if (!CustomerControl.CustomerDraftCheck() ||
                    (LocationControl.GetIsRentalChecked() && !OwnerControl.OwnerDraftCheck())) blnIsValid = false;
            }

            if (blnIsValid && NotesControl.IsValidNotes() == false)
                blnIsValid = false;

            if (blnIsValid && RecurringItemsControl.IsValidRecurringItems() == false)
                blnIsValid = false;

            if (blnIsValid && !CustomerControl.IsValidDeferredCharges()) blnIsValid = false;
            if (blnIsValid && SpecialConditionsControl.IsValidSpecialConditions() == false)
            {
                blnIsValid = false;
            }

            // Stocks are validated only when the stock module exists and is enabled, the
            // permission level is at least 1, and the module is licensed.
            if (CompanyStockOptions != null && CompanyStockOptions.IsStockModuleEnabled && (int)StockCertificatePermissionLevel >= 1)
            {
                if (LicensingManager.Instance.IsStockModuleLicensed)
                {
                    if (blnIsValid && StocksControl.IsValidStocks() == false) blnIsValid = false;
                }
            }

            if (blnIsValid && !CustomerControl.IsValidCustomFields())
            {
                blnIsValid = false;
            }

            if (blnIsValid && !LocationControl.IsValidCustomFields())
            {
                blnIsValid = false;
            }

            return blnIsValid;
        }

        /// <summary>
        /// Puts the customer tab and its address and auto-pay tabs into add mode, and sets
        /// CustomerMode to 1 so Save takes the add branch. The base creation is then called.
        /// </summary>
        public override void CreateCustomer()
        {
            try
            {
                // The flag stays true only while the base creation runs; finally clears it even
                // after an exception. That exception is shown, not rethrown.
                IsCreatingCustomer = true;
                CustomerMode = 1;
                tpgCustomer.Mode = FWK.UI.FormMode.STATE_ADD;
                CustomerControl.SetAddressAutoPayTabFormModes(FWK.UI.FormMode.STATE_ADD);
                // The payment arrangements tab switches to add mode only when that feature is
                // enabled.
                if (NORDABEXInit.IsPaymentArrangementEnabled)
                {
                    tpgPaymentArrangements.Mode = FWK.UI.FormMode.STATE_ADD;
                }
                base.CreateCustomer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                IsCreatingCustomer = false;
            }
        }

        /// <summary>
        /// Sets LocationMode to 1 so Save takes the location add branch, and clears the customer
        /// tab state. It resets the owner and property identifiers and shows the location tab
        /// before the base creation. The flag handling matches CreateCustomer.
        /// </summary>
        public override void CreateLocation()
        {
            try
            {
                IsCreatingLocation = true;
                LocationMode = 1;
                tpgCustomer.Mode = FWK.UI.FormMode.STATE_NONE;
                tpgLocation.Mode = FWK.UI.FormMode.STATE_ADD;

                OwnerControl.OwnerID = 0;
                // The services grid add button is disabled when permission 41 is at level 3 or
                // higher.
                if (AccessManager.GetPermission(41) >= 3 && tpgLocation.Mode == FWK.UI.FormMode.STATE_ADD)
                {
                    LocationControl.SetServicesGridEnableAddBtn(false);
                }
                // The property ID is cleared and the property field made mandatory, so the new
                // location must supply its own.
                strPropertyID = "";
                LocationControl.MakePropertyFieldMandatory();
                //Assign focus to Location tab
                tabControlPanel.SelectedTab = tpgLocation;
                base.CreateLocation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                IsCreatingLocation = false;
            }
        }

        #region Configure ControlPanelControl
        /// <summary>
        /// Passes the refresh to every tab control. An error in one control stops the loop and is
        /// shown, not rethrown.
        /// </summary>
        protected override void OnRefreshControl(object sender)
        {
            try
            {
                ILists.ForEach<ControlPanelUserControlBase>(UserControls,
                    (o) => o.OnRefreshControl(sender));
            }
            catch (FacadeException fEx)
            {
                // Here a facade error shows its raw message, unlike Save, which formats it through
                // CustomMessage.
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (SDKException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Processes keyboard shortcuts
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Plain function keys F2 to F12 select tabs; F7 works only while the owner tab is part
            // of the tab control. Alt+F2 arrives as F2 combined with Alt, so it fails the plain F2
            // test and reaches the owner search branch, which runs only while the owner tab is
            // selected.
            if (keyData == Keys.F2)
                tabControlPanel.SelectedTab = tpgCustomer;
            else if (keyData == Keys.F3)
                tabControlPanel.SelectedTab = tpgContacts;
            else if (keyData == Keys.F4)
                tabControlPanel.SelectedTab = tpgLocation;
            else if (keyData == Keys.F5)
                tabControlPanel.SelectedTab = tpgNotes;
            else if (keyData == Keys.F7 && tabControlPanel.Controls.Contains(tpgOwner))
                tabControlPanel.SelectedTab = tpgOwner;
            else if (keyData == Keys.F9)
                tabControlPanel.SelectedTab = tpgHistory;
            else if (keyData == Keys.F10)
                tabControlPanel.SelectedTab = tpgUsage;
            else if (keyData == Keys.F11)
                tabControlPanel.SelectedTab = tpgDemographics;
            else if(keyData == Keys.F12)
                tabControlPanel.SelectedTab = tpgServiceOrder;

            else if (tabControlPanel.SelectedTab == tpgOwner && (keyData & Keys.Alt) == Keys.Alt && (keyData & Keys.F2) == Keys.F2)
                OwnerControl.SearchOwner();
            else
                return base.ProcessCmdKey(ref msg, keyData);
            // A handled key is still passed on to the base handler, and its return value is used.
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        /// <summary>
        /// The history tool strip font is recalculated from the current ACPSize after the base font
        /// change; the null check covers a HistoryControl that does not exist yet.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.HistoryControl?.SetToolStripFont(ACPSizeManager.GetToolStripFont(ACPSize));
        }
    }
}
