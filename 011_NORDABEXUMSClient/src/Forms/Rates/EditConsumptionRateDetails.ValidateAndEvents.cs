/*
 * Validation and control-state handling for the consumption rate edit form. ValidateData clears
 * old error marks, runs Validator checks on the always-required fields, then on the Average-only
 * fields, the maximum amount, the regular and final estimate settings and the measurement-type
 * selection, and combines the outcome with ValidateRateData. The selection-changed handlers
 * enable, disable, show or hide controls and reset their defaults, and several ValidateData checks
 * only run when those controls are enabled or visible in the matching option. The service and bill
 * period handlers fetch prepopulated commodity adjustment and surcharge rates through
 * RemoteObjects, and the grid handlers send double-click and Enter to the edit action.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Skins;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using FormModes = NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseForm.FormModes;
using UsageCalculationType = NORDABEX.UMS.Shared.Models.EstimateOptionEnum;
using EstimateUsageNoSourceType = NORDABEX.UMS.Shared.Models.NoEstimateOptionEnum;
using UMSUsageCalcMethodType = NORDABEX.UMS.Shared.Models.Rates.UsageCalcMethodEnum;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditConsumptionRateDetails : RateBase
    {

        /// <summary>
        /// Failures are counted in two ways: Validator.IsValid calls feed
        /// validator.ValidationStatus, and failures set directly with validator.SetError also clear
        /// the local isValid flag, so they count toward the result either way. The method returns
        /// true only when the validator status, ValidateRateData and isValid are all true.
        /// </summary>
        private bool ValidateData()
        {
            bool isValid = true;
            // These controls are only checked under some conditions, so their old error marks are
            // cleared first. Without this, a control that is no longer checked, because it is
            // disabled or the calc method is not Average, would keep an error from an earlier run.
            eprBase.SetError(ltgAvgCostNone, string.Empty);
            eprBase.SetError(ltgAvgPercentNone, string.Empty);
            eprBase.SetError(ltgMaxAmount, string.Empty);
            eprBase.SetError(ltgPriorMonths, string.Empty);
            eprBase.SetError(ltgRate, string.Empty);
            eprBase.SetError(lstRateUsageMeasurementType, string.Empty);
            eprBase.SetError(lcgAverageAggregationOptionID, string.Empty);
            eprBase.SetError(ltgCustomAveragingRoutine, string.Empty);
            eprBase.SetError(ltgTopN, string.Empty);
            eprBase.SetError(ltgMinBills, string.Empty);
            eprBase.SetError(ltgMinUsage, string.Empty);
            eprBase.SetError(ltgMaxUsage, string.Empty);

            // A new Validator tied to eprBase is built on every call, so ValidationStatus starts
            // fresh and holds only this run's results.
            validator = new Validator(eprBase);
            validator.IsValid(lcgServiceID, ValidMethods.Required);
            validator.IsValid(lcgRateTypeID, ValidMethods.Required);
            validator.IsValid(ltgRateCode, ValidMethods.Required);
            validator.IsValid(ltgRate, ValidMethods.Required);
            validator.IsValid(lcgAltServiceID, ValidMethods.Required);
            validator.IsValid(lcgBillPeriodID, ValidMethods.Required);
            validator.IsValid(lcgMeasureUnitID, ValidMethods.Required);
            validator.IsValid(lcgUsageCalcMethodID, ValidMethods.Required);
            // The usage GL code is required only when the accounting interface is licensed and not
            // expired and posting needs a GL code. Otherwise the field may stay empty.
            if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)
            {
                validator.IsValid(lcgUsageGLCodeID, ValidMethods.Required);
            }

            // Everything up to the end of this block applies only when the selected usage calc
            // method parses to the Average value. With no selection, the block is skipped.
            if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null && Int32.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString()) == (int)UMSUsageCalcMethodType.Average)
            {
                validator.IsValid(lcgRoundDirectionID, ValidMethods.Required);
                validator.IsValid(lcgAvgCCMID, ValidMethods.Required);
                validator.IsValid(lcgFirstUsageOptionID, ValidMethods.Required);
                validator.IsValid(lcgRegularUsageOptionID, ValidMethods.Required);
                validator.IsValid(lcgFinalUsageOptionID, ValidMethods.Required);
                
                // Prior months is only checked while its text box is editable. When it is
                // read-only, any leftover error is cleared instead, so a field the user cannot
                // change does not block saving.
                if (!ltgPriorMonths.TextBoxReadOnly)
                {
                    validator.IsValid(ltgPriorMonths, "0", ValidMethods.Required);
                }
                else if (eprBase.GetError(ltgPriorMonths).Length > 0)
                {
                    eprBase.SetError(ltgPriorMonths, "");
                }
                // ValidationStatus reflects every check made so far, not only prior months. So a
                // failed required field anywhere above skips the integer and range checks.
                if (validator.ValidationStatus)
                {
                    if (!ltgPriorMonths.TextBoxReadOnly)
                    {
                        // The integer check comes first so the range check only sees numeric text.
                        // For example, "12" passes both, "300" passes the integer check but fails
                        // the 0 to 255 range, and "abc" stops at the integer check.
                        if (validator.IsValid(ltgPriorMonths, ValidMethods.IntegerOnly))
                        {
                            validator.IsValid(ltgPriorMonths, "0", "255", ValidMethods.IntegerRange);
                        }
                    }
                    else if (eprBase.GetError(ltgPriorMonths).Length > 0)
                    { //this control is readonly, but still has an error set. clear the error and keep going
                        eprBase.SetError(ltgPriorMonths, "");
                    }

                }

                // The date range is checked only when both pickers are enabled, which
                // lcgAvgRangeMethodID's handler does for code "2". Otherwise any old error on the
                // minimum picker is cleared.
                if (dtpDateRangeMin.Enabled && dtpDateRangeMax.Enabled)
                {
                    validator.IsValid(dtpDateRangeMin, dtpDateRangeMax, ValidMethods.DateRange);
                }
                else
                {
                    eprBase.SetError(dtpDateRangeMin, "");
                }
                // The average cost field is enabled by lcgNoUsageOptionID values 2, 3 and 5. When
                // enabled, non-blank text must fit the "15,5" decimal format, and blank text gets
                // a required error.
                if (ltgAvgCostNone.TextBoxEnabled)
                {
                    if (ltgAvgCostNone.TextBoxText.Trim().Length > 0)
                    {
                        validator.IsValidDecimalFormat(ltgAvgCostNone, "15,5");
                    }
                    else
                    {
                        validator.IsValid(ltgAvgCostNone, ValidMethods.Required);
                    }
                }
                // The percent field is enabled by lcgNoUsageOptionID values 1, 3 and 5. When
                // enabled, its text must be an integer from 0 to 100, or it gets a required error
                // if blank.
                if (ltgAvgPercentNone.TextBoxEnabled)
                {
                    if (ltgAvgPercentNone.TextBoxText.Trim().Length > 0)
                    {
                        validator.IsValid(ltgAvgPercentNone, "0", "100", ValidMethods.IntegerRange);
                    }
                    else
                    {
                        validator.IsValid(ltgAvgPercentNone, ValidMethods.Required);
                    }
                }
                // A round increment is required for every selected round direction except "1".
                // With no direction selected, no increment is required.
                if (lcgRoundDirectionID.ComboBoxSelectedValue != null && !lcgRoundDirectionID.ComboBoxSelectedValue.ToString().Equals("1"))
                {
                    validator.IsValid(lcgRoundIncrementID, ValidMethods.Required);
                }

                // The aggregation combo validates itself with its own rules, and its IsValid and
                // MessageKey are copied onto the form's error provider. The cast below unboxes
                // SelectedValue, so it needs SelectedValue to hold a boxed int.
                lcgAverageAggregationOptionID.NordabexCombo.ValidateData();
                if (lcgAverageAggregationOptionID.NordabexCombo.IsValid)
                {
                    AverageAggregationType averageAggregationOptionID = (AverageAggregationType)(int)lcgAverageAggregationOptionID.SelectedValue;
                    // Custom aggregation needs a routine name, while the highest-N and lowest-N
                    // options (average or sum) need a count in ltgTopN.
                    if (averageAggregationOptionID == AverageAggregationType.Custom)
                    {
                        // The routine text box runs its own validation. Its message key becomes
                        // the form error, and isValid is cleared, because this failure does not go
                        // through validator.IsValid.
                        ltgCustomAveragingRoutine.NordabexTextBox.ValidateData();
                        if (!ltgCustomAveragingRoutine.NordabexTextBox.IsValid)
                        {
                            isValid = false;
                            validator.SetError(ltgCustomAveragingRoutine, ltgCustomAveragingRoutine.NordabexTextBox.MessageKey);
                        }
                    }
                    else if (averageAggregationOptionID == AverageAggregationType.AverageHighestN || averageAggregationOptionID == AverageAggregationType.SumHighestN ||
                        averageAggregationOptionID == AverageAggregationType.AverageLowestN || averageAggregationOptionID == AverageAggregationType.SumLowestN)
                    {
                        // The count box is validated only for the four highest-N and lowest-N
                        // options. Other aggregation choices leave it unchecked.
                        ltgTopN.NordabexTextBox.ValidateData();
                        if (!ltgTopN.NordabexTextBox.IsValid)
                        {
                            isValid = false;
                            validator.SetError(ltgTopN, ltgTopN.NordabexTextBox.MessageKey);
                        }
                    }
                }
                else
                {
                    isValid = false;
                    validator.SetError(lcgAverageAggregationOptionID, lcgAverageAggregationOptionID.NordabexCombo.MessageKey);
                }

                // The minimum bills, minimum usage and maximum usage boxes are each checked in
                // Average mode whatever aggregation is chosen. Each uses its own text box rules
                // and, on failure, reports its message key through validator.SetError and clears
                // isValid.
                ltgMinBills.NordabexTextBox.ValidateData();
                if (!ltgMinBills.NordabexTextBox.IsValid)
                {
                    isValid = false;
                    validator.SetError(ltgMinBills, ltgMinBills.NordabexTextBox.MessageKey);
                }

                ltgMinUsage.NordabexTextBox.ValidateData();
                if (!ltgMinUsage.NordabexTextBox.IsValid)
                {
                    isValid = false;
                    validator.SetError(ltgMinUsage, ltgMinUsage.NordabexTextBox.MessageKey);
                }

                ltgMaxUsage.NordabexTextBox.ValidateData();
                if (!ltgMaxUsage.NordabexTextBox.IsValid)
                {
                    isValid = false;
                    validator.SetError(ltgMaxUsage, ltgMaxUsage.NordabexTextBox.MessageKey);
                }

            }

            // The maximum amount is checked for every calc method. It is required, and when filled
            // it must fit the "15,5" decimal format.
            if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
            {
                validator.IsValidDecimalFormat(ltgMaxAmount, "15,5");
            }
            else
            {
                validator.IsValid(ltgMaxAmount, ValidMethods.Required);
            }
            #region Regular Estimate Settings
            // The regular estimate option decides which inputs are checked: DateRange checks the
            // from/to pickers as a range, and PriorBills needs an integer from 1 to 12. These
            // match what lcgRegularEstimateOptionID's handler makes visible. With no option
            // selected, nothing here is checked.
            if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
            {
                var regularEstimateOpt = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());

                if (regularEstimateOpt == (int)UsageCalculationType.DateRange)
                {
                    validator.IsValid(ldpRegularDateFrom, ldpRegularDateTo, ValidMethods.DateRange);
                }
                if (regularEstimateOpt == (int)UsageCalculationType.PriorBills)
                {
                    if (ltgRegularPriorMonths.TextBoxText.Trim().Length > 0)
                    {
                        validator.IsValid(ltgRegularPriorMonths, "1", "12", ValidMethods.IntegerRange);
                    }
                    else
                    {
                        validator.IsValid(ltgRegularPriorMonths, ValidMethods.Required);
                    }
                }
            }
            // A fixed usage value is required and must be decimal only when the regular
            // no-estimate option is FixedUsage. Otherwise its text is ignored.
            if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null
                && int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)EstimateUsageNoSourceType.FixedUsage)
            {
                if (ltgRegularNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValid(ltgRegularNoEstimateFixedUsage, ValidMethods.DecimalTextBox);
                }
                else
                {
                    validator.IsValid(ltgRegularNoEstimateFixedUsage, ValidMethods.Required);
                }
            }
            #endregion Regular Estimate Settings
            #region Final Estimate Settings
            // The final estimate settings follow the same rules as the regular ones, using the
            // final-side controls.
            if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
            {
                var finalEstimateOpt = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());

                if (finalEstimateOpt == (int)UsageCalculationType.DateRange)
                {
                    validator.IsValid(ldpFinalDateFrom, ldpFinalDateTo, ValidMethods.DateRange);
                }
                if (finalEstimateOpt == (int)UsageCalculationType.PriorBills)
                {
                    if (ltgFinalPriorMonths.TextBoxText.Trim().Length > 0)
                    {
                        validator.IsValid(ltgFinalPriorMonths, "1", "12", ValidMethods.IntegerRange);
                    }
                    else
                    {
                        validator.IsValid(ltgFinalPriorMonths, ValidMethods.Required);
                    }
                }
            }
            if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null
                && int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)EstimateUsageNoSourceType.FixedUsage)
            {
                if (ltgFinalNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValid(ltgFinalNoEstimateFixedUsage, ValidMethods.DecimalTextBox);
                }
                else
                {
                    validator.IsValid(ltgFinalNoEstimateFixedUsage, ValidMethods.Required);
                }
            }
            #endregion

            // AcceptChanges commits pending row changes, including a row still being edited,
            // before the table is queried below.
            dtbRateUsageMeasurementType.AcceptChanges();
            var altService = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
            // The default filter "1 = 0" matches no rows, so with no alternate service, or one
            // whose ServiceTypeID is missing, the check below always fails. For example, an
            // alternate service with ServiceTypeID 3 gives "IsSelected = true AND ServiceTypeID =
            // 3", which needs at least one selected measurement type of that service type.
            string filter = "1 = 0";
            if (altService != null)
            {
                if (altService["ServiceTypeID"] != null && altService["ServiceTypeID"] != DBNull.Value)
                {
                    filter = String.Format("IsSelected = true AND ServiceTypeID = {0}", altService["ServiceTypeID"]);
                }
            }
            if (dtbRateUsageMeasurementType.Select(filter).Count() == 0)
            {
                validator.SetError(lstRateUsageMeasurementType, Globalization.GetMessage(ClientExceptionName.ALTSERVICE_NO_MEASURE_UNIT_SELECTED.ToString()));
                isValid = false;
            }

            // The && short-circuits, so ValidateRateData runs only when the validator status is
            // true. Its own checks are skipped when an earlier Validator check failed.
            return validator.ValidationStatus && ValidateRateData() && isValid;
        }

        /// <summary>
        /// Saving goes through the same path as the OK button. Any exception is shown as a
        /// client-type error message box and is not passed on to the caller.
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                ocgRateBase_OKClicked();
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, CustomMessage.Get(exception, ErrorType.Client),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Code "1" hides prior months and the date range, sets prior months to "12", forces Custom
        /// aggregation and locks the combo. Code "2" shows the date range and also fixes prior
        /// months at "12". Code "3" shows editable prior months and hides the dates. Any other
        /// value leaves the controls unchanged. The picker Enabled states set here decide whether
        /// ValidateData checks the date range.
        /// </summary>
        private void lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgAvgRangeMethodID.ComboBoxSelectedValue == null)
            {
                return;
            }

            string code = lcgAvgRangeMethodID.ComboBoxSelectedValue.ToString();
            switch (code)
            {
                case "1":
                    ltgPriorMonths.TextBoxEnabled = false;
                    ltgPriorMonths.TextBoxText = "12";
                    ltgPriorMonths.Visible = false;
                    dtpDateRangeMax.Enabled = false;
                    dtpDateRangeMin.Enabled = false;
                    pnlDateRange.Visible = false;
                    lcgAverageAggregationOptionID.SelectedValue = (Int32)AverageAggregationType.Custom;
                    lcgAverageAggregationOptionID.ComboBoxEnabled = false;
                    break;
                case "2":
                    ltgPriorMonths.TextBoxEnabled = false;
                    ltgPriorMonths.TextBoxText = "12";
                    ltgPriorMonths.Visible = false;
                    dtpDateRangeMax.Enabled = true;
                    dtpDateRangeMin.Enabled = true;
                    pnlDateRange.Visible = true;
                    lcgAverageAggregationOptionID.ComboBoxEnabled = true;
                    break;
                case "3":
                    ltgPriorMonths.TextBoxEnabled = true;
                    ltgPriorMonths.Visible = true;
                    dtpDateRangeMax.Enabled = false;
                    dtpDateRangeMin.Enabled = false;
                    pnlDateRange.Visible = false;
                    lcgAverageAggregationOptionID.ComboBoxEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Value 1 disables the four averaging group boxes and value 2 enables them. Any other
        /// value or no selection leaves them as they are.
        /// </summary>
        private void lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
            {
                int id = int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());

                switch (id)
                {
                    case 1:
                        grpAvgConsumptionSetup.Enabled = false;
                        grpRounding.Enabled = false;
                        grpAvgComparison.Enabled = false;
                        grpSpecialCases.Enabled = false;
                        break;
                    case 2:
                        grpAvgConsumptionSetup.Enabled = true;
                        grpRounding.Enabled = true;
                        grpAvgComparison.Enabled = true;
                        grpSpecialCases.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Value 2 enables only the cost field, 1 enables only the percent field, and 3 or 5 enable
        /// both; any other value disables both. In Add mode an enabled field is reset to its
        /// default ("0" cost, "100" percent), while in other modes it keeps its loaded value. A
        /// disabled field is always reset to its default. For example, id 4 in edit mode disables
        /// both and sets them to "0" and "100".
        /// </summary>
        private void lcgNoUsageOptionID_CmbBoxSelectedIndexChanged()
        {
            if (lcgNoUsageOptionID.ComboBoxSelectedValue != null)
            {
                int id = Convert.ToInt32(lcgNoUsageOptionID.ComboBoxSelectedValue);
                ltgAvgCostNone.TextBoxEnabled = id == 2;
                ltgAvgPercentNone.TextBoxEnabled = id == 1;
                //either cost or percent
                if (id == 3 || id == 5)
                {
                    ltgAvgCostNone.TextBoxEnabled = true;
                    ltgAvgPercentNone.TextBoxEnabled = true;
                }
                if (ltgAvgCostNone.TextBoxEnabled && objRatesEldato.FormMode == FormModes.Add)
                {
                    ltgAvgCostNone.TextBoxText = "0";
                }
                if (ltgAvgPercentNone.TextBoxEnabled && objRatesEldato.FormMode == FormModes.Add)
                {
                    ltgAvgPercentNone.TextBoxText = "100";
                }
                if (!ltgAvgCostNone.TextBoxEnabled)
                {
                    ltgAvgCostNone.TextBoxText = "0";
                }
                if (!ltgAvgPercentNone.TextBoxEnabled)
                {
                    ltgAvgPercentNone.TextBoxText = "100";
                }
            }
        }

        /// <summary>
        /// This runs only once a rate type is selected. It fetches commodity adjustment and
        /// surcharge rates for the company, service and bill period. Convert.ToInt32 turns a null
        /// selection into 0, so an unselected bill period is sent as 0.
        /// </summary>
        private void lcgServiceID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgRateTypeID.ComboBoxSelectedValue != null)
                {
                    DataTable dtCommodityAdjustmentRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils =>
                    objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(
                        lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateRate(dtCommodityAdjustmentRate);
                    DataTable dtSurchargeRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils =>
                    objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(
                        lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateSurCharge(dtSurchargeRate);
                    // The alternate service is set to the entry one position after the service's
                    // index, for example service index 0 selects alternate index 1. This lines up
                    // only if the alternate list has one more leading entry than the service list.
                    lcgAltServiceID.ComboBoxSelectedIndex = lcgServiceID.ComboBoxSelectedIndex + 1;
                }
            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Facade), Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the inputs that ValidateData checks for the chosen option are shown: the date pair
        /// for DateRange, prior months for PriorBills, and neither for any other option. With no
        /// selection, visibility is left unchanged.
        /// </summary>
        private void lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
            {
                var eoOption = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());

                if (eoOption == (int)UsageCalculationType.DateRange)
                {
                    ldpRegularDateFrom.Visible = true;
                    ldpRegularDateTo.Visible = true;
                    ltgRegularPriorMonths.Visible = false;
                }
                else if (eoOption == (int)UsageCalculationType.PriorBills)
                {
                    ldpRegularDateFrom.Visible = false;
                    ldpRegularDateTo.Visible = false;
                    ltgRegularPriorMonths.Visible = true;
                }
                else
                {
                    ldpRegularDateFrom.Visible = false;
                    ldpRegularDateTo.Visible = false;
                    ltgRegularPriorMonths.Visible = false;
                }
            }
        }

        /// <summary>
        /// This does the same for the final estimate option and its final-side controls.
        /// </summary>
        private void lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
            {
                var eoOption = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());

                if (eoOption == (int)UsageCalculationType.DateRange)
                {
                    ldpFinalDateFrom.Visible = true;
                    ldpFinalDateTo.Visible = true;
                    ltgFinalPriorMonths.Visible = false;
                }
                else if (eoOption == (int)UsageCalculationType.PriorBills)
                {
                    ldpFinalDateFrom.Visible = false;
                    ldpFinalDateTo.Visible = false;
                    ltgFinalPriorMonths.Visible = true;
                }
                else
                {
                    ldpFinalDateFrom.Visible = false;
                    ldpFinalDateTo.Visible = false;
                    ltgFinalPriorMonths.Visible = false;
                }
            }
        }

        /// <summary>
        /// The fixed usage box is shown only for FixedUsage, the same condition under which
        /// ValidateData requires it. With no selection, visibility is unchanged.
        /// </summary>
        private void lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                if (int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)EstimateUsageNoSourceType.FixedUsage)
                {
                    ltgRegularNoEstimateFixedUsage.Visible = true;
                }
                else
                {
                    ltgRegularNoEstimateFixedUsage.Visible = false;
                }
            }
        }

        /// <summary>
        /// This does the same for the final no-estimate option and its fixed usage box.
        /// </summary>
        private void lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                if (int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == (int)EstimateUsageNoSourceType.FixedUsage)
                {
                    ltgFinalNoEstimateFixedUsage.Visible = true;
                }
                else
                {
                    ltgFinalNoEstimateFixedUsage.Visible = false;
                }
            }
        }

        /// <summary>
        /// A hit test at the cursor position ignores double-clicks on column headers or empty grid
        /// space. Editing also needs a current row, since CurrentRowIndex is -1 when there is none.
        /// </summary>
        private void grdChargeCalculation_DoubleClick(object sender, EventArgs e)
        {
            Point pt = grdChargeCalculation.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo hitTest = grdChargeCalculation.HitTest(pt);
            if (hitTest.Type != DataGrid.HitTestType.None && hitTest.Type != DataGrid.HitTestType.ColumnHeader
                && grdChargeCalculation.CurrentRowIndex > -1)
            {
                nordabexTriBtnGrp1_EditClicked();
            }
        }

        /// <summary>
        /// Enter opens the editor only while the Edit button is enabled, so the key follows the
        /// same gate as the button.
        /// </summary>
        private void grdChargeCalculation_EnterKeyPress()
        {
            if (tbgAddEditDelete.EditBtnEnabled)
            {
                nordabexTriBtnGrp1_EditClicked();
            }
        }

        /// <summary>
        /// The up/down buttons are refreshed whenever the selected cell changes, so they match the
        /// current row.
        /// </summary>
        private void grdChargeCalculation_CurrentCellChanged(object sender, EventArgs e)
        {
            EnableUpDownButtons();
        }

        private void grdChargeCalculation_MouseUp(Object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The buttons are refreshed again on focus, in case the row position changed while the
        /// grid was not focused.
        /// </summary>
        private void grdChargeCalculation_GotFocus(object sender, EventArgs e)
        {
            EnableUpDownButtons();
        }

        /// <summary>
        /// This makes the same two rate fetches as the service handler, for the newly chosen bill
        /// period. Unlike that handler, it does not change the alternate service and has no
        /// try/catch of its own.
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgRateTypeID.ComboBoxSelectedValue != null)
            {


                DataTable dtCommodityAdjustmentRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils =>
                objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue),
                Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateRate(dtCommodityAdjustmentRate);

                DataTable dtSurchargeRate = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils =>
                objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID,
                Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateSurCharge(dtSurchargeRate);
            }
        }

        /// <summary>
        /// The usage increment combo is enabled for every direction except "4". With direction "4"
        /// or no selection, it is disabled and set back to "1".
        /// </summary>
        private void lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged()
        {
            bool isEnable = lcgRoundUsageDirectionID.ComboBoxSelectedValue != null &&
                !lcgRoundUsageDirectionID.ComboBoxSelectedValue.ToString().Equals("4");

            lcgRoundUsageIncrementID.ComboBoxEnabled = isEnable;
            if (!isEnable)
            {
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
        }

        /// <summary>
        /// A unit-of-measure dialog opens in Add mode. If the user confirms, the new unit id is
        /// written into the first row of the "Uom" table, which therefore needs at least one row.
        /// </summary>
        private void btnMeasureUnit_Click(object sender, EventArgs e)
        {
            using (EditUnitOfMeasure forms = new EditUnitOfMeasure())
            {
                forms.FormMode = FormModes.Add;
                if (forms.ShowDialog(this) == DialogResult.OK)
                {
                    this.dsConsumptionCombo.Tables["Uom"].Rows[0]["MeasureUnitID"] = forms.MeasureUnitID;
                    // The prepopulated data is fetched again so the "Uom" list includes the new
                    // unit. Only its "Uom" table is used to rebuild the measurement unit combo.
                    DataSet objDataSet = RemoteObjects.Invoke<IRatesUtils, DataSet>
                        (objRateUtils => objRateUtils.PrepopulateConsumptionRate(NORDABEXInit.CompanyID, 1, (Int32)UsageCalculationType.DateRange, 4));

                    this.lcgMeasureUnitID.Bind(objDataSet.Tables["Uom"].DefaultView, "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");

                    // The new unit is selected and the combo is bound back to the "Uom" table. The
                    // OK button is then enabled so the change can be saved.
                    this.lcgMeasureUnitID.ComboBoxSelectedValue = forms.MeasureUnitID;
                    DataBindingManager.SetDataBindings(this.dsConsumptionCombo.Tables["Uom"], "MeasureUnitID", this.lcgMeasureUnitID);
                    ocgRateBase.OKBtnEnabled = true;
                }
            }
        }


    } //end of class
} //end of namespace
