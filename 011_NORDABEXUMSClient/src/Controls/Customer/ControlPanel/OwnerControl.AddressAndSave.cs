/*
 * Moves the owner's address between a DataRow and the owner tab's controls, prepares the owner
 * DataSet for saving, and sets up and checks the owner tab. BindCustomerAddress picks one address
 * row, keeps it in drOnrAddress and hands it to BindOwnerAddress to fill the controls. On save,
 * ValueSettings calls SetOwnerAddressValues to write the controls back into that same row, then
 * stamps mode and user on the customer and address rows. SaveSensitiveInformation encrypts the
 * SSN, licence and draft account values, briefly adds a one-row "Owner" table and returns the
 * whole dsOwner as XML. dsOwner and drOnrAddress are shared by all of these, so the address is
 * written back only if a row was bound first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        #region Owner Address Functions

        /// <summary>
        /// Copies one address row into the owner address controls. Where a column is null, text
        /// fields are cleared and country, state and city fall back to the company defaults in
        /// NORDABEXInit. The row is put into edit mode so that SetOwnerAddressValues can later
        /// write the edited values back to it.
        /// </summary>
        internal void BindOwnerAddress(DataRow ownerAddress)
        {
            ownerAddress.BeginEdit();
            // Country, county and state are set twice. This first pass uses ComboBoxSelectedValue
            // for country but SelectedValue for county and state, and leaves a control unchanged
            // when its column is null. The fallbacks come in the second pass further down.
            if (ownerAddress["CountryID"] != DBNull.Value)
            {
                lcgOnrCountryID.ComboBoxSelectedValue = Convert.ToInt32(ownerAddress["CountryID"]);
            }

            if (ownerAddress["CountyID"] != DBNull.Value)
            {
                lcgOnrCountyID.SelectedValue = Convert.ToInt32(ownerAddress["CountyID"]);
            }

            if (ownerAddress["StateID"] != DBNull.Value)
            {
                lcgOnrStateID.SelectedValue = Convert.ToInt32(ownerAddress["StateID"]);
            }

            // A null IsPrimary shows as unchecked, so SetOwnerAddressValues will later store
            // false, not null, for that row.
            if (ownerAddress["IsPrimary"] != DBNull.Value)
            {
                chkOnrIsPrimary.Checked = Convert.ToBoolean(ownerAddress["IsPrimary"]);
            }
            else
            {
                chkOnrIsPrimary.Checked = false;
            }

            if (ownerAddress["CustomerAdrs1"] != DBNull.Value)
            {
                ltgOnrCustomerAdrs1.TextBoxText = Convert.ToString(ownerAddress["CustomerAdrs1"]);
            }
            else
            {
                ltgOnrCustomerAdrs1.TextBoxText = string.Empty;
            }

            if (ownerAddress["CustomerAdrs2"] != DBNull.Value)
            {
                txtOnrCustomerAdrs2.Text = Convert.ToString(ownerAddress["CustomerAdrs2"]);
            }
            else
            {
                txtOnrCustomerAdrs2.Text = string.Empty;
            }

            if (ownerAddress["CustomerAdrs3"] != DBNull.Value)
            {
                txtOnrCustomerAdrs3.Text = Convert.ToString(ownerAddress["CustomerAdrs3"]);
            }
            else
            {
                txtOnrCustomerAdrs3.Text = string.Empty;
            }

            if (ownerAddress["CustomerAdrs4"] != DBNull.Value)
            {
                txtOnrCustomerAdrs4.Text = Convert.ToString(ownerAddress["CustomerAdrs4"]);
            }
            else
            {
                txtOnrCustomerAdrs4.Text = string.Empty;
            }

            // When a Require column is null only the flag field is cleared. The matching control's
            // IsMandatory keeps whatever value an earlier binding gave it.
            if (ownerAddress["RequireAddressLine2"] != DBNull.Value)
            {
                blnRequireAddressLine2 = Convert.ToBoolean(ownerAddress["RequireAddressLine2"]);
                txtOnrCustomerAdrs2.IsMandatory = blnRequireAddressLine2;
            }
            else
            {
                blnRequireAddressLine2 = false;
            }

            if (ownerAddress["RequireAddressLine3"] != DBNull.Value)
            {
                blnRequireAddressLine3 = Convert.ToBoolean(ownerAddress["RequireAddressLine3"]);
                txtOnrCustomerAdrs3.IsMandatory = blnRequireAddressLine3;
            }
            else
            {
                blnRequireAddressLine3 = false;
            }

            if (ownerAddress["RequireAddressLine4"] != DBNull.Value)
            {
                blnRequireAddressLine4 = Convert.ToBoolean(ownerAddress["RequireAddressLine4"]);
                txtOnrCustomerAdrs4.IsMandatory = blnRequireAddressLine4;
            }
            else
            {
                blnRequireAddressLine4 = false;
            }

            if (ownerAddress["RequireState"] != DBNull.Value)
            {
                blnRequireState = Convert.ToBoolean(ownerAddress["RequireState"]);
                lcgOnrStateID.IsMandatory = blnRequireState;
            }
            else
            {
                blnRequireState = false;
            }

            if (ownerAddress["RequireCounty"] != DBNull.Value)
            {
                blnRequireCounty = Convert.ToBoolean(ownerAddress["RequireCounty"]);
                lcgOnrCountyID.IsMandatory = blnRequireCounty;
            }
            else
            {
                blnRequireCounty = false;
            }

            if (ownerAddress["ZIPCode"] != DBNull.Value)
            {
                ltgOnrZIPCode.TextBoxText = Convert.ToString(ownerAddress["ZIPCode"]);
            }
            else
            {
                ltgOnrZIPCode.TextBoxText = string.Empty;
            }

            ltgOnrGeoCode.TextBoxText = ownerAddress.GetValue<string>("GeoCode");

            // Second pass for the lookups. A null country falls back to the company country, and a
            // null county to -1, which is no selection. A null state falls back to the company
            // state further down. Because this pass runs after the first, its values are the ones
            // left showing.
            if (ownerAddress["CountryID"] != DBNull.Value)
            {
                lcgOnrCountryID.ComboBoxSelectedValue = Convert.ToInt32(ownerAddress["CountryID"]);
            }
            else
            {
                lcgOnrCountryID.ComboBoxSelectedValue = NORDABEXInit.CountryID;
            }

            if (ownerAddress["CountyID"] != DBNull.Value)
            {
                lcgOnrCountyID.ComboBoxSelectedValue = Convert.ToInt32(ownerAddress["CountyID"]);
            }
            else
            {
                lcgOnrCountyID.ComboBoxSelectedValue = -1;
            }

            if (ownerAddress["CustomerCity"] != DBNull.Value)
            {
                ltgOnrCustomerCity.TextBoxText = Convert.ToString(ownerAddress["CustomerCity"]);
            }
            else
            {
                ltgOnrCustomerCity.TextBoxText = NORDABEXInit.City;
            }

            if (ownerAddress["StateID"] != DBNull.Value)
            {
                lcgOnrStateID.ComboBoxSelectedValue = Convert.ToInt32(ownerAddress["StateID"]);
            }
            else
            {
                lcgOnrStateID.ComboBoxSelectedValue = NORDABEXInit.StateID;
            }

            if (ownerAddress["CareOf"] != DBNull.Value)
            {
                ltgOnrCareOf.TextBoxText = Convert.ToString(ownerAddress["CareOf"]);
            }
            else
            {
                ltgOnrCareOf.TextBoxText = string.Empty;
            }

            // With a null AdrsTypeID the combo keeps its previous selection. The text captured
            // below then reflects that earlier choice.
            if (ownerAddress["AdrsTypeID"] != DBNull.Value)
            {
                lcgOnrAdrsTypeID.ComboBoxSelectedValue = Convert.ToInt32(ownerAddress["AdrsTypeID"]);
            }

            // Records the combo's displayed text, not its id, as it stands once binding has
            // finished.
            strPrevOnrAddressType = lcgOnrAdrsTypeID.NordabexCombo.Text;

            // Resets the county to -1 once its list has been loaded when the row holds no county,
            // unless the control panel is still filling its combo boxes. SetOwnerAddressValues
            // then stores -1 as null.
            if (lcgOnrCountyID.ComboBoxDataSource != null)
            {
                if (!CustomerControlPanel.IsPopulatingComboBoxes && ownerAddress["CountyID"] == DBNull.Value)
                {
                    lcgOnrCountyID.SelectedValue = -1;
                }
            }
        }

        /// <summary>
        /// Chooses which address row the owner tab shows. It takes the first row Select returns
        /// with IsPrimary = 1, and if there is none, the first with AdrsTypeID = 2. For example,
        /// rows [type 1 not primary, type 2 not primary] bind the second row. If neither filter
        /// matches, drOnrAddress keeps its earlier value and the controls are not touched. Any
        /// exception, such as a filter naming a missing column, is shown in an error box captioned
        /// with this control's Text and is not rethrown.
        /// </summary>
        private void BindCustomerAddress(DataTable custmerAddrs)
        {
            try
            {
                DataRow[] foundRows = custmerAddrs.Select("IsPrimary = 1");

                if (foundRows.Length == 0)
                {
                    foundRows = custmerAddrs.Select("AdrsTypeID = 2");
                }

                if (foundRows.Length != 0)
                {
                    drOnrAddress = foundRows[0];
                    BindOwnerAddress(drOnrAddress);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        /// <summary>
        /// Reads the stored rows rather than the controls, so it sees edits only after
        /// SetOwnerAddressValues has run. It returns true without further checks when there is no
        /// primary address row. It also returns true when the owner is the customer itself, for
        /// example OwnerID 15 and CustomerID 15. With OwnerID 0 the first check is skipped.
        /// Otherwise the first primary row is passed to the control panel's certification under the
        /// label "Owner".
        /// </summary>
        internal bool CertifyOwnerAddress()
        {
            DataRow[] foundRows = dsOwner.Tables["CustomerAddress"].Select("IsPrimary = 1");
            if (foundRows.Length == 0)
            {
                return true;
            }

            if (OwnerID > 0 && CustomerID == OwnerID)
            {
                return true;
            }

            return CustomerControlPanel.CertifyCustomerAddressDataRow(foundRows[0], "Owner");
        }
        #region Owner Tab

        internal void SetUpOwnerTab()
        {
            // Gives the auto-payment page the owner page's BindingContext, so controls on both
            // pages bound to the same source share one currency manager and stay on the same row.
            tpgOwnerAutoPayment.BindingContext = CustomerControlPanel.tpgOwner.BindingContext;
            tpgOwnerAutoPayment.Visible = true;

            // Clears existing styles before they are rebuilt, so that running this setup again
            // does not leave an old style on the grid.
            if (grdOwnerUDC.TableStyles.Count > 0)
            {
                grdOwnerUDC.TableStyles.Clear();
            }

            ApplyOwnerUDCGridStyle();

            if (grdOwnerAccNotes.TableStyles.Count > 0)
            {
                grdOwnerAccNotes.TableStyles.Clear();
            }

            ApplyOwnerAccountNotesGridStyle();

            btnOwnerAdd.Text = ResourceHolder.GetString("bthOwnerAdd");
            btnOwnerSearch.Text = ResourceHolder.GetString("mnuEditFindandReplaceFind");

            tbgOwnerPhone.AddBtnText = ResourceHolder.GetString("NordabexAddBtn");
            tbgOwnerPhone.EditBtnText = ResourceHolder.GetString("NordabexEditBtn");
            tbgOwnerPhone.DeleteBtnText = ResourceHolder.GetString("NordabexDeleteBtn");

            lcgOnrRecurringPayOptionID.LabelText = ResourceHolder.GetString("ltgAutoPayOptions");

            grdOwnerUDC.AddBtnText = ResourceHolder.GetString("NordabexAddBtn");
            grdOwnerUDC.DeleteBtnText = ResourceHolder.GetString("NordabexDeleteBtn");
            grdOwnerUDC.EditBtnText = ResourceHolder.GetString("NordabexEditBtn");
            ltgOnrBusinessTaxNoString.LabelText = ResourceHolder.GetString("ltgTaxNo");

            // The DOB validator compares against today's short date string with
            // less-than-or-equal, so a date after today fails. The picker starts at 1 Jan 1900,
            // and the check further down applies that date again when the stored DOB is null or
            // there is no customer row.
            ldpOnrPersonDOB.ValueToCompare = DateTime.Now.ToShortDateString();
            ldpOnrPersonDOB.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;

            ldpOnrPersonDOB.NordabexDatePicker.Value = new DateTime(1900, 1, 1);

            ltgOnrAccountNo.IsMandatory = true;

            // OwnerID 0 means no owner is loaded. The owner page, phone grid and geocode image are
            // disabled, and only Add, Search and the account number are enabled, depending on
            // permissions 40 and 41.
            if (OwnerID == 0)
            {
                CustomerControlPanel.tpgOwner.EnableControl(false);
                lcgOnrPersonSfx.CausesValidation = false;

                tbgOwnerPhone.EnableControl(false);
                tbgOwnerPhone.AddBtnEnabled = false;
                tbgOwnerPhone.DeleteBtnEnabled = false;
                tbgOwnerPhone.EditBtnEnabled = false;

                imgOnrGeoCode.Enabled = false;

                // Add is enabled only when permission 40 is at least New and not exactly New while
                // the owner page is in Edit, and permission 41 passes the same test against the
                // location page. For example, 40 = New with the owner page in Add, and 41 above
                // New, enables Add. 40 = New with the owner page in Edit disables it whatever 41
                // is.
                if (AccessManager.GetPermission(40) >= (int)AccessType.New)
                {
                    if (AccessManager.GetPermission(40) == (int)AccessType.New && CustomerControlPanel.tpgOwner.Mode == FormMode.Edit)
                    {
                        btnOwnerAdd.EnableControl(false); //inactive
                    }
                    else if (AccessManager.GetPermission(41) >= (int)AccessType.New)
                    {
                        if (AccessManager.GetPermission(41) == (int)AccessType.New && CustomerControlPanel.tpgLocation.Mode == FormMode.Edit)
                        {
                            btnOwnerAdd.EnableControl(false);  //inactive
                        }
                        else
                        {
                            btnOwnerAdd.EnableControl(true); //active
                        }
                    }
                    else
                    {
                        btnOwnerAdd.EnableControl(false); //inactive
                    }
                }
                else
                {
                    btnOwnerAdd.EnableControl(false); //inactive
                }


                // The account number field and Search follow permission 41 alone, by the same rule
                // as above: both are enabled unless 41 is below New, or exactly New while the
                // location page is in Edit.
                if (AccessManager.GetPermission(41) >= (int)AccessType.New)
                {
                    if (AccessManager.GetPermission(41) == (int)AccessType.New && CustomerControlPanel.tpgLocation.Mode == FormMode.Edit)
                    {
                        ltgOnrAccountNo.EnableControl(false);
                        btnOwnerSearch.EnableControl(false); //inactive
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

                // Company defaults are applied only on this no-owner path. A loaded owner keeps
                // its own values.
                SetCompanyDefaultValuesForOwner();

                tpgOwnerAutoPayment.Highlight = NORDABEX.UMS.Skins.HighlightType.Normal;
                tpgOwnerAutoPayment.Text = tpgOwnerAutoPayment.Text; //Needed to refresh highlight
                tpgOwnerAutoPayment.Refresh(); //Needed to refresh highlight

                tpgOwnerCodes.Highlight = NORDABEX.UMS.Skins.HighlightType.Normal;
                tpgOwnerCodes.Text = tpgOwnerCodes.Text; //Needed to refresh highlight
                tpgOwnerCodes.Refresh(); //Needed to refresh highlight
            }

            // Falls back to the 1900 date both when the customer row's PersonDOB is null and when
            // dsOwner has no Customer table or no customer row.
            if (dsOwner != null && dsOwner.Tables.Contains("Customer") && dsOwner.Tables["Customer"].Rows.Count > 0)
            {
                if (dsOwner.Tables["Customer"].Rows[0]["PersonDOB"] == DBNull.Value)
                {
                    ldpOnrPersonDOB.NordabexDatePicker.Value = new DateTime(1900, 1, 1);
                }
            }
            else
            {
                ldpOnrPersonDOB.NordabexDatePicker.Value = new DateTime(1900, 1, 1);
            }

            tabOwner.SelectedTab = tpgOwnerAddress;
        }

        /// <summary>
        /// Writes the company defaults into the bound row itself, not the controls, for a null
        /// country, state or city. County is not given a default. drOnrAddress must already be set,
        /// because indexing a null row throws.
        /// </summary>
        private void SetOnrAdrsDefault()
        {
            if (drOnrAddress["CountryID"] == DBNull.Value)
            {
                drOnrAddress["CountryID"] = NORDABEXInit.CountryID;
            }

            if (drOnrAddress["StateID"] == DBNull.Value)
            {
                drOnrAddress["StateID"] = NORDABEXInit.StateID;
            }

            if (drOnrAddress["CustomerCity"] == DBNull.Value)
            {
                drOnrAddress["CustomerCity"] = NORDABEXInit.City;
            }
        }

        /// <summary>
        /// Prepares dsOwner for saving. It goes ahead only when dsOwner has tables and the Customer
        /// table has at least one row; otherwise it shows an error and changes nothing. The
        /// sensitive columns are converted to binary first, and the extra columns are added so the
        /// assignments below have columns to write to.
        /// </summary>
        internal void ValueSettings()
        {
            if (dsOwner.Tables.Count > 0 && dsOwner.Tables["CustomerAddress"].Rows != null && dsOwner.Tables["Customer"].Rows.Count > 0)
            {
                CustomerControlPanel.ConvertStringToBinaryData(dsOwner.Tables["Customer"], new[] { "BusinessTaxNo", "PersonSSN", "PersonDLNo", "DraftAccountNo" });

                CustomerControlPanel.AddStandardColumns(dsOwner.Tables["Customer"], new[] { "OwnerMode", "UserAltered" }, typeof(int), "0");
                CustomerControlPanel.AddStandardColumns(CustomerData.Tables["CustomerLocation"], new[] { "Customer_OwnerID" }, typeof(int), "0");
                CustomerControlPanel.AddStandardColumns(CustomerData.Tables["CustomerLocation"], new[] { "IsOwner" }, typeof(bool), "true");

                // Location row 0 must exist. A null Customer_OwnerID becomes 0 and a null IsOwner
                // becomes true.
                if (CustomerData.Tables["CustomerLocation"].Rows[0]["Customer_OwnerID"] == DBNull.Value)
                {
                    CustomerData.Tables["CustomerLocation"].Rows[0]["Customer_OwnerID"] = 0;
                }

                if (CustomerData.Tables["CustomerLocation"].Rows[0]["IsOwner"] == DBNull.Value)
                {
                    CustomerData.Tables["CustomerLocation"].Rows[0]["IsOwner"] = true;
                }

                if (dsOwner.Tables["Customer"].Rows.Count > 0)
                {
                    dsOwner.Tables["Customer"].Rows[0]["OwnerMode"] = OwnerMode;
                    dsOwner.Tables["Customer"].Rows[0]["UserAltered"] = NORDABEXInit.UserIDNo;
                    // The suffix is stored as the combo's displayed text, not its selected value.
                    dsOwner.Tables["Customer"].Rows[0]["PersonSfx"] = lcgOnrPersonSfx.NordabexCombo.Text;

                    // A TitleID of zero or less, such as -1 from an empty selection, is stored as
                    // null.
                    if (dsOwner.Tables["Customer"].Rows[0]["TitleID"] != DBNull.Value && Convert.ToInt16(dsOwner.Tables["Customer"].Rows[0]["TitleID"]) <= 0)
                    {
                        dsOwner.Tables["Customer"].Rows[0]["TitleID"] = DBNull.Value;
                    }

                    // Copies the customer's draft type, bank and account onto the owner only when
                    // three things hold: the customer asked to change all draft info, the owner's
                    // draft info is marked as the same, and the owner has not asked to change its
                    // own.
                    if (CustomerControlPanel.CustomerControl.blnChangeAllDraftInfo == true && blnIsOwnerDraftInfoSame == true && blnChangeAllOnrDraftInfo == false)
                    {
                        dsOwner.Tables["Customer"].Rows[0]["DraftTypeID"] = CustomerData.Tables["Customer"].Rows[0]["DraftTypeID"];
                        dsOwner.Tables["Customer"].Rows[0]["BankID"] = CustomerData.Tables["Customer"].Rows[0]["BankID"];
                        dsOwner.Tables["Customer"].Rows[0]["DraftAccountNo"] = CustomerData.Tables["Customer"].Rows[0]["DraftAccountNo"];
                    }
                }

                // Writes the controls into drOnrAddress before the loop below stamps mode and user
                // on every address row, the bound row included.
                SetOwnerAddressValues();

                // Every address row is tied to OwnerID and stamped with the user. Mode is Add for
                // all rows when the owner is being added. Otherwise a row is Edit only if the
                // CustomerAdrsID column exists and holds a value above 0. For example, 57 gives
                // Edit, while null, -1 or a missing column give Add.
                foreach (DataRow dr in dsOwner.Tables["CustomerAddress"].Rows)
                {
                    dr["CustomerID"] = OwnerID;
                    if (OwnerMode == (int)FWK.UI.FormMode.Add)
                    {
                        dr["Mode"] = OwnerMode;
                    }
                    else
                    {
                        if (dr.Table.Columns.Contains("CustomerAdrsID"))
                        {
                            if (dr["CustomerAdrsID"] != DBNull.Value)
                            {
                                if (Convert.ToInt32(dr["CustomerAdrsID"]) > 0)
                                {
                                    dr["Mode"] = (int)FWK.UI.FormMode.Edit;
                                }
                                else
                                {
                                    dr["Mode"] = (int)FWK.UI.FormMode.Add;
                                }
                            }
                            else
                            {
                                dr["Mode"] = (int)FWK.UI.FormMode.Add;
                            }

                        }
                        else
                        {
                            dr["Mode"] = (int)FWK.UI.FormMode.Add;
                        }

                    }

                    dr["UserAltered"] = NORDABEXInit.UserIDNo;
                }

                CustomerControlPanel.AddStandardColumns(dsOwner.Tables["Customer"], new[] { "ChangeAllDraftInfo" }, typeof(bool), "false");

                dsOwner.Tables["Customer"].Rows[0]["ChangeAllDraftInfo"] = blnChangeAllOnrDraftInfo;

                // The recurring pay option is saved only while its combo is visible. Option 1 also
                // sets MaxAmt to "0.00", which the column converts from the string.
                if (lcgOnrRecurringPayOptionID.Visible)
                {
                    dsOwner.Tables["Customer"].Rows[0]["RecurringPayOptionID"] = Convert.ToInt16(lcgOnrRecurringPayOptionID.ComboBoxSelectedValue);
                    if (Convert.ToInt16(lcgOnrRecurringPayOptionID.ComboBoxSelectedValue) == 1)
                    {
                        dsOwner.Tables["Customer"].Rows[0]["MaxAmt"] = "0.00";
                    }
                }
            }
            else
            {
                MessageBox.Show("You must fill out the customer information before saving", "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Trims all text fields except GeoCode, which is stored as typed. A lookup id is stored
        /// only when it is above 0; null, 0 or -1 are stored as DBNull, so the county -1 set during
        /// binding becomes null here. Nothing happens when no address row was bound.
        /// </summary>
        private void SetOwnerAddressValues()
        {
            if (drOnrAddress != null)
            {
                drOnrAddress.BeginEdit();

                drOnrAddress["IsPrimary"] = chkOnrIsPrimary.Checked;
                drOnrAddress["CareOf"] = ltgOnrCareOf.TextBoxText.Trim();
                drOnrAddress["CustomerAdrs1"] = ltgOnrCustomerAdrs1.TextBoxText.Trim();
                drOnrAddress["CustomerAdrs2"] = txtOnrCustomerAdrs2.Text.Trim();
                drOnrAddress["CustomerAdrs3"] = txtOnrCustomerAdrs3.Text.Trim();
                drOnrAddress["CustomerAdrs4"] = txtOnrCustomerAdrs4.Text.Trim();
                drOnrAddress["CustomerCity"] = ltgOnrCustomerCity.TextBoxText.Trim();
                drOnrAddress["ZIPCode"] = ltgOnrZIPCode.TextBoxText.Trim();
                drOnrAddress["GeoCode"] = ltgOnrGeoCode.TextBoxText;
                if (lcgOnrCountryID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue) > 0)
                {
                    drOnrAddress["CountryID"] = Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue);
                }
                else
                {
                    drOnrAddress["CountryID"] = DBNull.Value;
                }

                if (lcgOnrStateID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgOnrStateID.ComboBoxSelectedValue) > 0)
                {
                    drOnrAddress["StateID"] = Convert.ToInt32(lcgOnrStateID.ComboBoxSelectedValue);
                }
                else
                {
                    drOnrAddress["StateID"] = DBNull.Value;
                }

                if (lcgOnrCountyID.ComboBoxSelectedValue != null && Convert.ToInt32(lcgOnrCountyID.ComboBoxSelectedValue) > 0)
                {
                    drOnrAddress["CountyID"] = Convert.ToInt32(lcgOnrCountyID.ComboBoxSelectedValue);
                }
                else
                {
                    drOnrAddress["CountyID"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Needs the Customer table to have row 0. The three values are encrypted from the
        /// controls' unmasked text and overwrite the row's columns, where they stay after the call.
        /// The one-row Owner table is added only so GetXml includes it, and is taken out again
        /// afterwards. xmlOwner holds the whole dataset, address rows included.
        /// </summary>
        internal void SaveSensitiveInformation(out string xmlOwner)
        {
            DataTable ownerTable = GetOwnerTable();

            if (!dsOwner.Tables.Contains(ownerTable.TableName))
            {
                dsOwner.Tables.Add(ownerTable);
            }

            dsOwner.Tables["Customer"].Rows[0]["PersonSSN"] = objTripleEncrypt.Encrypt(ltgOnrPersonSSNString.NonConcealedText);
            dsOwner.Tables["Customer"].Rows[0]["PersonDLNo"] = objTripleEncrypt.Encrypt(ltgOnrPersonDLNoString.NonConcealedText);
            dsOwner.Tables["Customer"].Rows[0]["DraftAccountNo"] = objTripleEncrypt.Encrypt(lcgOnrDraftAccountNoString.NonConcealedText);

            xmlOwner = dsOwner.GetXml();

            if (dsOwner.Tables.Contains(ownerTable.TableName))
            {
                dsOwner.Tables.Remove(ownerTable);
            }
        }

        /// <summary>
        /// Builds a detached one-row table carrying LocationID, OwnerID and the current user. It
        /// also carries OwnerVersion_No, copied from location row 0, which must already hold that
        /// column.
        /// </summary>
        private DataTable GetOwnerTable()
        {
            DataTable ownerTable = new DataTable("Owner");

            CustomerControlPanel.AddStandardColumns(ownerTable, new[] { "LocationID", "OwnerID", "UserAltered" }, typeof(int), "0");
            CustomerControlPanel.AddStandardColumns(ownerTable, new[] { "OwnerVersion_No" }, typeof(byte[]), string.Empty);

            DataRow drSensetiveInfo = ownerTable.NewRow();

            drSensetiveInfo["LocationID"] = LocationID;
            drSensetiveInfo["OwnerID"] = OwnerID;
            drSensetiveInfo["UserAltered"] = NORDABEXInit.UserIDNo;
            drSensetiveInfo["OwnerVersion_No"] = CustomerData.Tables["CustomerLocation"].Rows[0]["OwnerVersion_No"];

            ownerTable.Rows.Add(drSensetiveInfo);

            return ownerTable;
        }
        #endregion

        /// <summary>
        /// Reads row 0 of the save result, so the result must have at least one row and an OwnerID
        /// column. A non-null OwnerID switches the address and auto-payment pages to Edit.
        /// </summary>
        internal override void OnAfterSave(DataTable dtbSaveResult)
        {
            base.OnAfterSave(dtbSaveResult);
            if (dtbSaveResult.Rows[0]["OwnerID"] != DBNull.Value)
            {
                tpgOwnerAddress.Mode = FormMode.Edit;
                tpgOwnerAutoPayment.Mode = FormMode.Edit;

            }
        }

        /// <summary>
        /// With no tables or no address rows it flags the account number and returns false.
        /// Otherwise it returns false only when no row has IsPrimary true and the public box is
        /// checked. For example, two rows both non-primary fail with the box checked and pass with
        /// it unchecked. A single primary row passes either way.
        /// </summary>
        internal bool CheckIsValid()
        {
            bool isPrimary = false;

            if (dsOwner.Tables.Count > 0 && dsOwner.Tables["CustomerAddress"].Rows.Count > 0)
            {
                foreach (DataRow dr in dsOwner.Tables["CustomerAddress"].Rows)
                {
                    if (dr["IsPrimary"] != DBNull.Value)
                    {
                        if (Convert.ToBoolean(dr["IsPrimary"]))
                        {
                            isPrimary = true;
                        }
                    }
                }
                if (!isPrimary)
                {
                    if (chkOnrIsPublic.Checked)
                    {
                        CustomerControlPanel.SetError(lcgOnrAdrsTypeID, "There should be one primary address for owner");
                        return false;
                    }
                }
                return true;
            }
            CustomerControlPanel.SetError(ltgOnrAccountNo, "You must select an account number and try again");
            return false;
        }
        #endregion

        #region External Functions

        /// <summary>
        /// Maps a style onto the CustomerUDC table. The id, sequence and audit columns get width 0,
        /// so they stay bound but hidden. Only Caption (160) and UDCVal (345) show, both without
        /// headers.
        /// </summary>
        private void ApplyOwnerUDCGridStyle()
        {
            DataGridTableStyle tableStyle = new DataGridTableStyle();

            tableStyle.RowHeadersVisible = false;
            tableStyle.MappingName = "CustomerUDC";
            DataGridColumnStyle colTextBoxCustomerUDCID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colTextBoxCustomerUDCID.MappingName = "CustomerUDCID";
            colTextBoxCustomerUDCID.HeaderText = "CustomerUDCID";
            colTextBoxCustomerUDCID.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxCustomerUDCID);

            DataGridColumnStyle colTextBoxCustomerID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colTextBoxCustomerID.MappingName = "CustomerID";
            colTextBoxCustomerID.HeaderText = "CustomerID";
            colTextBoxCustomerID.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxCustomerID);

            DataGridColumnStyle colTextBoxUDCID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colTextBoxUDCID.MappingName = "UDCID";
            colTextBoxUDCID.HeaderText = "UDCID";
            colTextBoxUDCID.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxUDCID);

            DataGridColumnStyle colTextBoxUDCValID = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridIntegerColumn();
            colTextBoxUDCValID.MappingName = "UDCValID";
            colTextBoxUDCValID.HeaderText = "UDCValID";
            colTextBoxUDCValID.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxUDCValID);

            DataGridColumnStyle colTextBoxUDCSeq = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colTextBoxUDCSeq.MappingName = "UDCSeq";
            colTextBoxUDCSeq.HeaderText = "UDCSeq";
            colTextBoxUDCSeq.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxUDCSeq);

            DataGridColumnStyle colTextBoxCaption = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colTextBoxCaption.MappingName = "Caption";
            colTextBoxCaption.HeaderText = "";
            colTextBoxCaption.Width = 160;
            colTextBoxCaption.NullText = "";
            tableStyle.GridColumnStyles.Add(colTextBoxCaption);

            DataGridColumnStyle colTextBoxUDCVal = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colTextBoxUDCVal.MappingName = "UDCVal";
            colTextBoxUDCVal.HeaderText = "";
            colTextBoxUDCVal.Width = 345;
            tableStyle.GridColumnStyles.Add(colTextBoxUDCVal);

            DataGridColumnStyle colTextBoxDateAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn();
            colTextBoxDateAltered.MappingName = "DateAltered";
            colTextBoxDateAltered.HeaderText = "DateAltered";
            colTextBoxDateAltered.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxDateAltered);

            DataGridColumnStyle colTextBoxUserAltered = new NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn();
            colTextBoxUserAltered.MappingName = "UserAltered";
            colTextBoxUserAltered.HeaderText = "UserAltered";
            colTextBoxUserAltered.Width = 0;
            tableStyle.GridColumnStyles.Add(colTextBoxUserAltered);

            // A grid cannot hold two table styles with the same MappingName, so any existing style
            // is cleared before the new one is added.
            if (grdOwnerUDC.TableStyles.Count > 0)
            {
                grdOwnerUDC.TableStyles.Clear();
            }

            grdOwnerUDC.TableStyles.Add(tableStyle);
            grdOwnerUDC.BuildDataSourceFromGridStyle(tableStyle);
        }

        #endregion

        #region Dispose Method
        /// <summary>
        /// Disposes the designer components container only on an explicit dispose, then passes on
        /// to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
