/*
 * Handles the owner panel's lifecycle hooks, owner address navigation, the recurring payment token
 * button, geocoding, address checks and owner search. Each override calls its base hook first and
 * then adjusts the owner controls: permissions, text casing, combo bindings and tab modes. The
 * owner data lives in dsOwner, and drOnrAddress points at the address row currently shown. Moving
 * between address rows checks the row being left, using intPrevOnrAdrsPosition and
 * strPrevOnrAddressType, which are only updated after a move completes. Payment token state is
 * read from the payment service each time the button text is refreshed, so the text reflects the
 * server rather than local fields.
 */
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Controls;
using NORDABEX.UMS.Client.Reports;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Common.Cityworks.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Taxes;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Skins;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public partial class OwnerControl : ControlPanelUserControlBase
    {
        #region Event Handlers
        /// <summary>
        /// Runs after the address currency manager moves. drOnrAddress still points at the row
        /// being left until it is reassigned further down, so that row is the one checked and, if
        /// accepted as incomplete, reset.
        /// </summary>
        private void cmgrOnrAdrs_PositionChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Starts as true, so a move that does not change position, or one with no current
                // row, never prompts.
                bool blnIsValidAddress = true;
                SetOwnerAddressValues();
                if (cmgrOnrAdrs.Count > 0)
                {
                    // Checks the row only on a real position change. A repeat event at the same
                    // position skips the check, and so does the nested event raised when the
                    // position is restored below.
                    if (cmgrOnrAdrs.Position != intPrevOnrAdrsPosition && drOnrAddress != null)
                    {
                        blnIsValidAddress = IsValidAddressOwner(drOnrAddress);
                    }
                    if (!blnIsValidAddress)
                    {
                        // strPrevOnrAddressType holds the combo text captured after the last
                        // completed move, so the prompt names the type of the address being left,
                        // not the one being entered.
                        if (MessageBox.Show(this, strPrevOnrAddressType + " address is not complete. Do you wish to continue?", this.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            // Answering No puts the currency manager back on the previous row.
                            // That raises this handler again, and that nested call sees the
                            // position equal to intPrevOnrAdrsPosition, so it skips the check.
                            cmgrOnrAdrs.Position = intPrevOnrAdrsPosition;
                            strPrevOnrAddressType = lcgOnrAdrsTypeID.NordabexCombo.Text;
                            SetOnrAdrsDefault();
                            return;
                        }
                        else
                        {
                            // Answering Yes blanks the incomplete row instead of keeping partial
                            // data. IsPrimary, CareOf and CustomerAdrs1 are all cleared, which are
                            // exactly the fields that trigger IsValidAddressOwner. The row
                            // therefore passes the check the next time it is left. City, country,
                            // state and ZIP go back to the NORDABEXInit defaults.
                            drOnrAddress.BeginEdit();
                            drOnrAddress["IsPrimary"] = false;
                            chkOnrIsPrimary.Checked = false;
                            drOnrAddress["CareOf"] = string.Empty;
                            drOnrAddress["CustomerAdrs1"] = string.Empty;
                            drOnrAddress["CustomerAdrs2"] = string.Empty;
                            drOnrAddress["CustomerAdrs3"] = string.Empty;
                            drOnrAddress["CustomerAdrs4"] = string.Empty;
                            drOnrAddress["CustomerCity"] = NORDABEXInit.City;
                            drOnrAddress["CountryID"] = NORDABEXInit.CountryID;
                            drOnrAddress["StateID"] = NORDABEXInit.StateID;
                            drOnrAddress["ZIPCode"] = NORDABEXInit.ZipCode;
                        }
                    }
                    // Builds a numeric filter from the selected address type, for example
                    // "AdrsTypeID = 2". Only the first matching row is bound. If nothing matches,
                    // drOnrAddress keeps pointing at the previous row.
                    DataRow[] drTempOnrAddress = dsOwner.Tables["CustomerAddress"].Select("AdrsTypeID = " + Convert.ToInt16(lcgOnrAdrsTypeID.ComboBoxSelectedValue));

                    if (drTempOnrAddress.Length > 0)
                    {
                        drOnrAddress = drTempOnrAddress[0];
                        BindOwnerAddress(drOnrAddress);
                    }

                    // Records the position and type text only after a completed move, so the next
                    // move checks and names this row.
                    intPrevOnrAdrsPosition = cmgrOnrAdrs.Position;
                    strPrevOnrAddressType = lcgOnrAdrsTypeID.NordabexCombo.Text;

                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user. The position and the stored previous values
                // are left as they were when the exception occurred.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the SSN, driver's licence and draft account fields before new data loads, so
        /// values from the previously shown owner do not remain on screen.
        /// </summary>
        internal override void OnBeforePopulateCustomerInfo()
        {
            base.OnBeforePopulateCustomerInfo();
            ClearSensitiveText();
        }

        /// <summary>
        /// Once data is loaded, refreshes the token button from the server. It also invokes the
        /// text-changed handling of the three sensitive fields so that handling runs against the
        /// newly loaded values.
        /// </summary>
        internal override void OnAfterPopulateCustomerInfo()
        {
            base.OnAfterPopulateCustomerInfo();
            SetOwnerPaymentTokenButtonText();
            ltgOnrPersonDLNoString.ltgTxtGrp_TextBoxTextChanged();
            ltgOnrPersonSSNString.ltgTxtGrp_TextBoxTextChanged();
            lcgOnrDraftAccountNoString.ltgTxtGrp_TextBoxTextChanged();
        }

        /// <summary>
        /// Load-time setup. The geocode image appears only when the tax interface is licensed, and
        /// both address and auto-payment tabs start in Continuous mode.
        /// </summary>
        internal override void OnFormLoad()
        {
            base.OnFormLoad();
            
            imgOnrGeoCode.Visible = NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface);
            grdOnrCustomerDocuments.CreateGridTableStyle();
            ApplyOwnerUDCGridStyle();
            tpgOwnerAddress.Mode = FormMode.Continuous;
            tpgOwnerAutoPayment.Mode = FormMode.Continuous;
            // The date of birth must be on or before the local date captured here at load. The
            // picker starts at 1 January 1900.
            ldpOnrPersonDOB.ValueToCompare = DateTime.Now.ToShortDateString();
            ldpOnrPersonDOB.Operator = ValidationCompareOperator.LessThanOrEquals;
            ldpOnrPersonDOB.NordabexDatePicker.Value = new DateTime(1900, 01, 01);
            // Empties all owner tables before any owner is loaded.
            dsOwner.Clear();
            
            // OwnerID is reset to 0 only when the panel is not opened from the wizard, so a
            // wizard-supplied owner survives loading.
            if (!CustomerControlPanel.IsFromWizard)
            {
                OwnerID = 0;
            }
            
        }

        /// <summary>
        /// Resets the cached payment method to 0 and limits the account number length to the
        /// configured length. The two lookup buttons get an "Add new" tooltip.
        /// </summary>
        internal override void OnPreLoad()
        {
            base.OnPreLoad();
            intOnrPayMethodID = 0;
            ltgOnrAccountNo.TextBoxMaxLength = NORDABEXInit.AccountNoLength;
            CustomerControlPanel.SetButtonToolTip(new Control[] { btnOwnerCntryLookup, btnOwnerStateLookUp }, "Add new");
        }

        /// <summary>
        /// Restores Continuous mode on the two owner tabs, the same state OnFormLoad sets.
        /// </summary>
        internal override void ResetModes()
        {
            base.ResetModes();
            tpgOwnerAddress.Mode = FormMode.Continuous;
            tpgOwnerAutoPayment.Mode = FormMode.Continuous;
        }

        /// <summary>
        /// Maps each tab and button to an activity and a minimum permission. The auto-payment tab
        /// and the communication preference button reuse the Addresses activity. Phone delete needs
        /// only Modify permission. Both lookup buttons need Add on the country code activity, and
        /// search needs Add.
        /// </summary>
        internal override void AssignControlActivities()
        {
            base.AssignControlActivities();
            // TabPage Activities
            tpgOwnerAddress.Activity = UMSActivity.CustomerFrm_Tab_Addresses;
            tpgOwnerAddress.MinPermission = AccessPermission.View;
            tpgOwnerAutoPayment.Activity = UMSActivity.CustomerFrm_Tab_Addresses;
            tpgOwnerAutoPayment.MinPermission = AccessPermission.View;
            tpgOwnerPersonalInfo.Activity = UMSActivity.CustomerFrm_Tab_General;
            tpgOwnerPersonalInfo.MinPermission = AccessPermission.View;
            btnSetupCommunicationPref.ActivityForm = UMSActivity.CustomerFrm_Tab_Addresses;
            btnSetupCommunicationPref.MinPermission = AccessPermission.Modify;
            tpgOwnerCodes.Activity = UMSActivity.CustomerFrm_Tab_Codes;
            tpgOwnerCodes.MinPermission = AccessPermission.View;
            // Button Activities
            btnOwnerAdd.ActivityForm = UMSActivity.CustomerFrm_Tab_Addresses;
            btnOwnerAdd.MinPermission = AccessPermission.Add;
            //Phone Number Button Activities
            tbgOwnerPhone.NordabexAddBtn.ActivityForm = UMSActivity.CustomerFrm_Tab_Addresses;
            tbgOwnerPhone.NordabexAddBtn.MinPermission = AccessPermission.Add;
            tbgOwnerPhone.NordabexEditBtn.ActivityForm = UMSActivity.CustomerFrm_Tab_Addresses;
            tbgOwnerPhone.NordabexEditBtn.MinPermission = AccessPermission.Modify;
            tbgOwnerPhone.NordabexDeleteBtn.ActivityForm = UMSActivity.CustomerFrm_Tab_Addresses;
            tbgOwnerPhone.NordabexDeleteBtn.MinPermission = AccessPermission.Modify;
            btnOwnerCntryLookup.ActivityForm = UMSActivity.FormCodes_LU_Country;
            btnOwnerCntryLookup.MinPermission = AccessPermission.Add;

            btnOwnerStateLookUp.ActivityForm = UMSActivity.FormCodes_LU_Country;
            btnOwnerStateLookUp.MinPermission = AccessPermission.Add;

            btnOwnerSearch.ActivityForm = UMSActivity.CustomerFrm_btnSearch;
            btnOwnerSearch.MinPermission = AccessPermission.Add;

            // Visibility Based Activities
            if (!AccessHelper.CanView(UMSActivity.CustomerFrm_Addresses_ShowHide))
            {
                // Without view rights on the address show/hide activity, every address input is
                // hidden, along with the type combo and both lookup buttons. The bound data itself
                // is untouched.
                lcgOnrAdrsTypeID.Visible = false;
                chkOnrIsPrimary.Visible = false;
                ltgOnrCareOf.Visible = false;
                ltgOnrCustomerAdrs1.Visible = false;
                txtOnrCustomerAdrs2.Visible = false;
                txtOnrCustomerAdrs3.Visible = false;
                txtOnrCustomerAdrs4.Visible = false;
                ltgOnrCustomerCity.Visible = false;
                lcgOnrStateID.Visible = false;
                btnOwnerStateLookUp.Visible = false;
                ltgOnrZIPCode.Visible = false;
                lcgOnrCountryID.Visible = false;
                btnOwnerCntryLookup.Visible = false;
                lcgOnrCountyID.Visible = false;
            }

            if (!AccessHelper.CanView(UMSActivity.CustomerFrm_EmailAddr_ShowHide))
            {
                // The email field has its own show/hide activity, separate from the address
                // inputs.
                ltgOnrEmailAdrs.Visible = false;
            }
        }

        /// <summary>
        /// Both branches set the same 14 text boxes, so turning the setting off returns every one
        /// of them to Normal casing.
        /// </summary>
        internal override void DisplayTextUpperCase()
        {
            base.DisplayTextUpperCase();
            if (NORDABEXInit.IsTextUpperCase)
            {
                ltgOnrSpousename.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrBusinessTaxNoString.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                txtOnrCustomerAdrs2.CharacterCasing = CharacterCasing.Upper;
                txtOnrCustomerAdrs3.CharacterCasing = CharacterCasing.Upper;
                txtOnrCustomerAdrs4.CharacterCasing = CharacterCasing.Upper;
                ltgOnrCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrCareOf.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;

                ltgOnrPersonFName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrPersonLName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrPersonMName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrBusinessName.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                ltgOnrAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
            else
            {
                ltgOnrSpousename.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrBusinessTaxNoString.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrCustomerAdrs1.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                txtOnrCustomerAdrs2.CharacterCasing = CharacterCasing.Normal;
                txtOnrCustomerAdrs3.CharacterCasing = CharacterCasing.Normal;
                txtOnrCustomerAdrs4.CharacterCasing = CharacterCasing.Normal;
                ltgOnrCustomerCity.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrCareOf.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrZIPCode.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;

                ltgOnrPersonFName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrPersonLName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrPersonMName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrBusinessName.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
                ltgOnrAccountNo.NordabexTextBox.CharacterCasing = CharacterCasing.Normal;
            }
        }

        internal override void PopulateComboBoxes(DataSet comboBoxData)
        {
            // Each table is bound only if it is present in the supplied data set, and the combos
            // receive copies rather than the caller's tables.
            base.PopulateComboBoxes(comboBoxData);

            if (comboBoxData.Tables.Contains("CustomerType"))
            {
                DataTable dtbCustomerType = comboBoxData.Tables["CustomerType"].Copy();
                lcgOnrCustomerTypeID.Bind(dtbCustomerType, "CustomerType", "CustomerTypeID");
            }

            if (comboBoxData.Tables.Contains("Title"))
            {
                DataTable dtbPersonTitle = comboBoxData.Tables["Title"].Copy();
                lcgOnrTitleID.Bind(dtbPersonTitle, "Title", "TitleID");
            }

            PopulateSuffix(comboBoxData);

            if (comboBoxData.Tables.Contains("AddressType"))
            {
                DataTable dtbAdrsType = comboBoxData.Tables["AddressType"].Copy();
                lcgOnrAdrsTypeID.Bind(dtbAdrsType, "AdrsType", "AdrsTypeID");
            }

            if (comboBoxData.Tables.Contains("Country"))
            {
                // The country copy is kept in a field so RebindCountryDropDownControls can rebind
                // it later. Selected index -1 leaves no country chosen.
                dtbOwnerCountry = comboBoxData.Tables["Country"].Copy();
                lcgOnrCountryID.Bind(dtbOwnerCountry, "CountryAbv", "CountryID", "CountryName");
                lcgOnrCountryID.ComboBoxSelectedIndex = -1;
            }

            if (comboBoxData.Tables.Contains("County"))
            {
                dtbOwnerCounty = comboBoxData.Tables["County"].Copy();
                // Inserts an empty first row with StateID and CountyID both -1 as a "no county"
                // entry. IsValidAddressOwner treats any CountyID of 0 or less as missing.
                DataRow drNew = dtbOwnerCounty.NewRow();
                drNew["StateID"] = -1;
                drNew["CountyID"] = -1;
                dtbOwnerCounty.Rows.InsertAt(drNew, 0);
                lcgOnrCountyID.Bind(dtbOwnerCounty, "CountyName", "CountyID");
            }

            if (comboBoxData.Tables.Contains("RecurringPaymethod"))
            {
                DataTable dtbAcountTypes = comboBoxData.Tables["RecurringPaymethod"].Copy();
                lcgOnrPayMethodID.Bind(dtbAcountTypes, "PayMethod", "PayMethodID");
            }

            if (comboBoxData.Tables.Contains("DraftType"))
            {
                DataTable dtbDraftTypes = comboBoxData.Tables["DraftType"].Copy();
                lcgOnrDraftTypeID.Bind(dtbDraftTypes, "DraftType", "DraftTypeID");
            }

            if (comboBoxData.Tables.Contains("BankList"))
            {
                DataTable dtbBankList = comboBoxData.Tables["BankList"].Copy();
                lcgOnrBankID.Bind(dtbBankList, "BankRoutingNo", "BankID");
            }

            if (comboBoxData.Tables.Contains("PersonDLStates"))
            {
                // The driver's licence states copy is kept in dtbOwnrDlState as well as being
                // bound.
                dtbOwnrDlState = comboBoxData.Tables["PersonDLStates"].Copy();
                lcgOnrPersonDLStateID.Bind(dtbOwnrDlState, "StateName", "StateID");
            }

            if (comboBoxData.Tables.Contains("RecurringPayOption"))
            {
                DataTable dtbRecurringPayOption = comboBoxData.Tables["RecurringPayOption"].Copy();
                lcgOnrRecurringPayOptionID.Bind(dtbRecurringPayOption, "RecurringPayOption", "RecurringPayOptionID");
            }

            if (comboBoxData.Tables.Contains("State"))
            {
                // The state table is only stored here, not bound to a combo.
                dtbOnrState = comboBoxData.Tables["State"].Copy();
            }
        }

        private void PopulateSuffix(DataSet comboBoxes)
        {
            if (comboBoxes.Tables.Contains("Suffix"))
            {
                DataTable dtbSuffix = comboBoxes.Tables["Suffix"].Copy();
                // Suffix uses the same column for display and value, so the stored value is the
                // suffix text itself.
                lcgOnrPersonSfx.Bind(dtbSuffix, "PersonSfx", "PersonSfx");
            }
        }
        #endregion

        #region PaymentToken
        private VerifyDeletePaymentTokenResult VerifyOwnerDeletePaymentToken()
        {
            // Returns NoToken when the owner is unsaved (OwnerID 0 or less) or there is no
            // Customer row. Otherwise the decision is delegated using the first Customer row and
            // the no-payments checkbox.
            if (OwnerID <= 0 || dsOwner == null || dsOwner.Tables["Customer"] == null || dsOwner.Tables["Customer"].Rows.Count == 0)
            {
                return VerifyDeletePaymentTokenResult.NoToken;
            }
            var CustomerRow = dsOwner.Tables["Customer"].Rows[0];
            return CustomerControlPanel.VerifyDeletePaymentToken(OwnerID, CustomerRow, chkOnrNoPayments.Checked);
        }

        internal void PostDeleteOwnerPaymentToken(DataRow CustomerRow)
        {
            // Resets both the Customer row and the combos to the no-token state: pay option 1 and
            // zero for pay method, RecurPayID, PayIdentifier and row version. It then re-reads the
            // token state from the server to set the button text.
            intOnrPayMethodID = 0;
            CustomerRow["RecurringPayOptionID"] = 1;
            lcgOnrRecurringPayOptionID.SelectedValue = 1;
            CustomerRow["PayMethodID"] = 0;
            lcgOnrPayMethodID.SelectedValue = 0;
            CustomerRow["RecurPayID"] = 0;
            CustomerRow["PayIdentifier"] = 0;
            CustomerRow["RecurringPaymentRowVersion"] = 0;
            ltgEnrollDate.TextBoxText = null;
            SetOwnerPaymentTokenButtonText();
        }

        internal void SetupRecurringPaymentModel(RecurringPayment recurringPayment)
        {
            // MaxAmt is only overwritten when the box parses as a decimal. Blank or invalid text
            // leaves the model's existing amount in place.
            if (decimal.TryParse(ltgOnrMaxAmt.TextBoxText, out decimal maxAmt))
            {
                recurringPayment.MaxAmt = maxAmt;
            }

            // With a pay option selected, its numeric value becomes the enum and
            // IncludeCreditBalCust follows the checkbox. With nothing selected, PayInFullMinAmt is
            // used and IncludeCreditBalCust is not set.
            if (lcgOnrRecurringPayOptionID.ComboBoxSelectedIndex > -1)
            {
                recurringPayment.RecurringPayOption.ID = Convert.ToInt32(lcgOnrRecurringPayOptionID.ComboBoxSelectedValue).ToEnum<RecurringPayOptionType>();
                recurringPayment.IncludeCreditBalCust = chkOnrIncludeCreditBalCust.Checked;
            }
            else
            {
                recurringPayment.RecurringPayOption.ID = RecurringPayOptionType.PayInFullMinAmt;
            }
        }

        internal void OnAfterConfigureRecurringPaymentToken()
        {
            // Caches the pay method chosen during configuration, then refreshes the button.
            intOnrPayMethodID = Convert.ToInt32(lcgOnrPayMethodID.SelectedValue.ToString());
            SetOwnerPaymentTokenButtonText();
        }

        /// <summary>
        /// Asks the payment service whether a token exists and fetches the recurring payment. If
        /// one exists, it also fetches the token by its PayIdentifier. A token counts as set only
        /// when the service says so and a recurring payment is found.
        /// </summary>
        private void SetOwnerPaymentTokenButtonText()
        {
            bool IsPaymentTokenSet;
            var PaymentMethodID = 0;
            // Defaults to the current time and is replaced by the token's creation date when a
            // token is found. It is only displayed when IsPaymentTokenSet is true.
            var DateCreated = DateTime.Now;
            try
            {
                // An unsaved owner (OwnerID 0 or less) makes no remote calls, shows the setup text
                // and leaves the button enabled.
                if (OwnerID > 0)
                {
                    IsPaymentTokenSet = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IPayment, bool>(r => r.HasPaymentToken(new NORDABEX.UMS.Shared.Models.Customer
                    {
                        CustomerID = OwnerID
                    }));
                    var Customer = new NORDABEX.UMS.Shared.Models.Customer() { CustomerID = OwnerID };
                    RecurringPayment recurringPayment = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IPayment, RecurringPayment>(objPayment => objPayment.FetchRecurringPayment(Customer));
                    if (recurringPayment == null)
                    {
                        IsPaymentTokenSet = false;
                    }
                    else
                    {
                        PaymentMethodID = recurringPayment.PaymentMethod.PayMethodID;
                        var objPaymentToken = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IPayment, RecurringPaymentToken>(objPayment => objPayment.FetchPaymentToken(recurringPayment.PayIdentifier));
                        if (objPaymentToken != null)
                        {
                            DateCreated = objPaymentToken.DateCreated;
                            ltgEnrollDate.Visible = true;
                        }
                    }
                }
                else
                {
                    IsPaymentTokenSet = false;
                }
                btnOnrConfigureRecurringPaymentToken.Enabled = true;
            }
            catch (FacadeException FacadeException)
            {
                IsPaymentTokenSet = false;
                btnOnrConfigureRecurringPaymentToken.Enabled = false;
                MessageBox.Show(this, CustomMessage.Get(FacadeException), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Exception)
            {
                IsPaymentTokenSet = false;
                btnOnrConfigureRecurringPaymentToken.Enabled = false;
                MessageBox.Show(this, CustomMessage.Get(Exception), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!IsPaymentTokenSet)
            {
                btnOnrConfigureRecurringPaymentToken.Text = ResourceHolder.GetString("btnSetupPaymentToken");
            }
            else
            {
                btnOnrConfigureRecurringPaymentToken.Text = ResourceHolder.GetString("btnDeletePaymentToken");
                ltgEnrollDate.TextBoxText = DateCreated.ToString();
            }

            // The tab highlight depends only on the recurring payment's method. No recurring
            // payment, or method 0, marks the tab as looked at but unsolved.
            if (PaymentMethodID == 0)
            {
                tpgOwnerAutoPayment.Highlight = HighlightType.Looked_At_But_Unsolved;
            }
            else
            {
                tpgOwnerAutoPayment.Highlight = HighlightType.Looked_At_And_Solved;
            }
        }

        private void ClearSensitiveText()
        {
            ltgOnrPersonSSNString.Clear();
            ltgOnrPersonDLNoString.Clear();
            lcgOnrDraftAccountNoString.Clear();

        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns false without calling the geocoder unless all of these hold: the tax interface
        /// is licensed, the location is marked rental, the owner differs from the customer, and the
        /// address table exists.
        /// </summary>
        internal bool GeoCodeOwnerAdrs(bool force)
        {
            if (!NORDABEXInit.IsLicensed(NORDABEXInit.TaxInterface))
            {
                return false;
            }
            if (!CustomerControlPanel.LocationControl.GetIsRentalChecked())
            {
                return false;
            }
            if (CustomerID == OwnerID)
            {
                return false;
            }
            if (dsOwner == null || !dsOwner.Tables.Contains("CustomerAddress"))
            {
                return false;
            }
            var adrsTable = dsOwner.Tables["CustomerAddress"];
            // The address table is passed by reference together with the state, county and country
            // lookup tables from ComboBoxesData.
            var error = SdkClientUtils.GeoCodeAddress(NORDABEXInit.CompanyID, GeoCodeAddressEntity.Owner, ref adrsTable, force,
                         ComboBoxesData.Tables["State"], ComboBoxesData.Tables["County"], ComboBoxesData.Tables["Country"]);
            
            // When the call returns true, the GeoCode of the first row with IsPrimary = 1 is
            // copied into the geocode box, if such a row exists. The call's result is returned
            // unchanged.
            if (error)
            {
                var primaryAddress = adrsTable.Select(string.Format("{0} = 1", "IsPrimary")).FirstOrDefault();
                if (primaryAddress != null)
                {
                    ltgOnrGeoCode.TextBoxText = primaryAddress.GetValue<string>("GeoCode");
                }
            }
            return error;
        }

        /// <summary>Checks to see if the address being validated is a
        /// complete address or not. If incomplete results will be false otherwise returns true.
        /// Note: Only needed if user makes edits to address and moves
        /// off the record or closes WSD.
        /// </summary>
        /// <param name="drOnrAdrsToValidate"></param>
        private bool IsValidAddressOwner(System.Data.DataRow drOnrAdrsToValidate)
        {
            bool blnIsValidAddress = true;
            if (Convert.ToBoolean(drOnrAdrsToValidate["IsPrimary"]) || Convert.ToString(drOnrAdrsToValidate["CareOf"]).Trim().Length > 0 || Convert.ToString(drOnrAdrsToValidate["CustomerAdrs1"]).Trim().Length > 0)
            {
                if (Convert.ToString(drOnrAdrsToValidate["CustomerAdrs1"]).Trim().Length == 0)
                {
                    blnIsValidAddress = false;
                }
                if (Convert.ToString(drOnrAdrsToValidate["CustomerAdrs2"]).Trim().Length == 0 && blnRequireAddressLine2)
                {
                    blnIsValidAddress = false;
                }
                if (Convert.ToString(drOnrAdrsToValidate["CustomerAdrs3"]).Trim().Length == 0 && blnRequireAddressLine3)
                {
                    blnIsValidAddress = false;
                }
                if (Convert.ToString(drOnrAdrsToValidate["CustomerAdrs4"]).Trim().Length == 0 && blnRequireAddressLine4)
                {
                    blnIsValidAddress = false;
                }
                if (Convert.ToString(drOnrAdrsToValidate["CustomerCity"]).Trim().Length == 0)
                {
                    blnIsValidAddress = false;
                }
                // County is treated as missing when it is null or 0 or less, which includes the -1
                // placeholder row, and only counts against the row when blnRequireCounty is set.
                if (drOnrAdrsToValidate["CountyID"] == DBNull.Value || Convert.ToInt32(drOnrAdrsToValidate["CountyID"]) <= 0)
                {
                    if (blnRequireCounty)
                    {
                        blnIsValidAddress = false;
                    }
                }
                // A null or 0 country always fails. A null or 0 state fails only when
                // blnRequireState is set.
                if (drOnrAdrsToValidate["CountryID"] == DBNull.Value || Convert.ToInt32(drOnrAdrsToValidate["CountryID"]) == 0)
                {
                    blnIsValidAddress = false;
                }
                if (drOnrAdrsToValidate["StateID"] == DBNull.Value || Convert.ToInt32(drOnrAdrsToValidate["StateID"]) == 0)
                {
                    if (blnRequireState)
                    {
                        blnIsValidAddress = false;
                    }
                }
            }
            return blnIsValidAddress;
        }
        #endregion

        #region Private Methods
        private void OwnerSearchOperation()
        {
            //Account# can be left blank, 
            // only mask when account no is valid from the database, 
            //unmask when user chooses another owner,
            ltgOnrAccountNo.TextBoxReadOnly = false;
            // Only the first search result row is used, and a result makes the account number
            // mandatory.
            if (dtbOwnerSearchResult != null && dtbOwnerSearchResult.Rows.Count > 0)
            {
                ltgOnrAccountNo.IsMandatory = true;
                // Keeps the previous owner ID so a change of owner can be detected after the
                // result is applied.
                int intPrevOwnerID = OwnerID;

                OwnerNumber = Convert.ToString(dtbOwnerSearchResult.Rows[0]["AccountNo"]);
                // OwnerID is overwritten even when the row's ID is 0 or less, but the owner is
                // only loaded for a positive ID.
                OwnerID = Convert.ToInt32(dtbOwnerSearchResult.Rows[0]["CustomerID"]);
                if (OwnerID > 0)
                {
                    ltgOnrAccountNo.TextBoxText = OwnerNumber;
                    PopulateOwnerInfo();
                    OwnerMode = (int)FormMode.Edit;
                    // The owner tabs switch to Edit only when a location is already set
                    // (LocationID above 0).
                    if (LocationID > 0)
                    {
                        CustomerControlPanel.tpgOwner.Mode = FormMode.Edit;
                        tpgOwnerAddress.Mode = FormMode.Edit;
                        tpgOwnerAutoPayment.Mode = FormMode.Edit;
                    }

                    //If OwnerID is changed and we have permissions, notify the state change

                    if (intPrevOwnerID != OwnerID && AccessManager.GetPermission((int)UMSActivity.CustomerFrm_btnSearch) > (int)AccessPermission.View)
                    {

                        // Notifies the state change only when the owner actually changed and the
                        // user has more than View permission on search.
                        NotifyStateChange();
                    }


                    HideDataForPrivateCustomer();
                }
            }
            else if (blnOwnerAccountNumberTextChanged)
            {
                // With no result, the message is shown and the account number cleared only if the
                // account text was changed. Otherwise nothing happens.
                MessageBox.Show(this, ResourceHolder.GetMessage("233"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                OwnerNumber = string.Empty;
                ltgOnrAccountNo.TextBoxText = OwnerNumber;
                ltgOnrAccountNo.Focus();
            }
        }

        private void RebindCountryDropDownControls()
        {
            // Saves the current country and state IDs before rebinding and restores them
            // afterwards, because rebinding resets the selections. This rebind omits the country
            // name column used in PopulateComboBoxes.
            int SelectedCountryID = Convert.ToInt32(lcgOnrCountryID.ComboBoxSelectedValue);
            int SelectedStateID = Convert.ToInt32(lcgOnrStateID.ComboBoxSelectedValue);
            lcgOnrCountryID.Bind(dtbOwnerCountry, "CountryAbv", "CountryID");
            lcgOnrCountryID.ComboBoxSelectedValue = SelectedCountryID;
            lcgOnrStateID.ComboBoxSelectedValue = SelectedStateID;
        }
        #endregion
    }
}
