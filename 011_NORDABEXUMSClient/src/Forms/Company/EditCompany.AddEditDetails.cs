/*
 * Copies the company edit form's controls into one DataRow of a DataTable passed in by the caller.
 * There are two such methods: one for the company settings row and one for the payment-arrangement
 * row. Each method reuses the table's first row between BeginEdit and EndEdit when the table has a
 * row, or builds a new row and adds it at the end when the table is empty. The arrangement method
 * also writes a Mode column holding a FormModes value of Add, Update or Delete, chosen from the
 * form mode, the enable checkbox and the row's arrangement ID. Both methods read the form's
 * intCompanyID and the user ID from NORDABEXInit.
 */
using NORDABEX.UMS.SDK.Common;
using System;
using System.Data;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.Company
{
    public partial class EditCompany : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
    {
        /// <summary>
        /// Fills the company columns from the form. dtbCompanydetails must be non-null and must
        /// have every column written here except DefaultMenuColor, which is added if absent. Only
        /// row 0 is written, so any further rows stay unchanged.
        /// </summary>
        private void AddEditCompanyDetails(DataTable dtbCompanydetails)
        {
            DataRow drowCompanyDetails = null;

            // An empty table means a new company row. The row stays detached from the table until
            // it is added near the end, after DateAltered is set.
            if (dtbCompanydetails.Rows.Count == 0)
            {
                drowCompanyDetails = dtbCompanydetails.NewRow();
            }
            else if (dtbCompanydetails.Rows.Count > 0)
            {
                drowCompanyDetails = dtbCompanydetails.Rows[0];
                // BeginEdit keeps the changes as a proposed version until EndEdit below, so the
                // existing row takes all these column values together.
                drowCompanyDetails.BeginEdit();
            }

            drowCompanyDetails["CompanyID"] = intCompanyID;
            drowCompanyDetails["Company"] = this.ltgCompany.TextBoxText.Trim();
            drowCompanyDetails["CompanyPhone"] = this.ltgCompanyPhone.TextBoxText.Trim();
            drowCompanyDetails["CompanyFax"] = this.ltgCompanyFax.TextBoxText.Trim();
            drowCompanyDetails["CompanyData"] = this.ltgCompanyData.TextBoxText.Trim();
            drowCompanyDetails["CompanyEmail"] = this.ltgCompanyEmail.TextBoxText.Trim();
            drowCompanyDetails["CompanyURL"] = this.ltgCompanyURL.TextBoxText.Trim();
            drowCompanyDetails["CompanyBillURL"] = this.ltgCompanyBillURL.TextBoxText.Trim();
            drowCompanyDetails["WillCalcFedTax"] = this.chkWillCalcFedTax.Checked;
            drowCompanyDetails["WillCalcStateTax"] = this.chkWillCalcStateTax.Checked;
            drowCompanyDetails["WillCalcCountyTax"] = this.chkWillCalcCountyTax.Checked;
            drowCompanyDetails["WillCalcCityTax"] = this.chkWillCalcCityTax.Checked;
            drowCompanyDetails["WillCalcOtherTax"] = this.chkWillCalcOtherTax.Checked;
            drowCompanyDetails["WillCalcPenalty"] = this.chkWillCalcPenalty.Checked;
            drowCompanyDetails["WillCalcInterest"] = this.chkWillCalcInterest.Checked;
            drowCompanyDetails["WillCalcInterestDaily"] = this.chkWillCalcInterestDaily.Checked;
            drowCompanyDetails["WillCalcLien"] = this.chkWillCalcLien.Checked;
            drowCompanyDetails["WillCalcDiscount"] = this.chkWillCalcDiscount.Checked;
            drowCompanyDetails["WillCalcSurcharge"] = this.chkWillCalcSurcharge.Checked;
            drowCompanyDetails["WillCalcSupplimental"] = this.chkWillCalcSupplimental.Checked;
            drowCompanyDetails["WillSuspendCCProcess"] = this.chkWillSuspendCCProcess.Checked;
            drowCompanyDetails["WillCalcShutOff"] = this.chkWillCalcShutOff.Checked;
            drowCompanyDetails["WillCalcSurcharge"] = this.chkWillCalcSurcharge.Checked;
            drowCompanyDetails["AutoGenerateAccountNo"] = this.chkAutoGenerateAccountNo.Checked;
            drowCompanyDetails["AutoGenerateLocationNo"] = this.chkAutoGenerateLocationNo.Checked;
            drowCompanyDetails["DateRangeInitial"] = this.ldpDateRangeInitial.DatePickerValue;
            drowCompanyDetails["DateRangeFinal"] = this.ldpDateRangeFinal.DatePickerValue;
            drowCompanyDetails["UserAltered"] = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;
            // Convert.ToInt32 turns a null selected value into 0, so an unselected country, county
            // or state is stored as ID 0.
            drowCompanyDetails["CountryID"] = Convert.ToInt32(lcgCountryID.ComboBoxSelectedValue);
            drowCompanyDetails["CountyID"] = Convert.ToInt32(lcgCountyID.ComboBoxSelectedValue);
            drowCompanyDetails["StateID"] = Convert.ToInt32(lcgStateID.ComboBoxSelectedValue);
            // The address fields read the inner NordabexTextBox's Text instead of TextBoxText, and
            // are trimmed the same way.
            drowCompanyDetails["CompanyAdrs1"] = this.ltgCompanyAdrs1.NordabexTextBox.Text.ToString().Trim();
            drowCompanyDetails["CompanyAdrs2"] = this.ltgCompanyAdrs2.NordabexTextBox.Text.ToString().Trim();
            drowCompanyDetails["CompanyAdrs3"] = this.ltgCompanyAdrs3.NordabexTextBox.Text.ToString().Trim();
            drowCompanyDetails["CompanyCity"] = this.ltgCompanyCity.NordabexTextBox.Text.ToString().Trim();
            drowCompanyDetails["CompanyZip"] = this.ltgCompanyZip.NordabexTextBox.Text.ToString().Trim();
            drowCompanyDetails["UseAdvancedAccounting"] = this.chkUseAdvancedAccounting.Checked;
            drowCompanyDetails["DefaultAccountStatusID"] = Convert.ToInt32(this.cmbDefaultAccountStatus.SelectedValue);
            drowCompanyDetails["AutoPostExternalPayments"] = this.chkAutoPostExternalPayments.Checked;
            drowCompanyDetails["AutoPostCreditCards"] = this.chkAutoPostCreditCards.Checked;
            drowCompanyDetails["WillPopulateHPF"] = this.chkPopulateHPF.Checked;
            drowCompanyDetails["WillAllowServFeeOnAutopay"] = this.chkAllowServFeeOnAutopay.Checked;
            drowCompanyDetails["ResetCustomerLoginText"] = this.ltgResetCustomerLoginText.TextBoxText.Trim();
            drowCompanyDetails["RequireAdjustmentReasonCodes"] = this.chkRequireAdjustmentReasonCodes.Checked;
            drowCompanyDetails["ResetCustomerLoginText"] = this.ltgResetCustomerLoginText.TextBoxText.Trim();
            drowCompanyDetails["SendCardDraftNotification"] = this.chkSendCardDraftNotification.Checked;
            drowCompanyDetails["SendBankDraftNotification"] = this.chkSendBankDraftNotification.Checked;
            drowCompanyDetails["IsReferenceFieldMandatory"] = this.chkIsReferenceFieldMandatory.Checked;
            drowCompanyDetails["RemoveRecurringPaymentDetailsOnFinalBill"] = this.chkRemoveRecurringPaymentDetailsOnFinalBill.Checked;
            drowCompanyDetails["HideOldRateTiers"] = this.chkHideOldRateTiers.Checked;
            int convertedCashOnlyAfter;
            // Empty or non-numeric text falls back to 0. The count is stored as an
            // invariant-culture string, so "12" is written as "12" and "abc" as "0".
            if (!int.TryParse(this.txtCashOnlyAfter.Text, out convertedCashOnlyAfter))
            {
                convertedCashOnlyAfter = 0;
            }
            drowCompanyDetails["CashOnlyAfter"] = convertedCashOnlyAfter.ToString(System.Globalization.CultureInfo.InvariantCulture);

            int convertedCashOnlyAfterDisconnects;
            if (!int.TryParse(this.txtCashOnlyAfterDisconnects.Text, out convertedCashOnlyAfterDisconnects))
            {
                convertedCashOnlyAfterDisconnects = 0;
            }
            drowCompanyDetails["CashOnlyAfterDisconnects"] = convertedCashOnlyAfterDisconnects.ToString(System.Globalization.CultureInfo.InvariantCulture);
            drowCompanyDetails["MakeFinalBillInactive"] = this.chkMakeFinalBillInactive.Checked;
            drowCompanyDetails["WillCreateExcessAsOpenCredit"] = this.chkWillCreateExcessAsOpenCredit.Checked;
            drowCompanyDetails["WillAutomateReading"] = this.chkWillAutomateReading.Checked;
            // Unlike the cash-only counts, WindowDays is copied as raw text, with no parsing or
            // trimming.
            drowCompanyDetails["WindowDays"] = this.ltgWindowDays.TextBoxText.ToString();
            drowCompanyDetails["IsTextUpperCase"] = this.chkIsTextUpperCase.Checked;
            drowCompanyDetails["ShowCustBalance"] = this.chkShowCustomerBalance.Checked;
            drowCompanyDetails["ShowLocBalance"] = this.chkShowLocationBalance.Checked;
            drowCompanyDetails["WillApplyCredit"] = this.chkWillApplyCredit.Checked;
            drowCompanyDetails["WillRequireGLToPost"] = this.chkWillRequireGLToPost.Checked;
            drowCompanyDetails["IsLocationDescRequired"] = this.chkIsLocationDescRequired.Checked;
            drowCompanyDetails["RequireBatchForPayments"] = this.chkRequireBatchForPayments.Checked;
            drowCompanyDetails["WillCreateBillingCreditAsOC"] = this.chkWillCreateBillingCreditAsOC.Checked;
            drowCompanyDetails["WillAllowBillSuppression"] = this.chkAllowBillSuppression.Checked;
            drowCompanyDetails["UseAccountBudgets"] = this.chkUseAccountBudgets.Checked;
            drowCompanyDetails["BatchElectronicPaymentsAuto"] = this.chkBatchElectronicPaymentsAuto.Checked;
            drowCompanyDetails["IncludeECheckInAutoBatching"] = this.chkIncludeECheckInAutoBatching.Checked;
            drowCompanyDetails["AutoBatchECheckSeparate"] = this.chkAutoBatchEchecksSeparate.Checked;
            drowCompanyDetails["IncludeDeferredChargesInAutoPayAmount"] = this.chkIncludeDeferredChargesInAutoPayAmount.Checked;
            drowCompanyDetails["IncludeOptionalDeferredChargesInAutoPayAmount"] = this.chkIncludeOptionalDeferredChargesInAutoPayAmount.Checked;
            drowCompanyDetails["RestrictPaymentsOnShutoffAcc"] = this.chkRestrictPaymentsOnShutoffAcc.Checked;
            // Only the time of day of the picker value is kept, as a TimeSpan. Its date part is
            // dropped.
            drowCompanyDetails["AutoBatchingShutOffTime"] = dtpAutoBatchShutOffTime.DatePickerValue.TimeOfDay;
            // The zone is stored as its TimeZoneInfo.Id string. When the combo is not mandatory or
            // has no selection, the column is set to DBNull.
            if (lcgTimeZone.IsMandatory && lcgTimeZone.ComboBoxSelectedValue != null)
                drowCompanyDetails["TimeZone"] = ((TimeZoneInfo)lcgTimeZone.ComboBoxSelectedValue).Id.ToString();
            else
                drowCompanyDetails["TimeZone"] = DBNull.Value;
            // The eCheck shut-off time and zone are kept only when eChecks are auto-batched
            // separately. Otherwise both are set to DBNull, so values from an earlier save do not
            // stay in the row.
            if (this.chkAutoBatchEchecksSeparate.Checked)
            {
                drowCompanyDetails["AutoBatchingShutOffTimeeCheck"] = dtpAutoBatchShutOffTime_eCheck.DatePickerValue.TimeOfDay;

                if (lcgTimeZone_eCheck.ComboBoxSelectedValue != null)
                    drowCompanyDetails["TimeZoneECheck"] = ((TimeZoneInfo)lcgTimeZone_eCheck.ComboBoxSelectedValue).Id.ToString();
                else
                    drowCompanyDetails["TimeZoneECheck"] = DBNull.Value;
            }
            else
            {
                drowCompanyDetails["AutoBatchingShutOffTimeeCheck"] = DBNull.Value;
                drowCompanyDetails["TimeZoneECheck"] = DBNull.Value;
            }
            // The budget demographic item is stored only when budgets are used, the form is not in
            // Edit mode and an item is selected. Every other case writes DBNull.
            drowCompanyDetails["AccountBudgetsDemographicItemID"] = (this.chkUseAccountBudgets.Checked && !FormMode.Equals(FormModes.Edit) && lcgAccountBudgetsDemographicItemID.SelectedValue != null) ?
                                                                  lcgAccountBudgetsDemographicItemID.SelectedValue : DBNull.Value;

            drowCompanyDetails["RemoveNSFServiceFee"] = this.chkRemoveNSFServiceFee.Checked;
            drowCompanyDetails["AllowMiscStmtPostCreate"] = this.chkAllowMiscStatementPostAndCreate.Checked;

            // Adds the column to the caller's table when its schema lacks it, so the assignment
            // below can succeed. The added column stays on that table after this method returns.
            if (!drowCompanyDetails.Table.Columns.Contains("DefaultMenuColor"))
                drowCompanyDetails.Table.Columns.Add("DefaultMenuColor", typeof(string));

            // An empty selected-item text is written as DBNull instead of an empty string.
            drowCompanyDetails["DefaultMenuColor"] = string.IsNullOrEmpty(lcgMenuBackgroundColor.ComboBoxSelectedItem.ToString())
                                                   ? (object)DBNull.Value : (object)lcgMenuBackgroundColor.ComboBoxSelectedItem.ToString();
            drowCompanyDetails["WillApplyOverPaymentToUnbilledContract"] = this.chkWillApplyOverPaymentToUnbilledContract.Checked;

            // Rows.Count still reflects the table before any Add in this call, so this takes the
            // same branch as the check at the top of the method.
            if (dtbCompanydetails.Rows.Count == 0)
            {
                // DateAltered is set only for a new row. An existing row keeps its stored value.
                drowCompanyDetails["DateAltered"] = DateTime.Now;
                dtbCompanydetails.Rows.Add(drowCompanyDetails);
            }
            else if (dtbCompanydetails.Rows.Count > 0)
            {
                drowCompanyDetails.EndEdit();
            }
            // These two values are written after the row was added or its edit ended, so they are
            // set directly on the row. The null-conditional gives false when the checkbox control
            // is null.
            drowCompanyDetails["WillEmailOnShutOffPayment"] = chkIsEmailOnShutOffPayment?.Checked ?? false;
            drowCompanyDetails["WillEmailOnAutoPaySignUp"] = chkIsEmailOnAutoPaySignUp?.Checked ?? false;
        }

        /// <summary>
        /// Fills the payment-arrangement row from the form and sets its Mode. When the table is
        /// empty, the new row is added only if bInsert ends up true. An existing first row is
        /// always kept and its edit is ended with the new Mode.
        /// </summary>
        private void AddEditCompanyArrangement(DataTable dtbCompanyArrangement)
        {
            DataRow drowCompanyDetails = null;
            bool bInsert = false;

            try
            {

                if (dtbCompanyArrangement.Rows.Count == 0)
                {
                    drowCompanyDetails = dtbCompanyArrangement.NewRow();
                    // A new row starts with arrangement ID 0. The Mode decision below reads 0 as
                    // no saved arrangement.
                    drowCompanyDetails["CompanyArrangementID"] = 0;
                }
                else if (dtbCompanyArrangement.Rows.Count > 0)
                {
                    drowCompanyDetails = dtbCompanyArrangement.Rows[0];
                    drowCompanyDetails.BeginEdit();
                }

                drowCompanyDetails["CompanyID"] = this.intCompanyID;

                // MaxPayments is left untouched when the box is blank. Non-numeric text such as
                // "abc", or a value outside the Int16 range such as 40000, makes Convert.ToInt16
                // throw, and the exception leaves the method.
                if (!ltgMaximumNoOfPayments.TextBoxText.Trim().Equals(string.Empty))
                {
                    drowCompanyDetails["MaxPayments"] = Convert.ToInt16(ltgMaximumNoOfPayments.TextBoxText.Trim());
                }

                // A null selection converts to 0, which passes this check and is stored as
                // SlipTypeID 0. Only negative values are skipped.
                if (Convert.ToInt32(lcgDelinquencyType.ComboBoxSelectedValue) >= 0)
                {
                    drowCompanyDetails["SlipTypeID"] = Convert.ToInt32(lcgDelinquencyType.ComboBoxSelectedValue);
                }


                drowCompanyDetails["UserAltered"] = NORDABEX.UMS.Client.Common.NORDABEXInit.UserIDNo;

                // For an existing row this is the saved arrangement ID. For a new row it is the 0
                // set above.
                int iCompanyArrangementId = Convert.ToInt32(drowCompanyDetails["CompanyArrangementID"]);

                // In Edit mode the checkbox alone decides: checked gives Add, unchecked gives
                // Delete, and bInsert follows the checkbox either way.
                if (FormMode.Equals(FormModes.Edit))
                {
                    if (chkEnablePaymentArrangements.Checked)
                    {
                        drowCompanyDetails["Mode"] = (int)FormModes.Add;
                        bInsert = true;
                    }
                    else
                    {
                        drowCompanyDetails["Mode"] = (int)FormModes.Delete;
                        bInsert = false;
                    }
                }
                else
                {

                    // Outside Edit mode, when arrangements are enabled, ID 0 gives Add and any
                    // other ID gives Update. When they are disabled, Mode is always Delete, and
                    // bInsert is true only for a saved arrangement. For example, ID 0 with the box
                    // unchecked gives Delete with bInsert false, so the new row is not added.
                    if (chkEnablePaymentArrangements.Checked == true)
                    {

                        if (iCompanyArrangementId == 0)
                        {
                            drowCompanyDetails["Mode"] = (int)FormModes.Add;
                            bInsert = true;
                        }
                        else
                        {
                            drowCompanyDetails["Mode"] = (int)FormModes.Update;
                            bInsert = true;
                        }

                    }
                    else
                    {
                        if (iCompanyArrangementId == 0)
                        {
                            drowCompanyDetails["Mode"] = (int)FormModes.Delete;
                            bInsert = false;
                        }
                        else
                        {
                            drowCompanyDetails["Mode"] = (int)FormModes.Delete;
                            bInsert = true;
                        }
                    }
                }

                // bInsert matters only in this branch. For an existing row, EndEdit keeps the new
                // Mode whatever bInsert holds.
                if (dtbCompanyArrangement.Rows.Count == 0)
                {

                    string Mode = drowCompanyDetails["Mode"].ToString();
                    if (bInsert)
                    {
                        dtbCompanyArrangement.Rows.Add(drowCompanyDetails);
                    }

                }
                else if (dtbCompanyArrangement.Rows.Count > 0)
                {
                    drowCompanyDetails.EndEdit();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
