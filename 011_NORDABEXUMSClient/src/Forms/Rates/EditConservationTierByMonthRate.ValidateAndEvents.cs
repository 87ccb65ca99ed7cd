/*
 * Validates the rate form before saving, and switches which controls are shown or editable when
 * combo selections change. Each validation pass runs on one new Validator that reports through
 * eprBase. Checks are added or skipped based on the same combo values and enabled or read-only
 * states that the event handlers set. Some controls run their own ValidateData and report through
 * MessageKey, and those failures also set a local flag. Changing the service or the bill period
 * fetches adjustment and surcharge tables from the server. Grid events send double-click and Enter
 * to the same edit action as the edit button.
 */
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditConservationTierByMonthRate : RateBase
    {
        /// <summary>
        /// Returns true only when three things all hold: the Validator's final ValidationStatus is
        /// true, ValidateRateData returns true, and lblnOKToClose is still true. Later stages that
        /// read validator.ValidationStatus run only when the earlier checks in this pass left it
        /// true.
        /// </summary>
        private bool ValidateData()
        {
            // Set to false for failures found outside the Validator's own IsValid calls. These are
            // the NordabexCombo and NordabexTextBox self-checks and the measurement type check.
            // They make the result false even when ValidationStatus stays true.
            bool lblnOKToClose = true;

            //reset error providers for date since the Priorrolling check is now added
            eprBase.SetError(ltgAvgCostNone, string.Empty);
            // These controls are checked only under some modes, so a marker left from an earlier
            // pass would stay on screen when its check is skipped this time.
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

            // A new Validator is built for every call, so ValidationStatus reflects only this
            // pass.
            validator = new Validator(eprBase);

            // These required fields are checked in every mode.
            validator.IsValid(lcgServiceID, ValidMethods.ValidateNotEmpty);
            validator.IsValid(lcgRateTypeID, ValidMethods.ValidateNotEmpty);
            validator.IsValid(ltgRateCode, ValidMethods.ValidateNotEmpty);
            validator.IsValid(ltgRate, ValidMethods.ValidateNotEmpty);
            validator.IsValid(lcgAltServiceID, ValidMethods.ValidateNotEmpty);
            validator.IsValid(lcgBillPeriodID, ValidMethods.ValidateNotEmpty);
            validator.IsValid(lcgMeasureUnitID, ValidMethods.ValidateNotEmpty);
            validator.IsValid(lcgUsageCalcMethodID, ValidMethods.ValidateNotEmpty);
            // The usage GL code is required only when the accounting interface is licensed, is not
            // expired, and posting needs a GL.
            if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired && NORDABEXInit.WillRequireGLToPost)
            {
                validator.IsValid(lcgUsageGLCodeID, ValidMethods.ValidateNotEmpty);
            }

            // Usage calc method 2 turns on every averaging check up to the end of this block. This
            // is the same value that enables the averaging groups in
            // lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged. int.Parse requires the selected
            // value's text to be an integer.
            if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null && int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString()) ==
                2)
            {
                validator.IsValid(lcgRoundDirectionID, ValidMethods.ValidateNotEmpty);
                validator.IsValid(lcgAvgCCMID, ValidMethods.ValidateNotEmpty);
                validator.IsValid(lcgFirstUsageOptionID, ValidMethods.ValidateNotEmpty);
                validator.IsValid(lcgRegularUsageOptionID, ValidMethods.ValidateNotEmpty);
                validator.IsValid(lcgFinalUsageOptionID, ValidMethods.ValidateNotEmpty);

                //Prior Months Rolling validation changed to not allow empty value.
                if (!ltgPriorMonths.TextBoxReadOnly)
                {
                    // Prior months is required only while its text box is editable.
                    validator.IsValid(ltgPriorMonths, "0", ValidMethods.ValidateNotEmptyZero);                 
                }
                //required to remove the error validator for Prior Month Rolling since the LksTextBox.ValidateData() is not being used.
                else if (eprBase.GetError(ltgPriorMonths).Length > 0)
                {
                    eprBase.SetError(ltgPriorMonths, "");
                }

                
                // The integer and range checks on prior months run only if every check so far
                // passed. An error on an earlier required field therefore hides an out-of-range
                // value until that field is fixed.
                if (validator.ValidationStatus)
                {
                    if (!ltgPriorMonths.TextBoxReadOnly)
                    {
                        // IsValid returns whether the check passed, so the range check runs only
                        // on text that parsed as an integer, and bad text gets one error, not two.
                        if (validator.IsValid(ltgPriorMonths, ValidMethods.ValidateInteger))
                        {
                            // For example, "300" passes the integer check but fails the 0 to 255
                            // bounds.
                            validator.IsValid(ltgPriorMonths, "0", "255", ValidMethods.ValidateInRange);
                        }
                    }
                    else if (eprBase.GetError(ltgPriorMonths).Length > 0)
                    {
                        eprBase.SetError(ltgPriorMonths, "");
                    }
                }
		

                // The min/max date order is checked only when both pickers are enabled. The
                // averaging range handler enables them for method "2" and disables them for "1"
                // and "3".
                if (dtpDateRangeMin.Enabled && dtpDateRangeMax.Enabled)
                {
                    validator.IsValid(dtpDateRangeMin, dtpDateRangeMax, ValidMethods.ValidateNotAfter);
                }
                else
                {
                    // reset min date error provider when date range is not applicable
                    eprBase.SetError(dtpDateRangeMin, "");
                }

                //averaging part 
                // the check for 'allow empty value' is removed since these are required fields to the config
                if (ltgAvgCostNone.TextBoxEnabled)
                {
                    // Average cost is editable when the no-usage option is 2, 3 or 5. Text that is
                    // present must fit the "15,5" decimal format, and empty text falls to the
                    // not-empty-zero check.
                    if (ltgAvgCostNone.TextBoxText.Trim().Length > 0)
                        validator.IsValidDecimalFormat(ltgAvgCostNone, "15,5");
                    else
                        validator.IsValid(ltgAvgCostNone, ValidMethods.ValidateNotEmptyZero);
                }
                // Average percent is editable when the no-usage option is 1, 3 or 5. Text that is
                // present is checked against the 0 to 100 bounds.
                if (ltgAvgPercentNone.TextBoxEnabled)
                {
                    if (ltgAvgPercentNone.TextBoxText.Trim().Length > 0)
                        validator.IsValid(ltgAvgPercentNone, "0", "100", ValidMethods.ValidateInRange);
                    else
                        validator.IsValid(ltgAvgPercentNone, ValidMethods.ValidateNotEmptyZero);
                }

                //rounding part
                if (lcgRoundDirectionID.ComboBoxSelectedValue != null && !lcgRoundDirectionID.ComboBoxSelectedValue.ToString().Equals("1"))
                {
                    // A round increment is required unless the round direction is "1". When no
                    // direction is selected, this check is skipped.
                    validator.IsValid(lcgRoundIncrementID, ValidMethods.ValidateNotEmpty);
                }
                // The aggregation checks run only when all earlier checks passed, so at most one
                // group of errors builds up at a time.
                if (validator.ValidationStatus)
                {
                    // The combo validates itself and exposes the outcome through IsValid and
                    // MessageKey. A failure is copied onto the Validator's error provider and also
                    // clears lblnOKToClose.
                    lcgAverageAggregationOptionID.NordabexCombo.ValidateData();
                    if (lcgAverageAggregationOptionID.NordabexCombo.IsValid)
                    {
                        // SelectedValue is cast straight to the enum, so it must hold a boxed
                        // integer or enum value. A value of any other type throws here.
                        AverageAggregationType averageAggregationOption = (AverageAggregationType)lcgAverageAggregationOptionID.SelectedValue;

                        // Custom aggregation requires the custom routine box, and the four
                        // lowest/highest N options require the TopN box. Other options need
                        // neither. Averaging range method "1" forces Custom, so in that mode the
                        // routine box is always checked.
                        if (averageAggregationOption == AverageAggregationType.Custom)
                        {
                            ltgCustomAveragingRoutine.NordabexTextBox.ValidateData();
                            if (!ltgCustomAveragingRoutine.NordabexTextBox.IsValid)
                            {
                                lblnOKToClose = false;
                                validator.SetError(ltgCustomAveragingRoutine, ltgCustomAveragingRoutine.NordabexTextBox.MessageKey);
                            }
                        }
                        else if (averageAggregationOption == AverageAggregationType.AverageLowestN ||
                            averageAggregationOption == AverageAggregationType.SumLowestN ||
                            averageAggregationOption == AverageAggregationType.AverageHighestN ||
                            averageAggregationOption == AverageAggregationType.SumHighestN)
                        {
                            ltgTopN.NordabexTextBox.ValidateData();
                            if (!ltgTopN.NordabexTextBox.IsValid)
                            {
                                lblnOKToClose = false;
                                validator.SetError(ltgTopN, ltgTopN.NordabexTextBox.MessageKey);
                            }
                        }
                    }
                    else
                    {
                        lblnOKToClose = false;
                        validator.SetError(lcgAverageAggregationOptionID, lcgAverageAggregationOptionID.NordabexCombo.MessageKey);
                    }
                }

                // Unbilled Usage
                ltgMinBills.NordabexTextBox.ValidateData();
                // The unbilled usage boxes are checked whenever usage calc method is 2, whatever
                // ValidationStatus is at this point.
                if (!ltgMinBills.NordabexTextBox.IsValid)
                {
                    lblnOKToClose = false;
                    validator.SetError(ltgMinBills, ltgMinBills.NordabexTextBox.MessageKey);
                }
                ltgMinUsage.NordabexTextBox.ValidateData();
                if (!ltgMinUsage.NordabexTextBox.IsValid)
                {
                    lblnOKToClose = false;
                    validator.SetError(ltgMinUsage, ltgMinUsage.NordabexTextBox.MessageKey);
                }
                ltgMaxUsage.NordabexTextBox.ValidateData();
                if (!ltgMaxUsage.NordabexTextBox.IsValid)
                {
                    lblnOKToClose = false;
                    validator.SetError(ltgMaxUsage, ltgMaxUsage.NordabexTextBox.MessageKey);
                }
            }

            // Rate Maximum
            if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
                validator.IsValidDecimalFormat(ltgMaxAmount, "15,5");
            else
                validator.IsValid(ltgMaxAmount, ValidMethods.ValidateNotEmpty);

            // Estimate Setup
            if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
            {
                // Estimate option 2 checks the from/to dates, and option 3 requires prior months
                // from 1 to 12. These are the same options that make those controls visible in
                // lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged.
                int intRegularEstimateSetup = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());
                if (intRegularEstimateSetup == 2)
                {
                    validator.IsValid(ldpRegularDateFrom, ldpRegularDateTo, ValidMethods.ValidateNotAfter);
                }
                if (intRegularEstimateSetup == 3)
                {
                    if (ltgRegularPriorMonths.TextBoxText.Trim().Length > 0)
                        validator.IsValid(ltgRegularPriorMonths, "1", "12", ValidMethods.ValidateInRange);
                    else
                        validator.IsValid(ltgRegularPriorMonths, ValidMethods.ValidateNotEmpty);
                }
            }
            // No-estimate option 2 requires a fixed usage value. Text that is present goes through
            // ValidateFixedValue, and empty text fails the not-empty check.
            if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null &&
                        int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == 2)
            {
                if (ltgRegularNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValid(ltgRegularNoEstimateFixedUsage, ValidMethods.ValidateFixedValue);
                }
                else
                {
                    validator.IsValid(ltgRegularNoEstimateFixedUsage, ValidMethods.ValidateNotEmpty);
                }
            }
            // Final estimate options follow the same rules as the regular ones: 2 checks the
            // dates, and 3 requires prior months from 1 to 12.
            if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int intFinalEstimateSetup = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());
                if (intFinalEstimateSetup == 2)
                {
                    validator.IsValid(ldpFinalDateFrom, ldpFinalDateTo, ValidMethods.ValidateNotAfter);
                }
                if (intFinalEstimateSetup == 3)
                {
                    if (ltgFinalPriorMonths.TextBoxText.Trim().Length > 0)
                        validator.IsValid(ltgFinalPriorMonths, "1", "12", ValidMethods.ValidateInRange);
                    else
                        validator.IsValid(ltgFinalPriorMonths, ValidMethods.ValidateNotEmpty);
                }
            }
            // Final no-estimate option 2 requires a fixed usage value, as for the regular option.
            if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null &&
                        int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == 2)
            {
                if (ltgFinalNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValid(ltgFinalNoEstimateFixedUsage, ValidMethods.ValidateFixedValue);
                }
                else
                {
                    validator.IsValid(ltgFinalNoEstimateFixedUsage, ValidMethods.ValidateNotEmpty);
                }
            }

            // Commits pending row edits in the measurement type table before it is queried.
            dtbRateUsageMeasurementType.AcceptChanges();
            var tbgBillingService = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
            // "1 = 0" matches no rows. When there is no billing service row, or its ServiceTypeID
            // is null or DBNull, the count is zero and the measurement type error is raised.
            var str = "1 = 0";
            if (tbgBillingService != null && tbgBillingService["ServiceTypeID"] != null && tbgBillingService["ServiceTypeID"] != DBNull.Value)
            {
                // For ServiceTypeID 3 the filter is "IsSelected = true AND ServiceTypeID = 3", and
                // the check passes if at least one selected row has that service type.
                str = string.Format("IsSelected = true AND ServiceTypeID = {0}", tbgBillingService["ServiceTypeID"]);
            }
            if (dtbRateUsageMeasurementType.Select(str).Count() == 0)
            {
                validator.SetError(lstRateUsageMeasurementType, Globalization.GetMessage(((int)ClientExceptionName.EmptyMeasurementTypePerService).ToString()));
                lblnOKToClose = false;
            }
            // With && short-circuiting, ValidateRateData is called only when ValidationStatus is
            // true.
            return validator.ValidationStatus && ValidateRateData() && lblnOKToClose;
        }

        /// <summary>
        /// Saving goes through ocgRateBase_OKClicked. Any exception is shown as a database-type
        /// message with the form title as caption and is not rethrown, so the caller gets no
        /// failure signal.
        /// </summary>
        protected override void SaveToDB()
        {
            try
            {
                // save to database the changes
                ocgRateBase_OKClicked();
            }
            catch (Exception lexc)
            {
                MessageBox.Show(this, CustomMessage.Get(lexc, ErrorType.Database), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For averaging range method "1", the prior months box and the date range are hidden, and
        /// aggregation is forced to Custom with the combo locked. Method "2" shows the date range,
        /// and method "3" shows an editable prior months box. Methods "1" and "2" reset prior
        /// months to "12". A null value or any other value leaves the controls as they are.
        /// </summary>
        private void lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgAvgRangeMethodID.ComboBoxSelectedValue == null)
                return;
            
            switch (lcgAvgRangeMethodID.ComboBoxSelectedValue.ToString())
            {
                case "1":
                    ltgPriorMonths.TextBoxEnabled = false;
                    ltgPriorMonths.TextBoxText = "12";
                    ltgPriorMonths.Visible = false;
                    dtpDateRangeMax.Enabled = false;
                    dtpDateRangeMin.Enabled = false;
                    pnlDateRange.Visible = false;
                    // Forcing Custom means ValidateData will always require the custom averaging
                    // routine in this mode.
                    lcgAverageAggregationOptionID.SelectedValue = (int)AverageAggregationType.Custom;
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
        /// Method 1 disables the four averaging groups and method 2 enables them. Other values
        /// leave them unchanged. Method 2 is also the value that turns on the averaging checks in
        /// ValidateData.
        /// </summary>
        private void lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
            {
                int intUsageCalcID = int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());
                if (intUsageCalcID == 1)
                {
                    grpAvgConsumptionSetup.Enabled = false;
                    grpRounding.Enabled = false;
                    grpAvgComparison.Enabled = false;
                    grpSpecialCases.Enabled = false;
                }
                else if (intUsageCalcID == 2)
                {
                    grpAvgConsumptionSetup.Enabled = true;
                    grpRounding.Enabled = true;
                    grpAvgComparison.Enabled = true;
                    grpSpecialCases.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Average cost is editable for option 2 and percent for option 1, and both are editable
        /// for options 3 and 5. Any other option disables both. Disabled boxes are always reset to
        /// "0" and "100". Enabled boxes get those defaults only when objRatesEldato.FormMode is 1.
        /// For example, option 4 leaves cost at "0" and percent at "100", both locked.
        /// </summary>
        private void lcgNoUsageOptionID_CmbBoxSelectedIndexChanged()
        {
            if (lcgNoUsageOptionID.ComboBoxSelectedValue != null)
            {
                int eValue = Convert.ToInt32(lcgNoUsageOptionID.ComboBoxSelectedValue);

                ltgAvgCostNone.TextBoxEnabled = eValue == 2;
                ltgAvgPercentNone.TextBoxEnabled = (eValue == 1);

                if ((eValue == 3) || (eValue == 5))
                {
                    ltgAvgCostNone.TextBoxEnabled = true;
                    ltgAvgPercentNone.TextBoxEnabled = true;
                }

                // This default applies only when FormMode is 1. In other modes an enabled box
                // keeps the value it already had.
                if (ltgAvgCostNone.TextBoxEnabled && objRatesEldato.FormMode == 1)
                    ltgAvgCostNone.TextBoxText = "0";

                if (ltgAvgPercentNone.TextBoxEnabled && objRatesEldato.FormMode == 1)
                    ltgAvgPercentNone.TextBoxText = "100";

                if (!ltgAvgCostNone.TextBoxEnabled)
                    ltgAvgCostNone.TextBoxText = "0";

                if (!ltgAvgPercentNone.TextBoxEnabled)
                    ltgAvgPercentNone.TextBoxText = "100";
            }
        }

        /// <summary>
        /// Once a rate type is selected, the adjustment and surcharge tables are fetched again for
        /// the company, service and bill period, and the next alternate service is selected. A
        /// FacadeException shows its own message, and any other exception goes through
        /// CustomMessage as Info.
        /// </summary>
        private void lcgServiceID_CmbBoxSelectedIndexChanged()
        {
            try
            {
                if (lcgRateTypeID.ComboBoxSelectedValue != null)
                {
                    DataTable dtbLLCAdjustment = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils => 
                            objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateRate(dtbLLCAdjustment);

                    DataTable dtbLLCSurcharge = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils =>
                            objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                    PopulateSurCharge(dtbLLCSurcharge);

                    // select next to current service type in Alternate Formula combobox 
                    lcgAltServiceID.ComboBoxSelectedIndex = lcgServiceID.ComboBoxSelectedIndex + 1;
                }
            }
            catch (FacadeException fexc)
            {
                MessageBox.Show(this, fexc.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc, ErrorType.Info), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Option 2 shows the from/to date pickers, option 3 shows prior months, and any other
        /// value hides all three. Hidden controls are not checked by ValidateData's estimate setup
        /// checks.
        /// </summary>
        private void lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int intRegularEstimateSetup = int.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());
                if (intRegularEstimateSetup == 2)
                {
                    ldpRegularDateFrom.Visible = true;
                    ldpRegularDateTo.Visible = true;
                    ltgRegularPriorMonths.Visible = false;
                }
                else if (intRegularEstimateSetup == 3)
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
        /// Works the same way as the regular estimate handler, applied to the final estimate
        /// controls.
        /// </summary>
        private void lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
            {
                int intFinalEstimateSetup = int.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());
                if (intFinalEstimateSetup == 2)
                {
                    ldpFinalDateFrom.Visible = true;
                    ldpFinalDateTo.Visible = true;
                    ltgFinalPriorMonths.Visible = false;
                }
                else if (intFinalEstimateSetup == 3)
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
        /// The fixed usage box is visible only for no-estimate option 2, which is also the only
        /// option where ValidateData requires it.
        /// </summary>
        private void lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                if (int.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == 2)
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
        /// Works the same way as the regular no-estimate handler, applied to the final fixed usage
        /// box.
        /// </summary>
        private void lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged()
        {
            if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
            {
                if (int.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString()) == 2)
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
        /// The screen cursor position is converted to grid coordinates and hit-tested. Editing
        /// opens only when the hit is neither empty space nor a column header and a row is current.
        /// </summary>
        private void grdChargeCalculation_DoubleClick(object sender, EventArgs e)
        {
            Point cell = grdChargeCalculation.PointToClient(Cursor.Position);
            DataGrid.HitTestInfo hitTest = grdChargeCalculation.HitTest(cell);
            if (hitTest.Type != DataGrid.HitTestType.None && hitTest.Type != DataGrid.HitTestType.ColumnHeader && grdChargeCalculation.CurrentRowIndex > -1)
            {
                nordabexTriBtnGrp1_EditClicked();
            }
        }

        /// <summary>
        /// The Enter key edits only while the edit button is enabled, so the keyboard follows the
        /// same enablement as the button.
        /// </summary>
        private void grdChargeCalculation_EnterKeyPress()
        {
            if (tbgAddEditDelete.EditBtnEnabled)
            {
                nordabexTriBtnGrp1_EditClicked();
            }
        }

        /// <summary>
        /// Moving to another cell can change which rows can move up or down, so the button states
        /// are recomputed.
        /// </summary>
        private void grdChargeCalculation_CurrentCellChanged(object sender, EventArgs e)
        {
            EnableUpDownButtons();
        }

        private void grdChargeCalculation_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The up/down button states are also recomputed when the grid gets focus.
        /// </summary>
        private void grdChargeCalculation_GotFocus(object sender, EventArgs e)
        {
            EnableUpDownButtons();
        }

        /// <summary>
        /// Does the same remote refresh as the service handler, but does not change the alternate
        /// service and catches no exceptions, so a failed call leaves this handler.
        /// </summary>
        private void lcgBillPeriodID_CmbBoxSelectedIndexChanged()
        {
            if (lcgRateTypeID.ComboBoxSelectedValue != null)
            {
                DataTable dtbLLCAdjustment = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRatesUtils =>
                        objRatesUtils.PrepopulateCommodityAdjustmentRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateRate(dtbLLCAdjustment);            

                DataTable dtbLLCSurcharge = RemoteObjects.Invoke<IRatesUtils, DataTable>(objRateUtils => 
                        objRateUtils.PrepopulateSurchargeRate2(NORDABEXInit.CompanyID, Convert.ToInt32(lcgServiceID.ComboBoxSelectedValue), Convert.ToInt32(lcgBillPeriodID.ComboBoxSelectedValue)));
                PopulateSurCharge(dtbLLCSurcharge);
            }
        }

        /// <summary>
        /// The increment combo is enabled unless the direction is "4" or nothing is selected. When
        /// it is disabled, it is reset to value "1".
        /// </summary>
        private void lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged()
        {
            bool intRoundIncrement = lcgRoundUsageDirectionID.ComboBoxSelectedValue != null && !lcgRoundUsageDirectionID.ComboBoxSelectedValue.ToString().Equals("4");
            lcgRoundUsageIncrementID.ComboBoxEnabled = intRoundIncrement; // This setting is only enabled to V5 Rounding
            if (!intRoundIncrement)
            {
                lcgRoundUsageIncrementID.ComboBoxSelectedValue = "1";
            }
        }

        /// <summary>
        /// Opens the unit-of-measure dialog in Add mode. On OK, the new ID goes into the first Uom
        /// row, the unit list is reloaded from the server and rebound, the new unit is selected,
        /// and OK is enabled.
        /// </summary>
        private void btnMeasureUnit_Click(object sender, EventArgs e)
        {
            using (var lobjMU = new EditUnitOfMeasure())
            {
                lobjMU.FormMode = (int)NORDABEX.UMS.FWK.UI.FormMode.Add;
                if (lobjMU.ShowDialog(this) == DialogResult.OK)
                {
                    // set new unit of measure the add row data
                    dsConsumptionCombo.Tables["Uom"].Rows[0]["MeasureUnitID"] = lobjMU.MeasureUnitID;
                    // Only the "Uom" table of the reloaded set is used. Rows[0] above requires
                    // dsConsumptionCombo's Uom table to hold at least one row, or that line
                    // throws.
                    DataSet ldsConsumptionCmb = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils =>
                        objRateUtils.PrepopulateConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));

                    // The combo is rebound to the fresh list so that the unit just added can be
                    // selected.
                    lcgMeasureUnitID.Bind(ldsConsumptionCmb.Tables["Uom"].DefaultView, "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");

                    // select new unit of measure in the combo
                    lcgMeasureUnitID.ComboBoxSelectedValue = lobjMU.MeasureUnitID;

                    // Binds the Uom table's MeasureUnitID to the combo again after its list source
                    // was replaced.
                    DataBindingManager.SetDataBindings(dsConsumptionCombo.Tables["Uom"], "MeasureUnitID", lcgMeasureUnitID);

                    // Ensures that the rate can be saved
                    ocgRateBase.OKBtnEnabled = true;
                }
            }
        }
    }
}
