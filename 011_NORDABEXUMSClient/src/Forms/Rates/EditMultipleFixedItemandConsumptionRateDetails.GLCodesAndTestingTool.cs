/*
 * Collects the rate editor's inputs and passes them to dialogs and remote services for GL codes,
 * usage tiers, advanced tier options, net metering and the rate code testing tool. Most handlers
 * first read the current service combo selection, then call a controller. When the controller
 * returns true, the handler sets ocgRateBase.OKBtnEnabled and blnTextChanged to mark the form
 * changed. TransformRateForTestingTool turns the controls and the two rate detail tables into a
 * Rate model. btnRateCodeTestingTool_Click calls OkToSave, then sends that Rate with the prorate
 * options and tier multiplier to the testing tool. The usage measurement type list is filtered by
 * the alternate service's ServiceTypeID and is filtered again whenever that combo changes.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Interfaces;
using C = NORDABEX.UMS.Client.Utils.Globalization;
using System.Resources;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.Shared.Pagination;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditMultipleFixedItemandConsumptionRateDetails : NORDABEX.UMS.Client.Forms.Rates.RateBase
    {
        #region Private Methods

        /// <summary>
        /// Rebinds the base GL code combo from the "CodeGroup" table of the prepopulate data set
        /// and preselects the entry with the largest GLCodeID. The returned set must contain that
        /// table, since its Rows are read without a null check.
        /// </summary>
        private void RefreshBaseGLCodes()
        {
            DataSet objDataSet = RemoteObjects.Invoke((IRatesUtils objRateUtils) => objRateUtils
                .PrepopulateMultipleFixedItemConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));

            lcgBaseGLCodeID.Bind(objDataSet.Tables["CodeGroup"], "GLCode", "GLCodeID", "GLCodeDesc");

            if (objDataSet.Tables["CodeGroup"].Rows.Count > 0)
            {
                // Compute returns the largest GLCodeID across all rows, for example 7 from rows
                // holding 3, 7 and 5, and that value becomes the selected combo value.
                object maxLocationID = objDataSet.Tables["CodeGroup"].Compute("Max(GLCodeID)", string.Empty);
                lcgBaseGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxLocationID);
                lcgBaseGLCodeID.Focus();
            }
            // OK is enabled even when the table has no rows and nothing was selected.
            ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// Same steps as RefreshBaseGLCodes with identical service arguments, so the usage GL code
        /// combo gets the same list and the same default selection as the base combo.
        /// </summary>
        private void RefreshUsageGLCodes()
        {
            DataSet objDataSet = RemoteObjects.Invoke((IRatesUtils objRateUtils) => objRateUtils
                .PrepopulateMultipleFixedItemConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));

            lcgUsageGLCodeID.Bind(objDataSet.Tables["CodeGroup"], "GLCode", "GLCodeID", "GLCodeDesc");

            if (objDataSet.Tables["CodeGroup"].Rows.Count > 0)
            {
                object maxLocationID = objDataSet.Tables["CodeGroup"].Compute("Max(GLCodeID)", string.Empty);
                lcgUsageGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(maxLocationID);
                lcgUsageGLCodeID.Focus();
            }
            ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// Show Advanced Accounting edit GLCode dialog
        /// </summary>      
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            // Due to the complexity of (shared between multiple tables/entities) we need to revert to a modal dialog
            using (var editAdvAccountingGLCodeWindow = new EditAdvancedAccountingGLCodeWindow())
            {
                // Setting the owner keeps the modal dialog tied to this form. The view model chain
                // then carries GLCodeType: it is set on the account type view model, which is
                // wrapped by the edit view model that becomes the DataContext. ShowDialog blocks
                // until the dialog closes, and the using block disposes the window after that.
                editAdvAccountingGLCodeWindow.OwnerForm = this;
                var accountTypeViewModel = new AdvancedAccountingGLCodeViewModel() { GLCodeType = GLCodeType };
                var editAdvAccountingGLCodeViewModel = new EditAdvancedAccountingGLCodeViewModel(accountTypeViewModel);
                editAdvAccountingGLCodeWindow.DataContext = editAdvAccountingGLCodeViewModel;
                editAdvAccountingGLCodeWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Get Company Accounting Type
        /// </summary>
        private AccountingType GetAccountingType()
        {
            // Asks the code library for the accounting type using AccessManager.CompanyID, whereas
            // the GL code refreshes use NORDABEXInit.CompanyID.
            return RemoteObjects.Invoke((ICodeLibrary objCodeLib) => objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }

        #endregion

        #region Events

        private void RateComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a focused combo marks the form changed, so selections set from code while the
            // combo lacks focus leave OK and blnTextChanged untouched.
            if (((ComboBox)sender).Focused == true)
            {
                ocgRateBase.OKBtnEnabled = true;
                blnTextChanged = true;
            }
        }

        private void chkInAdvance_CheckedChanged(object sender, EventArgs e)
        {
            SetIsCreditedOnFinalBillVisibility();
        }

        private void SetIsCreditedOnFinalBillVisibility()
        {
            // The credited-on-final-bill option is shown only while "in advance" is checked, and
            // it hides again when that box is cleared.
            chkIsCreditedOnFinalBill.Visible = chkInAdvance.Checked;
        }

        /// <summary>
        /// Stores the fetched data set and its measurement type table in fields that
        /// FilterRateUsageMeasurementType reads later. If the set has no tables, the list keeps its
        /// previous binding and the table field is not reassigned.
        /// </summary>
        private void PopulateRateUsageReadMeasurementType(int rateId)
        {
            dsRateUsageMeasurementType = RemoteObjects.Invoke((IRatesUtils objRateUtils) => objRateUtils
                .FetchRateUsageMeasurementType(AccessManager.CompanyID, rateId));

            if (dsRateUsageMeasurementType.Tables.Count > 0)
            {
                dtbRateUsageMeasurementType = dsRateUsageMeasurementType.Tables["tblRateUsageMeasurementType"];
                lstRateUsageMeasurementType.DataSource = dtbRateUsageMeasurementType;
                lstRateUsageMeasurementType.DisplayMember = "ReadMeasurementTypeDesc";
                lstRateUsageMeasurementType.ValueMember = "ReadMeasurementTypeID";
                // The IsSelected column drives each item's check state, so checking or unchecking
                // an item reads and writes that column.
                lstRateUsageMeasurementType.CheckMember = "IsSelected";

                // The filter runs straight after binding so the list never shows measurement types
                // for other service types.
                FilterRateUsageMeasurementType();
            }
        }

        private void FilterRateUsageMeasurementType()
        {
            // Does nothing until PopulateRateUsageReadMeasurementType has set the table, so an
            // alternate service change before that is harmless.
            if (dtbRateUsageMeasurementType != null)
            {
                DataRowView item = lcgAltServiceID.ComboBoxSelectedItem as DataRowView;

                if (item != null && item["ServiceTypeID"] != null && item["ServiceTypeID"] != DBNull.Value)
                {
                    // The filter is applied to the table's DefaultView, which the bound list
                    // shows; for example, a ServiceTypeID of 2 leaves only the rows whose
                    // ServiceTypeID is 2.
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = " + item["ServiceTypeID"];
                }
                else
                {
                    // With no alternate service, or no ServiceTypeID on it, the list is filtered
                    // to ServiceTypeID 0, which shows only rows with that value.
                    dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = 0";
                }
            }
        }

        private void lcgAltServiceID_CmbBoxSelectedValueChanged()
        {
            // Filters the measurement type list again on every alternate service change, keeping
            // it in step with that combo.
            FilterRateUsageMeasurementType();
        }

        private void btnAdvancedTierOptions_Click(object sender, EventArgs e)
        {
            int serviceId = 0;

            // The tier options dialog opens only when a service with a non-null ServiceID is
            // selected; otherwise the UMSS_RT_0006 message is shown.
            if (lcgServiceID.ComboBoxSelectedItem is DataRowView dataRow
                && dataRow["ServiceID"] != null && dataRow["ServiceID"] != DBNull.Value)
            {
                serviceId = Convert.ToInt32(dataRow["ServiceID"]);

                // objRateTierMultiplier is passed by ref, so the controller can replace it; a true
                // result marks the form changed.
                if (RateAdvancedTierOptionsController.ShowRateAdvancedTierOptions(this, objFormRateUsage, ref objRateTierMultiplier, (Enumerations.FormMode)objRatesEldato.FormMode, serviceId))
                {
                    ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;
                }
            }
            else
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(((NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.UMSS_RT_0006).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void AggregationOptionChanged(object sender, EventArgs e)
        {
            // A null selection returns early and leaves every visibility and mandatory setting as
            // it was.
            if (lcgAverageAggregationOptionID.ComboBoxSelectedValue == null)
            {
                return;
            }

            // The unboxing cast needs the selected value to be a boxed int. TopN applies when the
            // value lies in the inclusive numeric range from TOPN1 to TOPN90, and the custom
            // routine applies only to USRCUST.
            int averageAggregationOptionID = (int)lcgAverageAggregationOptionID.ComboBoxSelectedValue;
            bool customAveragingRoutineVisible = averageAggregationOptionID == (int)Enumerations.AverageAggregationOptionName.USRCUST;
            bool topNVisible = (averageAggregationOptionID >= (int)Enumerations.AverageAggregationOptionName.TOPN1 && averageAggregationOptionID <= (int)Enumerations.AverageAggregationOptionName.TOPN90);

            // Top N
            ltgTopN.Visible = topNVisible;
            ltgTopN.IsMandatory = topNVisible;
            ltgTopN.TextBoxEnabled = topNVisible;
            // TopN's minimum is 1 while it is shown and mandatory, and drops to 0 when hidden.
            ltgTopN.MinimumValue = topNVisible == true ? 1 : 0;

            // Custom Averaging Routine
            ltgCustomAveragingRoutine.Visible = customAveragingRoutineVisible;
            ltgCustomAveragingRoutine.IsMandatory = customAveragingRoutineVisible;
            ltgCustomAveragingRoutine.TextBoxEnabled = customAveragingRoutineVisible;

            // The average flag panel and the custom routine field are never visible together:
            // choosing USRCUST shows the routine and hides the flags.
            pnlAverageFlags.Visible = !customAveragingRoutineVisible;
        }

        private void btnRateUsageChange_Click(object sender, EventArgs e)
        {
            // Both ids stay 0 when the first detail row lacks RDTypeID or RateID.
            int rateDetailTypeId = 0;
            int rateId = 0;

            var dataRowItem = lcgServiceID.ComboBoxSelectedItem as DataRowView;
            // Only the first row of dtbRateDetail supplies RateID and RDTypeID. An empty table
            // takes the message branch, as does a missing service.
            var dataRowDetails = (dtbRateDetail.Rows.Count > 0) ? dtbRateDetail.Rows[0] : null;

            if (dataRowItem != null
                && dataRowItem["ServiceID"] != null && dataRowItem["ServiceID"] != DBNull.Value
                && dataRowDetails != null)
            {
                if (dataRowDetails["RDTypeID"] != null && dataRowDetails["RDTypeID"] != DBNull.Value)
                {
                    rateDetailTypeId = Convert.ToInt32(dataRowDetails["RDTypeID"]);
                }
                if (dataRowDetails["RateID"] != null && dataRowDetails["RateID"] != DBNull.Value)
                {
                    rateId = Convert.ToInt32(dataRowDetails["RateID"]);
                }

                // dtbRateDetail is passed by ref, so the controller can return a replacement table
                // that this form keeps afterwards.
                if (RateChangeUsageController.ShowRateChangeTiers(this, objFormRateUsage, ref dtbRateDetail, (Enumerations.FormMode)objRatesEldato.FormMode, rateId, rateDetailTypeId))
                {
                    ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;

                    // The grid gets a copy of the table, so edits made in the grid don't change
                    // dtbRateDetail itself.
                    grdChargeCalculation.DataSource = dtbRateDetail.Copy();
                }
            }
            else
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(((NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.UMSS_RT_0006).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Rate Code Testing Tool button click event
        /// </summary>
        private void btnRateCodeTestingTool_Click(object sender, EventArgs e)
        {
            // Validate the content of the mandatory fields
            if (!OkToSave())
            {
                // The testing tool opens only after every mandatory field passes OkToSave.
                return;
            }
            // Parse Base Usage CCM/Calc ID
            int.TryParse(lcgBaseUsageCCMID.ComboBoxSelectedValue.ToString(), out var baseUsageCCMId);
            try
            {
                // A RateID of 0 is sent as 1, and that same id is used for both the rate model and
                // the tier multiplier.
                var rateId = objRatesEldato.RateID == 0 ? 1 : objRatesEldato.RateID;
                var dataTransformHelper = new RateCodeTestingToolHelper();
                // Any parse failure while building these values, such as a prorate combo value
                // that isn't an integer, is caught below and shown as an error box instead of
                // opening the tool.
                var baseData = new RateCodeTestingToolBaseData()
                {
                    Model = TransformRateForTestingTool(rateId),
                    ProrateOptions = dataTransformHelper.TransformProrateOptionsForTestingTool(
                        (Prorate)int.Parse(lcgProrateFirstID.ComboBoxSelectedValue.ToString()),
                        (Prorate)int.Parse(lcgProrateRegularID.ComboBoxSelectedValue.ToString()),
                        (Prorate)int.Parse(lcgProrateFinalID.ComboBoxSelectedValue.ToString())),
                    RateChangeMethodID = (chkProrateChange.Checked == true) ? Convert.ToInt16((int)NORDABEX.UMS.Client.Utils.Enumerations.RateMethodTypes.Weighted_Average) : Convert.ToInt16((int)NORDABEX.UMS.Client.Utils.Enumerations.RateMethodTypes.Standard),
                    InAdvance = chkInAdvance.Checked,
                    IsProrateAllowance = false,
                    BaseUsageCCMID = baseUsageCCMId,
                    TierMultiplier = dataTransformHelper.TransformRateTierMultiplierForTestingTool(rateId, objRateTierMultiplier)
                };

                // The tool receives the current form mode together with the rate model, prorate
                // options, rate change method (weighted average when prorate change is checked,
                // otherwise standard), in-advance flag and tier multiplier. The prorate allowance
                // flag is always false here.
                RateCodeTestingToolController.ShowRateCodeTestingTool(this, (Enumerations.FormMode)objRatesEldato.FormMode, baseData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Net Metering Option Button on rate click event
        /// </summary>
        private void btnNetMeteringOption_Click(object sender, EventArgs arg)
        {
            // populate needed data
            var serviceIdDataRow = lcgServiceID.ComboBoxSelectedValue;
            // Without a selected service the UMSS_RT_0006 message is shown and no dialog opens.
            if (serviceIdDataRow == null)
            {
                MessageBox.Show(this, NORDABEX.UMS.Client.Utils.Globalization.GetMessage(((NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName)NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.UMSS_RT_0006).ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Unlike the testing tool, the raw RateID is passed here, so it can be 0.
            int rateId = objRatesEldato.RateID;
            int serviceId = int.Parse(serviceIdDataRow.ToString());
            NetMeteringOptionController.ShowNetMeteringOption(this, rateId, serviceId);
        }

        #endregion

        /// <summary>
        /// Builds a Rate from the controls and the two detail tables. If any step throws, the error
        /// is shown and the Rate is returned as far as it was built: an empty Rate when the
        /// initializer fails, or a partly filled one when a later step fails.
        /// </summary>
        private Rate TransformRateForTestingTool(int rateID)
        {
            // count supplies ids for detail rows without a usable RateDetailID, and it is shared
            // by both detail loops.
            int count = 1;
            Rate rate = new Rate();
            try
            {
                rate = new Rate
                {
                    RateID = rateID,
                    Code = ltgRateCode.TextBoxText,
                    Description = ltgRate.TextBoxText,

                    Service = new Service
                    {
                        ServiceID = int.Parse(lcgServiceID.ComboBoxSelectedValue.ToString()),
                        ServiceName = lcgServiceID.ComboBoxText
                    },
                    RateType = new RateType
                    {
                        RateTypeID = int.Parse(lcgRateTypeID.ComboBoxSelectedValue.ToString()),
                        Description = lcgRateTypeID.ComboBoxText
                    }
                };

                // Bill Period is disabled, values are taken from rate service/service category
                if (lcgBillPeriodID.ComboBoxSelectedValue != null)
                {
                    // Min, max and median days come from the bill period labels and must parse as
                    // integers; a label that doesn't parse throws into the catch.
                    rate.BillPeriod = new BillPeriod();
                    rate.BillPeriod.BillPeriodID = int.Parse(lcgBillPeriodID.ComboBoxSelectedValue.ToString());
                    rate.BillPeriod.MinDays = (Int16)int.Parse(lblMinDays.Text.Trim());
                    rate.BillPeriod.MaxDays = (Int16)int.Parse(lblMaxDays.Text.Trim());
                    rate.BillPeriod.MedianDays = (Int16)int.Parse(lblMedianDays.Text.Trim());
                }
                rate.RateUsage = new RateUsage();
                rate.RateUsage.RateID = rate.RateID;
                if (lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.UsageCalcMethod = new UsageCalcMethod();
                    rate.RateUsage.UsageCalcMethod.UsageCalcMethodID = int.Parse(lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());
                }
                if (lcgRoundDirectionID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.RoundDirection = new RoundDirection();
                    rate.RateUsage.RoundDirection.RoundDirectionID = int.Parse(lcgRoundDirectionID.ComboBoxSelectedValue.ToString());
                }
                if (lcgRoundIncrementID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.RoundIncrement = new RoundIncrement();
                    rate.RateUsage.RoundIncrement.RoundIncrementID = int.Parse(lcgRoundIncrementID.ComboBoxSelectedValue.ToString());
                }
                rate.RateUsage.IsStairStep = chkIsStairStep.Checked;
                rate.RateUsage.IsDailyRate = chkIsDailyRate.Checked;
                rate.RateUsage.RateOverride = new RateOverride();
                // The override id is fixed at 1 and the usage maximum cost at zero for the testing
                // tool.
                rate.RateUsage.RateOverride.RateOverrideID = 1;
                rate.RateUsage.UsageMaxCost = (decimal)0.0;
                rate.RateUsage.RoundToNearUnit = chkRoundToNearUnit.Checked;
                if (lcgSupplimentalRateID.ComboBoxSelectedValue != null)
                {
                    rate.RateUsage.CommodityAdjustmentRate = new Rate();
                    rate.RateUsage.CommodityAdjustmentRate.RateID = int.Parse(lcgSupplimentalRateID.ComboBoxSelectedValue.ToString());
                }

                rate.PrimeService = new Service();
                // Unlike the optional combos, the alternate service has no null check, so the rate
                // needs a selected value there; a null value throws into the catch.
                rate.PrimeService.ServiceID = int.Parse(lcgAltServiceID.ComboBoxSelectedValue.ToString());
                if (lcgMeasureUnitID.ComboBoxSelectedValue != null)
                {
                    rate.MeasureUnit = new MeasureUnit();
                    rate.MeasureUnit.MeasureUnitID = int.Parse(lcgMeasureUnitID.ComboBoxSelectedValue.ToString());
                }

                rate.IsAmtOverride = chkIsAmtOverride.Checked;
                rate.IsUsageOverride = chkIsUsageOverride.Checked;
                // Each text box that is blank or not numeric becomes 0 instead of throwing.
                rate.BillZeroServiceDays = int.TryParse(ltgBillZeroServiceDays.TextBoxText.Trim(), out var billZeroServiceDays) ? billZeroServiceDays : 0;
                rate.BillZeroMaxUsage = decimal.TryParse(ltgBillZeroMaxUsage.TextBoxText.Trim(), out var billZeroMaxUsage) ? billZeroMaxUsage : decimal.Zero;
                // Max and min amounts accept currency formatting in the current culture; for
                // example, "$1,250.00" under US settings parses to 1250.00.
                rate.MaxAmount = decimal.TryParse(ltgMaxAmount.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture, out var maxAmount) ? maxAmount : decimal.Zero;
                rate.MinAmount = decimal.TryParse(ltgMinAmount.TextBoxText.Trim(), System.Globalization.NumberStyles.Currency, System.Globalization.CultureInfo.CurrentCulture, out var minAmount) ? minAmount : decimal.Zero;
                rate.IsOverrideBillPeriod = chkIsOverrideBillPeriod.Checked;
                // With the override checked, the rate's own min and max day boxes are used (0 when
                // not numeric); otherwise the bill period labels are used, so a min days label of
                // "28" gives 28.
                rate.RateMinDays = chkIsOverrideBillPeriod.Checked ? (Int16)(int.TryParse(ltgRateMinDays.TextBoxText.Trim(), out var rateMinDays) ? rateMinDays : 0) : (Int16)int.Parse(lblMinDays.Text.Trim());
                rate.RateMaxDays = chkIsOverrideBillPeriod.Checked ? (Int16)(int.TryParse(ltgRateMaxDays.TextBoxText.Trim(), out var rateMaxDays) ? rateMaxDays : 0) : (Int16)int.Parse(lblMaxDays.Text.Trim());

                if (lcgBillDateID.ComboBoxSelectedValue != null)
                {
                    rate.BillDate = new BillDate();
                    rate.BillDate.BillDateID = int.Parse(lcgBillDateID.ComboBoxSelectedValue.ToString());
                }

                // Refresh the rate detail table
                rate.RateDetails = new ModelCollection<RateDetail>();
                // Consumption tier rows get RDTypeID 1. A row whose RateDetailID is missing, not
                // numeric or 0 takes the next count value; for example, ids 15, empty and 0 become
                // 15, 1 and 2.
                foreach (DataRow row in dtbRateDetail.Rows)
                {
                    int rateDetailID = 0;
                    bool id = int.TryParse(row["RateDetailID"].ToString(), out rateDetailID);
                    id = id && rateDetailID != 0;
                    rate.RateDetails.Add(new RateDetail()
                    {
                        RateDetailID = id ? rateDetailID : count++,
                        RDTypeID = 1,
                        TierNo = byte.Parse(row["TierNo"].ToString()),
                        CostPerUnit = decimal.Parse(row["CostPerUnit"].ToString()),
                        UnitVolume = decimal.Parse(row["UnitVolume"].ToString()),
                        VolumeAllocation = decimal.Parse(row["VolumeAllocation"].ToString()),
                        EffectiveDate = DateTime.Parse(row["EffectiveDate"].ToString()),
                        TierMultiplierExcluded = bool.Parse(row["TierMultiplierExcluded"].ToString()),
                    });
                }
                // Fixed item rows get RDTypeID 3 and continue the shared numbering, so after the
                // example above the next fixed item row without an id gets 3.
                foreach (DataRow row in dtbRateDetailMFI.Rows)
                {
                    int rateDetailID = 0;
                    bool id = int.TryParse(row["RateDetailID"].ToString(), out rateDetailID);
                    id = id && rateDetailID != 0;
                    rate.RateDetails.Add(new RateDetail()
                    {
                        RateDetailID = id ? rateDetailID : count++,
                        RDTypeID = 3,
                        MFItemID = int.Parse(row["MFItemID"].ToString()),
                        CostPerUnit = decimal.Parse(row["CostPerUnit"].ToString()),
                        EffectiveDate = DateTime.Parse(row["EffectiveDate"].ToString()),
                    });
                }
                if (this.lcgSurchargeID.ComboBoxSelectedValue != null)
                {
                    rate.Surcharge = new Rate();
                    rate.Surcharge.RateID = int.Parse(lcgSurchargeID.ComboBoxSelectedValue.ToString());
                }

                if (this.lcgDiscountID.ComboBoxSelectedValue != null)
                {
                    // The discount carries the company id from NORDABEXInit with its selected
                    // DiscountID.
                    rate.Discount = new NORDABEX.UMS.Shared.Models.Discounts.Discount();
                    rate.Discount.DiscountID = int.Parse(lcgDiscountID.ComboBoxSelectedValue.ToString());
                    rate.Discount.CompanyID = NORDABEXInit.CompanyID;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Error), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The rate is returned even after a caught error, and the caller passes it on to the
            // testing tool.
            return rate;
        }
    }
}
