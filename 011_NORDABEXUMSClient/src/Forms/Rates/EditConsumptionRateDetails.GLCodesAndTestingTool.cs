/*
 * Handles several secondary actions of the consumption rate editor: adding GL codes, filtering
 * read measurement types by the chosen alternate service, toggling aggregation fields, opening the
 * tier, rate change, net metering and testing tool dialogs, and turning the form's controls into a
 * Rate model for the testing tool. These handlers share form state: dtbRateDetail,
 * objRateTierMultiplier, dtbRateUsageMeasurementType, and the dirty flags ocgRateBase.OKBtnEnabled
 * and blnTextChanged. A dialog that reports a change sets both flags.
 * PopulateRateUsageReadMeasurementType must run before FilterRateUsageMeasurementType has any
 * effect, because the filter does nothing while the table field is null. The testing tool only
 * opens after OkToSave passes, and it then reads the rate through TransformRateForTestingTool.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Data.SqlTypes;
using System.Windows.Forms;
using NORDABEX.UMS.ELDATO.Rates;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Accounting;
using NORDABEX.UMS.Client.Common.Windows.Accounting;
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ELDATO.Rates;
using NORDABEX.UMS.Client.Controllers.Rates;
using NORDABEX.UMS.Client.ViewModels.Rates;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ELDATO;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.Common.ViewModels;
using NORDABEX.UMS.Client.Presentation;
using FormMode = NORDABEX.UMS.Client.Utils.Enumerations.FormMode;
using Prorate = NORDABEX.UMS.Shared.Models.Rates.Prorate;
using RateType = NORDABEX.UMS.Shared.Models.RateType;
using BillPeriod = NORDABEX.UMS.Shared.Models.BillPeriod;
using RateUsage = NORDABEX.UMS.Shared.Models.Rates.RateUsage;
using RateDetail = NORDABEX.UMS.Shared.Models.RateDetail;

namespace NORDABEX.UMS.Client.Forms.Rates
{
    public partial class EditConsumptionRateDetails : RateBase
    {
        /// <summary>
        /// The dialog to open depends on the company's accounting type, which is fetched from the
        /// server on every click; any exception, including one from that server call, is shown in
        /// an error box instead of escaping the handler.
        /// </summary>
        private void btnGlCode_Click(object sender, EventArgs e)
        {
            try
            {
                if (GetAccountingType() == AccountingType.AdvancedAccounting)
                {
                    ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType.Consumption);
                    // The advanced dialog's result is not checked, so the GL code list is reloaded
                    // however that window was closed.
                    RefreshGLCodes();
                }
                else
                {
                    using (EditGLCodeDetails objFormAdd = new EditGLCodeDetails())
                    {
                        objFormAdd.FormMode = 1; // Add
                        objFormAdd.GLType = 1; //Consumption

                        if (objFormAdd.ShowDialog(this) == DialogResult.OK)
                        {
                            // The dialog's controls are searched recursively by name. If no such
                            // control exists, the list is refreshed. If it exists and is
                            // unchecked, the method returns early, and the combo keeps its current
                            // list and selection.
                            if (objFormAdd.Controls.Find("chkIsActive", true).Length > 0)
                            {
                                NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox operObj = (NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox)objFormAdd.Controls.Find("chkIsActive", true)[0];
                                if (!operObj.Checked)
                                {
                                    return;
                                }
                            }
                            this.RefreshGLCodes();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reloads the consumption GL codes from the server, rebinds the combo, and selects the
        /// code with the largest GLCodeID; for example, IDs 3, 7 and 12 leave 12 selected. The OK
        /// button is enabled even when the table comes back empty.
        /// </summary>
        private void RefreshGLCodes()
        {
            DataSet dsDataSource = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.PrepopulateConsumptionRate(NORDABEXInit.CompanyID, 1, 2, 4));
            this.PopulateGlCombo(dsDataSource.Tables["ConsumptionCode"]);
            if (dsDataSource.Tables["ConsumptionCode"].Rows.Count > 0)
            {
                // The row-count check above means Max runs only when there are rows; the empty
                // filter string makes it cover the whole table.
                object objGLCodeId = dsDataSource.Tables["ConsumptionCode"].Compute("Max(GLCodeID)", "");
                this.lcgUsageGLCodeID.ComboBoxSelectedValue = Convert.ToInt32(objGLCodeId);
                this.lcgUsageGLCodeID.Focus();
            }
            this.ocgRateBase.OKBtnEnabled = true;
        }

        /// <summary>
        /// The view model wraps a new GL code model preset with the requested type. OwnerForm ties
        /// the window to this form, and the using block disposes the window once the modal call
        /// returns.
        /// </summary>
        private void ShowAdvancedAccountingEditGLCodeDialog(GLCodeTypeType GLCodeType)
        {
            using (EditAdvancedAccountingGLCodeWindow objEditAdvancedAccountingGLCodeForm = new EditAdvancedAccountingGLCodeWindow())
            {
                objEditAdvancedAccountingGLCodeForm.OwnerForm = this;
                EditAdvancedAccountingGLCodeViewModel objAdvancedAccountingViewModel = new EditAdvancedAccountingGLCodeViewModel(new AdvancedAccountingGLCodeViewModel { GLCodeType = GLCodeType });
                objEditAdvancedAccountingGLCodeForm.DataContext = objAdvancedAccountingViewModel;
                objEditAdvancedAccountingGLCodeForm.ShowDialog();
            }
        }

        /// <summary>
        /// Makes a fresh server call on each use; the result is not cached on the form.
        /// </summary>
        private AccountingType GetAccountingType()
        {
            return RemoteObjects.Invoke<ICodeLibrary, AccountingType>(objCodeLib => objCodeLib.GetAccountingType(AccessManager.CompanyID));
        }

        /// <summary>
        /// Only a change made while the combo has focus marks the form dirty, so selections set in
        /// code while loading do not enable OK.
        /// </summary>
        private void RateComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (((System.Windows.Forms.ComboBox)(sender)).Focused)
            {
                this.ocgRateBase.OKBtnEnabled = true;
                this.blnTextChanged = true;
            }
            return;
        }

        /// <summary>
        /// Loads the measurement types for the given rate into the checked list, binding the
        /// description, the ID and the IsSelected flag, then applies the current service filter. If
        /// the server returns no tables, the previous table field and binding are left as they
        /// were.
        /// </summary>
        private void PopulateRateUsageReadMeasurementType(int rateId)
        {
            this.dsRateUsageMeasurementType = RemoteObjects.Invoke<IRatesUtils, DataSet>(objRateUtils => objRateUtils.FetchRateUsageMeasurementType(AccessManager.CompanyID, rateId));
            if (this.dsRateUsageMeasurementType.Tables.Count > 0)
            {
                this.dtbRateUsageMeasurementType = this.dsRateUsageMeasurementType.Tables["tblRateUsageMeasurementType"];
                this.lstRateUsageMeasurementType.DataSource = this.dtbRateUsageMeasurementType;
                this.lstRateUsageMeasurementType.DisplayMember = "ReadMeasurementTypeDesc";
                this.lstRateUsageMeasurementType.ValueMember = "ReadMeasurementTypeID";
                this.lstRateUsageMeasurementType.CheckMember = "IsSelected";
                this.FilterRateUsageMeasurementType();
            }
        }

        /// <summary>
        /// Limits the visible measurement types to the service type of the selected alternate
        /// service. For example, a row with ServiceTypeID 3 gives the filter "ServiceTypeID = 3".
        /// With no selection or a null value, the filter matches type 0 instead of showing every
        /// row.
        /// </summary>
        void FilterRateUsageMeasurementType()
        {
            if (this.dtbRateUsageMeasurementType != null)
            {
                var drvSelected = this.lcgAltServiceID.ComboBoxSelectedItem as DataRowView;
                if (drvSelected != null && drvSelected["ServiceTypeID"] != null && drvSelected["ServiceTypeID"] != DBNull.Value)
                {
                    // The filter is set on the table's DefaultView, which is the view a list bound
                    // to the DataTable displays, so the list updates without rebinding.
                    this.dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = " + drvSelected["ServiceTypeID"].ToString();
                }
                else
                {
                    this.dtbRateUsageMeasurementType.DefaultView.RowFilter = "ServiceTypeID = 0";
                }
            }
        }

        void lcgAltServiceID_CmbBoxSelectedValueChanged()
        {
            this.FilterRateUsageMeasurementType();
            // Index 0 counts as no choice, so adding a measurement type requires a real selection
            // and a form that is not view-only.
            this.btnAddNewMeasurementType.EnableControl(lcgAltServiceID.ComboBoxSelectedIndex > 0 && !this.ViewOnly);
        }

        /// <summary>
        /// A service must be selected first. The controller can replace objRateTierMultiplier
        /// through the ref argument, and a true result marks the form dirty.
        /// </summary>
        private void btnAdvancedTierOptions_Click(object sender, EventArgs e)
        {
            var intServiceID = 0;
            if (lcgServiceID.ComboBoxSelectedItem is DataRowView selectedItem
                && selectedItem["ServiceID"] != null
                && selectedItem["ServiceID"] != DBNull.Value)
            {
                intServiceID = Convert.ToInt32(selectedItem["ServiceID"]);
                if (RateAdvancedTierOptionsController.ShowRateAdvancedTierOptions(this, objFormRateUsage, ref this.objRateTierMultiplier, (FormMode)this.objRatesEldato.FormMode, intServiceID))
                {
                    ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;
                }
            }
            else
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SERVICE_SELECTION_IS_MANDATORY.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Option 9 shows the custom averaging routine and hides the average flags panel, while
        /// options 5 through 8 show a mandatory TopN box with a minimum of 1. For example, option 6
        /// gives a visible TopN with minimum 1, a hidden custom routine and visible flags; option 9
        /// gives a hidden TopN with minimum 0 and a visible custom routine. A null selection leaves
        /// every field as it was.
        /// </summary>
        private void AggregationOptionChanged(object sender, EventArgs e)
        {
            if (lcgAverageAggregationOptionID.ComboBoxSelectedValue == null)
            {
                return;
            }

            var intAverageAggregationOptionId = (int)lcgAverageAggregationOptionID.ComboBoxSelectedValue;
            var customAggregationSelected = intAverageAggregationOptionId == 9;
            var topSelected = intAverageAggregationOptionId >= 5 && intAverageAggregationOptionId <= 8;

            this.ltgTopN.Visible = topSelected;
            this.ltgTopN.IsMandatory = topSelected;
            this.ltgTopN.TextBoxEnabled = topSelected;
            this.ltgTopN.MinimumValue = topSelected ? 1 : 0;

            this.ltgCustomAveragingRoutine.Visible = customAggregationSelected;
            this.ltgCustomAveragingRoutine.IsMandatory = customAggregationSelected;
            this.ltgCustomAveragingRoutine.TextBoxEnabled = customAggregationSelected;

            this.pnlAverageFlags.Visible = !customAggregationSelected;
        }

        /// <summary>
        /// This needs both a selected service and at least one rate detail row. RDTypeID and RateID
        /// come from the first row and stay 0 when null. The controller may replace dtbRateDetail
        /// through ref. On success the grid is given a copy, so edits in the grid do not write back
        /// into dtbRateDetail.
        /// </summary>
        private void btnRateUsageChange_Click(object sender, EventArgs e)
        {
            var intRDTypeId = 0;
            var intRateId = 0;
            var rateDetailRow = dtbRateDetail.Rows.Count > 0 ? dtbRateDetail.Rows[0] : null;
            if (lcgServiceID.ComboBoxSelectedItem is DataRowView selectedItem
                && selectedItem["ServiceID"] != null
                && selectedItem["ServiceID"] != DBNull.Value
                && rateDetailRow != null)
            {
                if (rateDetailRow["RDTypeID"] != null && rateDetailRow["RDTypeID"] != DBNull.Value)
                {
                    intRDTypeId = Convert.ToInt32(rateDetailRow["RDTypeID"]);
                }
                if (rateDetailRow["RateID"] != null && rateDetailRow["RateID"] != DBNull.Value)
                {
                    intRateId = Convert.ToInt32(rateDetailRow["RateID"]);
                }

                if (RateChangeUsageController.ShowRateChangeTiers(this, objFormRateUsage, ref this.dtbRateDetail, (FormMode)this.objRatesEldato.FormMode, intRateId, intRDTypeId))
                {
                    ocgRateBase.OKBtnEnabled = true;
                    blnTextChanged = true;
                    this.grdChargeCalculation.DataSource = this.dtbRateDetail.Copy();
                }
            }
            else
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.SERVICE_SELECTION_IS_MANDATORY.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Validation runs first, and nothing opens unless OkToSave passes. Errors raised while
        /// building the data, including those from the transform helpers, are reported in a message
        /// box.
        /// </summary>
        void btnRateCodeTestingTool_Click(object sender, EventArgs e)
        {
            if (!OkToSave())
                return;
            try
            {
                // A rate not yet saved has RateID 0, so the tool receives 1 in its place; the same
                // ID is used for the model and the tier multiplier.
                var testingToolMaxRateId = objRatesEldato.RateID != 0 ? objRatesEldato.RateID : 1;
                var codeLibrary = new RateCodeTestingToolHelper();
                // Prorate options are fixed at None. RateChangeMethodID is 1 when chkProrateChange
                // is checked and 0 otherwise, and the advance and allowance flags are always
                // false.
                var baseData = new RateCodeTestingToolBaseData
                {
                    Model = TransformRateForTestingTool(testingToolMaxRateId),
                    ProrateOptions = codeLibrary.TransformProrateOptionsForTestingTool(Prorate.None, Prorate.None, Prorate.None),
                    RateChangeMethodID = chkProrateChange.Checked ? Convert.ToInt16(1) : Convert.ToInt16(0),
                    InAdvance = false,
                    IsProrateAllowance = false,
                    BaseUsageCCMID = null,
                    TierMultiplier = codeLibrary.TransformRateTierMultiplierForTestingTool(testingToolMaxRateId, this.objRateTierMultiplier)
                };
                RateCodeTestingToolController.ShowRateCodeTestingTool(this, (FormMode)this.objRatesEldato.FormMode, baseData);
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void btnNetMeteringOption_Click(object sender, EventArgs arg)
        {
            // The selected service value is parsed as an integer and passed with the current rate
            // ID. This handler has no try/catch.
            var serviceId = int.Parse(lcgServiceID.ComboBoxSelectedValue.ToString());
            NetMeteringOptionController.ShowNetMeteringOption(this, objRatesEldato.RateID, serviceId);
        }

        /// <summary>
        /// Builds a Rate from the control values. Most optional combos are copied only when they
        /// have a value. If any parse throws, an error box is shown and the method still returns:
        /// an empty Rate if the failure happened inside the first initializer, or a partly filled
        /// one if it happened later.
        /// </summary>
        private Rate TransformRateForTestingTool(int rateID)
        {
            // Placeholder IDs for detail rows without a nonzero RateDetailID start at 1 and
            // increase with each use. For example, rows with IDs 0, 15 and empty get 1, 15 and 2.
            var zeroId = 1;
            Rate model = new Rate();

            try
            {
                model = new Rate
                {
                    RateID = rateID,
                    Code = this.ltgRateCode.TextBoxText,
                    Description = this.ltgRate.TextBoxText,
                    Service = new Service
                    {
                        ServiceID = int.Parse(this.lcgServiceID.ComboBoxSelectedValue.ToString()),
                        ServiceName = lcgServiceID.ComboBoxText
                    },
                    RateType = new RateType
                    {
                        RateTypeID = int.Parse(this.lcgRateTypeID.ComboBoxSelectedValue.ToString()),
                        Description = lcgRateTypeID.ComboBoxText
                    }
                };
                if (this.lcgBillPeriodID.ComboBoxSelectedValue != null)
                {
                    model.BillPeriod = new BillPeriod();
                    model.BillPeriod.BillPeriodID = int.Parse(this.lcgBillPeriodID.ComboBoxSelectedValue.ToString());
                    // The day counts are read from the labels as integers and then narrowed to
                    // short.
                    model.BillPeriod.MinDays = (short)int.Parse(this.lblMinDays.Text.Trim());
                    model.BillPeriod.MaxDays = (short)int.Parse(this.lblMaxDays.Text.Trim());
                    model.BillPeriod.MedianDays = (short)int.Parse(this.lblMedianDays.Text.Trim());
                }
                model.RateUsage = new RateUsage();
                model.RateUsage.RateID = model.RateID;
                if (this.lcgUsageCalcMethodID.ComboBoxSelectedValue != null)
                {
                    model.RateUsage.UsageCalcMethod = new UsageCalcMethod();
                    model.RateUsage.UsageCalcMethod.UsageCalcMethodID = int.Parse(this.lcgUsageCalcMethodID.ComboBoxSelectedValue.ToString());
                }
                if (this.lcgRoundDirectionID.ComboBoxSelectedValue != null)
                {
                    model.RateUsage.RoundDirection = new RoundDirection();
                    model.RateUsage.RoundDirection.RoundDirectionID = int.Parse(this.lcgRoundDirectionID.ComboBoxSelectedValue.ToString());
                }
                if (this.lcgRoundIncrementID.ComboBoxSelectedValue != null)
                {
                    model.RateUsage.RoundIncrement = new RoundIncrement();
                    model.RateUsage.RoundIncrement.RoundIncrementID = int.Parse(this.lcgRoundIncrementID.ComboBoxSelectedValue.ToString());
                }
                model.RateUsage.IsStairStep = this.chkIsStairStep.Checked;
                model.RateUsage.IsDailyRate = this.chkIsDailyRate.Checked;
                // The override ID, the maximum usage cost and the zero-bill fields below are fixed
                // values, not read from controls.
                model.RateUsage.RateOverride = new RateOverride() { RateOverrideID = 1 };
                model.RateUsage.UsageMaxCost = new decimal(0.0);
                model.RateUsage.RoundToNearUnit = this.chkRoundToNearUnit.Checked;
                if (this.lcgSupplimentalRateID.ComboBoxSelectedValue != null)
                {
                    model.RateUsage.CommodityAdjustmentRate = new Rate();
                    model.RateUsage.CommodityAdjustmentRate.RateID = int.Parse(this.lcgSupplimentalRateID.ComboBoxSelectedValue.ToString());
                }
                model.PrimeService = new Service();
                // Unlike the surrounding optional combos, the alternate service is parsed without
                // a null check.
                model.PrimeService.ServiceID = int.Parse(this.lcgAltServiceID.ComboBoxSelectedValue.ToString());
                if (this.lcgMeasureUnitID.ComboBoxSelectedValue != null)
                {
                    model.MeasureUnit = new MeasureUnit();
                    model.MeasureUnit.MeasureUnitID = int.Parse(this.lcgMeasureUnitID.ComboBoxSelectedValue.ToString());
                }
                model.IsAmtOverride = this.chkIsAmtOverride.Checked;
                model.IsUsageOverride = this.chkIsUsageOverride.Checked;
                model.BillZeroServiceDays = 0;
                model.BillZeroMaxUsage = decimal.Zero;
                // Parsing uses currency style in the current culture, so in en-US "$1,250.00"
                // gives 1250; text that cannot be parsed gives 0.
                model.MaxAmount = decimal.TryParse(this.ltgMaxAmount.TextBoxText.Trim(), NumberStyles.Currency,
                       CultureInfo.CurrentCulture, out decimal maxAmount)
                    ? maxAmount
                    : new decimal(0);
                model.MinAmount = new decimal();
                model.IsOverrideBillPeriod = this.chkIsOverrideBillPeriod.Checked;
                // With the override checked, the text box value is used, or 0 if it is not a
                // number. Otherwise the bill period label is used. For example, an unchecked
                // override with the label "28" gives 28.
                model.RateMinDays = (short)(this.chkIsOverrideBillPeriod.Checked
                    ? int.TryParse(this.ltgRateMinDays.TextBoxText.Trim(), out int rateMinDays)
                        ? rateMinDays
                        : 0
                    : int.Parse(this.lblMinDays.Text.Trim()));
                model.RateMaxDays = (short)(this.chkIsOverrideBillPeriod.Checked
                    ? int.TryParse(this.ltgRateMaxDays.TextBoxText.Trim(), out int rateMaxDays)
                        ? rateMaxDays
                        : 0
                    : int.Parse(this.lblMaxDays.Text.Trim()));
                if (this.lcgBillDateID.ComboBoxSelectedValue != null)
                {
                    model.BillDate = new BillDate();
                    model.BillDate.BillDateID = int.Parse(this.lcgBillDateID.ComboBoxSelectedValue.ToString());
                }
                // Every detail row is converted through ToString and Parse, with RDTypeID fixed at
                // 1. A null or non-numeric cell throws and ends the build at that row.
                model.RateDetails = new ModelCollection<RateDetail>();
                foreach (DataRow drRateDetail in dtbRateDetail.Rows)
                {
                    var intRateDetailID = 0;
                    // A missing, non-numeric or zero ID counts as absent, and the row then takes
                    // the next placeholder value.
                    var hasLegalID = int.TryParse(drRateDetail["RateDetailID"].ToString(), out intRateDetailID);
                    hasLegalID = hasLegalID && intRateDetailID != 0;
                    model.RateDetails.Add(new RateDetail
                    {
                        RateDetailID = hasLegalID ? intRateDetailID : zeroId++,
                        RDTypeID = 1,
                        TierNo = Convert.ToByte(drRateDetail["TierNo"].ToString()),
                        CostPerUnit = decimal.Parse(drRateDetail["CostPerUnit"].ToString()),
                        UnitVolume = decimal.Parse(drRateDetail["UnitVolume"].ToString()),
                        VolumeAllocation = decimal.Parse(drRateDetail["VolumeAllocation"].ToString()),
                        EffectiveDate = DateTime.Parse(drRateDetail["EffectiveDate"].ToString()),
                        TierMultiplierExcluded = bool.Parse(drRateDetail["TierMultiplierExcluded"].ToString())
                    });
                }
                if (this.lcgSurchargeID.ComboBoxSelectedValue != null)
                {
                    model.Surcharge = new Rate();
                    model.Surcharge.RateID = int.Parse(this.lcgSurchargeID.ComboBoxSelectedValue.ToString());
                }
                if (this.lcgDiscountID.ComboBoxSelectedValue != null)
                {
                    model.Discount = new NORDABEX.UMS.Shared.Models.Discounts.Discount();
                    model.Discount.DiscountID = int.Parse(lcgDiscountID.ComboBoxSelectedValue.ToString());
                    // The discount carries the company from NORDABEXInit, while other server calls
                    // in this form use AccessManager.CompanyID.
                    model.Discount.CompanyID = NORDABEXInit.CompanyID;
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, CustomMessage.Get(exc), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The model is returned even after a caught exception, so callers can receive a partly
            // populated rate.
            return model;
        }
    }
}
