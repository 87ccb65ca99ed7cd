/*
 * Loads a company's stored settings from the dsCompanyDetails data set into the EditCompany form's
 * controls, and handles the fee-distribution grid and address combos while the company is edited.
 * DisplayCompanyDetails copies the first CompanyDetails row into text boxes, check boxes, date
 * pickers and combos, then rebinds the code fields, fills both time-zone lists and runs the
 * enable/disable helpers. DisplayCompanyArrangement and DisplayArrangementWarnings do the same for
 * the arrangement tables; the latter numbers the warning rows and prepares an empty table of the
 * same shape for deleted warnings. Fee rows open a modal FeeDistribution dialog from the edit
 * button, a double-click or Enter. Changing the country refilters the state and county lists from
 * dsCompanyInfo, and CanCertifyAddress compares the edited address with the stored row.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Globalization;

#endregion

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NordabexBaseEditForm
    {
        #region Methods

        #region DisplayCompanyDetails()

        /// <summary>
        /// Reads only row 0 of CompanyDetails. Columns read with a direct (bool), (DateTime) or
        /// (TimeSpan) cast must hold a non-null value of that type, or an InvalidCastException
        /// escapes partway through and leaves the controls above it already filled. Columns that
        /// may be null are instead checked against DBNull and fall back to false, -1 or a default
        /// time.
        /// </summary>
        private void DisplayCompanyDetails()
        {
            DataRow companyDetailsRow = null;
            DataTable dtbCompanyDetails = null;

            // Populate the controls with existing Company details.
            dtbCompanyDetails = this.dsCompanyDetails.Tables["CompanyDetails"];

            // A missing or empty table leaves every control at its current value.
            if (dtbCompanyDetails != null && dtbCompanyDetails.Rows.Count > 0)
            {
                //first row
                companyDetailsRow = dtbCompanyDetails.Rows[0];

                // DBNull.ToString() returns an empty string, so a null text column shows as an
                // empty box rather than failing.
                this.ltgCompany.TextBoxText = companyDetailsRow["Company"].ToString();
                this.ltgCompanyPhone.TextBoxText = companyDetailsRow["CompanyPhone"].ToString();
                this.ltgCompanyFax.TextBoxText = companyDetailsRow["CompanyFax"].ToString();
                this.ltgCompanyData.TextBoxText = companyDetailsRow["CompanyData"].ToString();
                this.ltgCompanyEmail.TextBoxText = companyDetailsRow["CompanyEmail"].ToString();
                this.ltgCompanyURL.TextBoxText = companyDetailsRow["CompanyURL"].ToString();
                this.ltgCompanyBillURL.TextBoxText = companyDetailsRow["CompanyBillURL"].ToString();

                
                // Each cast unboxes the stored value directly, so these flag columns must be
                // non-null booleans.
                this.chkWillCalcFedTax.Checked = (bool) companyDetailsRow["WillCalcFedTax"];
                this.chkWillCalcStateTax.Checked = (bool) companyDetailsRow["WillCalcStateTax"];
                this.chkWillCalcCountyTax.Checked = (bool) companyDetailsRow["WillCalcCountyTax"];
                this.chkWillCalcCityTax.Checked = (bool) companyDetailsRow["WillCalcCityTax"];
                this.chkWillCalcOtherTax.Checked = (bool) companyDetailsRow["WillCalcOtherTax"];
                this.chkWillCalcPenalty.Checked = (bool) companyDetailsRow["WillCalcPenalty"];
                this.chkWillCalcInterest.Checked = (bool) companyDetailsRow["WillCalcInterest"];
                this.chkWillCalcInterestDaily.Checked = (bool) companyDetailsRow["WillCalcInterestDaily"];

                this.chkWillCalcLien.Checked = (bool) companyDetailsRow["WillCalcLien"];
                this.chkWillCalcDiscount.Checked = (bool) companyDetailsRow["WillCalcDiscount"];
                this.chkWillCalcSurcharge.Checked = (bool) companyDetailsRow["WillCalcSurcharge"];
                this.chkWillCalcSupplimental.Checked = (bool) companyDetailsRow["WillCalcSupplimental"];
				this.chkWillSuspendCCProcess.Checked = (bool) companyDetailsRow["WillSuspendCCProcess"];
				this.chkWillCalcShutOff.Checked = (bool) companyDetailsRow["WillCalcShutOff"];
                this.chkWillCalcSurcharge.Checked = (bool) companyDetailsRow["WillCalcSurcharge"];
                
                this.chkAutoGenerateAccountNo.Checked = (bool) companyDetailsRow["AutoGenerateAccountNo"];
                this.chkAutoGenerateLocationNo.Checked = (bool) companyDetailsRow["AutoGenerateLocationNo"];
                this.chkIsTextUpperCase.Checked = (bool)companyDetailsRow["IsTextUpperCase"];

                // These pickers are also copied into DateRangeInitial and DateRangeFinal further
                // down, once all loading is done.
                this.ldpDateRangeInitial.DatePickerValue = (DateTime) companyDetailsRow["DateRangeInitial"];
                this.ldpDateRangeFinal.DatePickerValue = (DateTime) companyDetailsRow["DateRangeFinal"];

                this.chkWillRequireGLToPost.Checked = (bool) companyDetailsRow["WillRequireGLToPost"];
                this.chkRequireAdjustmentReasonCodes.Checked = (bool) companyDetailsRow["RequireAdjustmentReasonCodes"];
                this.chkUseAdvancedAccounting.Checked = (bool) companyDetailsRow["UseAdvancedAccounting"];

				this.chkAutoPostExternalPayments.Checked = companyDetailsRow.GetValue<bool>("AutoPostExternalPayments");
				this.chkAutoPostCreditCards.Checked = companyDetailsRow.GetValue<bool>("AutoPostCreditCards");
                this.chkPopulateHPF.Checked = companyDetailsRow.GetValue<bool>("WillPopulateHPF");
                
                this.chkAllowServFeeOnAutopay.Checked = companyDetailsRow.GetValue<bool>("WillAllowServFeeOnAutopay");

                this.ltgResetCustomerLoginText.TextBoxText = companyDetailsRow["ResetCustomerLoginText"].ToString();
                this.chkSendCardDraftNotification.Checked = companyDetailsRow.GetValue<bool>("SendCardDraftNotification");
                this.chkSendBankDraftNotification.Checked = companyDetailsRow.GetValue<bool>("SendBankDraftNotification");
                this.chkRemoveNSFServiceFee.Checked = companyDetailsRow.GetValue<bool>("RemoveNSFServiceFee");
                this.chkAllowMiscStatementPostAndCreate.Checked = companyDetailsRow.GetValue<bool>("AllowMiscStmtPostCreate");
                this.chkIsReferenceFieldMandatory.Checked = companyDetailsRow.GetValue<bool>("IsReferenceFieldMandatory");

                // Setting SelectedValue can only pick an item that is already in the combo's bound
                // list, so these lists need their data before this method runs.
                this.lcgCountryID.NordabexCombo.SelectedValue = companyDetailsRow["CountryID"];
                this.lcgStateID.NordabexCombo.SelectedValue = companyDetailsRow["StateID"];
                this.lcgCountyID.NordabexCombo.SelectedValue = companyDetailsRow["CountyID"];

                //Populate Default Account Status
                this.cmbDefaultAccountStatus.SelectedValue = companyDetailsRow["DefaultAccountStatusID"];

                this.chkRemoveRecurringPaymentDetailsOnFinalBill.Checked = (bool) companyDetailsRow["RemoveRecurringPaymentDetailsOnFinalBill"];

                chkHideOldRateTiers.Checked = (bool) companyDetailsRow["HideOldRateTiers"];
                // The two e-mail check boxes are tested for null first and are filled only when
                // they exist.
                if (chkIsEmailOnShutOffPayment != null)
                {
                    chkIsEmailOnShutOffPayment.Checked = (bool)companyDetailsRow["WillEmailOnShutOffPayment"];
                }
                if (chkIsEmailOnAutoPaySignUp != null)
                {
                    chkIsEmailOnAutoPaySignUp.Checked = (bool)companyDetailsRow["WillEmailOnAutoPaySignUp"];
                }

                this.ltgCompanyAdrs1.NordabexTextBox.Text = companyDetailsRow["CompanyAdrs1"].ToString();
                this.ltgCompanyAdrs2.NordabexTextBox.Text = companyDetailsRow["CompanyAdrs2"].ToString();
                this.ltgCompanyAdrs3.NordabexTextBox.Text = companyDetailsRow["CompanyAdrs3"].ToString();
                this.ltgCompanyCity.NordabexTextBox.Text = companyDetailsRow["CompanyCity"].ToString();
                this.ltgCompanyZip.NordabexTextBox.Text = companyDetailsRow["CompanyZip"].ToString();

                int cashOnlyBillAfter;

                // A null column gives an empty string, TryParse fails and 0 is shown; a stored 12
                // shows as "12". The invariant culture keeps the digits free of regional
                // formatting.
                if (!int.TryParse(companyDetailsRow["CashOnlyAfter"].ToString(), out cashOnlyBillAfter))
                {
                    cashOnlyBillAfter = 0;
                }

                this.txtCashOnlyAfter.Text = cashOnlyBillAfter.ToString(CultureInfo.InvariantCulture);

                int cashOnlyDisconnects;

                if (!int.TryParse(companyDetailsRow["CashOnlyAfterDisconnects"].ToString(), out cashOnlyDisconnects))
                {
                    cashOnlyDisconnects = 0;
                }

                this.txtCashOnlyAfterDisconnects.Text = cashOnlyDisconnects.ToString(CultureInfo.InvariantCulture);

                this.chkRestrictPaymentsOnShutoffAcc.Checked = (bool) companyDetailsRow["RestrictPaymentsOnShutoffAcc"];

                this.chkMakeFinalBillInactive.Checked = (bool) companyDetailsRow["MakeFinalBillInactive"];
                this.chkWillCreateExcessAsOpenCredit.Checked = (bool)companyDetailsRow["WillCreateExcessAsOpenCredit"];
                this.chkWillAutomateReading.Checked = (bool)companyDetailsRow["WillAutomateReading"];
                this.ltgWindowDays.TextBoxText = companyDetailsRow["WindowDays"].ToString();
                this.chkUseAccountBudgets.Checked = (bool)companyDetailsRow["UseAccountBudgets"];
                // A null demographic item maps to -1; otherwise the stored int is selected.
                this.lcgAccountBudgetsDemographicItemID.SelectedValue = companyDetailsRow["AccountBudgetsDemographicItemID"] != DBNull.Value ? (int)companyDetailsRow["AccountBudgetsDemographicItemID"] : -1;
                this.chkExemptInterestandpenalty.Checked = (bool)companyDetailsRow["ExemptInterestandpenalty"];

                this.chkShowCustomerBalance.Checked = (bool)companyDetailsRow["ShowCustBalance"];                
                this.chkShowLocationBalance.Checked = (bool)companyDetailsRow["ShowLocBalance"];
                this.chkWillApplyCredit.Checked = (bool)companyDetailsRow["WillApplyCredit"];
                this.chkWillApplyOverPaymentToUnbilledContract.Checked = (bool)companyDetailsRow["WillApplyOverPaymentToUnbilledContract"];

				// Runs after the address text boxes and the upper-case check box are set, so both
				// helpers see the loaded values.
				FormatPrimayAddress(dtbCompanyDetails);

				displayTextUpperCase();

                // The credit review provider is selected only while that license is active and
                // unexpired; otherwise the combo is left as it is.
                if(UMS.Client.Common.NORDABEXInit.CreditReviewLicense.IsLicensed && !UMS.Client.Common.NORDABEXInit.CreditReviewLicense.IsExpired )
                    this.lcgCreditReviewProviderID.ComboBoxSelectedValue = companyDetailsRow["CreditReviewProviderID"];

                if (UMS.Client.Common.NORDABEXInit.PropertyManagement.IsLicensed && !UMS.Client.Common.NORDABEXInit.PropertyManagement.IsExpired)
                {
                    // DBNull.Value.ToString() is an empty string, so this test treats both a null
                    // value and an empty value as unchecked.
                    if (companyDetailsRow["IsCommLocationAssociation"].ToString() == DBNull.Value.ToString())
                        chkIsCommLocationAssociation.Checked = false;
                    else
                        chkIsCommLocationAssociation.Checked = (bool)companyDetailsRow["IsCommLocationAssociation"];
                }
                else
                {
                    // Without an active property management license the check box is hidden rather
                    // than set.
                    chkIsCommLocationAssociation.Visible = false;
                }
                // Convert.ToBoolean accepts a bool, a number or a "True"/"False" string, unlike
                // the direct casts used elsewhere.
                if (companyDetailsRow["IsLocationDescRequired"].ToString() == DBNull.Value.ToString())
                    chkIsLocationDescRequired.Checked = false;
                else
                    chkIsLocationDescRequired.Checked = Convert.ToBoolean(companyDetailsRow["IsLocationDescRequired"]);

                if (companyDetailsRow["RequireBatchForPayments"].ToString() == DBNull.Value.ToString())
                    chkRequireBatchForPayments.Checked = false;
                else
                    chkRequireBatchForPayments.Checked = Convert.ToBoolean(companyDetailsRow["RequireBatchForPayments"]);

                if (companyDetailsRow["WillCreateBillingCreditAsOC"].ToString() == DBNull.Value.ToString())
                    chkWillCreateBillingCreditAsOC.Checked = false;
                else
                    chkWillCreateBillingCreditAsOC.Checked = Convert.ToBoolean(companyDetailsRow["WillCreateBillingCreditAsOC"]);
                

                // Adding a second binding for the same "Text" property throws, so any existing
                // bindings are cleared first; Clear removes every binding on that text box, not
                // only Text. This lets the method run more than once.
                if (this.ltgCode.TextBoxDataBindings["Text"] != null)
                {
                    this.ltgCode.TextBoxDataBindings.Clear();
                }
                if (this.ltgLocationCode.TextBoxDataBindings["Text"] != null)
                {
                    this.ltgLocationCode.TextBoxDataBindings.Clear();
                }
                if (this.ltgGeoCode.TextBoxDataBindings["Text"] != null)
                {
                    this.ltgGeoCode.TextBoxDataBindings.Clear();
                }

                // These three boxes are bound to the table itself rather than given one-off
                // copies, so they track the table's current row and their edits are written back
                // into it.
                this.ltgCode.TextBoxDataBindings.Add("Text", this.dsCompanyDetails.Tables["CompanyDetails"],
                    "Code");
                this.ltgLocationCode.TextBoxDataBindings.Add("Text", this.dsCompanyDetails.Tables["CompanyDetails"],
                    "Locationcode");
                this.ltgGeoCode.TextBoxDataBindings.Add("Text", this.dsCompanyDetails.Tables["CompanyDetails"], "GeoCode");

                if (companyDetailsRow["WillAllowBillSuppression"].ToString() == DBNull.Value.ToString())
                    chkAllowBillSuppression.Checked = false;
                else
                    chkAllowBillSuppression.Checked = (bool)companyDetailsRow["WillAllowBillSuppression"];

                if (companyDetailsRow["BatchElectronicPaymentsAuto"].ToString() == DBNull.Value.ToString())
                    chkBatchElectronicPaymentsAuto.Checked = false;
                else
                    chkBatchElectronicPaymentsAuto.Checked = (bool)companyDetailsRow["BatchElectronicPaymentsAuto"];

                if (companyDetailsRow["IncludeECheckInAutoBatching"].ToString() == DBNull.Value.ToString())
                    chkIncludeECheckInAutoBatching.Checked = false;
                else
                    chkIncludeECheckInAutoBatching.Checked = (bool)companyDetailsRow["IncludeECheckInAutoBatching"];

                if (companyDetailsRow["AutoBatchECheckSeparate"].ToString() == DBNull.Value.ToString())
                    chkAutoBatchEchecksSeparate.Checked = false;
                else
                    chkAutoBatchEchecksSeparate.Checked = (bool)companyDetailsRow["AutoBatchECheckSeparate"];

                // Both flags short-circuit on DBNull, so the cast runs only on a stored value; a
                // null column counts as false.
                bool includeDeferredChargesInAutoPayAmount = false;
                bool includeOptionalDeferredChargesInAutoPayAmount = false;

                includeDeferredChargesInAutoPayAmount = companyDetailsRow["IncludeDeferredChargesInAutoPayAmount"].ToString() != DBNull.Value.ToString() && (bool)companyDetailsRow["IncludeDeferredChargesInAutoPayAmount"];

                includeOptionalDeferredChargesInAutoPayAmount = companyDetailsRow["IncludeOptionalDeferredChargesInAutoPayAmount"].ToString() != DBNull.Value.ToString() && (bool)companyDetailsRow["IncludeOptionalDeferredChargesInAutoPayAmount"];

                if (companyDetailsRow["IncludeDeferredChargesInAutoPayAmount"].ToString() == DBNull.Value.ToString())
                {
                    chkIncludeDeferredChargesInAutoPayAmount.Checked = false;
                }
                else
                {
                    chkIncludeDeferredChargesInAutoPayAmount.Checked = (bool)companyDetailsRow["IncludeDeferredChargesInAutoPayAmount"];
                }

                if (companyDetailsRow["IncludeOptionalDeferredChargesInAutoPayAmount"].ToString() == DBNull.Value.ToString())
                    chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked = false;
                else
                    chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked = (bool)companyDetailsRow["IncludeOptionalDeferredChargesInAutoPayAmount"];

                // In this one combination the two CheckedChanged handlers are detached while the
                // boxes are assigned, so their logic cannot react to the values being loaded, and
                // they are reattached afterwards. Removing a new delegate instance still works
                // because delegates compare equal on target and method.
                if (includeOptionalDeferredChargesInAutoPayAmount && !includeDeferredChargesInAutoPayAmount)
                {
                    chkIncludeDeferredChargesInAutoPayAmount.CheckedChanged -= new System.EventHandler(this.chkIncludeDeferredChargesInAutoPayAmount_CheckChanged);
                    chkIncludeOptionalDeferredChargesInAutoPayAmount.CheckedChanged -= new System.EventHandler(this.chkIncludeOptionalDeferredChargesInAutoPayAmount_CheckChanged);

                    chkIncludeDeferredChargesInAutoPayAmount.Checked = includeDeferredChargesInAutoPayAmount;
                    chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked = includeOptionalDeferredChargesInAutoPayAmount;
                
                    chkIncludeDeferredChargesInAutoPayAmount.CheckedChanged += new System.EventHandler(this.chkIncludeDeferredChargesInAutoPayAmount_CheckChanged);
                    chkIncludeOptionalDeferredChargesInAutoPayAmount.CheckedChanged += new System.EventHandler(this.chkIncludeOptionalDeferredChargesInAutoPayAmount_CheckChanged);
                }
                else
                {
                    chkIncludeDeferredChargesInAutoPayAmount.Checked = includeDeferredChargesInAutoPayAmount;
                    chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked = includeOptionalDeferredChargesInAutoPayAmount;
                }

                // Each time-zone combo gets its own list from GetSystemTimeZones. TimeZoneInfo
                // equality lets IndexOf find the zone returned by FindSystemTimeZoneById, and an
                // unknown stored id makes that lookup throw TimeZoneNotFoundException.
                List<TimeZoneInfo> listTimeZone = TimeZoneInfo.GetSystemTimeZones().ToList();
                this.lcgTimeZone.ComboBoxDataSource = listTimeZone;

                // The e-check shut-off time is required only while automatic electronic batching
                // is on.
                this.dtpAutoBatchShutOffTime_eCheck.IsMandatory = this.chkBatchElectronicPaymentsAuto.Checked;

                if (!string.IsNullOrEmpty(companyDetailsRow["TimeZone"].ToString()))
                    lcgTimeZone.ComboBoxSelectedIndex = listTimeZone.IndexOf(TimeZoneInfo.FindSystemTimeZoneById(companyDetailsRow["TimeZone"].ToString()));
                else
                    lcgTimeZone.ComboBoxSelectedIndex = -1;

                List<TimeZoneInfo> listTimeZoneECheck = TimeZoneInfo.GetSystemTimeZones().ToList();
                this.lcgTimeZone_eCheck.ComboBoxDataSource = listTimeZoneECheck;

                lcgTimeZone_eCheck.IsMandatory = this.chkAutoBatchEchecksSeparate.Checked;
             
                // With no stored e-check zone, the general zone's index is reused, which points to
                // the same zone because both lists come from the same system list.
                if (!string.IsNullOrEmpty(companyDetailsRow["TimeZoneECheck"].ToString()))
                    lcgTimeZone_eCheck.ComboBoxSelectedIndex = listTimeZoneECheck.IndexOf(TimeZoneInfo.FindSystemTimeZoneById(companyDetailsRow["TimeZoneECheck"].ToString()));
                else
                    lcgTimeZone_eCheck.ComboBoxSelectedIndex = lcgTimeZone.ComboBoxSelectedIndex;

                // The helpers run after the related check boxes and zones are loaded, so their
                // enabled states follow the stored settings.
                EnabledDisabledBatchElectronicPaymentsAuto();
                EnableDisableAutoBatchEChecksSeparate();
                EnableDisableAutoBatchDateEchecks();

                // An empty value becomes 00:00:00, and midnight is shown as 23:59:59 today. Any
                // other value keeps its hours, minutes and seconds on today's date, so a stored
                // 17:30:00 becomes today at 17:30:00; a days part would be dropped.
                TimeSpan date = string.IsNullOrEmpty(companyDetailsRow["AutoBatchingShutOffTime"].ToString()) ? new TimeSpan(0, 0, 0) : (TimeSpan)companyDetailsRow["AutoBatchingShutOffTime"];
                
                if (date.ToString() == "00:00:00")
                    dtpAutoBatchShutOffTime.DatePickerValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month,DateTime.Now.Day, 23, 59, 59);
                else
                    dtpAutoBatchShutOffTime.DatePickerValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, date.Hours, date.Minutes, date.Seconds); 

                // The e-check shut-off time follows the same midnight rule as the general shut-off
                // time.
                TimeSpan dateECheck = string.IsNullOrEmpty(companyDetailsRow["AutoBatchingShutOffTimeeCheck"].ToString()) ? new TimeSpan(0, 0, 0) : (TimeSpan)companyDetailsRow["AutoBatchingShutOffTimeeCheck"];

                if (dateECheck.ToString() == "00:00:00")
                    dtpAutoBatchShutOffTime_eCheck.DatePickerValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);
                else
                    dtpAutoBatchShutOffTime_eCheck.DatePickerValue = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dateECheck.Hours, dateECheck.Minutes, dateECheck.Seconds); 

                dtpAutoBatchShutOffTime_eCheck.IsMandatory = this.chkAutoBatchEchecksSeparate.Checked;

                // The loaded range is kept as the baseline, and the change handlers are attached
                // only afterwards so filling the pickers does not raise them.
                this.DateRangeInitial = this.ldpDateRangeInitial.DatePickerValue;
                this.DateRangeFinal = this.ldpDateRangeFinal.DatePickerValue;

                this.ldpDateRangeInitial.DatePickerValueChanged += PostingDateRangeChanged;
                this.ldpDateRangeFinal.DatePickerValueChanged += PostingDateRangeChanged;

                // The menu colour is chosen by its stored text and is left unchanged when that
                // value is empty.
                if (!string.IsNullOrEmpty(dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["DefaultMenuColor"].ToString()))
                {
                    lcgMenuBackgroundColor.ComboBoxSelectedItem = dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["DefaultMenuColor"].ToString();
                }
            }
        }

        #endregion

        #region DisplayCompanyArrangement()

        /// <summary>
        /// Any row in CompanyArrangement means payment arrangements are enabled. The check box is
        /// only ever set to true here, and an empty table leaves all three controls untouched.
        /// </summary>
        private void DisplayCompanyArrangement()
        {
            DataRow drwCompanyArrangement = null;
            DataTable dtbCompanyArrangement = null;

            //display the company arrangement
            dtbCompanyArrangement = this.dsCompanyDetails.Tables["CompanyArrangement"];

            if (dtbCompanyArrangement != null && dtbCompanyArrangement.Rows.Count > 0)
            {
                drwCompanyArrangement = dtbCompanyArrangement.Rows[0];

                this.chkEnablePaymentArrangements.Checked = true;
                this.ltgMaximumNoOfPayments.TextBoxText = drwCompanyArrangement["MaxPayments"].ToString();
                this.lcgDelinquencyType.NordabexCombo.SelectedValue = drwCompanyArrangement["SlipTypeID"];
            }
        }

        #endregion

        #region DisplayArrangementWarnings()

        /// <summary>
        /// Keeps a reference to the data set's table rather than a copy, so edits made in the grid
        /// change dsCompanyDetails directly.
        /// </summary>
        private void DisplayArrangementWarnings()
        {
            this.dtbArrangementWarning = this.dsCompanyDetails.Tables["ArrangementWarnings"];

            ApplyPaymentArrangementGridStyles(this.dtbArrangementWarning);
            // Numbering must come before the Clone below so the deleted-warnings table also has
            // the WarningNo column.
            this.SetArrangementWarningsGridRowIndex();
            this.grdArrangementWarnings.DataSource = this.dtbArrangementWarning;

            // Clone copies only the columns and constraints, not the rows, giving an empty table
            // of the same shape under its own name.
            this.dtbDeletedArrangementWarnings = this.dtbArrangementWarning.Clone();
            this.dtbDeletedArrangementWarnings.TableName = "DeletedArrangementWarnings";
        }

        #endregion

        #region SetArrangementWarningsGridRowIndex()

        /// <summary>
        /// Adds WarningNo (a string column by default) when it is missing, then numbers the rows 1
        /// to n in their current order, so three rows get 1, 2 and 3. Writing the numbers marks any
        /// unchanged row as Modified.
        /// </summary>
        private void SetArrangementWarningsGridRowIndex()
        {
            if (!this.dtbArrangementWarning.Columns.Contains("WarningNo"))
            {
                this.dtbArrangementWarning.Columns.Add(new DataColumn("WarningNo"));
            }

            for (int i = 0; i <= this.dtbArrangementWarning.Rows.Count - 1; i++)
            {
                this.dtbArrangementWarning.Rows[i]["WarningNo"] = i + 1;
            }
        }

        #endregion

        #region btnEdit_Click(Object sender, System.EventArgs e)
        /// <summary>
        /// Opens the fee distribution dialog only when EditRow returns a table with at least one
        /// row. The dialog gets the whole grid table and the FeeTypeID of the first returned row,
        /// which must be a non-null int. ShowDialog blocks until the dialog closes. Facade
        /// exceptions show their own message, and any other exception is shown through
        /// CustomMessage.
        /// </summary>
        private void btnEdit_Click(Object sender, System.EventArgs e)
        {
            try
            {
                DataTable dtbFeeDistribution = (DataTable)this.grdFeeDistribution.DataSource;
                DataTable _dtbEditedFeeDistributionRow = this.grdFeeDistribution.EditRow();

                if (_dtbEditedFeeDistributionRow != null && _dtbEditedFeeDistributionRow.Rows.Count > 0)
                {
                    FeeDistribution frmFeeDistribution = new FeeDistribution();
                    frmFeeDistribution.StartPosition = FormStartPosition.CenterParent;

                    frmFeeDistribution.FormParent = this;
                    frmFeeDistribution.FormID = this.FormID;
                    frmFeeDistribution.FormMode = this.FormMode;
                    frmFeeDistribution.FeeType = dtbFeeDistribution;                    
                    frmFeeDistribution.Fee = (int)_dtbEditedFeeDistributionRow.Rows[0]["FeeTypeID"];
                    frmFeeDistribution.ShowDialog(this);
                }
            }
            catch (UMS.ExceptionManager.FacadeException oFEx)
            {
                MessageBox.Show(this, oFEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(oEx, UMS.Client.Utils.Enumerations.ErrorType.MESSAGE), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Converts the cursor into grid coordinates and hit-tests it, so double-clicks on empty
        /// space or a column header are ignored. Any other hit opens the editor, but only when the
        /// grid has a current row.
        /// </summary>
        private void grdFeeDistribution_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Point oMouseCoordinates = this.grdFeeDistribution.PointToClient(Cursor.Position);
                DataGrid.HitTestInfo oHitTestInfo = this.grdFeeDistribution.HitTest(oMouseCoordinates);

                if (oHitTestInfo.Type != DataGrid.HitTestType.None &&
                    oHitTestInfo.Type != DataGrid.HitTestType.ColumnHeader)
                {
                    if (this.grdFeeDistribution.CurrentRowIndex > -1)
                    {
                        btnEdit_Click(sender, e);
                    }
                }
            }
            catch (UMS.ExceptionManager.FacadeException oFEx)
            {
                MessageBox.Show(this, oFEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(oEx, UMS.Client.Utils.Enumerations.ErrorType.MESSAGE), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Passes every key to the base form unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Opens the editor only while the grid or one of its child controls has focus and a row is
        /// current; the form itself is passed as the sender.
        /// </summary>
        private void grdFeeDistribution_EnterKeyPress()
        {
            if (this.grdFeeDistribution.ContainsFocus && this.grdFeeDistribution.CurrentRowIndex > -1)
            {
                btnEdit_Click(this, EventArgs.Empty);
            }
        }

        #region lcgCountryID_ComboBoxSelectedIndexChanged()

        /// <summary>
        /// Filters and sorts the tables' DefaultView objects, which are shared, so every user of
        /// those views sees the new filter. Apostrophes are doubled to keep the RowFilter literal
        /// valid, so O'Brien becomes 'O''Brien', and a null combo text filters on an empty string.
        /// </summary>
        private void lcgCountryID_ComboBoxSelectedIndexChanged()
        {
            try
            {
                DataView dvwCountryStateTownship = this.dsCompanyInfo.Tables["CountryState"].DefaultView;
                dvwCountryStateTownship.Sort = "StateAbv ASC";

                //CountryState
                dvwCountryStateTownship.RowFilter = "CountryAbv = '" + (this.lcgCountryID.ComboBoxText ?? string.Empty).Replace("'", "''") + "'";
                this.lcgStateID.ComboBoxDataSource = dvwCountryStateTownship;
                this.lcgStateID.Bind(dvwCountryStateTownship, "StateAbv", "StateID");

                DataView dvwCountyTown = this.dsCompanyInfo.Tables["County"].DefaultView;
                dvwCountyTown.Sort = "CountyAbv ASC";
                // The CountyID -1 row is always kept. The county filter uses whatever state text
                // is showing after rebinding, before the state selection is cleared below.
                dvwCountyTown.RowFilter = "StateAbv = '" + (this.lcgStateID.ComboBoxText ?? string.Empty).Replace("'", "''") + "' OR CountyID = -1";
                this.lcgCountyID.ComboBoxDataSource = dvwCountyTown;
                this.lcgCountyID.Bind(dvwCountyTown, "CountyAbv", "CountyID");

                // With more than one state to choose from, the selection is cleared. In AddNew
                // mode it is cleared whatever the count.
                if (this.lcgStateID.ComboBoxItems.Count > 1)
                {
                    this.lcgStateID.ComboBoxSelectedValue = -1;
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                }
                if (this.FormMode == FormModes.AddNew)
                {
                    this.lcgStateID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (UMS.ExceptionManager.FacadeException oFEx)
            {
                MessageBox.Show(this, oFEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(this,
                    CustomMessage.Get(oEx, UMS.Client.Utils.Enumerations.ErrorType.MESSAGE), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region CanCertifyAddress()

        /// <summary>
        /// Returns true only when a stored row exists and at least one of five address fields
        /// differs from it. The third address line is not compared. Screen text is trimmed but
        /// stored values are not, and the comparison is case-sensitive, so "Main St " or "main st"
        /// stored against "Main St" counts as a difference. A null stored value never equals any
        /// text. StateID also needs the same boxed type as the combo's value to compare equal. With
        /// no row the result is false.
        /// </summary>
        private bool CanCertifyAddress()
        {
            if (this.dsCompanyDetails.Tables["CompanyDetails"].Rows.Count > 0)
            {
                if (
                    !(this.dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyAdrs1"].Equals(this.ltgCompanyAdrs1.TextBoxText.Trim()) &&
                      this.dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyAdrs2"].Equals(this.ltgCompanyAdrs2.TextBoxText.Trim()) &&
                      this.dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyCity"].Equals(this.ltgCompanyCity.TextBoxText.Trim()) &&
                      this.dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["StateID"].Equals(this.lcgStateID.ComboBoxSelectedValue) &&
                      this.dsCompanyDetails.Tables["CompanyDetails"].Rows[0]["CompanyZip"].Equals(this.ltgCompanyZip.TextBoxText.Trim())))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion


        #endregion
    }
}
