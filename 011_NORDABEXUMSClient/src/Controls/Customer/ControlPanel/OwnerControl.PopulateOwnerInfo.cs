/*
 * Loads an owner record from the remote customer service into the owner tab of the customer
 * control panel. It also sets binding, tab modes, highlights and button states from that record
 * and the user's permissions. PopulateOwnerInfo fetches a DataSet for OwnerNumber and fills in
 * null fields. For an existing owner it switches the tabs to View; otherwise it builds a new row
 * and switches them to New. It then binds addresses, phones, codes, documents and notes. The
 * DataSet kept in dsOwner is read again by OwnerDraftCheck, which asks the server whether the
 * owner's EFT draft account is shared and lets the user confirm or cancel.
 * ApplyOwnerAccountNotesGridStyle adds the notes grid style only once.
 */
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Utils;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// Replaces dsOwner with a fresh server copy and drives every owner sub-tab from it. Its
        /// first Customer row (existing or newly added) is the row the rest of the method reads.
        /// </summary>
        private void PopulateOwnerInfo()
        {
            // There is no catch, so an exception from loading reaches the caller, but the finally
            // block still runs the payment token button update.
            try
            {
                // Reset on every load; it becomes true again only in the EFT branch below, when
                // the owner's draft data matches the customer's.
                blnIsOwnerDraftInfoSame = false;

                // The query is keyed by OwnerNumber, company and user. OwnerNumber may be the text
                // typed into the account number box when no owner exists yet.
                dsOwner = RemoteObjects.Invoke<ICustomer, DataSet>(r => r.GetOwnerInfo(OwnerNumber, NORDABEXInit.CompanyID, NORDABEXInit.UserIDNo));

                if (dsOwner.Tables.Contains("CustomerAddress"))
                {
                    // Row 0 is read only when CustomerAddress has rows. Null country and state IDs
                    // leave the previous values in place.
                    if(dsOwner.Tables["CustomerAddress"].Rows.Count > 0 && dsOwner.Tables["CustomerAddress"].Rows[0]["CountryID"] != DBNull.Value)
                        intOnrHomeCountryID = Convert.ToInt32(dsOwner.Tables["CustomerAddress"].Rows[0]["CountryID"]);

                    if (dsOwner.Tables["CustomerAddress"].Rows.Count > 0 && dsOwner.Tables["CustomerAddress"].Rows[0]["StateID"] != DBNull.Value)
                        intOnrHomeStateID = Convert.ToInt32(dsOwner.Tables["CustomerAddress"].Rows[0]["StateID"]);

                    // The CurrencyManager of the address type combo's data source is taken from
                    // its BindingContext and subscribed to before BindCustomerAddress, so position
                    // changes during binding reach cmgrOnrAdrs_PositionChanged.
                    cmgrOnrAdrs = (CurrencyManager)lcgOnrAdrsTypeID.NordabexCombo.BindingContext[lcgOnrAdrsTypeID.ComboBoxDataSource];
                    cmgrOnrAdrs.PositionChanged += cmgrOnrAdrs_PositionChanged;
                    BindCustomerAddress(dsOwner.Tables["CustomerAddress"]);
                }

                if (dsOwner.Tables.Contains("Customer"))
                {
                    // Only an existing owner has a row here, so SetPreviousNoPay runs only for a
                    // loaded record.
                    if (dsOwner.Tables["Customer"].Rows.Count > 0)
                    {
                        DataRow drOwner = dsOwner.Tables["Customer"].Rows[0];
                        SetPreviousNoPay(drOwner);
                    }

                    // Adds the four string columns (type string, default empty) to the Customer
                    // table. The matching binary columns are then passed to
                    // ConvertBinaryToStringData.
                    CustomerControlPanel.AddStandardColumns(dsOwner.Tables["Customer"], new string[] { "BusinessTaxNoString", "PersonSSNString", "PersonDLNoString", "DraftAccountNoString" }, typeof(string), string.Empty);
                    CustomerControlPanel.ConvertBinaryToStringData(dsOwner.Tables["Customer"], new string[] { "BusinessTaxNo", "PersonSSN", "PersonDLNo", "DraftAccountNo" });

                    if (dsOwner.Tables["Customer"].Rows.Count > 0)
                    {
                        // WillPrenotify and IncludeCreditBalCust are set to false when DBNull, so
                        // the controls later bound to them get a bool value.
                        if (dsOwner.Tables["Customer"].Rows[0]["WillPrenotify"] == System.DBNull.Value)
                        {
                            dsOwner.Tables["Customer"].Rows[0]["WillPrenotify"] = false;
                        }

                        if (dsOwner.Tables["Customer"].Rows[0]["IncludeCreditBalCust"] == System.DBNull.Value)
                        {
                            dsOwner.Tables["Customer"].Rows[0]["IncludeCreditBalCust"] = false;
                        }

                        // The auto payment tab is highlighted only when a pay method is set. A
                        // DBNull or zero PayMethodID gives the normal look.
                        if (dsOwner.Tables["Customer"].Rows[0]["PayMethodID"] != DBNull.Value && Convert.ToInt16(dsOwner.Tables["Customer"].Rows[0]["PayMethodID"]) > 0)
                        {
                            tpgOwnerAutoPayment.Highlight = NORDABEX.UMS.Skins.HighlightType.High;
                        }
                        else
                        {
                            tpgOwnerAutoPayment.Highlight = NORDABEX.UMS.Skins.HighlightType.Normal;
                        }
                        tpgOwnerAutoPayment.Refresh();
                        tpgOwnerAutoPayment.Text = tpgOwnerAutoPayment.Text;

                        // OwnerMode 2 marks an owner loaded from the server and 1 marks a new one.
                        // The default-value block further down checks for mode 1.
                        OwnerMode = 2;
                        ltgOnrAccountNo.IsMandatory = true;
                        // OwnerID and OwnerNumber are taken from the returned row, so later code
                        // uses the server's values rather than the ones used for the query.
                        OwnerID = Convert.ToInt32(dsOwner.Tables["Customer"].Rows[0]["CustomerID"]);
                        OwnerNumber = Convert.ToString(dsOwner.Tables["Customer"].Rows[0]["AccountNo"]);
                        if (OwnerID > 0)
                        {
                            CustomerControlPanel.tpgOwner.Mode = FormMode.View;
                            tpgOwnerAddress.Mode = FormMode.View;
                            tpgOwnerAutoPayment.Mode = FormMode.View;
                        }
                    } 
                    else
                    {
                        //if Owner Doesnt Exist 
                        OwnerMode = 1;
                        // No owner row came back, so all three owner tabs switch to New and a
                        // blank row is built.
                        CustomerControlPanel.tpgOwner.Mode = FormMode.New;
                        tpgOwnerAddress.Mode = FormMode.New;
                        tpgOwnerAutoPayment.Mode = FormMode.New;
                        // The account number is required only when the company does not
                        // auto-generate account numbers.
                        ltgOnrAccountNo.IsMandatory = NORDABEXInit.AutoGenerateAccountNo ? false : true;
                        OwnerID = 0;

                        // The new row takes the typed account number and the defaults from
                        // SetDefaultValues before it is added. The table was empty, so after the
                        // Add it is Rows[0], which the next line stamps with the company.
                        DataRow drNewOwner = dsOwner.Tables["Customer"].NewRow();
                        drNewOwner["AccountNo"] = ltgOnrAccountNo.TextBoxText;

                        intOnrPayMethodID = 0;
                        ClearAllControls();   //clear all owner form controls
                        CustomerControlPanel.SetDefaultValues(drNewOwner);
                        dsOwner.Tables["Customer"].Rows.Add(drNewOwner);
                        dsOwner.Tables["Customer"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                        CustomerControlPanel.tpgOwner.EnableControl(true);
                        // The geo code button needs both an enabled geo code box and a licence for
                        // the tax interface.
                        imgOnrGeoCode.Enabled = ltgOnrGeoCode.Enabled && NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
                        chkOnrIsPublic.EnableControl(NORDABEXInit.IsAdmin);

                        //CONTROL PANEL : TAB OWNER  
                        //NEW BUTTON
                        if (AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) >= 3) // Add
                        {
                            if (AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) == 3 && CustomerControlPanel.tpgOwner.Mode == FormMode.View)
                            {
                                if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) < 3 ||
                                    (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))//Can’t get New btn enable
                                {
                                    btnOwnerAdd.EnableControl(false);
                                }
                                else
                                    btnOwnerAdd.EnableControl(true);
                            }
                            else if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) >= 3)
                            {
                                if ((AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))//Can’t get New btn enable
                                {
                                    btnOwnerAdd.EnableControl(false);
                                }
                                else
                                    btnOwnerAdd.EnableControl(true);
                            }
                            else
                            {
                                btnOwnerAdd.EnableControl(false);
                            }
                        }
                        else
                        {
                            btnOwnerAdd.EnableControl(false);
                        }

                        //SEARCH BUTTON
                        if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) >= 3) // Add
                        {
                            if ((AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))
                            {
                                btnOwnerSearch.EnableControl(false);
                            }
                            else
                                btnOwnerSearch.EnableControl(true);
                        }
                        else
                        {
                            btnOwnerSearch.EnableControl(false);
                        }

                        //Customer Code Tab
                        tpgOwnerCodes.EnableControl(OwnerID > 0 ? true : false);

                        lcgOnrPersonSfx.CausesValidation = true;
                        grdOwnerUDC.EnableControl(false);
                    }
                }

                // When the Customer row has a usable PayMethodID, it is read into
                // intOnrPayMethodID again further down.
                intOnrPayMethodID = 0;
                // A DBNull date of birth is replaced with the DateTime built on the next line
                // before the table is bound.
                if (dsOwner.Tables["Customer"].Rows[0]["PersonDOB"] == System.DBNull.Value)
                {
                    dsOwner.Tables["Customer"].Rows[0]["PersonDOB"] = new DateTime(1900, 1, 1);
                }


                // The table prefix is set before SetControlBindings is called with the Customer
                // table.
                dsOwner.Tables["Customer"].Prefix = "Onr";
                SetControlBindings(dsOwner, "Customer", true);

                // The address fields are bound one by one by column name to the address text
                // boxes, combos and geo code box.
                DataBindingManager.SetDataBindings(dsOwner, "CustomerAdrs2", txtOnrCustomerAdrs2);
                DataBindingManager.SetDataBindings(dsOwner, "CustomerAdrs3", txtOnrCustomerAdrs3);
                DataBindingManager.SetDataBindings(dsOwner, "CustomerAdrs4", txtOnrCustomerAdrs4);
                DataBindingManager.SetDataBindings(dsOwner, "ZIPCode", ltgOnrZIPCode);
                DataBindingManager.SetDataBindings(dsOwner, "CountryID", lcgOnrCountryID);
                DataBindingManager.SetDataBindings(dsOwner, "CountyID", lcgOnrCountyID);
                DataBindingManager.SetDataBindings(dsOwner, "CustomerCity", ltgOnrCustomerCity);
                DataBindingManager.SetDataBindings(dsOwner, "StateID", lcgOnrStateID);
                DataBindingManager.SetDataBindings(dsOwner, "CareOf", ltgOnrCareOf);
                DataBindingManager.SetDataBindings(dsOwner, "GeoCode", ltgOnrGeoCode);
                // The personal info sub-tab takes the mode just set on the owner tab, View or New.
                tpgOwnerPersonalInfo.Mode = CustomerControlPanel.tpgOwner.Mode;

                grdOnrCustomerDocuments.DataSource = dsOwner.Tables["CustomerDocument"];

                //SET SOME DEFAULT VALUES
                if (OwnerMode == 1)
                {
                    // A new owner gets company defaults and address type 2. The combo's display
                    // text is kept in strPrevOnrAddressType as the starting previous type.
                    SetCompanyDefaultValuesForOwner();
                    lcgOnrAdrsTypeID.ComboBoxSelectedValue = 2;//Physical Adrs
                    strPrevOnrAddressType = lcgOnrAdrsTypeID.NordabexCombo.Text;
                }


                // Phone numbers can be edited only for an owner with a saved ID. Otherwise the
                // grid and its add, edit and delete buttons are all switched off.
                if (OwnerID > 0)
                {
                    tbgOwnerPhone.EnableControl(true);
                }
                else
                {
                    tbgOwnerPhone.EnableControl(false);

                    tbgOwnerPhone.AddBtnEnabled = false;
                    tbgOwnerPhone.DeleteBtnEnabled = false;
                    tbgOwnerPhone.EditBtnEnabled = false;
                }

                //POPULATE REVIEW AND CREDIT
                PopulateReviewCredit();

                /************FOR PAYMENTMETHOD AND DRAFTTYPE COMBOBOX**********************/
                PaymentMethod paymethod = null;

                // The pay method is fetched only for a positive ID. DBNull or zero leaves
                // paymethod null, so neither branch below runs.
                if (dsOwner.Tables["Customer"].Rows[0]["PayMethodID"] != DBNull.Value)
                {
                    intOnrPayMethodID = Convert.ToInt32(dsOwner.Tables["Customer"].Rows[0]["PayMethodID"]);
                    if (intOnrPayMethodID > 0)
                    {
                        paymethod = RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(r => r.GetPayMethod(intOnrPayMethodID));
                    }
                }

                // For a credit pay method only the pay method combo is set. For EFT the draft type
                // and bank combos are filled from the row instead.
                if (paymethod != null && paymethod.CorePayMethod == CorePayMethod.Credit)
                {
                    lcgOnrPayMethodID.ComboBoxSelectedValue = intOnrPayMethodID;
                }
                else if (paymethod != null && paymethod.CorePayMethod == CorePayMethod.EFT)
                {
                    lcgOnrDraftTypeID.ComboBoxSelectedValue = Convert.ToInt32(dsOwner.Tables["Customer"].Rows[0]["DraftTypeID"]);
                    lcgOnrBankID.ComboBoxSelectedValue = Convert.ToInt32(dsOwner.Tables["Customer"].Rows[0]["BankID"]);

                    // The flag is raised only for a saved customer whose draft type, bank and
                    // draft account text all equal the owner's. For example, draft type 1, bank 5
                    // and the same account text on both give true; any one difference leaves it
                    // false.
                    if (CustomerID > 0 &&
                      Convert.ToInt16(lcgOnrDraftTypeID.ComboBoxSelectedValue) == Convert.ToInt16(CustomerControlPanel.CustomerControl.lcgDraftTypeID.ComboBoxSelectedValue)
                      && Convert.ToInt32(lcgOnrBankID.ComboBoxSelectedValue) == Convert.ToInt32(CustomerControlPanel.CustomerControl.lcgBankID.ComboBoxSelectedValue)
                      && CustomerControlPanel.CustomerControl.ltgDraftAccountNoString.ControlGroup.TextBoxText == lcgOnrDraftAccountNoString.NonConcealedText)
                    {
                        blnIsOwnerDraftInfoSame = true;
                    }
                }


                // TAB OWNER : CUSTOMER PHONE GRID
                CustomerControlPanel.AddStandardColumns(dsOwner.Tables["CustomerPhone"], new string[] { "Mode" }, typeof(Int32), "0");
                BindPhoneNumbers(dsOwner.Tables["CustomerPhone"]);

                //CONTROL PANEL : TAB OWNER SUB-TAB CODES
                grdOwnerUDC.DataSource = dsOwner.Tables["CustomerUDC"];
                // The Codes tab highlight follows UDCTabHighlight's result for the code grid. Text
                // is reassigned and the tab refreshed after the highlight changes.
                if (UDCTabHighlight(grdOwnerUDC))
                {
                    tpgOwnerCodes.Highlight = NORDABEX.UMS.Skins.HighlightType.High;
                }
                else
                {
                    tpgOwnerCodes.Highlight = NORDABEX.UMS.Skins.HighlightType.Normal;

                }
                tpgOwnerCodes.Text = tpgOwnerCodes.Text;
                tpgOwnerCodes.Refresh();

                //CONTROL PANEL : TAB OWNER SUB-TAB NOTES
                if (dsOwner.Tables.Contains("AccountNotes"))
                {
                    // Only notes with NoteID 0 are reformatted. Each one is split on colons, and
                    // the part after the first colon is read as a currency amount in the current
                    // culture and written back with the "c" format. For example, "Balance: 12.5"
                    // becomes "Balance: $12.50" under en-US. Any text after a second colon is
                    // dropped.
                    DataRow[] drCustNotes = dsOwner.Tables["AccountNotes"].Select("NoteID = 0");
                    for (int i = 0; i < drCustNotes.Length; i++)
                    {
                        string[] notesSplit = drCustNotes[i]["Notes"].ToString().Split(new string[] { ":" }, StringSplitOptions.None);
                        decimal d = decimal.Parse(notesSplit[1].Trim(), System.Globalization.NumberStyles.Currency, CultureInfo.CurrentCulture);
                        string formattedNotes = d.ToString("c");
                        drCustNotes[i]["Notes"] = notesSplit[0] + ": " + formattedNotes;
                    }
                    grdOwnerAccNotes.DataSource = dsOwner.Tables["AccountNotes"];
                }

                // Cleared after the controls have been bound and filled by this method.
                blnOwnerAccountNumberTextChanged = false;
                // When the owner is the current customer itself, the owner tab, phone grid, geo
                // code button and auto payment tab are disabled, and validation of the suffix
                // combo is turned off.
                if (OwnerID == CustomerID && CustomerID > 0)
                {
                    //DISABLE OWNER CONTROLS ON OWNERInfoControl.....................
                    CustomerControlPanel.tpgOwner.EnableControl(false);
                    lcgOnrPersonSfx.CausesValidation = false;
                    tbgOwnerPhone.EnableControl(false);
                    tbgOwnerPhone.AddBtnEnabled = false;
                    tbgOwnerPhone.DeleteBtnEnabled = false;
                    tbgOwnerPhone.EditBtnEnabled = false;
                    imgOnrGeoCode.Enabled = false;

                    //TAB OWNER : NEW BUTTON
                    if (AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) >= 3) // Add
                    {
                        if (AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) == 3 && CustomerControlPanel.tpgOwner.Mode == FormMode.View)
                        {
                            if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) < 3 ||
                                (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))//Can’t get New btn enable
                            {
                                btnOwnerAdd.EnableControl(false);
                            }
                            else
                                btnOwnerAdd.EnableControl(true);
                        }
                        else if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) >= 3)
                        {
                            if ((AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))//Can’t get New btn enable
                            {
                                btnOwnerAdd.EnableControl(false);
                            }
                            else
                                btnOwnerAdd.EnableControl(true);
                        }
                        else
                        {
                            btnOwnerAdd.EnableControl(false);
                        }
                    }
                    else
                    {
                        btnOwnerAdd.EnableControl(false);
                    }

                    //TAB OWNER : SEARCH BUTTON
                    if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) >= 3) // Add
                    {
                        if ((AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))
                        {
                            ltgOnrAccountNo.EnableControl(false);
                            btnOwnerSearch.EnableControl(false);
                        }
                        else
                        {
                            ltgOnrAccountNo.EnableControl(true);
                            btnOwnerSearch.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgOnrAccountNo.EnableControl(false);
                        btnOwnerSearch.EnableControl(false);
                    }

                    tpgOwnerAutoPayment.EnableControl(false);
                    grdOwnerUDC.Refresh();
                }
                else
                {
                    //ENABLE OWNER CONTROLS ON OWNERInfoControl.....................

                    lcgOnrPersonSfx.CausesValidation = lcgOnrPersonSfx.ComboBoxEnabled;

                    // Info permission at Add level (3) or above enables the owner tab, and it is
                    // also needed for the geo code button.
                    bool Prmissions = AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) >= 3;
                    CustomerControlPanel.tpgOwner.EnableControl(Prmissions);

                    //CONTROL PANEL : TAB OWNER  
                    //GEOCODE BUTTON
                    imgOnrGeoCode.Enabled = ltgOnrGeoCode.Enabled && Prmissions && NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);

                    //NEW BUTTON
                    if (AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) >= 3) // Add
                    {
                        if (AccessManager.GetPermission((int)SystemRightsCode.CustomerInfoTab) == 3 && CustomerControlPanel.tpgOwner.Mode == FormMode.View)
                        {
                            if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) < 3 ||
                                (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))//Can’t get New btn enable
                            {
                                btnOwnerAdd.EnableControl(false);
                            }
                            else
                                btnOwnerAdd.EnableControl(true);
                        }
                        else if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) >= 3)
                        {
                            if ((AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))//Can’t get New btn enable
                            {
                                btnOwnerAdd.EnableControl(false);
                            }
                            else
                                btnOwnerAdd.EnableControl(true);
                        }
                        else
                        {
                            btnOwnerAdd.EnableControl(false);
                        }
                    }
                    else
                    {
                        btnOwnerAdd.EnableControl(false);
                    }

                    // Same Search and account number rules as in the customer-is-owner branch.
                    if (AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) >= 3) // Add
                    {
                        if ((AccessManager.GetPermission((int)SystemRightsCode.CustomerLocationsTab) == 3 && CustomerControlPanel.tpgLocation.Mode == FormMode.View))
                        {
                            ltgOnrAccountNo.EnableControl(false);
                            btnOwnerSearch.EnableControl(false);
                        }
                        else
                        {
                            ltgOnrAccountNo.EnableControl(true);
                            btnOwnerSearch.EnableControl(true);
                        }
                    }
                    else
                    {
                        ltgOnrAccountNo.EnableControl(false);
                        btnOwnerSearch.EnableControl(false);
                    }

                    //Customer Code Tab
                    tpgOwnerCodes.EnableControl(OwnerID > 0 ? true : false);
                }
            }
            finally
            {
                // Runs whether loading succeeded or threw.
                SetOwnerPaymentTokenButtonText();
            }

        }

        /// <summary>
        /// Returns true when saving may go on and false when the user cancels or an error is shown.
        /// It also sets blnChangeAllOnrDraftInfo from the user's answer. Non-EFT pay methods, and a
        /// selected pay method of 0, skip all checks and return true.
        /// </summary>
        internal bool OwnerDraftCheck()
        {
            int intDraftTypeID;
            // Cleared first, so the flag stays false unless the user answers Yes to the change
            // options prompt below.
            blnChangeAllOnrDraftInfo = false;

            //** This check prevents accidentally changing something that isn't wanted...
            int intBankID = 0;
            string strBankAccountNo = string.Empty;

            try
            {
                // The pay method is taken from the combo's current selection, not from dsOwner, so
                // unsaved changes are checked.
                int SelectedPayMethodID = Convert.ToInt32(lcgOnrPayMethodID.ComboBoxSelectedValue);
                PaymentMethod selectedPaymethod = SelectedPayMethodID > 0 ? RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(r => r.GetPayMethod(SelectedPayMethodID)) : null;

                if (selectedPaymethod != null && selectedPaymethod.CorePayMethod == CorePayMethod.EFT)
                {
                    intBankID = (int)lcgOnrBankID.ComboBoxSelectedValue;
                    // The draft type comes from the Customer row, while the bank comes from the
                    // combo.
                    intDraftTypeID = Convert.ToInt16(dsOwner.Tables["Customer"].Rows[0]["DraftTypeID"]);
                    // The account number is encrypted and Base64 encoded only when a bank is
                    // chosen. With bank 0 an empty string is sent.
                    if (intBankID > 0)
                    {
                        byte[] encrypted = objTripleEncrypt.Encrypt(lcgOnrDraftAccountNoString.NonConcealedText.Trim());
                        strBankAccountNo = Convert.ToBase64String(encrypted);
                    }
                    //   return null or a table with one row
                    System.Data.DataTable lDT = RemoteObjects.Invoke<ICustomerUtils, DataTable>(r => r.CustomerDraftCheck(OwnerID, intBankID, strBankAccountNo, intDraftTypeID));
                    // A null or empty result means nothing to confirm, and the save may proceed.
                    if (lDT == null || lDT.Rows.Count == 0)
                    {
                        return true;
                    }
                    bool lblnIsMultiple = ((bool)(lDT.Rows[0]["IsMultipleCustomer"]));
                    bool lblnIsDraftChanged = ((bool)(lDT.Rows[0]["IsDraftChanged"]));
                    bool lblnIsNewDraftMultiple = ((bool)(lDT.Rows[0]["IsNewDraftMultiple"]));

                    // The draft is shared and has changed: the user chooses whether to change it
                    // everywhere. Either answer lets the save continue.
                    if ((lblnIsMultiple && lblnIsDraftChanged))
                    {
                        DialogResult ldrOwnerDraftChanged = MessageBox.Show(this,
                                            ResourceHolder.GetMessage(((int)(Messages.OwnerDraftChangeOptions)).ToString()),
                                            this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                            MessageBoxDefaultButton.Button1);
                        if (ldrOwnerDraftChanged == DialogResult.Yes)
                        {
                            blnChangeAllOnrDraftInfo = true;
                        }

                        else if (ldrOwnerDraftChanged == DialogResult.No)
                        {
                            blnChangeAllOnrDraftInfo = false;
                        }

                    }
                    else if (lblnIsMultiple)
                    {
                        DialogResult ldrOwnerDraftChanged = MessageBox.Show(this,
                                          ResourceHolder.GetMessage(((int)(Messages.OwnerDraftUsed)).ToString()),
                                          this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                          MessageBoxDefaultButton.Button1);
                        if (ldrOwnerDraftChanged == DialogResult.No)
                        {
                            //**  Here they don't want to assign a person has a draft to multiple customers
                            //**  add an error message to the bank and the draft account number
                            string strShort = ResourceHolder.GetMessage(((int)(Messages.OwnerDraftCanceled)).ToString());
                            CustomerControlPanel.SetError(lcgOnrBankID, strShort);
                            CustomerControlPanel.SetError(lcgOnrDraftAccountNoString, strShort);
                            return false;
                        }
                    }
                    // Checked separately from the two cases above, so a user can be asked twice.
                    // No again marks both fields and returns false.
                    if (lblnIsNewDraftMultiple)
                    {
                        DialogResult ldrOwnerDraftChanged = MessageBox.Show(this,
                                         ResourceHolder.GetMessage(((int)(Messages.OwnerDraftUsed)).ToString()),
                                         this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                         MessageBoxDefaultButton.Button1);
                        if (ldrOwnerDraftChanged == DialogResult.No)
                        {
                            //**  Here they don't want to assign a person has a draft to multiple customers
                            //**  add an error message to the bank and the draft account number
                            string strShort = ResourceHolder.GetMessage(((int)(Messages.OwnerDraftCanceled)).ToString());
                            CustomerControlPanel.SetError(lcgOnrBankID, strShort);
                            CustomerControlPanel.SetError(lcgOnrDraftAccountNoString, strShort);
                            return false;
                        }
                    }
                }
            }
            catch (Exception lex)
            {
                MessageBox.Show(this, CustomMessage.Get(lex, Utils.Enumerations.ErrorType.Validation), this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds the AccountNotes table style only if the grid lacks one with that mapping name, so
        /// repeated calls do not add duplicates. The style has no row headers and one Notes column
        /// 347 pixels wide.
        /// </summary>
        internal void ApplyOwnerAccountNotesGridStyle()
        {
            if (!grdOwnerAccNotes.TableStyles.Contains("AccountNotes"))
            {
                DataGridTableStyle lDataGridTableStyle = new DataGridTableStyle();
                lDataGridTableStyle.RowHeadersVisible = false;
                lDataGridTableStyle.MappingName = "AccountNotes";
                DataGridColumnStyle col;
                col = new DataGridStringColumn();
                col.MappingName = "Notes";
                col.Width = 347;
                lDataGridTableStyle.GridColumnStyles.Add(col);
                grdOwnerAccNotes.BuildDataSourceFromGridStyle(lDataGridTableStyle);
            }
        }
    }
}
