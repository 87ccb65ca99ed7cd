/*
 * Moves customer data between the shared CustomerData DataSet and this control's editors, and
 * prepares that data for saving. Phone rows are edited through a modal dialog, deleted on the
 * server and then blanked locally, checked for existence remotely, or reloaded from the server.
 * BindCustomerData1 and BindCustomerData2 push the loaded tables into combos, grids and tab
 * highlights. ValueSettings stamps the user, address modes and location fields onto the tables
 * before a save. The Set…Error methods return false and flag the offending control when a rule
 * fails. CustomerDraftCheck sets the blnChangeAllDraftInfo field and ValueSettings writes it into
 * the Customer row, so running the check first carries the user's answer into the row.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Location;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ListBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Skins;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using AddressType = NORDABEX.UMS.Client.Controls.Customer.ControlPanel.CustomerAddressType;
namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class CustomerControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// Opens the phone dialog in edit mode for the phone type selected in lstPhoneNos. Returns
        /// true when the dialog closed with OK, or when it was cancelled but reports
        /// RefreshRequired; otherwise it returns false. lstPhoneNos must have a selected item,
        /// because indexing a null DataRowView throws.
        /// </summary>
        bool EditPhone()
        {
            bool phoneEditRecordExists = false;

            using (SetupCustomerPhoneNo frmSetupCustomerPhoneNo = new SetupCustomerPhoneNo())
            {
                frmSetupCustomerPhoneNo.FormMode = (int)FormMode.Edit;
                frmSetupCustomerPhoneNo.FormParent = this.FindFormEx() as NordabexBaseForm;
                frmSetupCustomerPhoneNo.ButtonMode = NordabexButtonMode.OkCancel;
                frmSetupCustomerPhoneNo.StartPosition = FormStartPosition.CenterParent;

                // The permission level is only consulted when CustomerMode is 1; in every other
                // mode FormID is SetupCustomer.
                if (this.CustomerMode == 1)
                {
                    //Temporarily set FormID as 0 if permission is set as only modify to avoid validation by CanUpdate in NordabexBaseForm
                    if (AccessManager.GetPermission((int)UMSActivity.SetupCustomer) == 3)
                    {
                        frmSetupCustomerPhoneNo.FormID = 0;
                    }
                    else
                    {
                        frmSetupCustomerPhoneNo.FormID = (int)UMSActivity.SetupCustomer;
                    }
                }
                else
                {
                    frmSetupCustomerPhoneNo.FormID = (int)UMSActivity.SetupCustomer;
                }

                frmSetupCustomerPhoneNo.CustomerID = this.CustomerID;
                // The dialog gets the same CustomerPhone table object that CustomerData holds, not
                // a new table built here.
                frmSetupCustomerPhoneNo.CustPhone = CustomerData.Tables["CustomerPhone"];
                // Convert.ToUInt16 throws on DBNull, on a negative value and on any value above
                // 65535.
                frmSetupCustomerPhoneNo.PhoneType = Convert.ToUInt16(((DataRowView)this.lstPhoneNos.SelectedItem)["PhoneTypeID"]);

                if (frmSetupCustomerPhoneNo.ShowDialog(this) == DialogResult.OK)
                {
                    phoneEditRecordExists = true;
                }
                else
                {
                    ///
                    /// CR-12215-070609
                    /// edit the customer phone number. then it will return data based on the edited. data else return
                    /// based on the stored data.
                    if (frmSetupCustomerPhoneNo.RefreshRequired)
                    {
                        phoneEditRecordExists = true;
                    }
                    else
                    {
                        phoneEditRecordExists = false;
                    }
                }
            }

            return phoneEditRecordExists;
        }

        /// <summary>
        /// Deletes the phone shown as the selected item of lstBox. A row that has a saved id is
        /// deleted on the server first. The row is then blanked in place rather than removed, and
        /// PhoneTypeID is left untouched, so the table keeps an entry for that phone type.
        /// </summary>
        void DeletePhone(NordabexListBox lstBox)
        {
            DataRowView drvPhone = (DataRowView)lstBox.SelectedItem;

            // The DBNull test runs first so Convert.ToInt32 never sees DBNull. A null, zero or
            // negative id means the row was never saved, so only the local blanking happens.
            if (drvPhone["CustomerPhoneID"] != DBNull.Value && Convert.ToInt32(drvPhone["CustomerPhoneID"]) > 0)
            {
                RemoteObjects.Invoke<ICustomer>(delegate (ICustomer objCustomer)
                {
                    objCustomer.DelCustomerPhone(GetXmlForPhone(drvPhone));
                });
            }

            // BeginEdit and EndEdit group the nine field changes into one edit on the row.
            drvPhone.BeginEdit();

            drvPhone["AreaCode"] = DBNull.Value;
            drvPhone["PhoneNo"] = DBNull.Value;
            drvPhone["Extention"] = DBNull.Value;
            drvPhone["UserAltered"] = DBNull.Value;
            drvPhone["DateAltered"] = DBNull.Value;
            drvPhone["IsPrimary"] = false;
            drvPhone["DisplayFormat"] = String.Empty;
            // Mode returns to 0, the same default that BindCustomerData2 passes when it adds the
            // Mode column.
            drvPhone["Mode"] = 0;
            // The id is cleared last, after DeletePhone has already used it to build the delete
            // XML.
            drvPhone["CustomerPhoneID"] = DBNull.Value;

            drvPhone.EndEdit();
        }

        /// <summary>
        /// Builds a one-row DataSet holding only CustomerPhoneID and Version_No copied from the
        /// given row, and returns DataSet.GetXml of it. That XML has one CustomerPhone element
        /// carrying these two values, and the byte array is written as base64.
        /// </summary>
        string GetXmlForPhone(DataRowView drvPhone)
        {
            DataSet dtsPhone = new DataSet();

            DataTable custPhone = new DataTable("CustomerPhone");
            custPhone.Columns.Add("CustomerPhoneID", typeof(int));
            custPhone.Columns.Add("Version_No", typeof(byte[]));

            DataRow newCustomer = custPhone.NewRow();

            newCustomer["CustomerPhoneID"] = drvPhone["CustomerPhoneID"];
            newCustomer["Version_No"] = drvPhone["Version_No"];

            custPhone.Rows.Add(newCustomer);
            custPhone.AcceptChanges();

            dtsPhone.Tables.Add(custPhone);

            return dtsPhone.GetXml();
        }

        /// <summary>
        /// Starts from true, so it reports true without any server call when neither CustomerID nor
        /// the owner's OwnerID is positive, or when no row has the selected phone type. Otherwise
        /// the first matching row is sent to IsRecordExist, with CustomerPhone as the table and
        /// CustomerPhoneID as the key column, and the server's answer is returned.
        /// </summary>
        bool IsPhoneRecordExists()
        {
            bool recordExists = true;

            if (this.CustomerID > 0 || CustomerControlPanel.OwnerControl.OwnerID > 0)
            {
                DataRow[] foundPhone = null;
                DataTable dtbEditPhone = null;

                // The filter is built from a number that has passed through ToUInt16, e.g.
                // "PhoneTypeID = 2". When several rows match, only foundPhone[0] is used.
                foundPhone = CustomerData.Tables["CustomerPhone"].Select("PhoneTypeID = " + Convert.ToUInt16(((DataRowView)this.lstPhoneNos.SelectedItem)["PhoneTypeID"]).ToString());

                // Clone copies the schema without rows, so the XML carries every CustomerPhone
                // column but only the one row added below.
                dtbEditPhone = CustomerData.Tables["CustomerPhone"].Clone();

                if (foundPhone.Length > 0)
                {
                    object[] items = foundPhone[0].ItemArray;
                    // The row is added from its ItemArray because a DataRow that already belongs
                    // to one table cannot be added to another.
                    dtbEditPhone.Rows.Add(items);

                    DataSet dsEditPhone = new DataSet();
                    dsEditPhone.Tables.Add(dtbEditPhone);

                    recordExists = RemoteObjects.Invoke<ICommonUtils, bool>(objCommon => objCommon.IsRecordExist("CustomerPhone", "CustomerPhoneID", dsEditPhone.GetXml()));
                }
            }
            return recordExists;
        }

        /// <summary>
        /// Replaces the CustomerPhone table with a fresh list for CustomerID from the server.
        /// DataTableCollection.Remove(string) throws ArgumentException when no table of that name
        /// exists, so the table must already be present.
        /// </summary>
        void PopulateCustomerPhone()
        {
            CustomerData.Tables.Remove("CustomerPhone");

            DataTable dtbCustomerPhone = RemoteObjects.Invoke<ICustomer, DataTable>(delegate (ICustomer objCustomer)
            {
                return objCustomer.ListCustomerPhoneWithType(CustomerID);
            });

            // The returned table is renamed so that lookups of "CustomerPhone" elsewhere in this
            // class find it again.
            dtbCustomerPhone.TableName = "CustomerPhone";
            // DisplayFormat is added as a string column with an empty default; DeletePhone later
            // writes String.Empty into it.
            CustomerControlPanel.AddStandardColumns(dtbCustomerPhone, new string[] { "DisplayFormat" }, typeof(string), string.Empty);
            CustomerData.Tables.Add(dtbCustomerPhone);
        }

        /// <summary>
        /// Fills the address combos and text boxes with the NORDABEXInit defaults, then writes
        /// city, country, state and ZIP into every CustomerAddress row. CountyID is set only on the
        /// combo, not on the rows.
        /// </summary>
        void SetCompanyDefaultValuesForCustomer()
        {
            lcgCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
            lcgStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;

            //Call RawFilter to filter Area with StateID First to avoid 
            //lcgCountyID give ComboBoxSelectedValue = null even when dtbCustStateCounty contains the CountyID
            if (lcgStateID.ComboBoxSelectedValue != null)
            {
                // With state 5 the filter reads "StateID = 5 OR CountyID = -1", so the -1 row
                // stays visible under any state. When no state is selected, the previous filter
                // and sort stay in place.
                dtbCustStateCounty.DefaultView.RowFilter = "StateID = " 
                    + lcgStateID.ComboBoxSelectedValue.ToString()
                    + " OR CountyID = -1";
                dtbCustStateCounty.DefaultView.Sort = "CountyAbv ASC";
            }
            lcgCountyID.Bind(dtbCustStateCounty, "CountyAbv", "CountyID", "CountyName");
            lcgCountyID.ComboBoxSelectedValue = NORDABEXInit.CountyID;
            ltgCustomerCity.TextBoxText = NORDABEXInit.City;
            ltgZIPCode.TextBoxText = NORDABEXInit.ZipCode;

            // The Contains check avoids the exception that indexing a missing table would raise.
            if (CustomerData.Tables.Contains("CustomerAddress"))
            {
                foreach (DataRow drow in CustomerData.Tables["CustomerAddress"].Rows)
                {
                    drow["CustomerCity"] = NORDABEXInit.City;
                    drow["CountryID"] = NORDABEXInit.CountryID;
                    drow["StateID"] = NORDABEXInit.StateID;
                    drow["ZIPCode"] = NORDABEXInit.ZipCode;
                }
            }
        }

        /// <summary>
        /// Prepares CustomerData for saving. It converts the four sensitive fields back to binary,
        /// stamps the user and suffix on the customer row, and sets CustomerID, Mode and
        /// UserAltered on each address row. It then fills the location fields and writes the draft
        /// flag, the recurring option and TitleID. Rows[0] is indexed before the Count check
        /// further down, so the Customer table must already hold a row.
        /// </summary>
        internal void ValueSettings()
        {
            CustomerControlPanel.ConvertStringToBinaryData(CustomerData.Tables["Customer"],
                        new string[] { "BusinessTaxNo", "PersonSSN", "PersonDLNo", "DraftAccountNo" });

            CustomerData.Tables["Customer"].Rows[0].BeginEdit();
            CustomerData.Tables["Customer"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
            CustomerData.Tables["Customer"].Rows[0]["PersonSfx"] = lcgPersonSfx.NordabexCombo.Text;

            // Adds the Mode column when it is missing, so the assignments to drow["Mode"] below
            // cannot fail on an unknown column.
            if (!CustomerData.Tables["CustomerAddress"].Columns.Contains("Mode"))
            {
                CustomerData.Tables["CustomerAddress"].Columns.Add("Mode", typeof(int));
            }

            foreach (DataRow drow in CustomerData.Tables["CustomerAddress"].Rows)
            {
                drow["CustomerID"] = CustomerID;

                // In CustomerMode 1 every address row takes CustomerMode as its Mode. Otherwise a
                // positive CustomerAdrsID gives Edit, and a missing column, DBNull or a value of 0
                // or less gives Add; e.g. 57 gives Edit, while 0 or -1 gives Add.
                if (CustomerMode == 1)
                {
                    drow["Mode"] = CustomerMode;
                }
                else
                {
                    //CR-46055 : if the new address is added then preserve it otherwise create new on the save query
                    if (drow.Table.Columns.Contains("CustomerAdrsID") && drow["CustomerAdrsID"] != DBNull.Value)
                    {
                        if (Convert.ToInt32(drow["CustomerAdrsID"]) > 0)
                        {
                            drow["Mode"] = (int)FormMode.Edit;
                        }
                        else
                        {
                            drow["Mode"] = (int)FormMode.Add;
                        }
                    }
                    else
                    {
                        drow["Mode"] = (int)FormMode.Add;
                    }
                }

                drow["UserAltered"] = NORDABEXInit.UserIDNo;
            }

            // Runs after the address loop and before the customer-row fields are written.
            ValueSettingsCustomerLocation();

            if (CustomerData.Tables["Customer"].Rows.Count > 0)
            {
                // The ChangeAllDraftInfo column is added as a bool column defaulting to false,
                // then set from the flag that CustomerDraftCheck last left.
                CustomerControlPanel.AddStandardColumns(CustomerData.Tables["Customer"], new string[] { "ChangeAllDraftInfo" }, typeof(bool), "false");
                CustomerData.Tables["Customer"].Rows[0]["ChangeAllDraftInfo"] = blnChangeAllDraftInfo;

                // The recurring option is copied only while its combo is visible. A value of 1
                // also writes "0.00" into MaxAmt.
                if (lcgRecurringPayOptionID.Visible == true)
                {
                    CustomerData.Tables["Customer"].Rows[0]["RecurringPayOptionID"] = Convert.ToInt16(lcgRecurringPayOptionID.ComboBoxSelectedValue);
                    if (Convert.ToInt16(lcgRecurringPayOptionID.ComboBoxSelectedValue) == 1)
                    {
                        CustomerData.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                    }
                }

                // A TitleID of 0 or less is stored as DBNull; e.g. 0 becomes DBNull and 3 stays 3.
                if (CustomerData.Tables["Customer"].Rows[0]["TitleID"] != DBNull.Value)
                {
                    if (Convert.ToInt16(CustomerData.Tables["Customer"].Rows[0]["TitleID"]) <= 0)
                    {
                        CustomerData.Tables["Customer"].Rows[0]["TitleID"] = DBNull.Value;
                    }
                }

            }
        }

        /// <summary>
        /// Runs only when a CustomerLocation table with rows exists. It makes sure the generic
        /// columns are present, then copies the Loc-prefixed values of the first row into them and
        /// stamps the user. Any other rows are left unchanged.
        /// </summary>
        internal void ValueSettingsCustomerLocation()
        {
            if (CustomerData.Tables.Contains("CustomerLocation") && CustomerData.Tables["CustomerLocation"].Rows.Count > 0)
            {
                // The id columns are added as int with a "0" default and the text columns as
                // string with an empty default.
                CustomerControlPanel.AddStandardColumns(CustomerData.Tables["CustomerLocation"], new string[] { "CountyID", "StateID", "CountryID", "UserAltered" }, typeof(int), "0");
                CustomerControlPanel.AddStandardColumns(CustomerData.Tables["CustomerLocation"], new string[] { "ZIPCode", "City" }, typeof(string), string.Empty);

                DataRow drowCustLoc = CustomerData.Tables["CustomerLocation"].Rows[0];
                drowCustLoc["CountyID"] = drowCustLoc["LocCountyID"];
                drowCustLoc["StateID"] = drowCustLoc["LocStateID"];
                drowCustLoc["CountryID"] = drowCustLoc["LocCountryID"];
                drowCustLoc["ZIPCode"] = drowCustLoc["LocZipCode"];
                drowCustLoc["City"] = drowCustLoc["LocCity"];
                drowCustLoc["UserAltered"] = NORDABEXInit.UserIDNo;
            }
        }

        ///
        /// CR-2533-030609
        /// checking the customer draft information if exists both in existing/new data.
        /// 
        internal bool CustomerDraftCheck()
        {
            // Returns false when the user declines a duplicate draft, or when any step throws;
            // otherwise it returns true. The server is asked only when the selected pay method's
            // core method is Draft; for any other method, or when no method is selected, it
            // returns true without a prompt.
            int intDraftTypeID;
            // Reset on every call, so a run that skips the draft branch leaves the flag false for
            // ValueSettings to write.
            blnChangeAllDraftInfo = false;

            int intBankID = 0;
            string strBankAccountNo = string.Empty;

            try
            {
                /// CR-4368
                /// Check pay method
                int SelectedPayMethodID = Convert.ToInt32(lcgPayMethodID.ComboBoxSelectedValue);
                PaymentMethod payMethod;
                // A selected value of 0 or less skips the server lookup, which leaves payMethod
                // null and skips the draft branch.
                if (SelectedPayMethodID > 0)
                {
                    payMethod = RemoteObjects.Invoke<ICommonUtils, PaymentMethod>(objCommon => objCommon.GetPayMethod(SelectedPayMethodID));
                }
                else
                {
                    payMethod = null;
                }

                if (payMethod != null && payMethod.CorePayMethod == CorePayMethod.Draft)
                {
                    // Unboxing a null selected value to int throws; the catch below then shows the
                    // error and the method returns false.
                    intBankID = (int)lcgBankID.ComboBoxSelectedValue;
                    intDraftTypeID = (int)lcgDraftTypeID.ComboBoxSelectedValue;

                    // With no bank chosen (id 0), an empty account string goes to the server.
                    if (intBankID > 0)
                    {
                        //encrypt bank account
                        byte[] encrytedData = objTripleEncrypt.Encrypt(ltgDraftAccountNoString.NonConcealedText.Trim());
                        // The encrypted bytes travel as a base64 string.
                        strBankAccountNo = Convert.ToBase64String(encrytedData);
                    }

                    DataTable dtbDraftPayment = RemoteObjects.Invoke<ICustomerUtils, DataTable>(delegate (ICustomerUtils objCustUtils)
                    {
                        return objCustUtils.CustomerDraftCheck(CustomerID,
                                                                intBankID,
                                                                strBankAccountNo,
                                                                intDraftTypeID);
                    });

                    // A null or empty result skips every prompt and returns true with the flag
                    // still false.
                    if (dtbDraftPayment != null && dtbDraftPayment.Rows.Count > 0)
                    {
                        // These direct casts throw on DBNull; that also ends in the catch and a
                        // false result.
                        bool isMultipleCustomer = (bool)dtbDraftPayment.Rows[0]["IsMultipleCustomer"];
                        bool isDraftChanged = (bool)dtbDraftPayment.Rows[0]["IsDraftChanged"];
                        bool isNewDraftMultiple = (bool)dtbDraftPayment.Rows[0]["IsNewDraftMultiple"];

                        //update changes to draft info if exists both in existing/new data.
                        if (isMultipleCustomer && isDraftChanged)
                        {
                            DialogResult changeAllResult = MessageBox.Show(this, ResourceHolder.GetMessage(457.ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (changeAllResult == DialogResult.Yes)
                            {
                                blnChangeAllDraftInfo = true;
                            }
                            else if (changeAllResult == DialogResult.No)
                            {
                                blnChangeAllDraftInfo = false;
                            }
                        }
                        else if (isMultipleCustomer)
                        {
                            if (MessageBox.Show(this, ResourceHolder.GetMessage(456.ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                //Duplicated draft information. Please use a unique bank name and draft account no.
                                string errMessage = ResourceHolder.GetMessage(458.ToString());
                                CustomerControlPanel.SetError(this.lcgBankID, errMessage);
                                CustomerControlPanel.SetError(this.ltgDraftAccountNoString, errMessage);
                                return false;
                            }
                        }

                        // This test is independent of the two above. If the shared-but-unchanged
                        // prompt was answered Yes and the new draft is also multiple, the same
                        // question is asked a second time.
                        if (isNewDraftMultiple)
                        {
                            if (MessageBox.Show(this, ResourceHolder.GetMessage(456.ToString()), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                //Duplicated draft information. Please use a unique bank name and draft account no.
                                string errMessage = ResourceHolder.GetMessage(458.ToString());
                                CustomerControlPanel.SetError(this.lcgBankID, errMessage);
                                CustomerControlPanel.SetError(this.ltgDraftAccountNoString, errMessage);
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Rebinding a combo can reset its selection, so each selected state id is read first and
        /// assigned back after the bind. Convert.ToInt32 turns a null selection into 0.
        /// </summary>
        void RebindStateDropDownControls()
        {
            int lastSelectedStateID = Convert.ToInt32(lcgStateID.ComboBoxSelectedValue);
            lcgStateID.Bind(dtbCustState, "StateAbv", "StateID", "StateName");
            lcgStateID.ComboBoxSelectedValue = lastSelectedStateID;
            if (this.cmgrCustAdrsTab != null && this.cmgrCustAdrsTab.Count > 0)
            {
                ((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"] = Convert.ToInt32(lcgStateID.ComboBoxSelectedValue);
            }
            // The driver's-licence state combo follows the same save, rebind and restore pattern,
            // using its own table and two columns.
            int lastSelectStateID = Convert.ToInt32(lcgPersonDLStateID.ComboBoxSelectedValue);
            lcgPersonDLStateID.Bind(dtbCustDlState, "StateName", "StateID");
            lcgPersonDLStateID.ComboBoxSelectedValue = lastSelectStateID;
        }

        /// <summary>
        /// Both country and state are captured before the country combo is rebound and restored
        /// after it, so the state comes back even if the rebind changes it. Unlike the state
        /// method, the address row gets the captured numbers directly.
        /// </summary>
        void RebindCountryDropDownControls()
        {
            int intLastSelectedCountryID = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
            int intLastSelectedStateID = Convert.ToInt32(lcgStateID.ComboBoxSelectedValue);

            lcgCountryID.Bind(dtbCustCountry, "CountryAbv", "CountryID");
            lcgCountryID.ComboBoxSelectedValue = intLastSelectedCountryID;
            lcgStateID.ComboBoxSelectedValue = intLastSelectedStateID;

            if (this.cmgrCustAdrsTab != null && this.cmgrCustAdrsTab.Count > 0)
            {
                ((DataRowView)cmgrCustAdrsTab.Current).Row["CountryID"] = intLastSelectedCountryID;
                ((DataRowView)cmgrCustAdrsTab.Current).Row["StateID"] = intLastSelectedStateID;
            }
        }

        /// <summary>
        /// Flags the UDC grid with a message and returns false when a mandatory code is missing. On
        /// success it returns true and clears no earlier error.
        /// </summary>
        internal bool SetMandatoryCustomerUDCError()
        {
            if (CheckMandatoryCustomerUDC() == false)
            {
                CustomerControlPanel.SetError(this.grdCustomerUDC, Globalization.GetMessage(683.ToString()));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Goes through each CustomerMandatoryUDC row that has a UDCID and scans the grid's rows
        /// for the same UDCID, returning false at the first one not found. An empty mandatory table
        /// returns true. The grid's DataSource must be a DataTable, because the cast throws
        /// otherwise.
        /// </summary>
        bool CheckMandatoryCustomerUDC()
        {
            bool bExist = true;

            foreach (DataRow drMandatoryEntry in CustomerData.Tables["CustomerMandatoryUDC"].Rows)
            {
                bExist = false;
                if (drMandatoryEntry["UDCID"] != DBNull.Value)
                {
                    foreach (DataRow drvRowView in ((DataTable)grdCustomerUDC.DataSource).Rows)
                    {
                        // Comparing the values as strings lets an int 7 and a string "7" match
                        // even when the column types differ.
                        if (drvRowView["UDCID"].ToString() == drMandatoryEntry["UDCID"].ToString())
                            bExist = true;
                    }

                    if (bExist == false)
                        return bExist;

                }
            }

            return bExist;
        }

        /// <summary>
        /// Looks for any address row whose IsPrimary converts to true.
        /// </summary>
        internal bool SetPrimaryAddressError()
        {
            ///
            /// CR-12458-110609
            /// 
            /// check if there is atleast one primary address for the customer. if not, set the focus to the address type
            /// and display an error message on a red flag.
            bool primaryExists = false;

            foreach (DataRow drContact in CustomerData.Tables["CustomerAddress"].Rows)
            {
                if (drContact["IsPrimary"] != DBNull.Value)
                {
                    if (Convert.ToBoolean(drContact["IsPrimary"]))
                        primaryExists = true;
                }
            }

            // The error flag and focus are shown only when the customer is public.
            if (primaryExists == false && chkIsPublic.Checked)
            {
                CustomerControlPanel.SetError(this.lcgAdrsTypeID, "There should be one primary address for customer");
                this.lcgAdrsTypeID.Focus();
            }

            //IsPublic is false and user is not admin
            if (chkIsPublic.Checked == false && NORDABEXInit.IsAdmin == false)
                return true;

            return primaryExists;
        }

        /// <summary>
        /// Dates before 1 January 1900 fail the check. The comparison is strict, so 1900-01-01
        /// itself passes; BindCustomerData1 writes that date when the date of birth is DBNull. On
        /// success the error is cleared with an empty string.
        /// </summary>
        internal bool SetPersonDOBError()
        {
            if (ldpPersonDOB.NordabexDatePicker.Value < new DateTime(1900, 1, 1))
            {
                string errMessage = Globalization.GetMessage(ClientExceptionName.PersonDOBError);
                CustomerControlPanel.SetError(this.ldpPersonDOB, errMessage);
                return false;
            }
            else
            {
                CustomerControlPanel.SetError(this.ldpPersonDOB, "");
            }

            return true;
        }

        internal void SetAddressAutoPayTabFormModes(FormMode formMode)
        {
            // The address and auto-payment tabs always receive the same mode.
            tpgCustAddress.Mode = formMode;
            tpgCustAutoPayment.Mode = formMode;
        }

        internal void SetCustomerTypeIDFocus()
        {
            lcgCustomerTypeID.Focus();
        }

        internal void SetGeoCodeEnabled()
        {
            // The geocode image is enabled only when the geocode text box is enabled and the
            // TaxInterface licence is held.
            this.imgGeoCode.Enabled = ltgGeoCode.Enabled && NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
        }

        internal void SetGeoCodeDisabled()
        {
            this.imgGeoCode.Enabled = false;
        }

        internal void SetCountryStateLookupButtonEnabled(bool value)
        {
            btnCustCntryLookup.EnableControl(value);
            btnCustStateLookup.EnableControl(value);
        }

        internal void SetPhoneEnabled(bool value)
        {
            tbgCustomerPhone.EnableControl(value);
        }

        internal void SetResetLoginEnabled()
        {
            // Enabled according to the modify permission for SetupCustomer.
            btnResetLogin.EnableControl(AccessHelper.CanModify(UMSActivity.SetupCustomer));

            ///
            /// just show, do not need to enable disable since it is controlled by another method.
            btnResetLogin.Show();
        }

        internal void SetCustCodesEnabled(bool value)
        {
            tpgCustCodes.EnableControl(value);
        }

        /// <summary>
        /// Pushes the loaded tables into the controls. It caches the pay method and e-mail, hooks
        /// the address currency manager and binds the addresses. It then adds string twins of the
        /// binary fields, defaults the null flags and sets the auto-payment highlight and draft
        /// controls; when no customer row exists it creates one with defaults instead. Finally it
        /// binds the Customer row to the controls and applies the CustomerMode 1 defaults. The
        /// Customer table must exist, because Rows[0] is indexed after the Contains block.
        /// </summary>
        internal void BindCustomerData1()
        {
            DataTable dtbCustAdrs;

            if (CustomerData.Tables["Customer"].Rows.Count > 0)
            {
                if (this.CustomerData.Tables["Customer"].Rows[0]["PayMethodID"] != DBNull.Value)
                {
                    // This value is set to 0 again further down, before the method returns.
                    this.intCustPayMethodID = Convert.ToInt32(this.CustomerData.Tables["Customer"].Rows[0]["PayMethodID"]);
                }

                var emailAddress = Convert.ToString(this.CustomerData.Tables["Customer"].Rows[0]["EmailAdrs"]);

                // Only a non-empty address replaces strPrevEmailAddress, so an empty address keeps
                // the previous value.
                if (!string.IsNullOrEmpty(emailAddress))
                {
                    this.strPrevEmailAddress = emailAddress;
                }
            }

            if (CustomerData.Tables.Contains("CustomerAddress"))
                dtbCustAdrs = CustomerData.Tables["CustomerAddress"];
            else
                dtbCustAdrs = null;

            if (dtbCustAdrs != null)
            {
                /// find the binding context for address type, then get the count and position. second one is find the
                /// position of the currency manager each time the position changed.
                cmgrCustAdrs = ((CurrencyManager)lcgAdrsTypeID.NordabexCombo.BindingContext[lcgAdrsTypeID.ComboBoxDataSource]);
                // A handler is attached on every call of this method.
                cmgrCustAdrs.PositionChanged += new EventHandler(cmgrCustAdrs_PositionChanged);

                BindCustomerAddress(dtbCustAdrs);
                lcgStateID_ComboBoxSelectedValueChanged();

                /// call for the first time so that default value line correction equals to 0.
                cmgrCustAdrs_PositionChanged(lcgAdrsTypeID, EventArgs.Empty);
            }

            if (CustomerData.Tables.Contains("Customer"))
            {
                // The four string columns are added before ConvertBinaryToStringData fills them;
                // they pair with the four binary names that ValueSettings converts back.
                CustomerControlPanel.AddStandardColumns(CustomerData.Tables["Customer"], new string[] { "BusinessTaxNoString", "PersonSSNString", "PersonDLNoString", "DraftAccountNoString" }, typeof(string), string.Empty);
                CustomerControlPanel.ConvertBinaryToStringData(CustomerData.Tables["Customer"], new string[] { "BusinessTaxNo", "PersonSSN", "PersonDLNo", "DraftAccountNo" });

                if (CustomerData.Tables["Customer"].Rows.Count > 0)
                {
                    // DBNull flags become false so the bound check boxes get a bool.
                    if (CustomerData.Tables["Customer"].Rows[0]["WillPrenotify"] == DBNull.Value)
                        CustomerData.Tables["Customer"].Rows[0]["WillPrenotify"] = false;

                    if (CustomerData.Tables["Customer"].Rows[0]["IncludeCreditBalCust"] == DBNull.Value)
                        CustomerData.Tables["Customer"].Rows[0]["IncludeCreditBalCust"] = false;

                    // A positive pay method turns the auto-payment tab green and copies the draft
                    // type, bank and account name into their controls.
                    if (CustomerData.Tables["Customer"].Rows[0]["PayMethodID"] != DBNull.Value &&
                         Convert.ToInt16(CustomerData.Tables["Customer"].Rows[0]["PayMethodID"]) > 0)
                    {
                        //AutoPayment Tab Highlight
                        tpgCustAutoPayment.Highlight = HighlightType.HighlightGreen;

                        //CR-22220-upd: update the draft acct info on screen even if drafttypeid/bankid does not exist.
                        //because we donot update create only if exists in database.
                        if (CustomerData.Tables["Customer"].Rows[0]["DraftTypeID"] != DBNull.Value)
                        {
                            lcgDraftTypeID.ComboBoxSelectedValue = Convert.ToInt32(CustomerData.Tables["Customer"].Rows[0]["DraftTypeID"]);
                        }

                        if (CustomerData.Tables["Customer"].Rows[0]["BankID"] != DBNull.Value)
                        {
                            lcgBankID.ComboBoxSelectedValue = Convert.ToInt32(CustomerData.Tables["Customer"].Rows[0]["BankID"]);

                            // A bank id that is missing from the combo's list triggers a reload of
                            // the bank list and one retry. A failure is published rather than
                            // rethrown, so binding goes on.
                            if (lcgBankID.ComboBoxSelectedValue == null)
                            {
                                try
                                {
                                    BindBankList(GetBankList());
                                    lcgBankID.ComboBoxSelectedValue = Convert.ToInt32(CustomerData.Tables["Customer"].Rows[0]["BankID"]);
                                }
                                catch (Exception ex)
                                {
                                    ExceptionManager.Publisher.Publish(ex);
                                }
                            }
                        }

                        if (CustomerData.Tables["Customer"].Rows[0]["NameOnAccount"] != DBNull.Value)
                        {
                            ltgNameOnAccount.NordabexTextBox.Text = Convert.ToString(CustomerData.Tables["Customer"].Rows[0]["NameOnAccount"]);
                        }
                    }
                    else
                    {
                        //AutoPayment Tab Highlight
                        tpgCustAutoPayment.Highlight = HighlightType.Blank;
                    }

                    tpgCustAutoPayment.Refresh();
                    tpgCustAutoPayment.Text = tpgCustAutoPayment.Text;
                }
                else
                {
                    this.intCustPayMethodID = 0;

                    /// clear all the controls to set the default values of controls.
                    ClearAllControls();

                    /// reset the color and title of the color indicator after the editing is done.
                    //now to provide default highlight colours for tabs
                    tpgCustAutoPayment.Highlight = HighlightType.Blank;
                    tpgCustAutoPayment.Text = tpgCustAutoPayment.Text;
                    tpgCustAutoPayment.Refresh();

                    // No customer row exists, so a new row is filled by SetDefaultValues, added as
                    // the only row, and given the company id. For the Location operation, or
                    // CustomerLocation with CustomerID 0, the customer tab and the geocode image
                    // are disabled first.
                    DataRow drow = CustomerData.Tables["Customer"].NewRow();

                    if (CustomerControlPanel.Operation == ControlPanelOperation.Location ||
                        (CustomerControlPanel.Operation == ControlPanelOperation.CustomerLocation && this.CustomerID == 0))
                    {
                        CustomerControlPanel.tpgCustomer.EnableControl(false);
                        this.imgGeoCode.Enabled = false;
                    }

                    CustomerControlPanel.SetDefaultValues(drow);
                    CustomerData.Tables["Customer"].Rows.Add(drow);
                    CustomerData.Tables["Customer"].Rows[0]["CompanyID"] = NORDABEXInit.CompanyID;
                }
            }

            // Reset to 0 on every path, whatever was read above; BindCustomerData2 sets it again
            // from the row.
            this.intCustPayMethodID = 0;

            ///in case, if the combo values are not business.
            CustomerControlPanel.ClearControlData(tpgCustAutoPayment);

            // A DBNull date of birth becomes 1900-01-01, the earliest date SetPersonDOBError
            // accepts.
            if (CustomerData.Tables["Customer"].Rows[0]["PersonDOB"] == DBNull.Value)
            {
                CustomerData.Tables["Customer"].Rows[0]["PersonDOB"] = new DateTime(1900, 1, 1);
            }

            SetControlBindings(this.CustomerData, "Customer", false);
            // Right after the Customer bindings are made, the address-type combo's bindings are
            // cleared, so that combo is not tied to the Customer row.
            this.lcgAdrsTypeID.NordabexCombo.DataBindings.Clear();
            // The mail button and IsValid are updated only when an e-mail is present; empty text
            // leaves them as they were.
            if (this.ltgEmailAdrs.NordabexTextBox.Text.Length > 0)
            {
                bool blnIsValid = CustomerControlPanel.IsValidMailFormat(this.ltgEmailAdrs.NordabexTextBox.Text, StringValidationExpression.Email);
                this.btnLaunchMailClient.Enabled = blnIsValid;
                this.btnLaunchMailClient.EnableControl(blnIsValid);
                CustomerControlPanel.IsValid = blnIsValid;
            }

            // In CustomerMode 1 the company defaults are applied, the address type is set to 2,
            // and the first ServiceBilling row is marked primary. The primary check box is then
            // checked and the address-type text is remembered.
            if (CustomerMode == 1)
            {
                SetCompanyDefaultValuesForCustomer();
                lcgAdrsTypeID.ComboBoxSelectedValue = 2;

                //CR-23859-upd: set the IsPrimary flag to true for the primary adrstypeid.
                if (dtbCustAdrs != null && dtbCustAdrs.Rows.Count > 0)
                {
                    ///CR-75150
                    var primary = dtbCustAdrs.Rows.Cast<DataRow>().Where(o => o.GetValue<int>("AdrsTypeID") == (int)AddressType.ServiceBilling).FirstOrDefault();

                    if (primary != null)
                        primary["IsPrimary"] = true;
                }

                this.chkIsPrimary.Checked = true;
                this.strPrevAddressType = lcgAdrsTypeID.NordabexCombo.Text;
            }

            PopulateReviewCredit();
            // The handler is called with null sender and event args, so it must not use either.
            this.chkIsPrimary_CheckedChanged(null, null);

            //Bind permission table for personal information masking
            GetPersonalInfoPermissions();
        }

        /// <summary>
        /// Binds the remaining tables. It copies the pay method, adds a Mode column to the phones
        /// and binds them, and binds the UDC grid, setting its tab highlight from UDCTabHighlight.
        /// It also binds the documents grid and, when present, the account messages.
        /// </summary>
        internal void BindCustomerData2()
        {
            ///incase of customemode == 1, we have to set the value from locationmode 
            if (CustomerData.Tables["Customer"].Rows.Count > 0
                && CustomerData.Tables["Customer"].Rows[0]["PayMethodID"] != DBNull.Value)
            {
                this.intCustPayMethodID = Convert.ToInt32(CustomerData.Tables["Customer"].Rows[0]["PayMethodID"]);
            }

            // Phone rows get a Mode column defaulting to "0", the value DeletePhone writes back
            // when it blanks a row.
            CustomerControlPanel.AddStandardColumns(CustomerData.Tables["CustomerPhone"], new string[] { "Mode" }, typeof(int), "0");
            BindPhoneNumbers(CustomerData.Tables["CustomerPhone"]);

            grdCustomerUDC.DataSource = this.CustomerData.Tables["CustomerUDC"];

            if (UDCTabHighlight(grdCustomerUDC) == true) //CR-20128-081010
            { tpgCustCodes.Highlight = HighlightType.HighlightGreen; }
            else
            { tpgCustCodes.Highlight = HighlightType.Blank; }

            tpgCustCodes.Text = tpgCustCodes.Text;
            tpgCustCodes.Refresh();

            grdCustomerDocuments.DataSource = this.CustomerData.Tables["CustomerDocument"];

            if (this.CustomerData.Tables.Contains("AccountMessages"))
            {
                // In either mode equal to 1, the AccountMessages table inside CustomerData itself
                // is emptied before the grid is bound to it.
                if (CustomerMode == 1 || this.LocationMode == 1)
                {
                    this.CustomerData.Tables["AccountMessages"].Clear();
                }

                grdAccountMessages.DataSource = this.CustomerData.Tables["AccountMessages"];
            }

            //Bind permission table for personal information masking
            GetPersonalInfoPermissions();
        }
    }
}
