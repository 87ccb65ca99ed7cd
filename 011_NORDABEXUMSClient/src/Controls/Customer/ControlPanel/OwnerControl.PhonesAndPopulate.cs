/*
 * Manages the owner side of the customer control panel: the owner's phone list, the state
 * drop-downs, the credit review panel, permission-driven enabling of the owner tabs, and the
 * populate and clear steps. PopulateCustomerPhone reloads the "CustomerPhone" table in dsOwner
 * from the remote ICustomer service, and BindPhoneNumbers then builds display strings for it,
 * binds it to lstOwnerPhoneNos and sets the phone toolbar buttons. AddPhone and EditPhone pass
 * that same table to a modal SetupCustomerPhoneNo dialog. DeletePhone deletes on the server and
 * blanks the row in place. HideDataForPrivateCustomer applies the access rules and calls
 * PopulateReviewCredit, so these two together decide what the user can see or change.
 */
#region Using Directives

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CommonControls;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.CreditReview;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

#endregion Using Directives

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        #region Private Function

        /// <summary>
        /// Rebinding replaces each combo's data source, which drops the selection, so each selected
        /// value is read first and written back after Bind.
        /// </summary>
        private void RebindStateDropDownControls()
        {
            // Convert.ToInt32 turns a null selection into 0, so an empty combo gets 0 written
            // back.
            int OnrSelectedValue = Convert.ToInt32(this.lcgOnrStateID.ComboBoxSelectedValue);
            this.lcgOnrStateID.Bind(this.dtbOnrState, "StateAbv", "StateID", "StateName");
            this.lcgOnrStateID.ComboBoxSelectedValue = OnrSelectedValue;

            int PersonDLSelectedValue = Convert.ToInt32(this.lcgOnrPersonDLStateID.ComboBoxSelectedValue);
            // The driver's licence combo is bound with a name display column and an ID value
            // column only, while the owner state combo also gets the abbreviation.
            this.lcgOnrPersonDLStateID.Bind(this.dtbOwnrDlState, "StateName", "StateID");
            this.lcgOnrPersonDLStateID.ComboBoxSelectedValue = PersonDLSelectedValue;
        }

        /// <summary>
        /// Builds a DisplayFormat string for each row, binds the sorted view to the list, and
        /// enables the phone toolbar buttons from the phone form permission, the owner tab mode and
        /// whether any blank slot is left.
        /// </summary>
        private void BindPhoneNumbers(DataTable phoneNumbers)
        {
            StringBuilder strPhone = new StringBuilder();
            foreach (DataRow drPhone in phoneNumbers.Rows)
            {
                // Formats only rows that are saved (they have a CustomerPhoneID) or new rows with
                // a non-empty area code; other rows keep their existing DisplayFormat.
                if (drPhone["CustomerPhoneID"] != DBNull.Value
                    || ((Convert.ToUInt16(drPhone["Mode"]) == (ushort)Utils.DataMode.New)
                       && drPhone["AreaCode"] != DBNull.Value
                       && Convert.ToString(drPhone["AreaCode"]).Length > 0))
                {
                    // Example: type "Home", area code "111", number "2223333", extension "4" gives
                    // "Home - 111 - 2223333 ext. 4"; with no area code it gives "Home - 2223333".
                    strPhone.Append(Convert.ToString(drPhone["PhoneType"]));
                    if (drPhone["AreaCode"] != DBNull.Value
                       && Convert.ToString(drPhone["AreaCode"]).Length > 0)
                    {
                        strPhone.Append(" - " + Convert.ToString(drPhone["AreaCode"]));
                    }
                    strPhone.Append(" - " + Convert.ToString(drPhone["PhoneNo"]));
                    // Convert.ToString returns an empty string for DBNull, so a null extension
                    // adds no " ext." suffix.
                    if (Convert.ToString(drPhone["Extention"]).Length > 0)
                    {
                        strPhone.Append(" ext. " + Convert.ToString(drPhone["Extention"]));
                    }
                    drPhone["DisplayFormat"] = strPhone.ToString();
                    // Empties the builder so the next row's text does not start with this row's
                    // text.
                    strPhone.Remove(0, strPhone.Length);
                }
            }
            // Primary numbers are listed first, then the rest by phone number in descending order.
            phoneNumbers.DefaultView.Sort = "IsPrimary DESC ,PhoneNo DESC";

            // The members are set before DataSource so the list binds with the right value and
            // display columns in one step.
            this.lstOwnerPhoneNos.ValueMember = "CustomerPhoneID";
            this.lstOwnerPhoneNos.DisplayMember = "DisplayFormat";
            this.lstOwnerPhoneNos.DataSource = phoneNumbers.DefaultView;

            // Setting SelectedIndex raises the list's selection handler, which updates the
            // buttons; with no items there is nothing to edit or delete.
            if (this.lstOwnerPhoneNos.Items.Count > 0)
            {
                this.lstOwnerPhoneNos.SelectedIndex = 0;
            }
            else
            {
                tbgOwnerPhone.EditBtnEnabled = false;
                tbgOwnerPhone.DeleteBtnEnabled = false;
            }
            // Rows with a phone number; the count is compared with the table's row count at the
            // end of the method.
            DataRow[] drPhones = phoneNumbers.Select("PhoneNo IS NOT NULL");
            // None blocks adding; View allows adding only while the owner tab is in Add mode; Edit
            // and Modify allow it. If the permission is View and the mode is neither Add nor Edit,
            // no branch runs and the Add button keeps its state.
            if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.None)
            {
                tbgOwnerPhone.AddBtnEnabled = false;
            }
            else if (CustomerControlPanel.tpgOwner.Mode == FWK.UI.FormMode.Add &&
                    FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.View)
            {
                tbgOwnerPhone.AddBtnEnabled = true;
                // Runs the selection handler directly so the edit and delete buttons match the
                // current selection.
                lstPhoneNos_SelectedIndexChanged(this.lstOwnerPhoneNos, EventArgs.Empty);
            }
            else if (CustomerControlPanel.tpgOwner.Mode == FWK.UI.FormMode.Edit
                && FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.View)
            {
                tbgOwnerPhone.AddBtnEnabled = false;
                lstPhoneNos_SelectedIndexChanged(this.lstOwnerPhoneNos, EventArgs.Empty);
            }
            else if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.Edit)
            {
                tbgOwnerPhone.AddBtnEnabled = true;
                lstPhoneNos_SelectedIndexChanged(this.lstOwnerPhoneNos, EventArgs.Empty);
            }
            else if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.Modify)
            {
                tbgOwnerPhone.AddBtnEnabled = true;
                lstPhoneNos_SelectedIndexChanged(this.lstOwnerPhoneNos, EventArgs.Empty);
            }
            // When every row already holds a number, no blank phone-type slot is left, so Add is
            // turned off whatever the permission. Example: 3 rows all filled gives 3 == 3. An
            // empty table also gives 0 == 0.
            if (drPhones.Length == phoneNumbers.Rows.Count)
            {
                tbgOwnerPhone.AddBtnEnabled = false;
            }
        }

        /// <summary>
        /// Replaces the phone table with a fresh copy for OwnerID. Tables.Remove by name throws if
        /// no "CustomerPhone" table is present, so the table must already exist.
        /// </summary>
        private void PopulateCustomerPhone()
        {
            dsOwner.Tables.Remove("CustomerPhone");
            DataTable dtbCustomerPhone = RemoteObjects.Invoke<ICustomer, DataTable>(r => r.ListCustomerPhoneWithType(OwnerID));
            // The returned table is renamed so that lookups by "CustomerPhone" elsewhere in the
            // control find it.
            dtbCustomerPhone.TableName = "CustomerPhone";
            // Adds the empty DisplayFormat column that BindPhoneNumbers fills and the list
            // displays.
            CustomerControlPanel.AddStandardColumns(dtbCustomerPhone, new string[] { "DisplayFormat" }, typeof(string), string.Empty);
            dsOwner.Tables.Add(dtbCustomerPhone);
        }

        /// <summary>
        /// Asks the server whether the first row of the selected item's phone type exists as a
        /// CustomerPhone record. Returns true without calling the server when neither ID is
        /// positive or no row matches. A list item must be selected, or the cast fails.
        /// </summary>
        private bool IsPhoneRecordExists()
        {
            bool boolRetVal = true;

            if ((CustomerID > 0) || (OwnerID > 0))
            {
                DataRow[] dr = dsOwner.Tables["CustomerPhone"].Select("PhoneTypeID = " + Convert.ToUInt16(((DataRowView)lstOwnerPhoneNos.SelectedItem)["PhoneTypeID"]));

                // Clone copies the schema only, so the XML carries just the one copied row.
                DataTable dtbEditPhone = dsOwner.Tables["CustomerPhone"].Clone();
                if (dr.Length != 0)
                {
                    // The values are copied through ItemArray because a DataRow can belong to only
                    // one table.
                    var InsertValues = dr[0].ItemArray;

                    dtbEditPhone.Rows.Add(InsertValues);
                    DataSet dsEditPhone = new DataSet();
                    dsEditPhone.Tables.Add(dtbEditPhone);

                    boolRetVal = RemoteObjects.Invoke<ICommonUtils, bool>(r => r.IsRecordExist("CustomerPhone", "CustomerPhoneID", dsEditPhone.GetXml()));
                }
            }

            return boolRetVal;
        }

        /// <summary>
        /// Opens the phone dialog in Add mode for the owner and returns true only when it closes
        /// with OK.
        /// </summary>
        private bool AddPhone()
        {
            // Add New Customer Phone No.
            bool booRecordAdded = false;

            using (SetupCustomerPhoneNo frmCustomerPhone = new SetupCustomerPhoneNo())
            {
                frmCustomerPhone.FormMode = (int)FWK.UI.FormMode.Add;
                frmCustomerPhone.FormParent = this.FindFormEx() as NordabexBaseForm;
                frmCustomerPhone.ButtonMode = 2;
                frmCustomerPhone.StartPosition = FormStartPosition.CenterParent;
                frmCustomerPhone.FormID = (int)Utils.Forms.CustomerOwnerPhone;
                // The owner's ID is passed as the dialog's customer ID, so the new phone is
                // recorded against the owner.
                frmCustomerPhone.CustomerID = OwnerID;
                // The dialog gets dsOwner's phone table itself, not a copy made here.
                frmCustomerPhone.CustPhone = dsOwner.Tables["CustomerPhone"];
                if (frmCustomerPhone.ShowDialog(this) == DialogResult.OK)
                {
                    booRecordAdded = true;
                }
                else
                {
                    booRecordAdded = false;
                }
            }

            return booRecordAdded;
        }

        /// <summary>
        /// Opens the phone dialog in Edit mode for the selected phone type. Returns true on OK, and
        /// also when the dialog is closed another way but reports that a refresh is needed.
        /// </summary>
        private bool EditPhone()
        {
            bool boolEditPhone = false;

            using (SetupCustomerPhoneNo frmCusPhone = new SetupCustomerPhoneNo())
            {
                frmCusPhone.FormMode = (int)FWK.UI.FormMode.Edit;
                frmCusPhone.FormParent = this.FindFormEx() as NordabexBaseForm;
                frmCusPhone.ButtonMode = 3;
                frmCusPhone.StartPosition = FormStartPosition.CenterParent;

                // With OwnerMode 1 and only View permission on owner phones, the dialog gets
                // FormID 0; otherwise it gets the owner phone form's ID.
                if (OwnerMode == 1 && FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.View)
                {
                    frmCusPhone.FormID = 0;
                }
                else
                {
                    frmCusPhone.FormID = (int)Utils.Forms.CustomerOwnerPhone;
                }
                frmCusPhone.CustomerID = OwnerID;
                frmCusPhone.CustPhone = dsOwner.Tables["CustomerPhone"];
                // The phone type of the selected list item tells the dialog which row to edit, so
                // an item must be selected.
                frmCusPhone.PhoneType = Convert.ToUInt16(((DataRowView)lstOwnerPhoneNos.SelectedItem)["PhoneTypeID"]);

                if (frmCusPhone.ShowDialog(this) == DialogResult.OK)
                {
                    boolEditPhone = true;
                }
                else if (frmCusPhone.RefreshRequired)
                {
                    boolEditPhone = true;
                }
                else
                {
                    boolEditPhone = false;
                }
            }

            return boolEditPhone;
        }

        /// <summary>
        /// Calls the server delete only for a row with a positive CustomerPhoneID, then blanks the
        /// row rather than removing it. The phone-type slot stays in the list, and BindPhoneNumbers
        /// counts it as open because PhoneNo is null.
        /// </summary>
        private void DeletePhone(string accountType, NORDABEX.UMS.FWK.UI.ListBox.NordabexListBox lstBox)
        {
            DataRowView drvPhone = (DataRowView)lstBox.SelectedItem;
            if (!(drvPhone["CustomerPhoneID"] == DBNull.Value || Convert.ToInt32(drvPhone["CustomerPhoneID"]) <= 0))
            {
                RemoteObjects.Invoke<ICustomer>(r => r.DelCustomerPhone(GetXmlForPhone(drvPhone)));
            }

            // BeginEdit and EndEdit commit all the field changes to the row as a single edit.
            drvPhone.BeginEdit();
            drvPhone["AreaCode"] = DBNull.Value;
            drvPhone["PhoneNo"] = DBNull.Value;
            drvPhone["Extention"] = DBNull.Value;
            drvPhone["UserAltered"] = DBNull.Value;
            drvPhone["DateAltered"] = DBNull.Value;
            drvPhone["IsPrimary"] = false;
            drvPhone["DisplayFormat"] = string.Empty;
            // The row is set back to UnChange with no ID, so it reads as an empty, unsaved slot
            // and not as a pending change.
            drvPhone["Mode"] = (int)DataMode.UnChange;
            drvPhone["CustomerPhoneID"] = DBNull.Value;
            drvPhone.EndEdit();
        }

        /// <summary>
        /// Builds the delete request as DataSet XML holding one "CustomerPhone" row with only the
        /// phone ID and Version_No taken from the given row.
        /// </summary>
        private string GetXmlForPhone(DataRowView drvPhone)
        {
            DataSet dsDeleted = new DataSet();

            DataTable dtbDeleted = new DataTable("CustomerPhone");
            dtbDeleted.Columns.Add("CustomerPhoneID", typeof(Int32));
            dtbDeleted.Columns.Add("Version_No", typeof(byte[]));

            DataRow drDeleted = dtbDeleted.NewRow();
            drDeleted["CustomerPhoneID"] = drvPhone["CustomerPhoneID"];
            drDeleted["Version_No"] = drvPhone["Version_No"];
            dtbDeleted.Rows.Add(drDeleted);
            // Marks the added row as unchanged before the table is put into the DataSet and
            // serialised.
            dtbDeleted.AcceptChanges();
            dsDeleted.Tables.Add(dtbDeleted);

            string xmlData = dsDeleted.GetXml();
            return xmlData;
        }

        /// <summary>
        /// Fills the owner address controls with the company's default country, state, city and ZIP
        /// code, and clears the suffix text. It also writes the same defaults into every
        /// CustomerAddress row when that table exists, so the data matches the controls.
        /// </summary>
        internal void SetCompanyDefaultValuesForOwner()
        {
            this.lcgOnrCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
            this.lcgOnrStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
            this.ltgOnrCustomerCity.TextBoxText = NORDABEXInit.City;
            this.ltgOnrZIPCode.TextBoxText = NORDABEXInit.ZipCode;
            this.lcgOnrPersonSfx.NordabexCombo.Text = string.Empty;

            if (this.dsOwner.Tables.Contains("CustomerAddress"))
            {
                foreach (DataRow drAddress in this.dsOwner.Tables["CustomerAddress"].Rows)
                {
                    drAddress["CustomerCity"] = NORDABEXInit.City;
                    drAddress["CountryID"] = NORDABEXInit.CountryID;
                    drAddress["StateID"] = NORDABEXInit.StateID;
                    drAddress["ZIPCode"] = NORDABEXInit.ZipCode;
                }
            }
        }

        /// <summary>
        /// Any existing credit review control is removed first, so each call leaves at most one. A
        /// new control is added only when the licence, a configured provider, personal-info
        /// permission, a saved owner and a Primary customer type are all present, the provider
        /// supports CustomerDetails and it returns a control.
        /// </summary>
        internal void PopulateReviewCredit()
        {
            string controlName = "crcOnrReview";
            var customerId = OwnerID;
            // ComboBoxSelectedValue is an object, so Equals below compares boxed values and needs
            // a boxed int to match.
            var customerTypeId = this.lcgOnrCustomerTypeID.ComboBoxSelectedValue;

            _ownerPersonalInfoTabPanel.RemoveCreditReviewControl();

            CreditReviewProvider provider = FWK.UI.CompanyOptions.Instance.CreditReviewProvider;

            if (!NORDABEXInit.IsLicensed(NORDABEXInit.CreditReviewLicense) ||
                provider == CreditReviewProvider.None ||
                FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == 0 ||
                customerId == 0 ||
                customerTypeId == null ||
                !customerTypeId.Equals((int)Utils.Enumerations.CustomerType.Primary))//Only Display Primary Customers
            {
                return;
            }

            ICreditReviewClientProvider creditReviewProvider = CreditReviewClientManager.Instance.GetProvider(provider);
            if (creditReviewProvider == null || !creditReviewProvider.GetProviderCapabilities().HasCapability(CreditReviewProviderCapabilities.CustomerDetails))
            {
                return;
            }

            // The control comes from the provider for this company and owner; a null result leaves
            // the panel without a credit review control.
            var creditReviewControl = creditReviewProvider.LoadCustomerCreditReviewDetails(NORDABEXInit.CompanyID, customerId);

            if (creditReviewControl == null)
            {
                return;
            }

            creditReviewControl.Name = controlName;
            _ownerPersonalInfoTabPanel.AddCreditReviewControl(creditReviewControl);
        }

        /// <summary>
        /// Sets which owner tabs and controls are enabled from the personal-info and phone
        /// permissions, the owner tab mode, admin status, the public check box and whether an owner
        /// is loaded.
        /// </summary>
        internal void HideDataForPrivateCustomer()
        {
            if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == (int)FWK.UI.AccessPermission.None)
            {
                this.tpgOwnerPersonalInfo.EnableControl(false);
            }
            else if (CustomerControlPanel.tpgOwner.Mode == FWK.UI.FormMode.Add &&
                     FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == (int)FWK.UI.AccessPermission.View)
            {
                this.tpgOwnerPersonalInfo.EnableControl((OwnerID > 0));
            }
            else if (CustomerControlPanel.tpgOwner.Mode == FWK.UI.FormMode.Edit
                     && FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == (int)FWK.UI.AccessPermission.View)
            {
                this.tpgOwnerPersonalInfo.EnableControl(false);
            }
            else if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == (int)FWK.UI.AccessPermission.Edit)
            {
                this.tpgOwnerPersonalInfo.EnableControl((OwnerID > 0));
            }
            else if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == (int)FWK.UI.AccessPermission.Modify)
            {
                this.tpgOwnerPersonalInfo.EnableControl((OwnerID > 0));
            }
            PopulateReviewCredit();

            // Only administrators can change the public flag, and only once the owner has a
            // positive ID.
            chkOnrIsPublic.EnableControl(NORDABEXInit.IsAdmin && OwnerID > 0);

            // In Edit mode, a non-admin viewing a saved owner whose public box is unchecked gets
            // the address, geocode and personal info locked. The method then returns before the
            // phone list is refreshed.
            if (CustomerControlPanel.tpgOwner.Mode == FWK.UI.FormMode.Edit && !NORDABEXInit.IsAdmin && !chkOnrIsPublic.Checked && OwnerID > 0)
            {
                this.tpgOwnerAddress.EnableControl(false);
                this.imgOnrGeoCode.Enabled = false;
                this.tpgOwnerPersonalInfo.EnableControl(false);
                return;
            }
            // Address access needs a saved owner, at least View on owner phones and an owner
            // different from the customer. Example: OwnerID 5, CustomerID 5 disables the address
            // tab. The comparison relies on the permission values rising from None upward.
            bool boolOwnerAddaccess = (OwnerID > 0 && FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) >= (int)FWK.UI.AccessPermission.View && CustomerID != OwnerID);
            this.tpgOwnerAddress.EnableControl(boolOwnerAddaccess);
            // Geocoding also needs the tax interface licence.
            this.imgOnrGeoCode.Enabled = boolOwnerAddaccess && NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
            lstPhoneNos_SelectedIndexChanged(this.lstOwnerPhoneNos, EventArgs.Empty);
            // On this path this call decides the personal-info tab: it needs View in Add mode or
            // any higher permission, plus address access, and phone permission must not be exactly
            // View.
            this.tpgOwnerPersonalInfo.EnableControl((FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) == (int)FWK.UI.AccessPermission.View
                                                     && this.tpgOwnerPersonalInfo.Mode == FWK.UI.FormMode.Add
                    || FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPersonalInfo) > (int)FWK.UI.AccessPermission.View)
                 && boolOwnerAddaccess
                 && FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) != (int)FWK.UI.AccessPermission.View);
        }

        /// <summary>
        /// Resets the owner to a new record with its tabs in Add mode. Admins can use the public
        /// check box here even before an owner ID exists.
        /// </summary>
        internal void PreparePopulateCustomerInfo()
        {
            OwnerMode = (int)(Utils.DataMode.New);
            CustomerControlPanel.tpgOwner.Mode = FWK.UI.FormMode.Add;
            tpgOwnerAddress.Mode = FWK.UI.FormMode.Add;
            tpgOwnerAutoPayment.Mode = FWK.UI.FormMode.Add;
            chkOnrIsPublic.EnableControl(NORDABEXInit.IsAdmin);
        }

        /// <summary>
        /// Clears the four owner tab pages and detaches the phone list's data source, which empties
        /// the list.
        /// </summary>
        internal void ClearControlNoCustomerLocation()
        {
            CustomerControlPanel.ClearControlData(tpgOwnerAddress);
            CustomerControlPanel.ClearControlData(tpgOwnerAutoPayment);
            CustomerControlPanel.ClearControlData(tpgOwnerPersonalInfo);
            CustomerControlPanel.ClearControlData(tpgOwnerCodes);
            this.lstOwnerPhoneNos.DataSource = null;
        }

        /// <summary>
        /// Loads the owner named by the first CustomerLocation row, so that table must hold at
        /// least one row. It then shows the address tab and enables the Add, account number and
        /// search controls from the phone and location permissions.
        /// </summary>
        internal void PopulateOwnerCustomerInfo()
        {
            OwnerNumber = Convert.ToString(CustomerData.Tables["CustomerLocation"].Rows[0]["OwnerNo"]);
            PopulateOwnerInfo();

            this.tabOwner.SelectedTab = this.tpgOwnerAddress;
            if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) >= (int)FWK.UI.AccessPermission.View)
            {
                // With View on owner phones and the owner tab in Edit mode, Add depends on the
                // location permission alone. Example: location View with the location tab in Edit
                // gives disabled; location Edit gives enabled.
                if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerOwnerPhone) == (int)FWK.UI.AccessPermission.View
                    && CustomerControlPanel.tpgOwner.Mode == FWK.UI.FormMode.Edit)
                {
                    if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerLocation) < (int)FWK.UI.AccessPermission.View
                        || (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerLocation) == (int)FWK.UI.AccessPermission.View
                        && CustomerControlPanel.tpgLocation.Mode == FWK.UI.FormMode.Edit))
                    {
                        this.btnOwnerAdd.EnableControl(false);
                    }
                    else
                    {
                        this.btnOwnerAdd.EnableControl(true);
                    }
                }
                else if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerLocation) >= (int)FWK.UI.AccessPermission.View)
                {
                    if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerLocation) == (int)FWK.UI.AccessPermission.View
                            && CustomerControlPanel.tpgLocation.Mode == FWK.UI.FormMode.Edit)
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
            // Account number entry and owner search follow the location rule: disabled below View,
            // or at View while the location tab is in Edit.
            if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerLocation) >= (int)FWK.UI.AccessPermission.View)
            {
                if (FWK.UI.AccessManager.GetPermission((int)Utils.Forms.CustomerLocation) == (int)FWK.UI.AccessPermission.View
                    && CustomerControlPanel.tpgLocation.Mode == FWK.UI.FormMode.Edit)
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

            // Gives the auto-payment page the owner page's BindingContext, so its bound controls
            // share the same currency managers and positions.
            this.tpgOwnerAutoPayment.BindingContext = CustomerControlPanel.tpgOwner.BindingContext;
            this.tpgOwnerAutoPayment.Visible = true;
        }

        /// <summary>
        /// Empties dsOwner and resets the owner ID, payment method ID and controls.
        /// </summary>
        internal void ClearOwnerDuringPopulate()
        {
            // The flag is set only while dsOwner.Clear runs, so code triggered by the clear can
            // detect that it is happening during populate.
            IsClearingOwnerDuringPopulate = true;

            dsOwner.Clear();
            IsClearingOwnerDuringPopulate = false;

            OwnerID = 0;
            intOnrPayMethodID = 0;

            ClearAllControls();
        }
        #endregion Private Function
    }
}
