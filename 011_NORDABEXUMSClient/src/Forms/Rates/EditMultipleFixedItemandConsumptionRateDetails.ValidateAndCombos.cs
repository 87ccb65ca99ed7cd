/*
 * Validates and fills the edit form for a rate that has both fixed and consumption settings.
 * ValidateData first clears old error marks on eprBase. It then runs mandatory, format and range
 * checks through a new Validator, adding consumption checks only when the usage calculation method
 * is usage based, and returns the result of all of them together. PopulateCombos takes a
 * prepopulation DataSet, looks up each table by name and passes it to a helper that binds one or
 * more combos. It then fetches a second rate-estimate DataSet remotely for the proration and
 * estimation combos. Most helpers catch their own exceptions and show a message box, so
 * PopulateCombos goes on to the next helper.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ClientValidator;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Rates;
using RoundDirection = NORDABEX.UMS.Shared.Models.RoundDirectionEnum;
namespace NORDABEX.UMS.Client.Forms.Rates
{
    /// <summary>
    /// Handels the modification of the individual rates that are associated with a PARENT
    /// item and consumption type of rate for edit screen.
    /// </summary>
    public partial class EditMultipleFixedItemandConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// function to validate all fields of Rate Address
        /// </summary>
        /// <returns>true if valid else false</returns>
        private bool ValidateData()
        {
            // Collects failures that the validator's status does not report: controls that
            // validate themselves, the measurement type check, the min/max amount comparison and
            // unexpected exceptions. The return statement combines it with the validator's status.
            bool rtn = true;
            try
            {
                // A new Validator on each call means ValidationStatus reflects only this pass. It
                // reports its errors through the same eprBase error provider that is cleared next.
                validator = new Validator(eprBase);
                //Clear all error on validate
                eprBase.SetError(ltgAvgCostNone, string.Empty);
                // Several of these controls later get errors set directly through SetError.
                // Clearing them first stops a mark from an earlier pass from staying once the
                // value has been corrected.
                eprBase.SetError(ltgAvgPercentNone, string.Empty);
                eprBase.SetError(ltgBillZeroMaxUsage, string.Empty);
                eprBase.SetError(ltgBillZeroServiceDays, string.Empty);
                eprBase.SetError(ltgMaxAmount, string.Empty);
                eprBase.SetError(ltgMinAmount, string.Empty);
                eprBase.SetError(ltgPriorMonths, string.Empty);
                eprBase.SetError(ltgRate, string.Empty);
                eprBase.SetError(lstRateUsageMeasurementType, string.Empty);
                eprBase.SetError(lcgAverageAggregationOptionID, string.Empty);
                eprBase.SetError(ltgCustomAveragingRoutine, string.Empty);
                eprBase.SetError(ltgTopN, string.Empty);
                eprBase.SetError(ltgMinBills, string.Empty);
                eprBase.SetError(ltgMinUsage, string.Empty);
                eprBase.SetError(ltgMaxUsage, string.Empty);
                eprBase.SetError(ltgMaxAmount, string.Empty);
                //Validate fixed portion regardless of the Calculation Type.
                validator.IsValid(lcgServiceID, Enumerations.ValidMethods.Mandatory);
                validator.IsValid(lcgRateTypeID, Enumerations.ValidMethods.Mandatory);
                validator.IsValid(ltgRateCode, Enumerations.ValidMethods.Mandatory);
                validator.IsValid(ltgRate, Enumerations.ValidMethods.Mandatory);
                validator.IsValid(lcgBillPeriodID, Enumerations.ValidMethods.Mandatory);
                validator.IsValid(lcgMeasureUnitID, Enumerations.ValidMethods.Mandatory);
                validator.IsValid(lcgUsageCalcMethodID, Enumerations.ValidMethods.Mandatory);
                // Every IsValid call runs even after an earlier one fails, so all missing fields
                // are marked in one pass. Their return values are not read here; they count
                // through validator.ValidationStatus in the return statement.
                validator.IsValid(lcgAltServiceID, Enumerations.ValidMethods.Mandatory);
                validator.SetError(ltgMaxAmount, string.Empty);
                // GL codes are required only when the accounting interface is licensed, not
                // expired and WillRequireGLToPost is set. Otherwise both GL combos may stay blank,
                // as PopulateGlCombo leaves them with a blank row and no selection.
                if (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired)
                {
                    if (NORDABEXInit.WillRequireGLToPost)
                    {
                        validator.IsValid(lcgBaseGLCodeID, Enumerations.ValidMethods.Mandatory);
                        validator.IsValid(lcgUsageGLCodeID, Enumerations.ValidMethods.Mandatory);
                    }
                }
                //Validate consumption portion only when the calc-type-option is Usage based.
                if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null && Int32.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString()) == (Int32)UsageCalcMethod.UsageBased)
                {
                    // The usage method value is parsed from its string form. A null selection
                    // skips this whole block, so no consumption field is checked and only the
                    // fixed and amount rules below apply.
                    validator.IsValid(lcgRoundDirectionID, Enumerations.ValidMethods.Mandatory);
                    validator.IsValid(lcgAvgCCMID, Enumerations.ValidMethods.Mandatory);
                    validator.IsValid(lcgFirstUsageOptionID, Enumerations.ValidMethods.Mandatory);
                    validator.IsValid(lcgRegularUsageOptionID, Enumerations.ValidMethods.Mandatory);
                    validator.IsValid(lcgFinalUsageOptionID, Enumerations.ValidMethods.Mandatory);
                    // Prior months is checked only when it is editable and not blank. The && runs
                    // NotZero, then the 0 to 255 range, then IntegerOnly, each only if the step
                    // before passed. For example, "300" passes NotZero and fails the range, so
                    // IntegerOnly is never reached.
                    if (!ltgPriorMonths.TextBoxReadOnly && ltgPriorMonths.TextBoxText.Trim().Length > 0)
                    {
                        if (validator.IsValid(ltgPriorMonths, "0", Enumerations.ValidMethods.NotZero)
                            && validator.IsValid(ltgPriorMonths, "0", "255", Enumerations.ValidMethods.RangeValidate))
                        {
                            validator.IsValid(ltgPriorMonths, Enumerations.ValidMethods.IntegerOnly);
                        }
                    }
                    else
                    {
                        if (eprBase.GetError(ltgPriorMonths).Length > 0)
                        {
                            eprBase.SetError(ltgPriorMonths, "");
                        }
                    }
                    // The min/max date pair is validated together, and only when both pickers are
                    // enabled.
                    if (ldpDateRangeMax.Enabled && ldpDateRangeMin.Enabled)
                    {
                        validator.IsValid(ldpDateRangeMin, ldpDateRangeMax, Enumerations.ValidMethods.DateTime);
                    }
                    // The pattern for enabled boxes: blank gives a mandatory error, anything else
                    // gets a format check. A disabled box is skipped entirely.
                    if (ltgAvgCostNone.TextBoxEnabled)
                    {
                        // ltgMaxAmount and ltgBillZeroMaxUsage below are checked with this same
                        // format string; ltgMinAmount uses "15,2" instead.
                        const string amountFormat = @"15,5";
                        if (ltgAvgCostNone.TextBoxText.Trim().Length > 0)
                        {
                            validator.IsValidDecimalFormat(ltgAvgCostNone, amountFormat);
                        }
                        else
                        {
                            validator.IsValid(ltgAvgCostNone, Enumerations.ValidMethods.Mandatory);
                        }
                    }
                    if (ltgAvgPercentNone.TextBoxEnabled)
                    {
                        if (ltgAvgPercentNone.TextBoxText.Trim().Length > 0)
                        {
                            // The bounds are passed as strings, the same way as the other
                            // RangeValidate calls in this method.
                            validator.IsValid(ltgAvgPercentNone, "0", "100", Enumerations.ValidMethods.RangeValidate);
                        }
                        else
                        {
                            validator.IsValid(ltgAvgPercentNone, Enumerations.ValidMethods.Mandatory);
                        }
                    }
                    // A round increment is required unless the direction is DoNotRoundDown. Both
                    // values are compared as strings, with the enum value formatted invariantly,
                    // because the combo's value is an object. A null direction skips the check;
                    // the mandatory check above already flags it.
                    if (lcgRoundDirectionID.ComboBoxSelectedValue != null && lcgRoundDirectionID.ComboBoxSelectedValue.ToString() != ((Int32)RoundDirection.DoNotRoundDown).ToString(NumberFormatInfo.InvariantInfo))
                    {
                        validator.IsValid(lcgRoundIncrementID, Enumerations.ValidMethods.Mandatory);
                    }
                    // These controls validate themselves. ValidateData must run before IsValid and
                    // MessageKey are read, or the values read would be from an earlier call.
                    lcgAverageAggregationOptionID.NordabexCombo.ValidateData();
                    if (lcgAverageAggregationOptionID.NordabexCombo.IsValid)
                    {
                        // This unboxes SelectedValue straight to Int32, so the value must be a
                        // boxed int. Any other type throws InvalidCastException, which the general
                        // catch turns into a message box and a false result.
                        AverageAggregationType averageAggregation = (AverageAggregationType)(Int32)lcgAverageAggregationOptionID.SelectedValue;

                        // Only the custom stored procedure type and the four N-based types need an
                        // extra field. Every other aggregation type adds no check here.
                        switch (averageAggregation)
                        {
                            case AverageAggregationType.UseCustomStoredProcedure:
                                ltgCustomAveragingRoutine.NordabexTextBox.ValidateData();
                                if (!ltgCustomAveragingRoutine.NordabexTextBox.IsValid)
                                {
                                    rtn = false;
                                    // The control's own MessageKey becomes the error text. rtn is
                                    // set because this failure comes from the control rather than
                                    // from a validator check.
                                    validator.SetError(ltgCustomAveragingRoutine, ltgCustomAveragingRoutine.NordabexTextBox.MessageKey);
                                }
                                break;
                            case AverageAggregationType.LowestN:
                            case AverageAggregationType.HighestN:
                            case AverageAggregationType.TopNBottomNExcludeMissing:
                            case AverageAggregationType.TopNBottomNIncludeMissing:
                                ltgTopN.NordabexTextBox.ValidateData();
                                if (!ltgTopN.NordabexTextBox.IsValid)
                                {
                                    rtn = false;
                                    validator.SetError(ltgTopN, ltgTopN.NordabexTextBox.MessageKey);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // When the aggregation combo itself is invalid, its dependent fields
                        // (routine name, N) are not checked on this pass.
                        rtn = false;
                        validator.SetError(lcgAverageAggregationOptionID, lcgAverageAggregationOptionID.NordabexCombo.MessageKey);
                    }

                    // Minimum bills, minimum usage and maximum usage are checked for every
                    // usage-based rate, whatever aggregation type is chosen.
                    ltgMinBills.NordabexTextBox.ValidateData();
                    if (!ltgMinBills.NordabexTextBox.IsValid)
                    {
                        rtn = false;
                        validator.SetError(ltgMinBills, ltgMinBills.NordabexTextBox.MessageKey);
                    }

                    ltgMinUsage.NordabexTextBox.ValidateData();
                    if (!ltgMinUsage.NordabexTextBox.IsValid)
                    {
                        rtn = false;
                        validator.SetError(ltgMinUsage, ltgMinUsage.NordabexTextBox.MessageKey);
                    }

                    ltgMaxUsage.NordabexTextBox.ValidateData();
                    if (!ltgMaxUsage.NordabexTextBox.IsValid)
                    {
                        rtn = false;
                        validator.SetError(ltgMaxUsage, ltgMaxUsage.NordabexTextBox.MessageKey);
                    }
                }

                // The amount and zero-bill fields sit outside the usage-based block, so they are
                // required for every calculation method.
                if (ltgMinAmount.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValidDecimalFormat(ltgMinAmount, "15,2");
                }
                else
                {
                    validator.IsValid(ltgMinAmount, Enumerations.ValidMethods.Mandatory);
                }
                if (ltgMaxAmount.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValidDecimalFormat(ltgMaxAmount, "15,5");
                }
                else
                {
                    validator.IsValid(ltgMaxAmount, Enumerations.ValidMethods.Mandatory);
                }
                if (ltgBillZeroServiceDays.TextBoxText.Trim().Length > 0)
                {
                    // The upper bound is intMedianDays, formatted with the invariant culture so
                    // the range string does not depend on the user's number settings. If
                    // intMedianDays were 30, the range would be "0" to "30".
                    validator.IsValid(ltgBillZeroServiceDays, "0", intMedianDays.ToString(CultureInfo.InvariantCulture), Enumerations.ValidMethods.RangeValidate);
                }
                else
                {
                    validator.IsValid(ltgBillZeroServiceDays, Enumerations.ValidMethods.Mandatory);
                }
                if (ltgBillZeroMaxUsage.TextBoxText.Trim().Length > 0)
                {
                    validator.IsValidDecimalFormat(ltgBillZeroMaxUsage, "15,5");
                }
                else
                {
                    validator.IsValid(ltgBillZeroMaxUsage, Enumerations.ValidMethods.Mandatory);
                }

                // Int32.Parse on the value's string form throws FormatException for a non-numeric
                // value; the general catch handles it. DateRange validates the from/to pair,
                // PriorTo needs 1 to 12 months, and any other option adds no check.
                if (lcgRegularEstimateOptionID.ComboBoxSelectedValue != null)
                {
                    Int32 estOptionID = Int32.Parse(lcgRegularEstimateOptionID.ComboBoxSelectedValue.ToString());

                    switch (estOptionID)
                    {
                        case (Int32)Enumerations.RateEstimationOption.DateRange:
                            validator.IsValid(ldpRegularDateFrom, ldpRegularDateTo, Enumerations.ValidMethods.DateTime);
                            break;
                        case (Int32)Enumerations.RateEstimationOption.PriorTo:
                            if (ltgRegularPriorMonths.TextBoxText.Trim().Length > 0)
                            {
                                validator.IsValid(ltgRegularPriorMonths, "1", "12", Enumerations.ValidMethods.RangeValidate);
                            }
                            else
                            {
                                validator.IsValid(ltgRegularPriorMonths, Enumerations.ValidMethods.Mandatory);
                            }
                            break;
                    }
                }

                // Only UseFixedConsumption needs an extra value, the fixed usage, which is checked
                // with the Price method. Other no-estimate options add nothing.
                if (lcgRegularNoEstimateOptionID.ComboBoxSelectedValue != null)
                {
                    Int32 estOptionID = Int32.Parse(lcgRegularNoEstimateOptionID.ComboBoxSelectedValue.ToString());

                    switch (estOptionID)
                    {
                        case (Int32)Enumerations.RateEstimationOption.UseFixedConsumption:
                            if (ltgRegularNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
                            {
                                validator.IsValid(ltgRegularNoEstimateFixedUsage, Enumerations.ValidMethods.Price);
                            }
                            else
                            {
                                validator.IsValid(ltgRegularNoEstimateFixedUsage, Enumerations.ValidMethods.Mandatory);
                            }
                            break;
                    }
                }

                // The final-bill estimate options follow the same rules as the regular ones above,
                // using the final date pickers and months box.
                if (lcgFinalEstimateOptionID.ComboBoxSelectedValue != null)
                {
                    var estOptionID =
                        Int32.Parse(lcgFinalEstimateOptionID.ComboBoxSelectedValue.ToString());
                    switch (estOptionID)
                    {
                        case (Int32)Enumerations.RateEstimationOption.DateRange:
                            validator.IsValid(ldpFinalDateFrom, ldpFinalDateTo, Enumerations.ValidMethods.DateTime);
                            break;
                        case (Int32)Enumerations.RateEstimationOption.PriorTo:
                            if (ltgFinalPriorMonths.TextBoxText.Trim().Length > 0)
                            {
                                validator.IsValid(ltgFinalPriorMonths, "1", "12", Enumerations.ValidMethods.RangeValidate);
                            }
                            else
                            {
                                validator.IsValid(ltgFinalPriorMonths, Enumerations.ValidMethods.Mandatory);
                            }
                            break;
                    }
                }

                // The final no-estimate options mirror the regular ones: fixed usage is required
                // and checked only for UseFixedConsumption.
                if (lcgFinalNoEstimateOptionID.ComboBoxSelectedValue != null)
                {
                    var estOptionID =
                        Int32.Parse(lcgFinalNoEstimateOptionID.ComboBoxSelectedValue.ToString());
                    switch (estOptionID)
                    {
                        case (Int32)Enumerations.RateEstimationOption.UseFixedConsumption:
                            if (ltgFinalNoEstimateFixedUsage.TextBoxText.Trim().Length > 0)
                            {
                                validator.IsValid(ltgFinalNoEstimateFixedUsage, Enumerations.ValidMethods.Price);
                            }
                            else
                            {
                                validator.IsValid(ltgFinalNoEstimateFixedUsage, Enumerations.ValidMethods.Mandatory);
                            }
                            break;
                    }
                }

                // DataTable.AcceptChanges marks every row unchanged and removes rows marked
                // deleted before the Select below counts them.
                dtbRateUsageMeasurementType.AcceptChanges();
                var metrSERVICE = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
                // "1 = 0" matches no row. With no alternate service selected, or one without a
                // ServiceTypeID, the count is zero and the error is always raised. The blank row
                // that PopulateMeteredService inserts sets only ServiceID and Service, so choosing
                // it leads here.
                string strFilterString = "1 = 0";
                if (metrSERVICE != null && metrSERVICE["ServiceTypeID"] != null && metrSERVICE["ServiceTypeID"] != DBNull.Value)
                {
                    // Needs at least one row with IsSelected ticked for the same service type as
                    // the chosen alternate service. The value is inserted into the filter
                    // unquoted.
                    strFilterString = string.Format("IsSelected = true AND ServiceTypeID = {0}", metrSERVICE["ServiceTypeID"]);
                }

                if (dtbRateUsageMeasurementType.Select(strFilterString).Count() == 0)
                {
                    validator.SetError(lstRateUsageMeasurementType, Globalization.GetMessage(Enumerations.ClientExceptionName.PleaseSelectDefaultMeasureUnitForUsageEstimationOfTheSelectedAltServiceType.ToString()));
                    rtn = false;
                }
                // Compared only when both boxes have text. TryParse leaves 0 when parsing fails.
                // It uses the current culture's currency style, so symbols and group separators
                // are accepted.
                if (ltgMaxAmount.TextBoxText.Trim().Length > 0 && ltgMinAmount.TextBoxText.Trim().Length > 0)
                {
                    decimal minAmt, maxAmt;
                    decimal.TryParse(ltgMinAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out minAmt);
                    decimal.TryParse(ltgMaxAmount.TextBoxText, NumberStyles.Currency, CultureInfo.CurrentCulture, out maxAmt);
                    // A maximum of zero or less turns the comparison off. Min 50 with max 20
                    // raises an error on ltgMaxAmount; min 50 with max 0 raises none.
                    if (maxAmt > Decimal.Zero)
                    {
                        if (minAmt > maxAmt)
                        {
                            // The message is built from both controls' label texts, with the
                            // trailing colons trimmed.
                            validator.SetError(ltgMaxAmount, CustomMessage.Get(Globalization.GetMessage(Enumerations.ClientExceptionName.COMPARE_VALIDATION), ltgMaxAmount.LabelText.TrimEnd(new char[] { ':' }), ltgMinAmount.LabelText.TrimEnd(new char[] { ':' })));
                            rtn = false;
                        }
                    }
                }
            }
            catch (FacadeException ex)
            {
                // Here rtn is left as it was, so the result depends on the checks run before the
                // exception.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                rtn = false;
            }
            // && short-circuits, so ValidateRateData runs only when the validator's status is
            // true. rtn is read last.
            return validator.ValidationStatus && ValidateRateData() && rtn;
        }
        /// <summary>
        /// Function to prepopulate all the drop downs.
        /// </summary>
        /// <param name="mficPrePop"></param>
        private void PopulateCombos(DataSet mficPrePop)
        {
            // DataTableCollection's string indexer returns null for a missing name, and the helper
            // then receives null. Each table is handed to its helper in this fixed order.
            DataTable cCM = mficPrePop.Tables["ComparisionMethod"];
            PopulateCCMmethods(cCM);
            DataTable gLCode = mficPrePop.Tables["CodeGroup"];
            PopulateGlCombo(gLCode);
            DataTable metrSERVICE = mficPrePop.Tables["Service"];
            PopulateMeteredService(metrSERVICE);
            DataTable unitOfMeasure = mficPrePop.Tables["Uom"];
            PopulateMeasureUnit(unitOfMeasure);
            DataTable caRate = mficPrePop.Tables["ComodityAdj"];
            PopulateRate(caRate);
            DataTable usgCalc = mficPrePop.Tables["UsageCalculation"];
            PopulateUsageCalcMethod(usgCalc);
            DataTable aRange = mficPrePop.Tables["AvgRange"];
            PopulateAvgRange(aRange);
            DataTable rDir = mficPrePop.Tables["RoundDirection"];
            PopulateRoundDirection(rDir);
            DataTable rInc = mficPrePop.Tables["RoundIncrement"];
            PopulateRoundIncriment(rInc);
            DataTable aCmparision = mficPrePop.Tables["AvgComparision"];
            PopulateAvgCCM(aCmparision);
            DataTable nUsageOption = mficPrePop.Tables["NoofUsageBill"];
            PopulateNoUsageOption(nUsageOption);
            DataTable fUsageOption = mficPrePop.Tables["FirstUsageBill"];
            PopulateFirstUsageOption(fUsageOption);
            DataTable rUsageOption = mficPrePop.Tables["RegularUsageBill"];
            PopulateRegularUsageOption(rUsageOption);
            DataTable lUsageOption = mficPrePop.Tables["LastUsageBill"];
            PopulateLastUsageOption(lUsageOption);
            DataTable lBillDate = mficPrePop.Tables["BillDate"];
            PopulateBillDateOption(lBillDate);
            //handling Consumption Prorate options for the first, regular and final consumption.
            DataSet dsEstmCNST = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrePopulateRateEstimate(true));
            // One remote DataSet feeds both the proration combos (table 2) and the estimation
            // combos (tables 0 and 1). The remote call is outside any try, so its failure reaches
            // this method's caller.
            PopulateProrateTypes(dsEstmCNST);
            PopulateEstimationCombos(dsEstmCNST);

            // Bound straight from the prepopulation table with no copy. ValidateData later unboxes
            // this combo's SelectedValue as Int32.
            lcgAverageAggregationOptionID.ComboBoxDisplayMember = "Description";
            lcgAverageAggregationOptionID.ComboBoxValueMember = "AverageAggregationOptionID";
            lcgAverageAggregationOptionID.ComboBoxDataSource = mficPrePop.Tables["AverageAggregationOption"];

            // Each label comes from the resource text named by the control's Tag string. A null
            // Tag throws here, and nothing in this method catches it.
            ltgTopN.LabelText = ResourceHolder.GetString(ltgTopN.Tag.ToString());
            ltgCustomAveragingRoutine.LabelText = ResourceHolder.GetString(ltgCustomAveragingRoutine.Tag.ToString());
            ltgMinBills.LabelText = ResourceHolder.GetString(ltgMinBills.Tag.ToString());
            ltgMinUsage.LabelText = ResourceHolder.GetString(ltgMinUsage.Tag.ToString());
            ltgMaxUsage.LabelText = ResourceHolder.GetString(ltgMaxUsage.Tag.ToString());
        }
        /// <summary>
        ///Function to populate different estimation combo-boxes.
        /// </summary>
        /// <param name="dsEstimate"></param>
        private void PopulateEstimationCombos(DataSet dsEstimate)
        {
            try
            {
                //Estimation Options - 1. UseMostRecentConsumption 2. DateRange 3. PriorTo 
                dsEstimate.Tables[1].DefaultView.RowFilter = "NoEstimateOptionID <> 4";
                //Regular Usage Estimation:
                lcgRegularEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                // The RowFilter hides rows with NoEstimateOptionID 4, and DefaultView.ToTable()
                // below keeps only the rows that pass it. Each combo gets its own table, either
                // Copy() or ToTable(). Combos that share one data source in WinForms also share
                // its current position, so one choice would change the other.
                lcgRegularEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                lcgRegularEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();
                //No Estimation Options - 1. NoConsumption 2.UseFixedConsumption 3. UseMostRecentOverallConsumption 4. UseMedianMonthlyConsumption
                lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                lcgRegularNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                lcgRegularNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();
                //Final Usage Estimation:
                lcgFinalEstimateOptionID.ComboBoxDisplayMember = "EstimateOption";
                lcgFinalEstimateOptionID.ComboBoxValueMember = "EstimateOptionID";
                lcgFinalEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[0].Copy();
                //No Estimation Options - 1. NoConsumption 2.UseFixedConsumption 3. UseMostRecentOverallConsumption 4. UseMedianMonthlyConsumption
                lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "NoEstimateOption";
                lcgFinalNoEstimateOptionID.ComboBoxValueMember = "NoEstimateOptionID";
                lcgFinalNoEstimateOptionID.ComboBoxDataSource = dsEstimate.Tables[1].DefaultView.ToTable();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Function to populate different consumption-proration options.
        /// </summary>
        /// <param name="dsProrate"></param>
        private void PopulateProrateTypes(DataSet dsProrate)
        {
            try
            {
                // Three separate copies of table 2 let the first, regular and final proration
                // combos keep their own selections.
                lcgProrateFirstID.ComboBoxDisplayMember = "ProrateDesc";
                lcgProrateFirstID.ComboBoxValueMember = "ProrateID";
                lcgProrateFirstID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
                lcgProrateRegularID.ComboBoxDisplayMember = "ProrateDesc";
                lcgProrateRegularID.ComboBoxValueMember = "ProrateID";
                lcgProrateRegularID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
                lcgProrateFinalID.ComboBoxDisplayMember = "ProrateDesc";
                lcgProrateFinalID.ComboBoxValueMember = "ProrateID";
                lcgProrateFinalID.ComboBoxDataSource = dsProrate.Tables[2].Copy();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Function to prepopulate the CCM methods
        /// </summary>
        /// <param name="cCM"></param>
        private void PopulateCCMmethods(DataTable cCM)
        {
            try
            {
                // The table is bound directly with no copy, so it stays shared with the caller's
                // DataSet.
                lcgBaseUsageCCMID.ComboBoxDisplayMember = "BaseCCM";
                lcgBaseUsageCCMID.ComboBoxValueMember = "CCMID";
                lcgBaseUsageCCMID.ComboBoxDataSource = cCM;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Function to prepopulate the GL Code
        /// </summary>
        /// <param name="gLCode"></param>
        private void PopulateGlCombo(DataTable gLCode)
        {
            try
            {
                // Both GL combos get their own copy of the same table with a blank row added, and
                // start with no selection. ValidateData requires a value only when GL posting is
                // required.
                lcgBaseGLCodeID.AddBlankRow = true;
                lcgBaseGLCodeID.Bind(gLCode.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
                lcgUsageGLCodeID.AddBlankRow = true;
                lcgUsageGLCodeID.Bind(gLCode.Copy(), "GLCode", "GLCodeID", "GLCodeDesc");
                lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Function to prepopulate the MAtered Service combobox
        /// </summary>
        /// <param name="metrSERVICE"></param>
        private void PopulateMeteredService(DataTable metrSERVICE)
        {
            try
            {
                // The blank row goes into the caller's table at position 0, so the original table
                // changes too. It sets only ServiceID 0 and an empty name; other columns keep
                // their defaults.
                var drBlank = metrSERVICE.NewRow();
                drBlank["ServiceID"] = 0;
                drBlank["Service"] = "";
                metrSERVICE.Rows.InsertAt(drBlank, 0);
                lcgAltServiceID.ComboBoxDisplayMember = "Service";
                lcgAltServiceID.ComboBoxValueMember = "ServiceID";
                lcgAltServiceID.ComboBoxDataSource = metrSERVICE.Copy();
                // With no selection, ComboBoxSelectedItem is not a row, and ValidateData's
                // measurement type check fails until a real service is picked.
                lcgAltServiceID.ComboBoxSelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Function to prepoulate Measure unit
        /// </summary>
        /// <param name="unitOfMeasure"></param>
        private void PopulateMeasureUnit(DataTable unitOfMeasure)
        {
            try
            {
                // Selects the first row when the table has any rows, otherwise leaves nothing
                // selected. The copy made for the count has the same number of rows as the table
                // that was bound.
                this.lcgMeasureUnitID.Bind(unitOfMeasure.Copy(), "MeasureUnit", "MeasureUnitID", "MeasureUnitCode");
                if (unitOfMeasure.Copy().Rows.Count > 0)
                {
                    this.lcgMeasureUnitID.ComboBoxSelectedIndex = 0;
                }
                else
                {
                    this.lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Function to prepopulate the Supplimentatl Rate Combo box
        /// </summary>
        /// <param name="caRate"></param>
        private void PopulateRate(DataTable caRate)
        {
            try
            {
                // Company settings are fetched before binding. If that remote call throws, the
                // combo is not bound at all.
                DataSet dsCompany = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRatesUtils => objRatesUtils.PrepopulateRateBase(NORDABEXInit.CompanyID));

                var drBlank = caRate.NewRow();
                drBlank["RateID"] = 0;
                drBlank["Rate"] = "";
                // The blank row with RateID 0 is inserted into the caller's table before a copy is
                // bound.
                caRate.Rows.InsertAt(drBlank, 0);

                lcgSupplimentalRateID.ComboBoxDisplayMember = "Rate";
                lcgSupplimentalRateID.ComboBoxValueMember = "RateID";
                lcgSupplimentalRateID.ComboBoxDataSource = caRate.Copy();
                this.lcgSupplimentalRateID.ComboBoxSelectedIndex = -1;
                // Taken from the first Company row. A missing table or empty result throws only
                // here, after binding, so the combo is filled but its enabled state is unchanged
                // and a message box is shown.
                lcgSupplimentalRateID.ComboBoxEnabled = Convert.ToBoolean(dsCompany.Tables["Company"].Rows[0]["WillCalcSupplimental"]);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Function to prepopulate the Usage calculation method
        /// </summary>
        /// <param name="usgCalc"></param>
        private void PopulateUsageCalcMethod(DataTable usgCalc)
        {
            try
            {
                lcgUsageCalcMethodID.ComboBoxDisplayMember = "UsageCalcMethod";
                lcgUsageCalcMethodID.ComboBoxValueMember = "UsageCalcMethodID";
                lcgUsageCalcMethodID.ComboBoxDataSource = usgCalc;
                // Selects the second row by position, not by ID, so the default method depends on
                // the order of the rows in the table. The table is bound directly, without a copy.
                lcgUsageCalcMethodID.ComboBoxSelectedIndex = 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
