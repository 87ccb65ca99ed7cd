#pragma warning disable 109
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;


using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
namespace NORDABEX.UMS.Client.Forms.Rates
{
	partial class EditMultipleFixedItemandConsumptionRateDetails
	{
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMultipleFixedItemandConsumptionRateDetails));
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnMFICode = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnConCode = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgUsageGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgBaseGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpMFIandConsumptionChargeCalc = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgBaseUsageCCMID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpAmountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMinAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgMaxAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.chkIsAmtOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpgBillZero = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpBillZeroOption = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgBillZeroMaxUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgBillZeroServiceDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.tpgAverageBilling = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpSpecialCases = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMaxUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgMinUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgMinBills = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgFirstUsageOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgRegularUsageOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgFinalUsageOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgAvgPercentNone = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ltgAvgCostNone = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgNoUsageOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpAvgConsumptionMethod = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgAvgCCMID = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.grpRounding = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRoundIncrementID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgRoundDirectionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpAvgConsumptionSetup = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.pnlAverageFlags = new NORDABEX.UMS.FWK.UI.NordabexPanelEx(this.components);
            this.chkIsDailyAverage = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIgnoreZeroUsage = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeCurrentUsage = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkUsePrimaryServiceUsage = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgCustomAveragingRoutine = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgTopN = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.lcgAverageAggregationOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.pnlDateRange = new NORDABEX.UMS.FWK.UI.NordabexPanelEx(this.components);
            this.ldpDateRangeMin = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.lblThrough = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.ldpDateRangeMax = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ltgPriorMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgAvgRangeMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpgConsumptionDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpConsumptionChargeCalc = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.objAdvancedTierOptions = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tbgAddEditDelete = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp();
            this.btnMoveDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grdChargeCalculation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid(this.components);
            this.chkIsDailyRate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsStairStep = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkRoundToNearUnit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpConsumptionSetup = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpRateUsageMeasurement = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstRateUsageMeasurementType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.grpbxRounding = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRoundUsageIncrementID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgRoundUsageDirectionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.btnMeasureUnit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkIsUsageOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgUsageCalcMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgSupplimentalRateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgMeasureUnitID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgAltServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgBillDateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpMultipleFixed = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.chkInAdvance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsCreditedOnFinalBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkResetQuantityToZeroOnFinalBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkResetQuantityToZeroOnEveryBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpMFIChargeCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnAddEditDeleteMfItems = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp();
            this.grdMFIChargeCalculation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid(this.components);
            this.grpProrateType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgProrateFinalID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgProrateRegularID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgProrateFirstID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpEstimation = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpFinalBillEstimate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgFinalNoEstimateFixedUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgFinalNoEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgFinalPriorMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ldpFinalDateTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ldpFinalDateFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.lcgFinalEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpRegBillEstimate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgRegularNoEstimateFixedUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgRegularNoEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgRegularPriorMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ldpRegularDateTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ldpRegularDateFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.lcgRegularEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpUsageFactor = new NORDABEXUsageFactor();
            this.grpProprateChange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkProrateChange = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpUsageAllowance = new NORDABEX.UMS.Client.Controls.Rates.UsageAllowanceTabPage();
            this.btnRateUsageChange = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnRateCodeTestingTool = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnNetMeteringOption = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tpcRateBase.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.grpRateDetails.SuspendLayout();
            this.tpFeesAndTaxes.SuspendLayout();
            this.grpServiceDetail.SuspendLayout();
            this.grpTaxes.SuspendLayout();
            this.grpFees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).BeginInit();
            this.grpGeneralLedger.SuspendLayout();
            this.grpMFIandConsumptionChargeCalc.SuspendLayout();
            this.grpAmountDetails.SuspendLayout();
            this.tpgBillZero.SuspendLayout();
            this.grpBillZeroOption.SuspendLayout();
            this.tpgAverageBilling.SuspendLayout();
            this.grpSpecialCases.SuspendLayout();
            this.grpAvgConsumptionMethod.SuspendLayout();
            this.grpRounding.SuspendLayout();
            this.grpAvgConsumptionSetup.SuspendLayout();
            this.pnlAverageFlags.SuspendLayout();
            this.pnlDateRange.SuspendLayout();
            this.tpgConsumptionDetails.SuspendLayout();
            this.grpConsumptionChargeCalc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChargeCalculation)).BeginInit();
            this.grpConsumptionSetup.SuspendLayout();
            this.grpRateUsageMeasurement.SuspendLayout();
            this.grpbxRounding.SuspendLayout();
            this.tpMultipleFixed.SuspendLayout();
            this.grpMFIChargeCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMFIChargeCalculation)).BeginInit();
            this.grpProrateType.SuspendLayout();
            this.tpEstimation.SuspendLayout();
            this.grpFinalBillEstimate.SuspendLayout();
            this.grpRegBillEstimate.SuspendLayout();
            this.grpProprateChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpcRateBase
            // 
            this.tpcRateBase.Controls.Add(this.tpMultipleFixed);
            this.tpcRateBase.Controls.Add(this.tpgConsumptionDetails);
            this.tpcRateBase.Controls.Add(this.tpgBillZero);
            this.tpcRateBase.Controls.Add(this.tpgAverageBilling);
            this.tpcRateBase.Controls.Add(this.tpEstimation);
            this.tpcRateBase.Controls.Add(this.tpUsageFactor);
            this.tpcRateBase.Controls.Add(this.tpUsageAllowance);
            this.tpcRateBase.Size = new System.Drawing.Size(714, 547);
            this.tpcRateBase.Controls.SetChildIndex(this.tpUsageAllowance, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpUsageFactor, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpEstimation, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpgAverageBilling, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpgBillZero, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpgConsumptionDetails, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpMultipleFixed, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.grpProprateChange);
            this.tpGeneral.Controls.Add(this.grpGeneralLedger);
            this.tpGeneral.Controls.Add(this.grpAmountDetails);
            this.tpGeneral.Controls.Add(this.grpMFIandConsumptionChargeCalc);
            this.tpGeneral.Size = new System.Drawing.Size(706, 521);
            this.tpGeneral.Controls.SetChildIndex(this.grpMFIandConsumptionChargeCalc, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpAmountDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpProprateChange, 0);
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.Location = new System.Drawing.Point(10, 10);
            this.grpRateDetails.Size = new System.Drawing.Size(594, 232);
            // 
            // chkIsActive
            // 
            this.chkIsActive.Tag = "chkIsActive";
            // 
            // ltgRate
            // 
            this.ltgRate.Tag="ltgDescription";
            this.ltgRate.TextBoxMaxLength = 50;
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.Tag="lcgBillPeriodID";
            this.lcgBillPeriodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_CmbBoxSelectedIndexChanged);
            // 
            // ltgRateCode
            // 
            this.ltgRateCode.Tag="ltgRateCode";
            // 
            // tpFeesAndTaxes
            // 
            this.tpFeesAndTaxes.Size = new System.Drawing.Size(706, 521);
            // 
            // grpServiceDetail
            // 
            this.grpServiceDetail.Size = new System.Drawing.Size(714, 67);
            // 
            // lcgRateTypeID
            // 
            this.lcgRateTypeID.ComboBoxWidth = 342;
            this.lcgRateTypeID.Location = new System.Drawing.Point(362, 20);
            this.lcgRateTypeID.Size = new System.Drawing.Size(342, 37);
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.ComboBoxWidth = 342;
            this.lcgServiceID.Size = new System.Drawing.Size(342, 37);
            this.lcgServiceID.Tag="lcgService";
            this.lcgServiceID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgServiceID_CmbBoxSelectedIndexChanged);
            // 
            // grpTaxes
            // 
            this.grpTaxes.Size = new System.Drawing.Size(594, 161);
            // 
            // lcgOther
            // 
            this.lcgOther.Tag="lcgOtherTax";
            // 
            // lcgFederal
            // 
            this.lcgFederal.Tag="lcgFederalTax";
            // 
            // lcgState
            // 
            this.lcgState.Tag="lcgStateTax";
            // 
            // lcgCounty
            // 
            this.lcgCounty.Tag="lcgCountyTax";
            // 
            // lcgCity
            // 
            this.lcgCity.Tag="lcgCityTax";
            // 
            // grpFees
            // 
            this.grpFees.Size = new System.Drawing.Size(594, 161);
            // 
            // lcgShutoffCode
            // 
            this.lcgShutoffCode.Tag="lcgShutoffCode";
            // 
            // lcgLienCode
            // 
            this.lcgLienCode.Tag="lcgLienCode";
            // 
            // lcgInterestCode
            // 
            this.lcgInterestCode.Tag="lcgInterestCode";
            // 
            // lcgPenaltyCode
            // 
            this.lcgPenaltyCode.Tag="lcgPenaltyCode";
            // 
            // ocgRateBase
            // 
            this.ocgRateBase.CancelBtnTag="btnClose";
            this.ocgRateBase.CancelBtnText = "&Close";
            this.ocgRateBase.CancelBtnVisible = true;
            this.ocgRateBase.Location = new System.Drawing.Point(565, 643);
            this.ocgRateBase.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgRateBase_OKClicked);
            // 
            // lcgSurchargeID
            // 
            this.lcgSurchargeID.Tag="lcgSurchargeID";
            // 
            // lcgDiscountID
            // 
            this.lcgDiscountID.Tag="ltgDiscountCode";
            // 
            // btnDiscount
            // 
            this.btnDiscount.FlatAppearance.BorderSize = 0;
            this.btnDiscount.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDiscount.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnPenalty
           // 
            this.btnPenalty.FlatAppearance.BorderSize = 0;
            this.btnPenalty.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPenalty.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnLien
  
            this.btnLien.FlatAppearance.BorderSize = 0;
            this.btnLien.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLien.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnShutoff

            this.btnShutoff.FlatAppearance.BorderSize = 0;
            this.btnShutoff.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnShutoff.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnInterest
            // 
            this.btnInterest.FlatAppearance.BorderSize = 0;
            this.btnInterest.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnInterest.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnCityTx

            this.btnCityTx.FlatAppearance.BorderSize = 0;
            this.btnCityTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCityTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnCountyTx
            // 
            this.btnCountyTx.FlatAppearance.BorderSize = 0;
            this.btnCountyTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCountyTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnStateTx
            // 
            this.btnStateTx.FlatAppearance.BorderSize = 0;
            this.btnStateTx.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStateTx.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnFedTX
            // 
            this.btnFedTX.FlatAppearance.BorderSize = 0;
            this.btnFedTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnFedTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnOtherTX
            // 
            this.btnOtherTX.FlatAppearance.BorderSize = 0;
            this.btnOtherTX.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOtherTX.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // chkIsOverrideBillPeriod
            // 
            this.chkIsOverrideBillPeriod.Location = new System.Drawing.Point(10, 184);
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.BackgroundImageLayout = ImageLayout.None;
            this.grpGeneralLedger.Controls.Add(this.btnMFICode);
            this.grpGeneralLedger.Controls.Add(this.btnConCode);
            this.grpGeneralLedger.Controls.Add(this.lcgUsageGLCodeID);
            this.grpGeneralLedger.Controls.Add(this.lcgBaseGLCodeID);
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 444);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(394, 67);
            this.grpGeneralLedger.TabIndex = 150;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
            // 
            // btnMFICode
            // 
            this.btnMFICode.BackColor = System.Drawing.Color.Transparent;
            this.btnMFICode.FlatAppearance.BorderSize = 0;
            this.btnMFICode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMFICode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMFICode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMFICode.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnMFICode.Location = new System.Drawing.Point(137, 36);
            this.btnMFICode.Name = "btnMFICode";
            this.btnMFICode.ParentElement = null;
            this.btnMFICode.Size = new System.Drawing.Size(24, 23);
            this.btnMFICode.TabIndex = 165;
            this.btnMFICode.TabStop = false;
            this.btnMFICode.UseVisualStyleBackColor = false;
            this.btnMFICode.Click += new System.EventHandler(this.btnMFICode_Click);
            // 
            // btnConCode
            // 
            this.btnConCode.BackColor = System.Drawing.Color.Transparent;
            this.btnConCode.FlatAppearance.BorderSize = 0;
            this.btnConCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnConCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnConCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConCode.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnConCode.Location = new System.Drawing.Point(298, 36);
            this.btnConCode.Name = "btnConCode";
            this.btnConCode.ParentElement = null;
            this.btnConCode.Size = new System.Drawing.Size(24, 23);
            this.btnConCode.TabIndex = 175;
            this.btnConCode.TabStop = false;
            this.btnConCode.UseVisualStyleBackColor = false;
            this.btnConCode.Click += new System.EventHandler(this.btnConCode_Click);
            // 
            // lcgUsageGLCodeID
            // 
            this.lcgUsageGLCodeID.AddBlankRow = false;
            this.lcgUsageGLCodeID.AutoSize = true;
            this.lcgUsageGLCodeID.ComboBoxCausesValidation = true;
            this.lcgUsageGLCodeID.ComboBoxDataSource = null;
            this.lcgUsageGLCodeID.ComboBoxDescriptionMember = "";
            this.lcgUsageGLCodeID.ComboBoxDisplayMember = "";
            this.lcgUsageGLCodeID.ComboBoxEnabled = true;
            this.lcgUsageGLCodeID.ComboBoxItemHeight = 13;
            this.lcgUsageGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgUsageGLCodeID.ComboBoxMaxLength = 0;
            this.lcgUsageGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgUsageGLCodeID.ComboBoxSelectedItem = null;
            this.lcgUsageGLCodeID.ComboBoxSelectedText = "";
            this.lcgUsageGLCodeID.ComboBoxSelectedValue = null;
            this.lcgUsageGLCodeID.ComboBoxShowDescription = false;
            this.lcgUsageGLCodeID.ComboBoxSorted = false;
            this.lcgUsageGLCodeID.ComboBoxTabIndex = 1;
            this.lcgUsageGLCodeID.ComboBoxText = "";
            this.lcgUsageGLCodeID.ComboBoxValueMember = "";
            this.lcgUsageGLCodeID.ComboBoxWidth = 90;
            this.lcgUsageGLCodeID.IsRequired = false;
            this.lcgUsageGLCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgUsageGLCodeID.LabelTabIndex = 0;
            this.lcgUsageGLCodeID.LabelText = "Consumption code group:";
            this.lcgUsageGLCodeID.LabelWidth = 128;
            this.lcgUsageGLCodeID.Location = new System.Drawing.Point(170, 20);
            this.lcgUsageGLCodeID.Name = "lcgUsageGLCodeID";
            this.lcgUsageGLCodeID.SelectedValue = null;
            this.lcgUsageGLCodeID.Size = new System.Drawing.Size(131, 40);
            this.lcgUsageGLCodeID.TabIndex = 170;
            this.lcgUsageGLCodeID.Tag = "lcgUsageGLCodeID";
            this.lcgUsageGLCodeID.ViewEnabled = false;
            // 
            // lcgBaseGLCodeID
            // 
            this.lcgBaseGLCodeID.AddBlankRow = false;
            this.lcgBaseGLCodeID.AutoSize = true;
            this.lcgBaseGLCodeID.ComboBoxCausesValidation = true;
            this.lcgBaseGLCodeID.ComboBoxDataSource = null;
            this.lcgBaseGLCodeID.ComboBoxDescriptionMember = "";
            this.lcgBaseGLCodeID.ComboBoxDisplayMember = "";
            this.lcgBaseGLCodeID.ComboBoxEnabled = true;
            this.lcgBaseGLCodeID.ComboBoxItemHeight = 13;
            this.lcgBaseGLCodeID.ComboBoxMaxDropDownItems = 8;
            this.lcgBaseGLCodeID.ComboBoxMaxLength = 0;
            this.lcgBaseGLCodeID.ComboBoxSelectedIndex = -1;
            this.lcgBaseGLCodeID.ComboBoxSelectedItem = null;
            this.lcgBaseGLCodeID.ComboBoxSelectedText = "";
            this.lcgBaseGLCodeID.ComboBoxSelectedValue = null;
            this.lcgBaseGLCodeID.ComboBoxShowDescription = false;
            this.lcgBaseGLCodeID.ComboBoxSorted = false;
            this.lcgBaseGLCodeID.ComboBoxTabIndex = 1;
            this.lcgBaseGLCodeID.ComboBoxText = "";
            this.lcgBaseGLCodeID.ComboBoxValueMember = "";
            this.lcgBaseGLCodeID.ComboBoxWidth = 90;
            this.lcgBaseGLCodeID.IsRequired = false;
            this.lcgBaseGLCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgBaseGLCodeID.LabelTabIndex = 0;
            this.lcgBaseGLCodeID.LabelText = "Multiple fixed code group:";
            this.lcgBaseGLCodeID.LabelWidth = 128;
            this.lcgBaseGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgBaseGLCodeID.Name = "lcgBaseGLCodeID";
            this.lcgBaseGLCodeID.SelectedValue = null;
            this.lcgBaseGLCodeID.Size = new System.Drawing.Size(131, 40);
            this.lcgBaseGLCodeID.TabIndex = 160;
            this.lcgBaseGLCodeID.Tag = "lcgMultiCodeGroup";
            this.lcgBaseGLCodeID.ViewEnabled = false;
            // 
            // grpMFIandConsumptionChargeCalc
            // 
            this.grpMFIandConsumptionChargeCalc.BackgroundImageLayout = ImageLayout.None;
            this.grpMFIandConsumptionChargeCalc.Controls.Add(this.lcgBaseUsageCCMID);
            this.grpMFIandConsumptionChargeCalc.Location = new System.Drawing.Point(10, 249);
            this.grpMFIandConsumptionChargeCalc.Name = "grpMFIandConsumptionChargeCalc";
            this.grpMFIandConsumptionChargeCalc.Size = new System.Drawing.Size(594, 68);
            this.grpMFIandConsumptionChargeCalc.TabIndex = 90;
            this.grpMFIandConsumptionChargeCalc.TabStop = false;
            this.grpMFIandConsumptionChargeCalc.Tag = "grpMFIandConsumptionChargeCalc";
            this.grpMFIandConsumptionChargeCalc.Text = "Multiple fixed item and consumption charge calculation";
            // 
            // lcgBaseUsageCCMID
            // 
            this.lcgBaseUsageCCMID.ComboBoxCausesValidation = true;
            this.lcgBaseUsageCCMID.ComboBoxDataSource = null;
            this.lcgBaseUsageCCMID.ComboBoxDisplayMember = "";
            this.lcgBaseUsageCCMID.ComboBoxEnabled = true;
            this.lcgBaseUsageCCMID.ComboBoxItemHeight = 13;
            this.lcgBaseUsageCCMID.ComboBoxMaxDropDownItems = 8;
            this.lcgBaseUsageCCMID.ComboBoxMaxLength = 0;
            this.lcgBaseUsageCCMID.ComboBoxSelectedIndex = -1;
            this.lcgBaseUsageCCMID.ComboBoxSelectedItem = null;
            this.lcgBaseUsageCCMID.ComboBoxSelectedText = "";
            this.lcgBaseUsageCCMID.ComboBoxSelectedValue = null;
            this.lcgBaseUsageCCMID.ComboBoxSorted = false;
            this.lcgBaseUsageCCMID.ComboBoxTabIndex = 1;
            this.lcgBaseUsageCCMID.ComboBoxText = "";
            this.lcgBaseUsageCCMID.ComboBoxValueMember = "";
            this.lcgBaseUsageCCMID.ComboBoxWidth = 278;
            this.lcgBaseUsageCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBaseUsageCCMID.IsMandatory = false;
            this.lcgBaseUsageCCMID.IsRequired = false;
            this.lcgBaseUsageCCMID.LabelTabIndex = 0;
            this.lcgBaseUsageCCMID.LabelText = "Comparison method:";
            this.lcgBaseUsageCCMID.LabelWidth = 103;
            this.lcgBaseUsageCCMID.Location = new System.Drawing.Point(10, 20);
            this.lcgBaseUsageCCMID.Name = "lcgBaseUsageCCMID";
            this.lcgBaseUsageCCMID.Size = new System.Drawing.Size(278, 37);
            this.lcgBaseUsageCCMID.TabIndex = 100;
            this.lcgBaseUsageCCMID.Tag = "lcgCCMID";
            this.lcgBaseUsageCCMID.ViewEnabled = false;
            // 
            // grpAmountDetails
            // 
            this.grpAmountDetails.BackgroundImageLayout = ImageLayout.None;
            this.grpAmountDetails.Controls.Add(this.ltgMinAmount);
            this.grpAmountDetails.Controls.Add(this.ltgMaxAmount);
            this.grpAmountDetails.Controls.Add(this.chkIsAmtOverride);
            this.grpAmountDetails.Location = new System.Drawing.Point(10, 325);
            this.grpAmountDetails.Name = "grpAmountDetails";
            this.grpAmountDetails.Size = new System.Drawing.Size(594, 111);
            this.grpAmountDetails.TabIndex = 120;
            this.grpAmountDetails.TabStop = false;
            this.grpAmountDetails.Tag = "grpAmountDetails";
            this.grpAmountDetails.Text = "Amount details";
            // 
            // ltgMinAmount
            // 
            this.ltgMinAmount.CurrencyDecimalDigits = 2;
            this.ltgMinAmount.IsMandatory = true;
            this.ltgMinAmount.IsRequired = true;
            this.ltgMinAmount.LabelTabIndex = 0;
            this.ltgMinAmount.LabelText = "Minimum amount:";
            this.ltgMinAmount.LabelWidth = 89;
            this.ltgMinAmount.Location = new System.Drawing.Point(10, 20);
            this.ltgMinAmount.Name = "ltgMinAmount";
            this.ltgMinAmount.Precision = ((byte)(15));
            this.ltgMinAmount.Scale = ((byte)(2));
            this.ltgMinAmount.Size = new System.Drawing.Size(86, 36);
            this.ltgMinAmount.TabIndex = 125;
            this.ltgMinAmount.Tag = "ltgMinAmount";
            this.ltgMinAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMinAmount.TextBoxCausesValidation = true;
            this.ltgMinAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinAmount.TextBoxEnabled = true;
            this.ltgMinAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMinAmount.TextBoxHeight = 20;
            this.ltgMinAmount.TextBoxMaxLength = 16;
            this.ltgMinAmount.TextBoxMultiline = false;
            this.ltgMinAmount.TextBoxPasswordChar = '\0';
            this.ltgMinAmount.TextBoxReadOnly = false;
            this.ltgMinAmount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMinAmount.TextBoxTabIndex = 1;
            this.ltgMinAmount.TextBoxText = "$0.00";
            this.ltgMinAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMinAmount.TextBoxWidth = 86;
            this.ltgMinAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgMinAmount.ViewEnabled = false;
            // 
            // ltgMaxAmount
            // 
            this.ltgMaxAmount.CurrencyDecimalDigits = 2;
            this.ltgMaxAmount.IsMandatory = false;
            this.ltgMaxAmount.IsRequired = false;
            this.ltgMaxAmount.LabelTabIndex = 0;
            this.ltgMaxAmount.LabelText = "Maximum amount:";
            this.ltgMaxAmount.LabelWidth = 92;
            this.ltgMaxAmount.Location = new System.Drawing.Point(10, 64);
            this.ltgMaxAmount.Name = "ltgMaxAmount";
            this.ltgMaxAmount.Precision = ((byte)(12));
            this.ltgMaxAmount.Scale = ((byte)(2));
            this.ltgMaxAmount.Size = new System.Drawing.Size(86, 36);
            this.ltgMaxAmount.TabIndex = 130;
            this.ltgMaxAmount.Tag = "ltgMaxTax";
            this.ltgMaxAmount.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMaxAmount.TextBoxCausesValidation = true;
            this.ltgMaxAmount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxAmount.TextBoxEnabled = true;
            this.ltgMaxAmount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMaxAmount.TextBoxHeight = 20;
            this.ltgMaxAmount.TextBoxMaxLength = 13;
            this.ltgMaxAmount.TextBoxMultiline = false;
            this.ltgMaxAmount.TextBoxPasswordChar = '\0';
            this.ltgMaxAmount.TextBoxReadOnly = false;
            this.ltgMaxAmount.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgMaxAmount.TextBoxTabIndex = 2;
            this.ltgMaxAmount.TextBoxText = "$0.00";
            this.ltgMaxAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaxAmount.TextBoxWidth = 86;
            this.ltgMaxAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Currency;
            this.ltgMaxAmount.ViewEnabled = false;
            // 
            // chkIsAmtOverride
            // 
            this.chkIsAmtOverride.AutoSize = true;
            this.chkIsAmtOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsAmtOverride.Location = new System.Drawing.Point(106, 80);
            this.chkIsAmtOverride.Name = "chkIsAmtOverride";
            this.chkIsAmtOverride.Size = new System.Drawing.Size(109, 18);
            this.chkIsAmtOverride.TabIndex = 140;
            this.chkIsAmtOverride.Tag = "chkIsAmtOverride";
            this.chkIsAmtOverride.Text = "Amount override";
            this.chkIsAmtOverride.UseVisualStyleBackColor = false;
            // 
            // tpgBillZero
            // 
            this.tpgBillZero.BackgroundImageLayout = ImageLayout.None;
            this.tpgBillZero.Controls.Add(this.grpBillZeroOption);
            this.tpgBillZero.Location = new System.Drawing.Point(4, 22);
            this.tpgBillZero.Name = "tpgBillZero";
            this.tpgBillZero.Size = new System.Drawing.Size(706, 521);
            this.tpgBillZero.TabIndex = 3;
            this.tpgBillZero.Text = "Bill Zero";
            // 
            // grpBillZeroOption
            // 
            this.grpBillZeroOption.BackgroundImageLayout = ImageLayout.None;
            this.grpBillZeroOption.Controls.Add(this.ltgBillZeroMaxUsage);
            this.grpBillZeroOption.Controls.Add(this.ltgBillZeroServiceDays);
            this.grpBillZeroOption.Location = new System.Drawing.Point(10, 10);
            this.grpBillZeroOption.Name = "grpBillZeroOption";
            this.grpBillZeroOption.Size = new System.Drawing.Size(594, 112);
            this.grpBillZeroOption.TabIndex = 680;
            this.grpBillZeroOption.TabStop = false;
            this.grpBillZeroOption.Tag = "grpBillZero";
            this.grpBillZeroOption.Text = "Bill for zero options";
            // 
            // ltgBillZeroMaxUsage
            // 
            this.ltgBillZeroMaxUsage.CurrencyDecimalDigits = 2;
            this.ltgBillZeroMaxUsage.IsMandatory = false;
            this.ltgBillZeroMaxUsage.IsRequired = false;
            this.ltgBillZeroMaxUsage.LabelTabIndex = 0;
            this.ltgBillZeroMaxUsage.LabelText = "And if consumption is less than:";
            this.ltgBillZeroMaxUsage.LabelWidth = 155;
            this.ltgBillZeroMaxUsage.Location = new System.Drawing.Point(10, 66);
            this.ltgBillZeroMaxUsage.Name = "ltgBillZeroMaxUsage";
            this.ltgBillZeroMaxUsage.Precision = ((byte)(15));
            this.ltgBillZeroMaxUsage.Scale = ((byte)(5));
            this.ltgBillZeroMaxUsage.Size = new System.Drawing.Size(150, 36);
            this.ltgBillZeroMaxUsage.TabIndex = 700;
            this.ltgBillZeroMaxUsage.Tag = "ltgBillZeroMaxUsage";
            this.ltgBillZeroMaxUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillZeroMaxUsage.TextBoxCausesValidation = true;
            this.ltgBillZeroMaxUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillZeroMaxUsage.TextBoxEnabled = true;
            this.ltgBillZeroMaxUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillZeroMaxUsage.TextBoxHeight = 20;
            this.ltgBillZeroMaxUsage.TextBoxMaxLength = 16;
            this.ltgBillZeroMaxUsage.TextBoxMultiline = false;
            this.ltgBillZeroMaxUsage.TextBoxPasswordChar = '\0';
            this.ltgBillZeroMaxUsage.TextBoxReadOnly = false;
            this.ltgBillZeroMaxUsage.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillZeroMaxUsage.TextBoxTabIndex = 1;
            this.ltgBillZeroMaxUsage.TextBoxText = "0";
            this.ltgBillZeroMaxUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgBillZeroMaxUsage.TextBoxWidth = 110;
            this.ltgBillZeroMaxUsage.ValueType = NORDABEX.UMS.FWK.UI.DataType.float_;
            this.ltgBillZeroMaxUsage.ViewEnabled = false;
            // 
            // ltgBillZeroServiceDays
            // 
            this.ltgBillZeroServiceDays.CurrencyDecimalDigits = 2;
            this.ltgBillZeroServiceDays.IsMandatory = false;
            this.ltgBillZeroServiceDays.IsRequired = false;
            this.ltgBillZeroServiceDays.LabelTabIndex = 0;
            this.ltgBillZeroServiceDays.LabelText = "If service days is less than:";
            this.ltgBillZeroServiceDays.LabelWidth = 133;
            this.ltgBillZeroServiceDays.Location = new System.Drawing.Point(10, 20);
            this.ltgBillZeroServiceDays.Name = "ltgBillZeroServiceDays";
            this.ltgBillZeroServiceDays.Precision = ((byte)(15));
            this.ltgBillZeroServiceDays.Scale = ((byte)(5));
            this.ltgBillZeroServiceDays.Size = new System.Drawing.Size(136, 36);
            this.ltgBillZeroServiceDays.TabIndex = 690;
            this.ltgBillZeroServiceDays.Tag = "ltgBillZeroServiceDays";
            this.ltgBillZeroServiceDays.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgBillZeroServiceDays.TextBoxCausesValidation = true;
            this.ltgBillZeroServiceDays.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBillZeroServiceDays.TextBoxEnabled = true;
            this.ltgBillZeroServiceDays.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgBillZeroServiceDays.TextBoxHeight = 20;
            this.ltgBillZeroServiceDays.TextBoxMaxLength = 10;
            this.ltgBillZeroServiceDays.TextBoxMultiline = false;
            this.ltgBillZeroServiceDays.TextBoxPasswordChar = '\0';
            this.ltgBillZeroServiceDays.TextBoxReadOnly = false;
            this.ltgBillZeroServiceDays.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgBillZeroServiceDays.TextBoxTabIndex = 1;
            this.ltgBillZeroServiceDays.TextBoxText = "0";
            this.ltgBillZeroServiceDays.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgBillZeroServiceDays.TextBoxWidth = 110;
            this.ltgBillZeroServiceDays.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgBillZeroServiceDays.ViewEnabled = false;
            // 
            // tpgAverageBilling
            // 
            this.tpgAverageBilling.BackgroundImageLayout = ImageLayout.None;
            this.tpgAverageBilling.Controls.Add(this.grpSpecialCases);
            this.tpgAverageBilling.Controls.Add(this.grpAvgConsumptionMethod);
            this.tpgAverageBilling.Controls.Add(this.grpRounding);
            this.tpgAverageBilling.Controls.Add(this.grpAvgConsumptionSetup);
            this.tpgAverageBilling.Location = new System.Drawing.Point(4, 22);
            this.tpgAverageBilling.Name = "tpgAverageBilling";
            this.tpgAverageBilling.Size = new System.Drawing.Size(706, 521);
            this.tpgAverageBilling.TabIndex = 8;
            this.tpgAverageBilling.Text = "Average Billing";
            // 
            // grpSpecialCases
            // 
            this.grpSpecialCases.BackgroundImageLayout = ImageLayout.None;
            this.grpSpecialCases.Controls.Add(this.ltgMaxUsage);
            this.grpSpecialCases.Controls.Add(this.ltgMinUsage);
            this.grpSpecialCases.Controls.Add(this.ltgMinBills);
            this.grpSpecialCases.Controls.Add(this.lcgFirstUsageOptionID);
            this.grpSpecialCases.Controls.Add(this.lcgRegularUsageOptionID);
            this.grpSpecialCases.Controls.Add(this.lcgFinalUsageOptionID);
            this.grpSpecialCases.Controls.Add(this.ltgAvgPercentNone);
            this.grpSpecialCases.Controls.Add(this.ltgAvgCostNone);
            this.grpSpecialCases.Controls.Add(this.lcgNoUsageOptionID);
            this.grpSpecialCases.Location = new System.Drawing.Point(10, 301);
            this.grpSpecialCases.Name = "grpSpecialCases";
            this.grpSpecialCases.Size = new System.Drawing.Size(686, 210);
            this.grpSpecialCases.TabIndex = 670;
            this.grpSpecialCases.TabStop = false;
            this.grpSpecialCases.Tag = "grpSpecialCases";
            this.grpSpecialCases.Text = "Special cases";
            // 
            // ltgMaxUsage
            // 
            this.ltgMaxUsage.AllowNegative = false;
            this.ltgMaxUsage.compareValidation = true;
            this.ltgMaxUsage.ControlToCompare = this.ltgMinUsage;
            this.ltgMaxUsage.IsMandatory = true;
            this.ltgMaxUsage.IsRequired = false;
            this.ltgMaxUsage.LabelTabIndex = 0;
            this.ltgMaxUsage.LabelText = "NordabexLabel";
            this.ltgMaxUsage.Location = new System.Drawing.Point(460, 20);
            this.ltgMaxUsage.MaximumValue = new decimal(new int[] {-1530494977,232830,0,327680});
            this.ltgMaxUsage.MinimumValue = new decimal(new int[] {0,0,0,65536});
            this.ltgMaxUsage.Name = "ltgMaxUsage";
            this.ltgMaxUsage.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ltgMaxUsage.Precision = ((byte)(0));
            this.ltgMaxUsage.Scale = ((byte)(0));
            this.ltgMaxUsage.Size = new System.Drawing.Size(216, 36);
            this.ltgMaxUsage.TabIndex = 700;
            this.ltgMaxUsage.Tag = "ltgMaxAvgUsage";
            this.ltgMaxUsage.TextBoxCausesValidation = true;
            this.ltgMaxUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxUsage.TextBoxEnabled = true;
            this.ltgMaxUsage.TextBoxMaxLength = 32767;
            this.ltgMaxUsage.TextBoxMultiline = false;
            this.ltgMaxUsage.TextBoxPasswordChar = '\0';
            this.ltgMaxUsage.TextBoxReadOnly = false;
            this.ltgMaxUsage.TextBoxTabIndex = 2;
            this.ltgMaxUsage.TextBoxText = "0.0";
            this.ltgMaxUsage.TextBoxWidth = 216;
            this.ltgMaxUsage.ValueToCompare = null;
            // 
            // ltgMinUsage
            // 
            this.ltgMinUsage.AllowNegative = false;
            this.ltgMinUsage.compareValidation = false;
            this.ltgMinUsage.ControlToCompare = null;
            this.ltgMinUsage.IsMandatory = true;
            this.ltgMinUsage.IsRequired = false;
            this.ltgMinUsage.LabelTabIndex = 0;
            this.ltgMinUsage.LabelText = "NordabexLabel";
            this.ltgMinUsage.Location = new System.Drawing.Point(235, 20);
            this.ltgMinUsage.MaximumValue = new decimal(new int[] {-1530494977,232830,0,327680});
            this.ltgMinUsage.MinimumValue = new decimal(new int[] {0,0,0,65536});
            this.ltgMinUsage.Name = "ltgMinUsage";
            this.ltgMinUsage.Precision = ((byte)(0));
            this.ltgMinUsage.Scale = ((byte)(0));
            this.ltgMinUsage.Size = new System.Drawing.Size(215, 36);
            this.ltgMinUsage.TabIndex = 690;
            this.ltgMinUsage.Tag = "ltgMinUsage";
            this.ltgMinUsage.TextBoxCausesValidation = true;
            this.ltgMinUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinUsage.TextBoxEnabled = true;
            this.ltgMinUsage.TextBoxMaxLength = 32767;
            this.ltgMinUsage.TextBoxMultiline = false;
            this.ltgMinUsage.TextBoxPasswordChar = '\0';
            this.ltgMinUsage.TextBoxReadOnly = false;
            this.ltgMinUsage.TextBoxTabIndex = 2;
            this.ltgMinUsage.TextBoxText = "0.0";
            this.ltgMinUsage.TextBoxWidth = 215;
            this.ltgMinUsage.ValueToCompare = null;
            // 
            // ltgMinBills
            // 
            this.ltgMinBills.AllowLeadingZero = false;
            this.ltgMinBills.AllowNegative = false;
            this.ltgMinBills.compareValidation = false;
            this.ltgMinBills.ControlToCompare = null;
            this.ltgMinBills.IsMandatory = true;
            this.ltgMinBills.IsRequired = false;
            this.ltgMinBills.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgMinBills.LabelTabIndex = 0;
            this.ltgMinBills.LabelText = "NordabexLabel";
            this.ltgMinBills.LabelWidth = 53;
            this.ltgMinBills.Location = new System.Drawing.Point(10, 20);
            this.ltgMinBills.MaximumValue = ((long)(9223372036854775807));
            this.ltgMinBills.MinimumValue = ((long)(0));
            this.ltgMinBills.Name = "ltgMinBills";
            this.ltgMinBills.Size = new System.Drawing.Size(215, 36);
            this.ltgMinBills.TabIndex = 680;
            this.ltgMinBills.Tag = "ltgMinBills";
            this.ltgMinBills.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgMinBills.TextBoxCausesValidation = true;
            this.ltgMinBills.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinBills.TextBoxEnabled = true;
            this.ltgMinBills.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgMinBills.TextBoxHeight = 20;
            this.ltgMinBills.TextBoxMaxLength = 32767;
            this.ltgMinBills.TextBoxMultiline = false;
            this.ltgMinBills.TextBoxPasswordChar = '\0';
            this.ltgMinBills.TextBoxReadOnly = false;
            this.ltgMinBills.TextBoxTabIndex = 2;
            this.ltgMinBills.TextBoxText = "0";
            this.ltgMinBills.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMinBills.TextBoxWidth = 215;
            this.ltgMinBills.ValueToCompare = null;
            this.ltgMinBills.ViewEnabled = false;
            // 
            // lcgFirstUsageOptionID
            // 
            this.lcgFirstUsageOptionID.AutoSize = true;
            this.lcgFirstUsageOptionID.ComboBoxCausesValidation = true;
            this.lcgFirstUsageOptionID.ComboBoxDataSource = null;
            this.lcgFirstUsageOptionID.ComboBoxDisplayMember = "";
            this.lcgFirstUsageOptionID.ComboBoxEnabled = true;
            this.lcgFirstUsageOptionID.ComboBoxItemHeight = 13;
            this.lcgFirstUsageOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFirstUsageOptionID.ComboBoxMaxLength = 0;
            this.lcgFirstUsageOptionID.ComboBoxSelectedIndex = -1;
            this.lcgFirstUsageOptionID.ComboBoxSelectedItem = null;
            this.lcgFirstUsageOptionID.ComboBoxSelectedText = "";
            this.lcgFirstUsageOptionID.ComboBoxSelectedValue = null;
            this.lcgFirstUsageOptionID.ComboBoxSorted = false;
            this.lcgFirstUsageOptionID.ComboBoxTabIndex = 1;
            this.lcgFirstUsageOptionID.ComboBoxText = "";
            this.lcgFirstUsageOptionID.ComboBoxValueMember = "";
            this.lcgFirstUsageOptionID.ComboBoxWidth = 215;
            this.lcgFirstUsageOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFirstUsageOptionID.IsMandatory = true;
            this.lcgFirstUsageOptionID.IsRequired = false;
            this.lcgFirstUsageOptionID.LabelTabIndex = 0;
            this.lcgFirstUsageOptionID.LabelText = "On the first bill, charge for:";
            this.lcgFirstUsageOptionID.LabelWidth = 130;
            this.lcgFirstUsageOptionID.Location = new System.Drawing.Point(10, 113);
            this.lcgFirstUsageOptionID.Name = "lcgFirstUsageOptionID";
            this.lcgFirstUsageOptionID.Size = new System.Drawing.Size(218, 40);
            this.lcgFirstUsageOptionID.TabIndex = 740;
            this.lcgFirstUsageOptionID.Tag = "lcgFirstUsageOptionID";
            this.lcgFirstUsageOptionID.ViewEnabled = false;
            // 
            // lcgRegularUsageOptionID
            // 
            this.lcgRegularUsageOptionID.AutoSize = true;
            this.lcgRegularUsageOptionID.ComboBoxCausesValidation = true;
            this.lcgRegularUsageOptionID.ComboBoxDataSource = null;
            this.lcgRegularUsageOptionID.ComboBoxDisplayMember = "";
            this.lcgRegularUsageOptionID.ComboBoxEnabled = true;
            this.lcgRegularUsageOptionID.ComboBoxItemHeight = 13;
            this.lcgRegularUsageOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRegularUsageOptionID.ComboBoxMaxLength = 0;
            this.lcgRegularUsageOptionID.ComboBoxSelectedIndex = -1;
            this.lcgRegularUsageOptionID.ComboBoxSelectedItem = null;
            this.lcgRegularUsageOptionID.ComboBoxSelectedText = "";
            this.lcgRegularUsageOptionID.ComboBoxSelectedValue = null;
            this.lcgRegularUsageOptionID.ComboBoxSorted = false;
            this.lcgRegularUsageOptionID.ComboBoxTabIndex = 1;
            this.lcgRegularUsageOptionID.ComboBoxText = "";
            this.lcgRegularUsageOptionID.ComboBoxValueMember = "";
            this.lcgRegularUsageOptionID.ComboBoxWidth = 215;
            this.lcgRegularUsageOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRegularUsageOptionID.IsMandatory = true;
            this.lcgRegularUsageOptionID.IsRequired = false;
            this.lcgRegularUsageOptionID.LabelTabIndex = 0;
            this.lcgRegularUsageOptionID.LabelText = "On regular bills, charge for:";
            this.lcgRegularUsageOptionID.LabelWidth = 133;
            this.lcgRegularUsageOptionID.Location = new System.Drawing.Point(235, 113);
            this.lcgRegularUsageOptionID.Name = "lcgRegularUsageOptionID";
            this.lcgRegularUsageOptionID.Size = new System.Drawing.Size(218, 40);
            this.lcgRegularUsageOptionID.TabIndex = 750;
            this.lcgRegularUsageOptionID.Tag = "lcgRegularUsageOptionID";
            this.lcgRegularUsageOptionID.ViewEnabled = false;
            // 
            // lcgFinalUsageOptionID
            // 
            this.lcgFinalUsageOptionID.AutoSize = true;
            this.lcgFinalUsageOptionID.ComboBoxCausesValidation = true;
            this.lcgFinalUsageOptionID.ComboBoxDataSource = null;
            this.lcgFinalUsageOptionID.ComboBoxDisplayMember = "";
            this.lcgFinalUsageOptionID.ComboBoxEnabled = true;
            this.lcgFinalUsageOptionID.ComboBoxItemHeight = 13;
            this.lcgFinalUsageOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFinalUsageOptionID.ComboBoxMaxLength = 0;
            this.lcgFinalUsageOptionID.ComboBoxSelectedIndex = -1;
            this.lcgFinalUsageOptionID.ComboBoxSelectedItem = null;
            this.lcgFinalUsageOptionID.ComboBoxSelectedText = "";
            this.lcgFinalUsageOptionID.ComboBoxSelectedValue = null;
            this.lcgFinalUsageOptionID.ComboBoxSorted = false;
            this.lcgFinalUsageOptionID.ComboBoxTabIndex = 1;
            this.lcgFinalUsageOptionID.ComboBoxText = "";
            this.lcgFinalUsageOptionID.ComboBoxValueMember = "";
            this.lcgFinalUsageOptionID.ComboBoxWidth = 216;
            this.lcgFinalUsageOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFinalUsageOptionID.IsMandatory = true;
            this.lcgFinalUsageOptionID.IsRequired = false;
            this.lcgFinalUsageOptionID.LabelTabIndex = 0;
            this.lcgFinalUsageOptionID.LabelText = "On the final bill, charge for:";
            this.lcgFinalUsageOptionID.LabelWidth = 133;
            this.lcgFinalUsageOptionID.Location = new System.Drawing.Point(460, 113);
            this.lcgFinalUsageOptionID.Name = "lcgFinalUsageOptionID";
            this.lcgFinalUsageOptionID.Size = new System.Drawing.Size(219, 40);
            this.lcgFinalUsageOptionID.TabIndex = 760;
            this.lcgFinalUsageOptionID.Tag = "lcgFinalUsageOptionID";
            this.lcgFinalUsageOptionID.ViewEnabled = false;
            // 
            // ltgAvgPercentNone
            // 
            this.ltgAvgPercentNone.CurrencyDecimalDigits = 2;
            this.ltgAvgPercentNone.IsMandatory = false;
            this.ltgAvgPercentNone.IsRequired = false;
            this.ltgAvgPercentNone.LabelTabIndex = 0;
            this.ltgAvgPercentNone.LabelText = "Percentage:";
            this.ltgAvgPercentNone.LabelWidth = 65;
            this.ltgAvgPercentNone.Location = new System.Drawing.Point(460, 66);
            this.ltgAvgPercentNone.Name = "ltgAvgPercentNone";
            this.ltgAvgPercentNone.Precision = ((byte)(8));
            this.ltgAvgPercentNone.Scale = ((byte)(5));
            this.ltgAvgPercentNone.Size = new System.Drawing.Size(219, 37);
            this.ltgAvgPercentNone.TabIndex = 730;
            this.ltgAvgPercentNone.Tag = "ltgVarCost";
            this.ltgAvgPercentNone.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAvgPercentNone.TextBoxCausesValidation = true;
            this.ltgAvgPercentNone.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAvgPercentNone.TextBoxEnabled = true;
            this.ltgAvgPercentNone.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAvgPercentNone.TextBoxHeight = 20;
            this.ltgAvgPercentNone.TextBoxMaxLength = 9;
            this.ltgAvgPercentNone.TextBoxMultiline = false;
            this.ltgAvgPercentNone.TextBoxPasswordChar = '\0';
            this.ltgAvgPercentNone.TextBoxReadOnly = false;
            this.ltgAvgPercentNone.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAvgPercentNone.TextBoxTabIndex = 1;
            this.ltgAvgPercentNone.TextBoxText = "100";
            this.ltgAvgPercentNone.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAvgPercentNone.TextBoxWidth = 216;
            this.ltgAvgPercentNone.ValueType = NORDABEX.UMS.FWK.UI.DataType.float_;
            this.ltgAvgPercentNone.ViewEnabled = false;
            // 
            // ltgAvgCostNone
            // 
            this.ltgAvgCostNone.CurrencyDecimalDigits = 2;
            this.ltgAvgCostNone.IsMandatory = false;
            this.ltgAvgCostNone.IsRequired = false;
            this.ltgAvgCostNone.LabelTabIndex = 0;
            this.ltgAvgCostNone.LabelText = "Fixed amount:";
            this.ltgAvgCostNone.LabelWidth = 73;
            this.ltgAvgCostNone.Location = new System.Drawing.Point(235, 66);
            this.ltgAvgCostNone.Name = "ltgAvgCostNone";
            this.ltgAvgCostNone.Precision = ((byte)(15));
            this.ltgAvgCostNone.Scale = ((byte)(5));
            this.ltgAvgCostNone.Size = new System.Drawing.Size(218, 37);
            this.ltgAvgCostNone.TabIndex = 720;
            this.ltgAvgCostNone.Tag = "ltgFixedConsumption";
            this.ltgAvgCostNone.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgAvgCostNone.TextBoxCausesValidation = true;
            this.ltgAvgCostNone.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAvgCostNone.TextBoxEnabled = true;
            this.ltgAvgCostNone.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgAvgCostNone.TextBoxHeight = 20;
            this.ltgAvgCostNone.TextBoxMaxLength = 16;
            this.ltgAvgCostNone.TextBoxMultiline = false;
            this.ltgAvgCostNone.TextBoxPasswordChar = '\0';
            this.ltgAvgCostNone.TextBoxReadOnly = false;
            this.ltgAvgCostNone.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgAvgCostNone.TextBoxTabIndex = 1;
            this.ltgAvgCostNone.TextBoxText = "0";
            this.ltgAvgCostNone.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAvgCostNone.TextBoxWidth = 215;
            this.ltgAvgCostNone.ValueType = NORDABEX.UMS.FWK.UI.DataType.float_;
            this.ltgAvgCostNone.ViewEnabled = false;
            // 
            // lcgNoUsageOptionID
            // 
            this.lcgNoUsageOptionID.ComboBoxCausesValidation = true;
            this.lcgNoUsageOptionID.ComboBoxDataSource = null;
            this.lcgNoUsageOptionID.ComboBoxDisplayMember = "";
            this.lcgNoUsageOptionID.ComboBoxEnabled = true;
            this.lcgNoUsageOptionID.ComboBoxItemHeight = 13;
            this.lcgNoUsageOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgNoUsageOptionID.ComboBoxMaxLength = 0;
            this.lcgNoUsageOptionID.ComboBoxSelectedIndex = -1;
            this.lcgNoUsageOptionID.ComboBoxSelectedItem = null;
            this.lcgNoUsageOptionID.ComboBoxSelectedText = "";
            this.lcgNoUsageOptionID.ComboBoxSelectedValue = null;
            this.lcgNoUsageOptionID.ComboBoxSorted = false;
            this.lcgNoUsageOptionID.ComboBoxTabIndex = 1;
            this.lcgNoUsageOptionID.ComboBoxText = "";
            this.lcgNoUsageOptionID.ComboBoxValueMember = "";
            this.lcgNoUsageOptionID.ComboBoxWidth = 215;
            this.lcgNoUsageOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgNoUsageOptionID.IsMandatory = false;
            this.lcgNoUsageOptionID.IsRequired = false;
            this.lcgNoUsageOptionID.LabelTabIndex = 0;
            this.lcgNoUsageOptionID.LabelText = "No prior readings charge:";
            this.lcgNoUsageOptionID.LabelWidth = 126;
            this.lcgNoUsageOptionID.Location = new System.Drawing.Point(10, 66);
            this.lcgNoUsageOptionID.Name = "lcgNoUsageOptionID";
            this.lcgNoUsageOptionID.Size = new System.Drawing.Size(215, 37);
            this.lcgNoUsageOptionID.TabIndex = 710;
            this.lcgNoUsageOptionID.Tag = "lcgNoUsageOptionID";
            this.lcgNoUsageOptionID.ViewEnabled = false;
            this.lcgNoUsageOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgNoUsageOptionID_CmbBoxSelectedIndexChanged);
            // 
            // grpAvgConsumptionMethod
            // 
            this.grpAvgConsumptionMethod.BackgroundImageLayout = ImageLayout.None;
            this.grpAvgConsumptionMethod.Controls.Add(this.lcgAvgCCMID);
            this.grpAvgConsumptionMethod.Location = new System.Drawing.Point(10, 240);
            this.grpAvgConsumptionMethod.Name = "grpAvgConsumptionMethod";
            this.grpAvgConsumptionMethod.Size = new System.Drawing.Size(686, 51);
            this.grpAvgConsumptionMethod.TabIndex = 650;
            this.grpAvgConsumptionMethod.TabStop = false;
            this.grpAvgConsumptionMethod.Tag = "grpAvgComparison";
            this.grpAvgConsumptionMethod.Text = "Average comparison method";
            // 
            // lcgAvgCCMID
            // 
            this.lcgAvgCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAvgCCMID.Location = new System.Drawing.Point(10, 20);
            this.lcgAvgCCMID.Name = "lcgAvgCCMID";
            this.lcgAvgCCMID.Size = new System.Drawing.Size(328, 21);
            this.lcgAvgCCMID.TabIndex = 660;
            this.lcgAvgCCMID.Tag = "lcgAvgCCMID";
            this.lcgAvgCCMID.ViewEnabled = false;
            // 
            // grpRounding
            // 
            this.grpRounding.BackgroundImageLayout = ImageLayout.None;
            this.grpRounding.Controls.Add(this.lcgRoundIncrementID);
            this.grpRounding.Controls.Add(this.lcgRoundDirectionID);
            this.grpRounding.Location = new System.Drawing.Point(10, 163);
            this.grpRounding.Name = "grpRounding";
            this.grpRounding.Size = new System.Drawing.Size(686, 67);
            this.grpRounding.TabIndex = 620;
            this.grpRounding.TabStop = false;
            this.grpRounding.Tag = "grpRounding";
            this.grpRounding.Text = "Rounding";
            // 
            // lcgRoundIncrementID
            // 
            this.lcgRoundIncrementID.ComboBoxCausesValidation = true;
            this.lcgRoundIncrementID.ComboBoxDataSource = null;
            this.lcgRoundIncrementID.ComboBoxDisplayMember = "";
            this.lcgRoundIncrementID.ComboBoxEnabled = true;
            this.lcgRoundIncrementID.ComboBoxItemHeight = 13;
            this.lcgRoundIncrementID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundIncrementID.ComboBoxMaxLength = 0;
            this.lcgRoundIncrementID.ComboBoxSelectedIndex = -1;
            this.lcgRoundIncrementID.ComboBoxSelectedItem = null;
            this.lcgRoundIncrementID.ComboBoxSelectedText = "";
            this.lcgRoundIncrementID.ComboBoxSelectedValue = null;
            this.lcgRoundIncrementID.ComboBoxSorted = false;
            this.lcgRoundIncrementID.ComboBoxTabIndex = 1;
            this.lcgRoundIncrementID.ComboBoxText = "";
            this.lcgRoundIncrementID.ComboBoxValueMember = "";
            this.lcgRoundIncrementID.ComboBoxWidth = 328;
            this.lcgRoundIncrementID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundIncrementID.IsMandatory = false;
            this.lcgRoundIncrementID.IsRequired = false;
            this.lcgRoundIncrementID.LabelTabIndex = 0;
            this.lcgRoundIncrementID.LabelText = "Round increment:";
            this.lcgRoundIncrementID.LabelWidth = 91;
            this.lcgRoundIncrementID.Location = new System.Drawing.Point(348, 20);
            this.lcgRoundIncrementID.Name = "lcgRoundIncrementID";
            this.lcgRoundIncrementID.Size = new System.Drawing.Size(328, 37);
            this.lcgRoundIncrementID.TabIndex = 640;
            this.lcgRoundIncrementID.Tag = "lcgRoundIncrement";
            this.lcgRoundIncrementID.ViewEnabled = false;
            // 
            // lcgRoundDirectionID
            // 
            this.lcgRoundDirectionID.ComboBoxCausesValidation = true;
            this.lcgRoundDirectionID.ComboBoxDataSource = null;
            this.lcgRoundDirectionID.ComboBoxDisplayMember = "";
            this.lcgRoundDirectionID.ComboBoxEnabled = true;
            this.lcgRoundDirectionID.ComboBoxItemHeight = 13;
            this.lcgRoundDirectionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundDirectionID.ComboBoxMaxLength = 0;
            this.lcgRoundDirectionID.ComboBoxSelectedIndex = -1;
            this.lcgRoundDirectionID.ComboBoxSelectedItem = null;
            this.lcgRoundDirectionID.ComboBoxSelectedText = "";
            this.lcgRoundDirectionID.ComboBoxSelectedValue = null;
            this.lcgRoundDirectionID.ComboBoxSorted = false;
            this.lcgRoundDirectionID.ComboBoxTabIndex = 1;
            this.lcgRoundDirectionID.ComboBoxText = "";
            this.lcgRoundDirectionID.ComboBoxValueMember = "";
            this.lcgRoundDirectionID.ComboBoxWidth = 328;
            this.lcgRoundDirectionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundDirectionID.IsMandatory = true;
            this.lcgRoundDirectionID.IsRequired = false;
            this.lcgRoundDirectionID.LabelTabIndex = 0;
            this.lcgRoundDirectionID.LabelText = "Round direction:";
            this.lcgRoundDirectionID.LabelWidth = 85;
            this.lcgRoundDirectionID.Location = new System.Drawing.Point(10, 20);
            this.lcgRoundDirectionID.Name = "lcgRoundDirectionID";
            this.lcgRoundDirectionID.Size = new System.Drawing.Size(328, 37);
            this.lcgRoundDirectionID.TabIndex = 630;
            this.lcgRoundDirectionID.Tag = "lcgRoundDirection";
            this.lcgRoundDirectionID.ViewEnabled = false;
            // 
            // grpAvgConsumptionSetup
            // 
            this.grpAvgConsumptionSetup.BackgroundImageLayout = ImageLayout.None;
            this.grpAvgConsumptionSetup.Controls.Add(this.pnlAverageFlags);
            this.grpAvgConsumptionSetup.Controls.Add(this.ltgCustomAveragingRoutine);
            this.grpAvgConsumptionSetup.Controls.Add(this.ltgTopN);
            this.grpAvgConsumptionSetup.Controls.Add(this.lcgAverageAggregationOptionID);
            this.grpAvgConsumptionSetup.Controls.Add(this.pnlDateRange);
            this.grpAvgConsumptionSetup.Controls.Add(this.ltgPriorMonths);
            this.grpAvgConsumptionSetup.Controls.Add(this.lcgAvgRangeMethodID);
            this.grpAvgConsumptionSetup.Location = new System.Drawing.Point(10, 10);
            this.grpAvgConsumptionSetup.Name = "grpAvgConsumptionSetup";
            this.grpAvgConsumptionSetup.Size = new System.Drawing.Size(686, 143);
            this.grpAvgConsumptionSetup.TabIndex = 520;
            this.grpAvgConsumptionSetup.TabStop = false;
            this.grpAvgConsumptionSetup.Tag = "grpAvgConsumptionSetup";
            this.grpAvgConsumptionSetup.Text = "Average consumption setup";
            // 
            // pnlAverageFlags
            // 
            this.pnlAverageFlags.Controls.Add(this.chkIsDailyAverage);
            this.pnlAverageFlags.Controls.Add(this.chkIgnoreZeroUsage);
            this.pnlAverageFlags.Controls.Add(this.chkIncludeCurrentUsage);
            this.pnlAverageFlags.Controls.Add(this.chkUsePrimaryServiceUsage);
            this.pnlAverageFlags.Location = new System.Drawing.Point(10, 114);
            this.pnlAverageFlags.Name = "pnlAverageFlags";
            this.pnlAverageFlags.Size = new System.Drawing.Size(666, 23);
            this.pnlAverageFlags.TabIndex = 610;
            // 
            // chkIsDailyAverage
            // 
            this.chkIsDailyAverage.AutoSize = true;
            this.chkIsDailyAverage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDailyAverage.Location = new System.Drawing.Point(286, 0);
            this.chkIsDailyAverage.Name = "chkIsDailyAverage";
            this.chkIsDailyAverage.Size = new System.Drawing.Size(98, 18);
            this.chkIsDailyAverage.TabIndex = 30;
            this.chkIsDailyAverage.Tag = "chkIsDailyAverage";
            this.chkIsDailyAverage.Text = "Daily Average";
            this.chkIsDailyAverage.UseVisualStyleBackColor = false;
            // 
            // chkIgnoreZeroUsage
            // 
            this.chkIgnoreZeroUsage.AutoSize = true;
            this.chkIgnoreZeroUsage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIgnoreZeroUsage.Location = new System.Drawing.Point(153, 0);
            this.chkIgnoreZeroUsage.Name = "chkIgnoreZeroUsage";
            this.chkIgnoreZeroUsage.Size = new System.Drawing.Size(121, 18);
            this.chkIgnoreZeroUsage.TabIndex = 20;
            this.chkIgnoreZeroUsage.Tag = "chkIgnoreZeroUsage";
            this.chkIgnoreZeroUsage.Text = "Ignore Zero Usage";
            this.chkIgnoreZeroUsage.UseVisualStyleBackColor = false;
            // 
            // chkIncludeCurrentUsage
            // 
            this.chkIncludeCurrentUsage.AutoSize = true;
            this.chkIncludeCurrentUsage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIncludeCurrentUsage.Location = new System.Drawing.Point(0, 0);
            this.chkIncludeCurrentUsage.Name = "chkIncludeCurrentUsage";
            this.chkIncludeCurrentUsage.Size = new System.Drawing.Size(138, 18);
            this.chkIncludeCurrentUsage.TabIndex = 10;
            this.chkIncludeCurrentUsage.Tag = "chkIncludeCurrentUsage";
            this.chkIncludeCurrentUsage.Text = "Include Current Usage";
            this.chkIncludeCurrentUsage.UseVisualStyleBackColor = false;
            // 
            // chkUsePrimaryServiceUsage
            // 
            this.chkUsePrimaryServiceUsage.AutoSize = true;
            this.chkUsePrimaryServiceUsage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkUsePrimaryServiceUsage.Location = new System.Drawing.Point(396, 0);
            this.chkUsePrimaryServiceUsage.Name = "chkUsePrimaryServiceUsage";
            this.chkUsePrimaryServiceUsage.Size = new System.Drawing.Size(121, 18);
            this.chkUsePrimaryServiceUsage.TabIndex = 40;
            this.chkUsePrimaryServiceUsage.Tag = "chkUsePrimaryServiceUsage";
            this.chkUsePrimaryServiceUsage.Text = "Use Primary Service Usage";
            this.chkUsePrimaryServiceUsage.UseVisualStyleBackColor = false;
            // 
            // ltgCustomAveragingRoutine
            // 
            this.ltgCustomAveragingRoutine.IsMandatory = true;
            this.ltgCustomAveragingRoutine.Location = new System.Drawing.Point(250, 67);
            this.ltgCustomAveragingRoutine.Name = "ltgCustomAveragingRoutine";
            this.ltgCustomAveragingRoutine.Size = new System.Drawing.Size(426, 36);
            this.ltgCustomAveragingRoutine.TabIndex = 600;
            this.ltgCustomAveragingRoutine.Tag = "ltgCustomAveragingRoutine";
            this.ltgCustomAveragingRoutine.TextBoxMaxLength = 1000;
            // 
            // ltgTopN
            // 
            this.ltgTopN.AllowLeadingZero = false;
            this.ltgTopN.AllowNegative = false;
            this.ltgTopN.compareValidation = false;
            this.ltgTopN.ControlToCompare = null;
            this.ltgTopN.IsMandatory = true;
            this.ltgTopN.IsRequired = false;
            this.ltgTopN.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Right;
            this.ltgTopN.LabelTabIndex = 0;
            this.ltgTopN.LabelText = "NordabexLabel";
            this.ltgTopN.LabelWidth = 53;
            this.ltgTopN.Location = new System.Drawing.Point(250, 67);
            this.ltgTopN.MaximumValue = ((long)(1000));
            this.ltgTopN.MinimumValue = ((long)(0));
            this.ltgTopN.Name = "ltgTopN";
            this.ltgTopN.Size = new System.Drawing.Size(67, 36);
            this.ltgTopN.TabIndex = 590;
            this.ltgTopN.Tag = "ltgTopN";
            this.ltgTopN.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgTopN.TextBoxCausesValidation = true;
            this.ltgTopN.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgTopN.TextBoxEnabled = true;
            this.ltgTopN.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgTopN.TextBoxHeight = 20;
            this.ltgTopN.TextBoxMaxLength = 32767;
            this.ltgTopN.TextBoxMultiline = false;
            this.ltgTopN.TextBoxPasswordChar = '\0';
            this.ltgTopN.TextBoxReadOnly = false;
            this.ltgTopN.TextBoxTabIndex = 2;
            this.ltgTopN.TextBoxText = "";
            this.ltgTopN.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgTopN.TextBoxWidth = 67;
            this.ltgTopN.ValueToCompare = null;
            this.ltgTopN.ViewEnabled = false;
            // 
            // lcgAverageAggregationOptionID
            // 
            this.lcgAverageAggregationOptionID.AddBlankRow = false;
            this.lcgAverageAggregationOptionID.ComboBoxCausesValidation = true;
            this.lcgAverageAggregationOptionID.ComboBoxDataSource = null;
            this.lcgAverageAggregationOptionID.ComboBoxDescriptionMember = "";
            this.lcgAverageAggregationOptionID.ComboBoxDisplayMember = "";
            this.lcgAverageAggregationOptionID.ComboBoxEnabled = true;
            this.lcgAverageAggregationOptionID.ComboBoxItemHeight = 13;
            this.lcgAverageAggregationOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgAverageAggregationOptionID.ComboBoxMaxLength = 0;
            this.lcgAverageAggregationOptionID.ComboBoxSelectedIndex = -1;
            this.lcgAverageAggregationOptionID.ComboBoxSelectedItem = null;
            this.lcgAverageAggregationOptionID.ComboBoxSelectedText = "";
            this.lcgAverageAggregationOptionID.ComboBoxSelectedValue = null;
            this.lcgAverageAggregationOptionID.ComboBoxShowDescription = false;
            this.lcgAverageAggregationOptionID.ComboBoxSorted = false;
            this.lcgAverageAggregationOptionID.ComboBoxTabIndex = 2;
            this.lcgAverageAggregationOptionID.ComboBoxText = "";
            this.lcgAverageAggregationOptionID.ComboBoxValueMember = "";
            this.lcgAverageAggregationOptionID.ComboBoxWidth = 230;
            this.lcgAverageAggregationOptionID.IsMandatory = true;
            this.lcgAverageAggregationOptionID.IsRequired = false;
            this.lcgAverageAggregationOptionID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgAverageAggregationOptionID.LabelTabIndex = 0;
            this.lcgAverageAggregationOptionID.LabelText = "Aggregation option:";
            this.lcgAverageAggregationOptionID.LabelWidth = 99;
            this.lcgAverageAggregationOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgAverageAggregationOptionID.Name = "lcgAverageAggregationOptionID";
            this.lcgAverageAggregationOptionID.SelectedValue = null;
            this.lcgAverageAggregationOptionID.SelectedValueChanged += new System.EventHandler(this.AggregationOptionChanged);
            this.lcgAverageAggregationOptionID.Size = new System.Drawing.Size(230, 37);
            this.lcgAverageAggregationOptionID.TabIndex = 580;
            this.lcgAverageAggregationOptionID.Tag = "lcgAverageAggregationOptionID";
            this.lcgAverageAggregationOptionID.ViewEnabled = false;
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.Controls.Add(this.ldpDateRangeMin);
            this.pnlDateRange.Controls.Add(this.lblThrough);
            this.pnlDateRange.Controls.Add(this.ldpDateRangeMax);
            this.pnlDateRange.Location = new System.Drawing.Point(150, 37);
            this.pnlDateRange.Name = "pnlDateRange";
            this.pnlDateRange.Size = new System.Drawing.Size(242, 20);
            this.pnlDateRange.TabIndex = 535;
            // 
            // ldpDateRangeMin
            // 
            this.ldpDateRangeMin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeMin.IsStateChangeRegisterRequired = true;
            this.ldpDateRangeMin.Location = new System.Drawing.Point(0, 0);
            this.ldpDateRangeMin.Name = "ldpDateRangeMin";
            this.ldpDateRangeMin.Size = new System.Drawing.Size(90, 20);
            this.ldpDateRangeMin.TabIndex = 540;
            this.ldpDateRangeMin.Tag = "ldpDateRangeMin";
            // 
            // lblThrough
            // 
            this.lblThrough.IsLabelFromResource = true;
            this.lblThrough.Location = new System.Drawing.Point(100, 2);
            this.lblThrough.Name = "lblThrough";
            this.lblThrough.Size = new System.Drawing.Size(43, 13);
            this.lblThrough.TabIndex = 550;
            this.lblThrough.Tag = "lblThrough";
            this.lblThrough.Text = "through";
            // 
            // ldpDateRangeMax
            // 
            this.ldpDateRangeMax.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeMax.IsStateChangeRegisterRequired = true;
            this.ldpDateRangeMax.Location = new System.Drawing.Point(152, 0);
            this.ldpDateRangeMax.Name = "ldpDateRangeMax";
            this.ldpDateRangeMax.Size = new System.Drawing.Size(90, 20);
            this.ldpDateRangeMax.TabIndex = 560;
            this.ldpDateRangeMax.Tag = "ldpDateRangeMax";
            // 
            // ltgPriorMonths
            // 
            this.ltgPriorMonths.CurrencyDecimalDigits = 2;
            this.ltgPriorMonths.IsMandatory = false;
            this.ltgPriorMonths.IsRequired = false;
            this.ltgPriorMonths.LabelTabIndex = 0;
            this.ltgPriorMonths.LabelText = "Prior months:";
            this.ltgPriorMonths.LabelWidth = 68;
            this.ltgPriorMonths.Location = new System.Drawing.Point(150, 21);
            this.ltgPriorMonths.Name = "ltgPriorMonths";
            this.ltgPriorMonths.Precision = ((byte)(15));
            this.ltgPriorMonths.Scale = ((byte)(5));
            this.ltgPriorMonths.Size = new System.Drawing.Size(100, 36);
            this.ltgPriorMonths.TabIndex = 570;
            this.ltgPriorMonths.Tag = "ltgPriorMonths";
            this.ltgPriorMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgPriorMonths.TextBoxCausesValidation = true;
            this.ltgPriorMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgPriorMonths.TextBoxEnabled = true;
            this.ltgPriorMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgPriorMonths.TextBoxHeight = 20;
            this.ltgPriorMonths.TextBoxMaxLength = 3;
            this.ltgPriorMonths.TextBoxMultiline = false;
            this.ltgPriorMonths.TextBoxPasswordChar = '\0';
            this.ltgPriorMonths.TextBoxReadOnly = false;
            this.ltgPriorMonths.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgPriorMonths.TextBoxTabIndex = 1;
            this.ltgPriorMonths.TextBoxText = "12";
            this.ltgPriorMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgPriorMonths.TextBoxWidth = 100;
            this.ltgPriorMonths.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgPriorMonths.ViewEnabled = false;
            // 
            // lcgAvgRangeMethodID
            // 
            this.lcgAvgRangeMethodID.ComboBoxCausesValidation = true;
            this.lcgAvgRangeMethodID.ComboBoxDataSource = null;
            this.lcgAvgRangeMethodID.ComboBoxDisplayMember = "";
            this.lcgAvgRangeMethodID.ComboBoxEnabled = true;
            this.lcgAvgRangeMethodID.ComboBoxItemHeight = 13;
            this.lcgAvgRangeMethodID.ComboBoxMaxDropDownItems = 8;
            this.lcgAvgRangeMethodID.ComboBoxMaxLength = 0;
            this.lcgAvgRangeMethodID.ComboBoxSelectedIndex = -1;
            this.lcgAvgRangeMethodID.ComboBoxSelectedItem = null;
            this.lcgAvgRangeMethodID.ComboBoxSelectedText = "";
            this.lcgAvgRangeMethodID.ComboBoxSelectedValue = null;
            this.lcgAvgRangeMethodID.ComboBoxSorted = false;
            this.lcgAvgRangeMethodID.ComboBoxTabIndex = 1;
            this.lcgAvgRangeMethodID.ComboBoxText = "";
            this.lcgAvgRangeMethodID.ComboBoxValueMember = "";
            this.lcgAvgRangeMethodID.ComboBoxWidth = 130;
            this.lcgAvgRangeMethodID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAvgRangeMethodID.IsMandatory = false;
            this.lcgAvgRangeMethodID.IsRequired = false;
            this.lcgAvgRangeMethodID.LabelTabIndex = 0;
            this.lcgAvgRangeMethodID.LabelText = "Type:";
            this.lcgAvgRangeMethodID.LabelWidth = 34;
            this.lcgAvgRangeMethodID.Location = new System.Drawing.Point(10, 20);
            this.lcgAvgRangeMethodID.Name = "lcgAvgRangeMethodID";
            this.lcgAvgRangeMethodID.Size = new System.Drawing.Size(130, 37);
            this.lcgAvgRangeMethodID.TabIndex = 530;
            this.lcgAvgRangeMethodID.Tag = "lcgType";
            this.lcgAvgRangeMethodID.ViewEnabled = false;
            this.lcgAvgRangeMethodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged);
            // 
            // tpgConsumptionDetails
            // 
            this.tpgConsumptionDetails.BackgroundImageLayout = ImageLayout.None;
            this.tpgConsumptionDetails.Controls.Add(this.grpConsumptionChargeCalc);
            this.tpgConsumptionDetails.Controls.Add(this.grpConsumptionSetup);
            this.tpgConsumptionDetails.Location = new System.Drawing.Point(4, 22);
            this.tpgConsumptionDetails.Name = "tpgConsumptionDetails";
            this.tpgConsumptionDetails.Size = new System.Drawing.Size(706, 521);
            this.tpgConsumptionDetails.TabIndex = 9;
            this.tpgConsumptionDetails.Text = "Consumption Details";
            // 
            // grpConsumptionChargeCalc
            // 
            this.grpConsumptionChargeCalc.BackgroundImageLayout = ImageLayout.None;
            this.grpConsumptionChargeCalc.Controls.Add(this.btnRateUsageChange);
            this.grpConsumptionChargeCalc.Controls.Add(this.objAdvancedTierOptions);
            this.grpConsumptionChargeCalc.Controls.Add(this.tbgAddEditDelete);
            this.grpConsumptionChargeCalc.Controls.Add(this.btnMoveDown);
            this.grpConsumptionChargeCalc.Controls.Add(this.btnMoveUp);
            this.grpConsumptionChargeCalc.Controls.Add(this.grdChargeCalculation);
            this.grpConsumptionChargeCalc.Controls.Add(this.chkIsDailyRate);
            this.grpConsumptionChargeCalc.Controls.Add(this.chkIsStairStep);
            this.grpConsumptionChargeCalc.Controls.Add(this.chkRoundToNearUnit);
            this.grpConsumptionChargeCalc.Location = new System.Drawing.Point(10, 253);
            this.grpConsumptionChargeCalc.Name = "grpConsumptionChargeCalc";
            this.grpConsumptionChargeCalc.Size = new System.Drawing.Size(684, 258);
            this.grpConsumptionChargeCalc.TabIndex = 450;
            this.grpConsumptionChargeCalc.TabStop = false;
            this.grpConsumptionChargeCalc.Tag = "grpConsumptionChargeCalc";
            this.grpConsumptionChargeCalc.Text = "Consumption charge calculation";
            // 
            // objAdvancedTierOptions
            // 
            this.objAdvancedTierOptions.Location = new System.Drawing.Point(10, 225);
            this.objAdvancedTierOptions.Name = "objAdvancedTierOptions";
            this.objAdvancedTierOptions.ParentElement = null;
            this.objAdvancedTierOptions.Size = new System.Drawing.Size(134, 23);
            this.objAdvancedTierOptions.TabIndex = 511;
            this.objAdvancedTierOptions.Tag = "objAdvancedTierOptions";
            this.objAdvancedTierOptions.Text = "Advanced Tier Options...";
            this.objAdvancedTierOptions.UseVisualStyleBackColor = true;
            this.objAdvancedTierOptions.Click += new System.EventHandler(this.btnAdvancedTierOptions_Click);
            // 
            // tbgAddEditDelete
            // 
            this.tbgAddEditDelete.AddBtnCausesValidation = true;
            this.tbgAddEditDelete.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.AddBtnEnabled = true;
            this.tbgAddEditDelete.AddBtnText = "";
            this.tbgAddEditDelete.AddBtnVisible = true;
            this.tbgAddEditDelete.DeleteBtnCausesValidation = true;
            this.tbgAddEditDelete.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.DeleteBtnEnabled = true;
            this.tbgAddEditDelete.DeleteBtnText = "";
            this.tbgAddEditDelete.DeleteBtnVisible = true;
            this.tbgAddEditDelete.DeleteTitleID = DeleteTitle.ChargeTier;
            this.tbgAddEditDelete.DialogMessage = true;
            this.tbgAddEditDelete.EditBtnCausesValidation = true;
            this.tbgAddEditDelete.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.EditBtnEnabled = true;
            this.tbgAddEditDelete.EditBtnText = "";
            this.tbgAddEditDelete.EditBtnVisible = true;
            this.tbgAddEditDelete.IsAddPermissionApplicable = true;
            this.tbgAddEditDelete.IsDeletePermissionApplicable = true;
            this.tbgAddEditDelete.IsEditPermissionApplicable = true;
            this.tbgAddEditDelete.Location = new System.Drawing.Point(395, 225);
            this.tbgAddEditDelete.Name = "tbgAddEditDelete";
            this.tbgAddEditDelete.PrimaryKey = null;
            this.tbgAddEditDelete.Size = new System.Drawing.Size(235, 23);
            this.tbgAddEditDelete.TabIndex = 490;
            this.tbgAddEditDelete.TableName = null;
            this.tbgAddEditDelete.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.tbgAddEditDelete_AddClicked);
            this.tbgAddEditDelete.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.tbgAddEditDelete_EditClicked);
            this.tbgAddEditDelete.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgAddEditDelete_DeleteClicked);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Image = global::NORDABEX.UMS.Client.Properties.Resources.down_32;
            this.btnMoveDown.Location = new System.Drawing.Point(640, 146);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.ParentElement = null;
            this.btnMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnMoveDown.TabIndex = 510;
            this.btnMoveDown.UseVisualStyleBackColor = false;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.up_32;
            this.btnMoveUp.Location = new System.Drawing.Point(640, 104);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.ParentElement = null;
            this.btnMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnMoveUp.TabIndex = 500;
            this.btnMoveUp.UseVisualStyleBackColor = false;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // grdChargeCalculation
            // 
            this.grdChargeCalculation.CaptionVisible = false;
            this.grdChargeCalculation.DataMember = "";
            this.grdChargeCalculation.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdChargeCalculation.Location = new System.Drawing.Point(10, 70);
            this.grdChargeCalculation.Name = "grdChargeCalculation";
            this.grdChargeCalculation.ParentElement = null;
            this.grdChargeCalculation.ReadOnly = true;
            this.grdChargeCalculation.RowHeadersVisible = false;
            this.grdChargeCalculation.Size = new System.Drawing.Size(620, 145);
            this.grdChargeCalculation.TabIndex = 480;
            this.grdChargeCalculation.Tag = "grdChargeCalculation";
            this.grdChargeCalculation.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdChargeCalculation_EnterKeyPress);
            this.grdChargeCalculation.CurrentCellChanged += new System.EventHandler(this.grdChargeCalculation_CurrentCellChanged);
            this.grdChargeCalculation.DoubleClick += new System.EventHandler(this.grdChargeCalculation_DoubleClick);
            this.grdChargeCalculation.GotFocus += new System.EventHandler(this.grdChargeCalculation_GotFocus);
            this.grdChargeCalculation.MouseUp += new MouseEventHandler(this.grdChargeCalculation_MouseUp);
            // 
            // chkIsDailyRate
            // 
            this.chkIsDailyRate.AutoSize = true;
            this.chkIsDailyRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDailyRate.Location = new System.Drawing.Point(10, 45);
            this.chkIsDailyRate.Name = "chkIsDailyRate";
            this.chkIsDailyRate.Size = new System.Drawing.Size(286, 18);
            this.chkIsDailyRate.TabIndex = 470;
            this.chkIsDailyRate.Tag = "chkIsDailyRate";
            this.chkIsDailyRate.Text = "The tier below apply to the average daily consumption";
            this.chkIsDailyRate.UseVisualStyleBackColor = false;
            // 
            // chkIsStairStep
            // 
            this.chkIsStairStep.AutoSize = true;
            this.chkIsStairStep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsStairStep.Location = new System.Drawing.Point(10, 20);
            this.chkIsStairStep.Name = "chkIsStairStep";
            this.chkIsStairStep.Size = new System.Drawing.Size(231, 18);
            this.chkIsStairStep.TabIndex = 460;
            this.chkIsStairStep.Tag = "chkIsStairStep";
            this.chkIsStairStep.Text = "Use stair-step method to determine charge";
            this.chkIsStairStep.UseVisualStyleBackColor = false;
            // 
            // chkRoundToNearUnit
            // 
            this.chkRoundToNearUnit.AutoSize = true;
            this.chkRoundToNearUnit.Enabled = false;
            this.chkRoundToNearUnit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRoundToNearUnit.Location = new System.Drawing.Point(251, 20);
            this.chkRoundToNearUnit.Name = "chkRoundToNearUnit";
            this.chkRoundToNearUnit.Size = new System.Drawing.Size(171, 18);
            this.chkRoundToNearUnit.TabIndex = 465;
            this.chkRoundToNearUnit.Text = "Round to nearest unit volume";
            this.chkRoundToNearUnit.UseVisualStyleBackColor = false;
            this.chkRoundToNearUnit.Visible = false;
            // 
            // grpConsumptionSetup
            // 
            this.grpConsumptionSetup.BackgroundImageLayout = ImageLayout.None;
            this.grpConsumptionSetup.Controls.Add(this.grpRateUsageMeasurement);
            this.grpConsumptionSetup.Controls.Add(this.grpbxRounding);
            this.grpConsumptionSetup.Controls.Add(this.btnMeasureUnit);
            this.grpConsumptionSetup.Controls.Add(this.chkIsUsageOverride);
            this.grpConsumptionSetup.Controls.Add(this.lcgUsageCalcMethodID);
            this.grpConsumptionSetup.Controls.Add(this.lcgSupplimentalRateID);
            this.grpConsumptionSetup.Controls.Add(this.lcgMeasureUnitID);
            this.grpConsumptionSetup.Controls.Add(this.lcgAltServiceID);
            this.grpConsumptionSetup.Controls.Add(this.lcgBillDateID);
            this.grpConsumptionSetup.Location = new System.Drawing.Point(10, 10);
            this.grpConsumptionSetup.Name = "grpConsumptionSetup";
            this.grpConsumptionSetup.Size = new System.Drawing.Size(684, 233);
            this.grpConsumptionSetup.TabIndex = 390;
            this.grpConsumptionSetup.TabStop = false;
            this.grpConsumptionSetup.Tag = "grpConsumptionSetup";
            this.grpConsumptionSetup.Text = "Consumption setup";
            // 
            // grpRateUsageMeasurement
            // 
            this.grpRateUsageMeasurement.BackgroundImageLayout = ImageLayout.None;
            this.grpRateUsageMeasurement.Controls.Add(this.lstRateUsageMeasurementType);
            this.grpRateUsageMeasurement.Location = new System.Drawing.Point(458, 20);
            this.grpRateUsageMeasurement.Name = "grpRateUsageMeasurement";
            this.grpRateUsageMeasurement.Size = new System.Drawing.Size(214, 191);
            this.grpRateUsageMeasurement.TabIndex = 442;
            this.grpRateUsageMeasurement.TabStop = false;
            this.grpRateUsageMeasurement.Tag = "grpRateUsageMeasurement";
            this.grpRateUsageMeasurement.Text = "MEASUREMENT TYPES";
            // 
            // lstRateUsageMeasurementType
            // 
            this.lstRateUsageMeasurementType.CheckMember = null;
            this.lstRateUsageMeasurementType.CheckOnClick = true;
            this.lstRateUsageMeasurementType.FormattingEnabled = true;
            this.lstRateUsageMeasurementType.Location = new System.Drawing.Point(10, 20);
            this.lstRateUsageMeasurementType.Name = "lstRateUsageMeasurementType";
            this.lstRateUsageMeasurementType.Size = new System.Drawing.Size(192, 154);
            this.lstRateUsageMeasurementType.TabIndex = 0;
            // 
            // grpbxRounding
            // 
            this.grpbxRounding.BackgroundImageLayout = ImageLayout.None;
            this.grpbxRounding.Controls.Add(this.lcgRoundUsageIncrementID);
            this.grpbxRounding.Controls.Add(this.lcgRoundUsageDirectionID);
            this.grpbxRounding.Location = new System.Drawing.Point(234, 76);
            this.grpbxRounding.Name = "grpbxRounding";
            this.grpbxRounding.Size = new System.Drawing.Size(214, 135);
            this.grpbxRounding.TabIndex = 441;
            this.grpbxRounding.TabStop = false;
            this.grpbxRounding.Tag = "grpRounding";
            this.grpbxRounding.Text = "Rounding";
            // 
            // lcgRoundUsageIncrementID
            // 
            this.lcgRoundUsageIncrementID.ComboBoxCausesValidation = true;
            this.lcgRoundUsageIncrementID.ComboBoxDataSource = null;
            this.lcgRoundUsageIncrementID.ComboBoxDisplayMember = "";
            this.lcgRoundUsageIncrementID.ComboBoxEnabled = true;
            this.lcgRoundUsageIncrementID.ComboBoxItemHeight = 13;
            this.lcgRoundUsageIncrementID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundUsageIncrementID.ComboBoxMaxLength = 0;
            this.lcgRoundUsageIncrementID.ComboBoxSelectedIndex = -1;
            this.lcgRoundUsageIncrementID.ComboBoxSelectedItem = null;
            this.lcgRoundUsageIncrementID.ComboBoxSelectedText = "";
            this.lcgRoundUsageIncrementID.ComboBoxSelectedValue = null;
            this.lcgRoundUsageIncrementID.ComboBoxSorted = false;
            this.lcgRoundUsageIncrementID.ComboBoxTabIndex = 1;
            this.lcgRoundUsageIncrementID.ComboBoxText = "";
            this.lcgRoundUsageIncrementID.ComboBoxValueMember = "";
            this.lcgRoundUsageIncrementID.ComboBoxWidth = 192;
            this.lcgRoundUsageIncrementID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundUsageIncrementID.IsMandatory = false;
            this.lcgRoundUsageIncrementID.IsRequired = false;
            this.lcgRoundUsageIncrementID.LabelTabIndex = 0;
            this.lcgRoundUsageIncrementID.LabelText = "Round Increment";
            this.lcgRoundUsageIncrementID.LabelWidth = 89;
            this.lcgRoundUsageIncrementID.Location = new System.Drawing.Point(10, 84);
            this.lcgRoundUsageIncrementID.Name = "lcgRoundUsageIncrementID";
            this.lcgRoundUsageIncrementID.Size = new System.Drawing.Size(192, 37);
            this.lcgRoundUsageIncrementID.TabIndex = 430;
            this.lcgRoundUsageIncrementID.Tag = "lcgRoundUsageIncrementID";
            this.lcgRoundUsageIncrementID.ViewEnabled = false;
            // 
            // lcgRoundUsageDirectionID
            // 
            this.lcgRoundUsageDirectionID.ComboBoxCausesValidation = true;
            this.lcgRoundUsageDirectionID.ComboBoxDataSource = null;
            this.lcgRoundUsageDirectionID.ComboBoxDisplayMember = "";
            this.lcgRoundUsageDirectionID.ComboBoxEnabled = true;
            this.lcgRoundUsageDirectionID.ComboBoxItemHeight = 13;
            this.lcgRoundUsageDirectionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRoundUsageDirectionID.ComboBoxMaxLength = 0;
            this.lcgRoundUsageDirectionID.ComboBoxSelectedIndex = -1;
            this.lcgRoundUsageDirectionID.ComboBoxSelectedItem = null;
            this.lcgRoundUsageDirectionID.ComboBoxSelectedText = "";
            this.lcgRoundUsageDirectionID.ComboBoxSelectedValue = null;
            this.lcgRoundUsageDirectionID.ComboBoxSorted = false;
            this.lcgRoundUsageDirectionID.ComboBoxTabIndex = 1;
            this.lcgRoundUsageDirectionID.ComboBoxText = "";
            this.lcgRoundUsageDirectionID.ComboBoxValueMember = "";
            this.lcgRoundUsageDirectionID.ComboBoxWidth = 192;
            this.lcgRoundUsageDirectionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRoundUsageDirectionID.IsMandatory = true;
            this.lcgRoundUsageDirectionID.IsRequired = false;
            this.lcgRoundUsageDirectionID.LabelTabIndex = 0;
            this.lcgRoundUsageDirectionID.LabelText = "Round Direction";
            this.lcgRoundUsageDirectionID.LabelWidth = 84;
            this.lcgRoundUsageDirectionID.Location = new System.Drawing.Point(10, 37);
            this.lcgRoundUsageDirectionID.Name = "lcgRoundUsageDirectionID";
            this.lcgRoundUsageDirectionID.Size = new System.Drawing.Size(192, 37);
            this.lcgRoundUsageDirectionID.TabIndex = 420;
            this.lcgRoundUsageDirectionID.Tag = "lcgRoundUsageDirectionID";
            this.lcgRoundUsageDirectionID.ViewEnabled = false;
            this.lcgRoundUsageDirectionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged);
            // 
            // btnMeasureUnit
            // 
            this.btnMeasureUnit.Location = new System.Drawing.Point(200, 82);
            this.btnMeasureUnit.Name = "btnMeasureUnit";
            this.btnMeasureUnit.ParentElement = null;
            this.btnMeasureUnit.Size = new System.Drawing.Size(24, 23);
            this.btnMeasureUnit.TabIndex = 415;
            this.btnMeasureUnit.TabStop = false;
            this.btnMeasureUnit.Tag = "btnLookUp";
            this.btnMeasureUnit.Text = "...";
            this.btnMeasureUnit.Click += new System.EventHandler(this.btnMeasureUnit_Click);
            // 
            // chkIsUsageOverride
            // 
            this.chkIsUsageOverride.AutoSize = true;
            this.chkIsUsageOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsUsageOverride.Location = new System.Drawing.Point(10, 208);
            this.chkIsUsageOverride.Name = "chkIsUsageOverride";
            this.chkIsUsageOverride.Size = new System.Drawing.Size(134, 18);
            this.chkIsUsageOverride.TabIndex = 440;
            this.chkIsUsageOverride.Tag = "chkIsUsageOverride";
            this.chkIsUsageOverride.Text = "Consumption override";
            this.chkIsUsageOverride.UseVisualStyleBackColor = false;
            // 
            // lcgUsageCalcMethodID
            // 
            this.lcgUsageCalcMethodID.ComboBoxCausesValidation = true;
            this.lcgUsageCalcMethodID.ComboBoxDataSource = null;
            this.lcgUsageCalcMethodID.ComboBoxDisplayMember = "";
            this.lcgUsageCalcMethodID.ComboBoxEnabled = true;
            this.lcgUsageCalcMethodID.ComboBoxItemHeight = 13;
            this.lcgUsageCalcMethodID.ComboBoxMaxDropDownItems = 8;
            this.lcgUsageCalcMethodID.ComboBoxMaxLength = 0;
            this.lcgUsageCalcMethodID.ComboBoxSelectedIndex = -1;
            this.lcgUsageCalcMethodID.ComboBoxSelectedItem = null;
            this.lcgUsageCalcMethodID.ComboBoxSelectedText = "";
            this.lcgUsageCalcMethodID.ComboBoxSelectedValue = null;
            this.lcgUsageCalcMethodID.ComboBoxSorted = false;
            this.lcgUsageCalcMethodID.ComboBoxTabIndex = 1;
            this.lcgUsageCalcMethodID.ComboBoxText = "";
            this.lcgUsageCalcMethodID.ComboBoxValueMember = "";
            this.lcgUsageCalcMethodID.ComboBoxWidth = 214;
            this.lcgUsageCalcMethodID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgUsageCalcMethodID.IsMandatory = true;
            this.lcgUsageCalcMethodID.IsRequired = false;
            this.lcgUsageCalcMethodID.LabelTabIndex = 0;
            this.lcgUsageCalcMethodID.LabelText = "Consumption is based upon:";
            this.lcgUsageCalcMethodID.LabelWidth = 140;
            this.lcgUsageCalcMethodID.Location = new System.Drawing.Point(10, 161);
            this.lcgUsageCalcMethodID.Name = "lcgUsageCalcMethodID";
            this.lcgUsageCalcMethodID.Size = new System.Drawing.Size(214, 37);
            this.lcgUsageCalcMethodID.TabIndex = 430;
            this.lcgUsageCalcMethodID.Tag = "lcgUsageBase";
            this.lcgUsageCalcMethodID.ViewEnabled = false;
            this.lcgUsageCalcMethodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgUsageCalcMethodID_CmbBoxSelectedIndexChanged);
            // 
            // lcgSupplimentalRateID
            // 
            this.lcgSupplimentalRateID.ComboBoxCausesValidation = true;
            this.lcgSupplimentalRateID.ComboBoxDataSource = null;
            this.lcgSupplimentalRateID.ComboBoxDisplayMember = "";
            this.lcgSupplimentalRateID.ComboBoxEnabled = true;
            this.lcgSupplimentalRateID.ComboBoxItemHeight = 13;
            this.lcgSupplimentalRateID.ComboBoxMaxDropDownItems = 8;
            this.lcgSupplimentalRateID.ComboBoxMaxLength = 0;
            this.lcgSupplimentalRateID.ComboBoxSelectedIndex = -1;
            this.lcgSupplimentalRateID.ComboBoxSelectedItem = null;
            this.lcgSupplimentalRateID.ComboBoxSelectedText = "";
            this.lcgSupplimentalRateID.ComboBoxSelectedValue = null;
            this.lcgSupplimentalRateID.ComboBoxSorted = false;
            this.lcgSupplimentalRateID.ComboBoxTabIndex = 1;
            this.lcgSupplimentalRateID.ComboBoxText = "";
            this.lcgSupplimentalRateID.ComboBoxValueMember = "";
            this.lcgSupplimentalRateID.ComboBoxWidth = 214;
            this.lcgSupplimentalRateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSupplimentalRateID.IsMandatory = false;
            this.lcgSupplimentalRateID.IsRequired = false;
            this.lcgSupplimentalRateID.LabelTabIndex = 0;
            this.lcgSupplimentalRateID.LabelText = "Commodity adjustment rate:";
            this.lcgSupplimentalRateID.LabelWidth = 136;
            this.lcgSupplimentalRateID.Location = new System.Drawing.Point(10, 114);
            this.lcgSupplimentalRateID.Name = "lcgSupplimentalRateID";
            this.lcgSupplimentalRateID.Size = new System.Drawing.Size(214, 37);
            this.lcgSupplimentalRateID.TabIndex = 420;
            this.lcgSupplimentalRateID.Tag = "lcgSupplimentalRateID";
            this.lcgSupplimentalRateID.ViewEnabled = false;
            // 
            // lcgMeasureUnitID
            // 
            this.lcgMeasureUnitID.AddBlankRow = false;
            this.lcgMeasureUnitID.ComboBoxCausesValidation = true;
            this.lcgMeasureUnitID.ComboBoxDataSource = null;
            this.lcgMeasureUnitID.ComboBoxDescriptionMember = "";
            this.lcgMeasureUnitID.ComboBoxDisplayMember = "";
            this.lcgMeasureUnitID.ComboBoxEnabled = true;
            this.lcgMeasureUnitID.ComboBoxItemHeight = 13;
            this.lcgMeasureUnitID.ComboBoxMaxDropDownItems = 8;
            this.lcgMeasureUnitID.ComboBoxMaxLength = 0;
            this.lcgMeasureUnitID.ComboBoxSelectedIndex = -1;
            this.lcgMeasureUnitID.ComboBoxSelectedItem = null;
            this.lcgMeasureUnitID.ComboBoxSelectedText = "";
            this.lcgMeasureUnitID.ComboBoxSelectedValue = null;
            this.lcgMeasureUnitID.ComboBoxShowDescription = false;
            this.lcgMeasureUnitID.ComboBoxSorted = false;
            this.lcgMeasureUnitID.ComboBoxTabIndex = 1;
            this.lcgMeasureUnitID.ComboBoxText = "";
            this.lcgMeasureUnitID.ComboBoxValueMember = "";
            this.lcgMeasureUnitID.ComboBoxWidth = 182;
            this.lcgMeasureUnitID.IsMandatory = true;
            this.lcgMeasureUnitID.IsRequired = false;
            this.lcgMeasureUnitID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Right;
            this.lcgMeasureUnitID.LabelTabIndex = 0;
            this.lcgMeasureUnitID.LabelText = "Unit of measure:";
            this.lcgMeasureUnitID.LabelWidth = 84;
            this.lcgMeasureUnitID.Location = new System.Drawing.Point(10, 67);
            this.lcgMeasureUnitID.Name = "lcgMeasureUnitID";
            this.lcgMeasureUnitID.SelectedValue = null;
            this.lcgMeasureUnitID.Size = new System.Drawing.Size(182, 37);
            this.lcgMeasureUnitID.TabIndex = 410;
            this.lcgMeasureUnitID.Tag = "lcgMeasureUnitID";
            this.lcgMeasureUnitID.ViewEnabled = false;
            // 
            // lcgAltServiceID
            // 
            this.lcgAltServiceID.ComboBoxCausesValidation = true;
            this.lcgAltServiceID.ComboBoxDataSource = null;
            this.lcgAltServiceID.ComboBoxDisplayMember = "";
            this.lcgAltServiceID.ComboBoxEnabled = true;
            this.lcgAltServiceID.ComboBoxItemHeight = 13;
            this.lcgAltServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgAltServiceID.ComboBoxMaxLength = 0;
            this.lcgAltServiceID.ComboBoxSelectedIndex = -1;
            this.lcgAltServiceID.ComboBoxSelectedItem = null;
            this.lcgAltServiceID.ComboBoxSelectedText = "";
            this.lcgAltServiceID.ComboBoxSelectedValue = null;
            this.lcgAltServiceID.ComboBoxSorted = false;
            this.lcgAltServiceID.ComboBoxTabIndex = 1;
            this.lcgAltServiceID.ComboBoxText = "";
            this.lcgAltServiceID.ComboBoxValueMember = "";
            this.lcgAltServiceID.ComboBoxWidth = 214;
            this.lcgAltServiceID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAltServiceID.IsMandatory = false;
            this.lcgAltServiceID.IsRequired = false;
            this.lcgAltServiceID.LabelTabIndex = 0;
            this.lcgAltServiceID.LabelText = "Metered service:";
            this.lcgAltServiceID.LabelWidth = 86;
            this.lcgAltServiceID.Location = new System.Drawing.Point(10, 20);
            this.lcgAltServiceID.Name = "lcgAltServiceID";
            this.lcgAltServiceID.Size = new System.Drawing.Size(214, 37);
            this.lcgAltServiceID.TabIndex = 400;
            this.lcgAltServiceID.Tag = "lcgAltServiceID";
            this.lcgAltServiceID.ViewEnabled = false;
            this.lcgAltServiceID.CmbBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedValueChangedHandler(this.lcgAltServiceID_CmbBoxSelectedValueChanged);
            // 
            // lcgBillDateID
            // 
            this.lcgBillDateID.ComboBoxCausesValidation = true;
            this.lcgBillDateID.ComboBoxDataSource = null;
            this.lcgBillDateID.ComboBoxDisplayMember = "";
            this.lcgBillDateID.ComboBoxEnabled = true;
            this.lcgBillDateID.ComboBoxItemHeight = 13;
            this.lcgBillDateID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillDateID.ComboBoxMaxLength = 0;
            this.lcgBillDateID.ComboBoxSelectedIndex = -1;
            this.lcgBillDateID.ComboBoxSelectedItem = null;
            this.lcgBillDateID.ComboBoxSelectedText = "";
            this.lcgBillDateID.ComboBoxSelectedValue = null;
            this.lcgBillDateID.ComboBoxSorted = false;
            this.lcgBillDateID.ComboBoxTabIndex = 1;
            this.lcgBillDateID.ComboBoxText = "";
            this.lcgBillDateID.ComboBoxValueMember = "";
            this.lcgBillDateID.ComboBoxWidth = 214;
            this.lcgBillDateID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgBillDateID.IsMandatory = true;
            this.lcgBillDateID.IsRequired = false;
            this.lcgBillDateID.LabelTabIndex = 0;
            this.lcgBillDateID.LabelText = "Metered service:";
            this.lcgBillDateID.LabelWidth = 86;
            this.lcgBillDateID.Location = new System.Drawing.Point(234, 20);
            this.lcgBillDateID.Name = "lcgBillDateID";
            this.lcgBillDateID.Size = new System.Drawing.Size(214, 37);
            this.lcgBillDateID.TabIndex = 405;
            this.lcgBillDateID.Tag = "lcgBillDateID";
            this.lcgBillDateID.ViewEnabled = false;
            // 
            // tpMultipleFixed
            // 
            this.tpMultipleFixed.BackgroundImageLayout = ImageLayout.None;
            this.tpMultipleFixed.Controls.Add(this.chkInAdvance);
            this.tpMultipleFixed.Controls.Add(this.chkIsCreditedOnFinalBill);
            this.tpMultipleFixed.Controls.Add(this.chkResetQuantityToZeroOnFinalBill);
            this.tpMultipleFixed.Controls.Add(this.chkResetQuantityToZeroOnEveryBill);
            this.tpMultipleFixed.Controls.Add(this.grpMFIChargeCalculation);
            this.tpMultipleFixed.Controls.Add(this.grpProrateType);
            this.tpMultipleFixed.Location = new System.Drawing.Point(4, 22);
            this.tpMultipleFixed.Name = "tpMultipleFixed";
            this.tpMultipleFixed.Size = new System.Drawing.Size(706, 521);
            this.tpMultipleFixed.TabIndex = 10;
            this.tpMultipleFixed.Text = "Multiple Fixed Item";
            // 
            // chkInAdvance
            // 
            this.chkInAdvance.AutoSize = true;
            this.chkInAdvance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkInAdvance.Location = new System.Drawing.Point(10, 87);
            this.chkInAdvance.Name = "chkInAdvance";
            this.chkInAdvance.Size = new System.Drawing.Size(182, 18);
            this.chkInAdvance.TabIndex = 350;
            this.chkInAdvance.Tag = "chkMultiInAdvance";
            this.chkInAdvance.Text = "Bill the multiple fixed in advance";
            this.chkInAdvance.UseVisualStyleBackColor = false;
            this.chkInAdvance.CheckedChanged += new System.EventHandler(this.chkInAdvance_CheckedChanged);
            // 
            // chkIsCreditedOnFinalBill
            // 
            this.chkIsCreditedOnFinalBill.AutoSize = true;
            this.chkIsCreditedOnFinalBill.Checked = true;
            this.chkIsCreditedOnFinalBill.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsCreditedOnFinalBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsCreditedOnFinalBill.Location = new System.Drawing.Point(194, 87);
            this.chkIsCreditedOnFinalBill.Name = "chkIsCreditedOnFinalBill";
            this.chkIsCreditedOnFinalBill.Size = new System.Drawing.Size(162, 18);
            this.chkIsCreditedOnFinalBill.TabIndex = 355;
            this.chkIsCreditedOnFinalBill.Tag = "chkIsCreditedOnFinalBill";
            this.chkIsCreditedOnFinalBill.Text = "Calculate credit on final bills";
            this.chkIsCreditedOnFinalBill.UseVisualStyleBackColor = false;
            // 
            // chkResetQuantityToZeroOnFinalBill
            // 
            this.chkResetQuantityToZeroOnFinalBill.AutoSize = true;
            this.chkResetQuantityToZeroOnFinalBill.Checked = true;
            this.chkResetQuantityToZeroOnFinalBill.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResetQuantityToZeroOnFinalBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkResetQuantityToZeroOnFinalBill.Location = new System.Drawing.Point(10, 110);
            this.chkResetQuantityToZeroOnFinalBill.Name = "chkResetQuantityToZeroOnFinalBill";
            this.chkResetQuantityToZeroOnFinalBill.Size = new System.Drawing.Size(192, 18);
            this.chkResetQuantityToZeroOnFinalBill.TabIndex = 356;
            this.chkResetQuantityToZeroOnFinalBill.Tag = "chkResetQuantityToZeroOnFinalBill";
            this.chkResetQuantityToZeroOnFinalBill.Text = "Reset quantity to zero on final bills";
            this.chkResetQuantityToZeroOnFinalBill.UseVisualStyleBackColor = false;
            // 
            // chkResetQuantityToZeroOnEveryBill
            // 
            this.chkResetQuantityToZeroOnEveryBill.AutoSize = true;
            this.chkResetQuantityToZeroOnEveryBill.Checked = true;
            this.chkResetQuantityToZeroOnEveryBill.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkResetQuantityToZeroOnEveryBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkResetQuantityToZeroOnEveryBill.Location = new System.Drawing.Point(210, 110);
            this.chkResetQuantityToZeroOnEveryBill.Name = "chkResetQuantityToZeroOnEveryBill";
            this.chkResetQuantityToZeroOnEveryBill.Size = new System.Drawing.Size(194, 18);
            this.chkResetQuantityToZeroOnEveryBill.TabIndex = 357;
            this.chkResetQuantityToZeroOnEveryBill.Tag = "chkResetQuantityToZeroOnEveryBill";
            this.chkResetQuantityToZeroOnEveryBill.Text = "Reset quantity to zero on every bill";
            this.chkResetQuantityToZeroOnEveryBill.UseVisualStyleBackColor = false;
            // 
            // grpMFIChargeCalculation
            // 
            this.grpMFIChargeCalculation.BackgroundImageLayout = ImageLayout.None;
            this.grpMFIChargeCalculation.Controls.Add(this.btnAddEditDeleteMfItems);
            this.grpMFIChargeCalculation.Controls.Add(this.grdMFIChargeCalculation);
            this.grpMFIChargeCalculation.Location = new System.Drawing.Point(10, 137);
            this.grpMFIChargeCalculation.Name = "grpMFIChargeCalculation";
            this.grpMFIChargeCalculation.Size = new System.Drawing.Size(686, 275);
            this.grpMFIChargeCalculation.TabIndex = 360;
            this.grpMFIChargeCalculation.TabStop = false;
            this.grpMFIChargeCalculation.Tag = "grpMFIandConsumption";
            this.grpMFIChargeCalculation.Text = "Multiple fixed item charge calculation";
            // 
            // btnAddEditDeleteMfItems
            // 
            this.btnAddEditDeleteMfItems.AddBtnCausesValidation = true;
            this.btnAddEditDeleteMfItems.AddBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEditDeleteMfItems.AddBtnEnabled = true;
            this.btnAddEditDeleteMfItems.AddBtnText = "";
            this.btnAddEditDeleteMfItems.AddBtnVisible = true;
            this.btnAddEditDeleteMfItems.DeleteBtnCausesValidation = true;
            this.btnAddEditDeleteMfItems.DeleteBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEditDeleteMfItems.DeleteBtnEnabled = true;
            this.btnAddEditDeleteMfItems.DeleteBtnText = "";
            this.btnAddEditDeleteMfItems.DeleteBtnVisible = true;
            this.btnAddEditDeleteMfItems.DeleteTitleID = DeleteTitle.MultipleFixedItem;
            this.btnAddEditDeleteMfItems.DialogMessage = true;
            this.btnAddEditDeleteMfItems.EditBtnCausesValidation = true;
            this.btnAddEditDeleteMfItems.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEditDeleteMfItems.EditBtnEnabled = true;
            this.btnAddEditDeleteMfItems.EditBtnText = "";
            this.btnAddEditDeleteMfItems.EditBtnVisible = true;
            this.btnAddEditDeleteMfItems.IsAddPermissionApplicable = true;
            this.btnAddEditDeleteMfItems.IsDeletePermissionApplicable = true;
            this.btnAddEditDeleteMfItems.IsEditPermissionApplicable = true;
            this.btnAddEditDeleteMfItems.Location = new System.Drawing.Point(441, 242);
            this.btnAddEditDeleteMfItems.Name = "btnAddEditDeleteMfItems";
            this.btnAddEditDeleteMfItems.PrimaryKey = null;
            this.btnAddEditDeleteMfItems.Size = new System.Drawing.Size(235, 23);
            this.btnAddEditDeleteMfItems.TabIndex = 380;
            this.btnAddEditDeleteMfItems.TableName = null;
            this.btnAddEditDeleteMfItems.Tag = "btnAddEditDeleteMfItems";
            this.btnAddEditDeleteMfItems.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.btnAddEditDeleteMfItems_AddClicked);
            this.btnAddEditDeleteMfItems.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.btnAddEditDeleteMfItems_EditClicked);
            this.btnAddEditDeleteMfItems.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.btnAddEditDeleteMfItems_DeleteClicked);
            // 
            // grdMFIChargeCalculation
            // 
            this.grdMFIChargeCalculation.CaptionVisible = false;
            this.grdMFIChargeCalculation.DataMember = "";
            this.grdMFIChargeCalculation.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdMFIChargeCalculation.Location = new System.Drawing.Point(10, 20);
            this.grdMFIChargeCalculation.Name = "grdMFIChargeCalculation";
            this.grdMFIChargeCalculation.ParentElement = null;
            this.grdMFIChargeCalculation.ReadOnly = true;
            this.grdMFIChargeCalculation.RowHeadersVisible = false;
            this.grdMFIChargeCalculation.Size = new System.Drawing.Size(666, 212);
            this.grdMFIChargeCalculation.TabIndex = 370;
            this.grdMFIChargeCalculation.Tag = "grdMFIChargeCalculation";
            this.grdMFIChargeCalculation.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdMFIChargeCalculation_EnterKeyPress);
            this.grdMFIChargeCalculation.DoubleClick += new System.EventHandler(this.grdMFIChargeCalculation_DoubleClick);
            // 
            // grpProrateType
            // 
            this.grpProrateType.BackgroundImageLayout = ImageLayout.None;
            this.grpProrateType.Controls.Add(this.lcgProrateFinalID);
            this.grpProrateType.Controls.Add(this.lcgProrateRegularID);
            this.grpProrateType.Controls.Add(this.lcgProrateFirstID);
            this.grpProrateType.Location = new System.Drawing.Point(10, 10);
            this.grpProrateType.Name = "grpProrateType";
            this.grpProrateType.Size = new System.Drawing.Size(686, 67);
            this.grpProrateType.TabIndex = 310;
            this.grpProrateType.TabStop = false;
            this.grpProrateType.Tag = "grpProrateType";
            this.grpProrateType.Text = "Prorate the following types";
            // 
            // lcgProrateFinalID
            // 
            this.lcgProrateFinalID.ComboBoxCausesValidation = true;
            this.lcgProrateFinalID.ComboBoxDataSource = null;
            this.lcgProrateFinalID.ComboBoxDisplayMember = "";
            this.lcgProrateFinalID.ComboBoxEnabled = true;
            this.lcgProrateFinalID.ComboBoxItemHeight = 13;
            this.lcgProrateFinalID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateFinalID.ComboBoxMaxLength = 0;
            this.lcgProrateFinalID.ComboBoxSelectedIndex = -1;
            this.lcgProrateFinalID.ComboBoxSelectedItem = null;
            this.lcgProrateFinalID.ComboBoxSelectedText = "";
            this.lcgProrateFinalID.ComboBoxSelectedValue = null;
            this.lcgProrateFinalID.ComboBoxSorted = false;
            this.lcgProrateFinalID.ComboBoxTabIndex = 2;
            this.lcgProrateFinalID.ComboBoxText = "";
            this.lcgProrateFinalID.ComboBoxValueMember = "";
            this.lcgProrateFinalID.ComboBoxWidth = 216;
            this.lcgProrateFinalID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateFinalID.IsMandatory = true;
            this.lcgProrateFinalID.IsRequired = true;
            this.lcgProrateFinalID.LabelTabIndex = 0;
            this.lcgProrateFinalID.LabelText = "Final:";
            this.lcgProrateFinalID.LabelWidth = 32;
            this.lcgProrateFinalID.Location = new System.Drawing.Point(460, 20);
            this.lcgProrateFinalID.Name = "lcgProrateFinalID";
            this.lcgProrateFinalID.Size = new System.Drawing.Size(216, 37);
            this.lcgProrateFinalID.TabIndex = 343;
            this.lcgProrateFinalID.Tag = "lcgProrateFinalID";
            this.lcgProrateFinalID.ViewEnabled = false;
            // 
            // lcgProrateRegularID
            // 
            this.lcgProrateRegularID.ComboBoxCausesValidation = true;
            this.lcgProrateRegularID.ComboBoxDataSource = null;
            this.lcgProrateRegularID.ComboBoxDisplayMember = "";
            this.lcgProrateRegularID.ComboBoxEnabled = true;
            this.lcgProrateRegularID.ComboBoxItemHeight = 13;
            this.lcgProrateRegularID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateRegularID.ComboBoxMaxLength = 0;
            this.lcgProrateRegularID.ComboBoxSelectedIndex = -1;
            this.lcgProrateRegularID.ComboBoxSelectedItem = null;
            this.lcgProrateRegularID.ComboBoxSelectedText = "";
            this.lcgProrateRegularID.ComboBoxSelectedValue = null;
            this.lcgProrateRegularID.ComboBoxSorted = false;
            this.lcgProrateRegularID.ComboBoxTabIndex = 2;
            this.lcgProrateRegularID.ComboBoxText = "";
            this.lcgProrateRegularID.ComboBoxValueMember = "";
            this.lcgProrateRegularID.ComboBoxWidth = 215;
            this.lcgProrateRegularID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateRegularID.IsMandatory = true;
            this.lcgProrateRegularID.IsRequired = true;
            this.lcgProrateRegularID.LabelTabIndex = 0;
            this.lcgProrateRegularID.LabelText = "Regular:";
            this.lcgProrateRegularID.LabelWidth = 47;
            this.lcgProrateRegularID.Location = new System.Drawing.Point(235, 20);
            this.lcgProrateRegularID.Name = "lcgProrateRegularID";
            this.lcgProrateRegularID.Size = new System.Drawing.Size(215, 37);
            this.lcgProrateRegularID.TabIndex = 342;
            this.lcgProrateRegularID.Tag = "lcgProrateRegularID";
            this.lcgProrateRegularID.ViewEnabled = false;
            // 
            // lcgProrateFirstID
            // 
            this.lcgProrateFirstID.ComboBoxCausesValidation = true;
            this.lcgProrateFirstID.ComboBoxDataSource = null;
            this.lcgProrateFirstID.ComboBoxDisplayMember = "";
            this.lcgProrateFirstID.ComboBoxEnabled = true;
            this.lcgProrateFirstID.ComboBoxItemHeight = 13;
            this.lcgProrateFirstID.ComboBoxMaxDropDownItems = 8;
            this.lcgProrateFirstID.ComboBoxMaxLength = 0;
            this.lcgProrateFirstID.ComboBoxSelectedIndex = -1;
            this.lcgProrateFirstID.ComboBoxSelectedItem = null;
            this.lcgProrateFirstID.ComboBoxSelectedText = "";
            this.lcgProrateFirstID.ComboBoxSelectedValue = null;
            this.lcgProrateFirstID.ComboBoxSorted = false;
            this.lcgProrateFirstID.ComboBoxTabIndex = 2;
            this.lcgProrateFirstID.ComboBoxText = "";
            this.lcgProrateFirstID.ComboBoxValueMember = "";
            this.lcgProrateFirstID.ComboBoxWidth = 215;
            this.lcgProrateFirstID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProrateFirstID.IsMandatory = true;
            this.lcgProrateFirstID.IsRequired = true;
            this.lcgProrateFirstID.LabelTabIndex = 0;
            this.lcgProrateFirstID.LabelText = "First:";
            this.lcgProrateFirstID.LabelWidth = 29;
            this.lcgProrateFirstID.Location = new System.Drawing.Point(10, 20);
            this.lcgProrateFirstID.Name = "lcgProrateFirstID";
            this.lcgProrateFirstID.Size = new System.Drawing.Size(215, 37);
            this.lcgProrateFirstID.TabIndex = 341;
            this.lcgProrateFirstID.Tag = "ltgUserNameFirst";
            this.lcgProrateFirstID.ViewEnabled = false;
            // 
            // tpEstimation
            // 
            this.tpEstimation.BackgroundImageLayout = ImageLayout.None;
            this.tpEstimation.Controls.Add(this.grpFinalBillEstimate);
            this.tpEstimation.Controls.Add(this.grpRegBillEstimate);
            this.tpEstimation.Location = new System.Drawing.Point(4, 22);
            this.tpEstimation.Name = "tpEstimation";
            this.tpEstimation.Size = new System.Drawing.Size(426, 362);
            this.tpEstimation.TabIndex = 11;
            this.tpEstimation.Tag = "tpEstimation";
            this.tpEstimation.Text = "Estimation";
            // 
            // grpFinalBillEstimate
            // 
            this.grpFinalBillEstimate.BackgroundImageLayout = ImageLayout.None;
            this.grpFinalBillEstimate.Controls.Add(this.ltgFinalNoEstimateFixedUsage);
            this.grpFinalBillEstimate.Controls.Add(this.lcgFinalNoEstimateOptionID);
            this.grpFinalBillEstimate.Controls.Add(this.ltgFinalPriorMonths);
            this.grpFinalBillEstimate.Controls.Add(this.ldpFinalDateTo);
            this.grpFinalBillEstimate.Controls.Add(this.ldpFinalDateFrom);
            this.grpFinalBillEstimate.Controls.Add(this.lcgFinalEstimateOptionID);
            this.grpFinalBillEstimate.Location = new System.Drawing.Point(10, 134);
            this.grpFinalBillEstimate.Name = "grpFinalBillEstimate";
            this.grpFinalBillEstimate.Size = new System.Drawing.Size(594, 114);
            this.grpFinalBillEstimate.TabIndex = 2;
            this.grpFinalBillEstimate.TabStop = false;
            this.grpFinalBillEstimate.Tag = "grpFinalEstimate";
            this.grpFinalBillEstimate.Text = "Final Bill Estimate";
            // 
            // ltgFinalNoEstimateFixedUsage
            // 
            this.ltgFinalNoEstimateFixedUsage.CurrencyDecimalDigits = 2;
            this.ltgFinalNoEstimateFixedUsage.IsMandatory = true;
            this.ltgFinalNoEstimateFixedUsage.IsRequired = true;
            this.ltgFinalNoEstimateFixedUsage.LabelTabIndex = 0;
            this.ltgFinalNoEstimateFixedUsage.LabelText = "Amount:";
            this.ltgFinalNoEstimateFixedUsage.LabelWidth = 46;
            this.ltgFinalNoEstimateFixedUsage.Location = new System.Drawing.Point(200, 67);
            this.ltgFinalNoEstimateFixedUsage.Name = "ltgFinalNoEstimateFixedUsage";
            this.ltgFinalNoEstimateFixedUsage.Precision = ((byte)(15));
            this.ltgFinalNoEstimateFixedUsage.Scale = ((byte)(5));
            this.ltgFinalNoEstimateFixedUsage.Size = new System.Drawing.Size(120, 36);
            this.ltgFinalNoEstimateFixedUsage.TabIndex = 5;
            this.ltgFinalNoEstimateFixedUsage.Tag = "ltgConsumption";
            this.ltgFinalNoEstimateFixedUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFinalNoEstimateFixedUsage.TextBoxCausesValidation = true;
            this.ltgFinalNoEstimateFixedUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFinalNoEstimateFixedUsage.TextBoxEnabled = true;
            this.ltgFinalNoEstimateFixedUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFinalNoEstimateFixedUsage.TextBoxHeight = 20;
            this.ltgFinalNoEstimateFixedUsage.TextBoxMaxLength = 16;
            this.ltgFinalNoEstimateFixedUsage.TextBoxMultiline = false;
            this.ltgFinalNoEstimateFixedUsage.TextBoxPasswordChar = '\0';
            this.ltgFinalNoEstimateFixedUsage.TextBoxReadOnly = false;
            this.ltgFinalNoEstimateFixedUsage.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFinalNoEstimateFixedUsage.TextBoxTabIndex = 2;
            this.ltgFinalNoEstimateFixedUsage.TextBoxText = "";
            this.ltgFinalNoEstimateFixedUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFinalNoEstimateFixedUsage.TextBoxWidth = 120;
            this.ltgFinalNoEstimateFixedUsage.ValueType = NORDABEX.UMS.FWK.UI.DataType.float_;
            this.ltgFinalNoEstimateFixedUsage.ViewEnabled = false;
            // 
            // lcgFinalNoEstimateOptionID
            // 
            this.lcgFinalNoEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgFinalNoEstimateOptionID.ComboBoxDataSource = null;
            this.lcgFinalNoEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxEnabled = true;
            this.lcgFinalNoEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgFinalNoEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFinalNoEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgFinalNoEstimateOptionID.ComboBoxSorted = false;
            this.lcgFinalNoEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgFinalNoEstimateOptionID.ComboBoxText = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxValueMember = "";
            this.lcgFinalNoEstimateOptionID.ComboBoxWidth = 180;
            this.lcgFinalNoEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFinalNoEstimateOptionID.IsMandatory = true;
            this.lcgFinalNoEstimateOptionID.IsRequired = true;
            this.lcgFinalNoEstimateOptionID.LabelTabIndex = 0;
            this.lcgFinalNoEstimateOptionID.LabelText = "No Estimate Option:";
            this.lcgFinalNoEstimateOptionID.LabelWidth = 101;
            this.lcgFinalNoEstimateOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgFinalNoEstimateOptionID.Name = "lcgFinalNoEstimateOptionID";
            this.lcgFinalNoEstimateOptionID.Size = new System.Drawing.Size(180, 37);
            this.lcgFinalNoEstimateOptionID.TabIndex = 4;
            this.lcgFinalNoEstimateOptionID.Tag = "lcgRegularNoEstimateOptionID";
            this.lcgFinalNoEstimateOptionID.ViewEnabled = false;
            this.lcgFinalNoEstimateOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgFinalNoEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // ltgFinalPriorMonths
            // 
            this.ltgFinalPriorMonths.CurrencyDecimalDigits = 2;
            this.ltgFinalPriorMonths.IsMandatory = false;
            this.ltgFinalPriorMonths.IsRequired = false;
            this.ltgFinalPriorMonths.LabelTabIndex = 0;
            this.ltgFinalPriorMonths.LabelText = "Prior months:";
            this.ltgFinalPriorMonths.LabelWidth = 68;
            this.ltgFinalPriorMonths.Location = new System.Drawing.Point(200, 20);
            this.ltgFinalPriorMonths.Name = "ltgFinalPriorMonths";
            this.ltgFinalPriorMonths.Precision = ((byte)(15));
            this.ltgFinalPriorMonths.Scale = ((byte)(5));
            this.ltgFinalPriorMonths.Size = new System.Drawing.Size(120, 36);
            this.ltgFinalPriorMonths.TabIndex = 3;
            this.ltgFinalPriorMonths.Tag = "ltgPriorMonths";
            this.ltgFinalPriorMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFinalPriorMonths.TextBoxCausesValidation = true;
            this.ltgFinalPriorMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFinalPriorMonths.TextBoxEnabled = true;
            this.ltgFinalPriorMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFinalPriorMonths.TextBoxHeight = 20;
            this.ltgFinalPriorMonths.TextBoxMaxLength = 16;
            this.ltgFinalPriorMonths.TextBoxMultiline = false;
            this.ltgFinalPriorMonths.TextBoxPasswordChar = '\0';
            this.ltgFinalPriorMonths.TextBoxReadOnly = false;
            this.ltgFinalPriorMonths.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgFinalPriorMonths.TextBoxTabIndex = 2;
            this.ltgFinalPriorMonths.TextBoxText = "";
            this.ltgFinalPriorMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgFinalPriorMonths.TextBoxWidth = 120;
            this.ltgFinalPriorMonths.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgFinalPriorMonths.ViewEnabled = false;
            // 
            // ldpFinalDateTo
            // 
            this.ldpFinalDateTo.DatePickerCausesValidation = true;
            this.ldpFinalDateTo.DatePickerEnabled = true;
            this.ldpFinalDateTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFinalDateTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateTo.DatePickerValue = new System.DateTime(2006, 5, 25, 13, 16, 21, 294);
            this.ldpFinalDateTo.DatePickerWidth = 90;
            this.ldpFinalDateTo.IsMandatory = false;
            this.ldpFinalDateTo.IsRequired = false;
            this.ldpFinalDateTo.LabelText = "Through:";
            this.ldpFinalDateTo.LabelWidth = 50;
            this.ldpFinalDateTo.Location = new System.Drawing.Point(300, 20);
            this.ldpFinalDateTo.Name = "ldpFinalDateTo";
            this.ldpFinalDateTo.Size = new System.Drawing.Size(90, 36);
            this.ldpFinalDateTo.TabIndex = 2;
            this.ldpFinalDateTo.Tag = "ldpDateRangeFinal";
            // 
            // ldpFinalDateFrom
            // 
            this.ldpFinalDateFrom.DatePickerCausesValidation = true;
            this.ldpFinalDateFrom.DatePickerEnabled = true;
            this.ldpFinalDateFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFinalDateFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFinalDateFrom.DatePickerValue = new System.DateTime(2006, 5, 25, 13, 16, 21, 279);
            this.ldpFinalDateFrom.DatePickerWidth = 90;
            this.ldpFinalDateFrom.IsMandatory = false;
            this.ldpFinalDateFrom.IsRequired = false;
            this.ldpFinalDateFrom.LabelText = "From:";
            this.ldpFinalDateFrom.LabelWidth = 33;
            this.ldpFinalDateFrom.Location = new System.Drawing.Point(200, 20);
            this.ldpFinalDateFrom.Name = "ldpFinalDateFrom";
            this.ldpFinalDateFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFinalDateFrom.TabIndex = 1;
            this.ldpFinalDateFrom.Tag = "ldpDateRangeInitial";
            // 
            // lcgFinalEstimateOptionID
            // 
            this.lcgFinalEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgFinalEstimateOptionID.ComboBoxDataSource = null;
            this.lcgFinalEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgFinalEstimateOptionID.ComboBoxEnabled = true;
            this.lcgFinalEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgFinalEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgFinalEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgFinalEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgFinalEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgFinalEstimateOptionID.ComboBoxSorted = false;
            this.lcgFinalEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgFinalEstimateOptionID.ComboBoxText = "";
            this.lcgFinalEstimateOptionID.ComboBoxValueMember = "";
            this.lcgFinalEstimateOptionID.ComboBoxWidth = 180;
            this.lcgFinalEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgFinalEstimateOptionID.IsMandatory = true;
            this.lcgFinalEstimateOptionID.IsRequired = true;
            this.lcgFinalEstimateOptionID.LabelTabIndex = 0;
            this.lcgFinalEstimateOptionID.LabelText = "Estimate Option:";
            this.lcgFinalEstimateOptionID.LabelWidth = 84;
            this.lcgFinalEstimateOptionID.Location = new System.Drawing.Point(10, 20);
            this.lcgFinalEstimateOptionID.Name = "lcgFinalEstimateOptionID";
            this.lcgFinalEstimateOptionID.Size = new System.Drawing.Size(180, 37);
            this.lcgFinalEstimateOptionID.TabIndex = 0;
            this.lcgFinalEstimateOptionID.Tag = "lcgRegularEstimateOptionID";
            this.lcgFinalEstimateOptionID.ViewEnabled = false;
            this.lcgFinalEstimateOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // grpRegBillEstimate
            // 
            this.grpRegBillEstimate.BackgroundImageLayout = ImageLayout.None;
            this.grpRegBillEstimate.Controls.Add(this.ltgRegularNoEstimateFixedUsage);
            this.grpRegBillEstimate.Controls.Add(this.lcgRegularNoEstimateOptionID);
            this.grpRegBillEstimate.Controls.Add(this.ltgRegularPriorMonths);
            this.grpRegBillEstimate.Controls.Add(this.ldpRegularDateTo);
            this.grpRegBillEstimate.Controls.Add(this.ldpRegularDateFrom);
            this.grpRegBillEstimate.Controls.Add(this.lcgRegularEstimateOptionID);
            this.grpRegBillEstimate.Location = new System.Drawing.Point(10, 10);
            this.grpRegBillEstimate.Name = "grpRegBillEstimate";
            this.grpRegBillEstimate.Size = new System.Drawing.Size(594, 114);
            this.grpRegBillEstimate.TabIndex = 1;
            this.grpRegBillEstimate.TabStop = false;
            this.grpRegBillEstimate.Tag = "grpRegularEstimate";
            this.grpRegBillEstimate.Text = "Regular Bill Estimate";
            // 
            // ltgRegularNoEstimateFixedUsage
            // 
            this.ltgRegularNoEstimateFixedUsage.CurrencyDecimalDigits = 2;
            this.ltgRegularNoEstimateFixedUsage.IsMandatory = true;
            this.ltgRegularNoEstimateFixedUsage.IsRequired = true;
            this.ltgRegularNoEstimateFixedUsage.LabelTabIndex = 0;
            this.ltgRegularNoEstimateFixedUsage.LabelText = "Amount:";
            this.ltgRegularNoEstimateFixedUsage.LabelWidth = 46;
            this.ltgRegularNoEstimateFixedUsage.Location = new System.Drawing.Point(200, 67);
            this.ltgRegularNoEstimateFixedUsage.Name = "ltgRegularNoEstimateFixedUsage";
            this.ltgRegularNoEstimateFixedUsage.Precision = ((byte)(15));
            this.ltgRegularNoEstimateFixedUsage.Scale = ((byte)(5));
            this.ltgRegularNoEstimateFixedUsage.Size = new System.Drawing.Size(120, 36);
            this.ltgRegularNoEstimateFixedUsage.TabIndex = 5;
            this.ltgRegularNoEstimateFixedUsage.Tag = "ltgConsumption";
            this.ltgRegularNoEstimateFixedUsage.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRegularNoEstimateFixedUsage.TextBoxCausesValidation = true;
            this.ltgRegularNoEstimateFixedUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRegularNoEstimateFixedUsage.TextBoxEnabled = true;
            this.ltgRegularNoEstimateFixedUsage.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRegularNoEstimateFixedUsage.TextBoxHeight = 20;
            this.ltgRegularNoEstimateFixedUsage.TextBoxMaxLength = 16;
            this.ltgRegularNoEstimateFixedUsage.TextBoxMultiline = false;
            this.ltgRegularNoEstimateFixedUsage.TextBoxPasswordChar = '\0';
            this.ltgRegularNoEstimateFixedUsage.TextBoxReadOnly = false;
            this.ltgRegularNoEstimateFixedUsage.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRegularNoEstimateFixedUsage.TextBoxTabIndex = 2;
            this.ltgRegularNoEstimateFixedUsage.TextBoxText = "";
            this.ltgRegularNoEstimateFixedUsage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRegularNoEstimateFixedUsage.TextBoxWidth = 120;
            this.ltgRegularNoEstimateFixedUsage.ValueType = NORDABEX.UMS.FWK.UI.DataType.float_;
            this.ltgRegularNoEstimateFixedUsage.ViewEnabled = false;
            // 
            // lcgRegularNoEstimateOptionID
            // 
            this.lcgRegularNoEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgRegularNoEstimateOptionID.ComboBoxDataSource = null;
            this.lcgRegularNoEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxEnabled = true;
            this.lcgRegularNoEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgRegularNoEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRegularNoEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgRegularNoEstimateOptionID.ComboBoxSorted = false;
            this.lcgRegularNoEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgRegularNoEstimateOptionID.ComboBoxText = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxValueMember = "";
            this.lcgRegularNoEstimateOptionID.ComboBoxWidth = 180;
            this.lcgRegularNoEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRegularNoEstimateOptionID.IsMandatory = true;
            this.lcgRegularNoEstimateOptionID.IsRequired = true;
            this.lcgRegularNoEstimateOptionID.LabelTabIndex = 0;
            this.lcgRegularNoEstimateOptionID.LabelText = "No Estimate Option:";
            this.lcgRegularNoEstimateOptionID.LabelWidth = 101;
            this.lcgRegularNoEstimateOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgRegularNoEstimateOptionID.Name = "lcgRegularNoEstimateOptionID";
            this.lcgRegularNoEstimateOptionID.Size = new System.Drawing.Size(180, 37);
            this.lcgRegularNoEstimateOptionID.TabIndex = 4;
            this.lcgRegularNoEstimateOptionID.Tag = "lcgRegularNoEstimateOptionID";
            this.lcgRegularNoEstimateOptionID.ViewEnabled = false;
            this.lcgRegularNoEstimateOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgRegularNoEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // ltgRegularPriorMonths
            // 
            this.ltgRegularPriorMonths.CurrencyDecimalDigits = 2;
            this.ltgRegularPriorMonths.IsMandatory = false;
            this.ltgRegularPriorMonths.IsRequired = false;
            this.ltgRegularPriorMonths.LabelTabIndex = 0;
            this.ltgRegularPriorMonths.LabelText = "Prior months:";
            this.ltgRegularPriorMonths.LabelWidth = 68;
            this.ltgRegularPriorMonths.Location = new System.Drawing.Point(200, 20);
            this.ltgRegularPriorMonths.Name = "ltgRegularPriorMonths";
            this.ltgRegularPriorMonths.Precision = ((byte)(15));
            this.ltgRegularPriorMonths.Scale = ((byte)(5));
            this.ltgRegularPriorMonths.Size = new System.Drawing.Size(120, 36);
            this.ltgRegularPriorMonths.TabIndex = 3;
            this.ltgRegularPriorMonths.Tag = "ltgPriorMonths";
            this.ltgRegularPriorMonths.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgRegularPriorMonths.TextBoxCausesValidation = true;
            this.ltgRegularPriorMonths.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgRegularPriorMonths.TextBoxEnabled = true;
            this.ltgRegularPriorMonths.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgRegularPriorMonths.TextBoxHeight = 20;
            this.ltgRegularPriorMonths.TextBoxMaxLength = 16;
            this.ltgRegularPriorMonths.TextBoxMultiline = false;
            this.ltgRegularPriorMonths.TextBoxPasswordChar = '\0';
            this.ltgRegularPriorMonths.TextBoxReadOnly = false;
            this.ltgRegularPriorMonths.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
            this.ltgRegularPriorMonths.TextBoxTabIndex = 2;
            this.ltgRegularPriorMonths.TextBoxText = "";
            this.ltgRegularPriorMonths.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgRegularPriorMonths.TextBoxWidth = 120;
            this.ltgRegularPriorMonths.ValueType = NORDABEX.UMS.FWK.UI.DataType.Integer;
            this.ltgRegularPriorMonths.ViewEnabled = false;
            // 
            // ldpRegularDateTo
            // 
            this.ldpRegularDateTo.DatePickerCausesValidation = true;
            this.ldpRegularDateTo.DatePickerEnabled = true;
            this.ldpRegularDateTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpRegularDateTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateTo.DatePickerValue = new System.DateTime(2006, 5, 25, 13, 16, 21, 263);
            this.ldpRegularDateTo.DatePickerWidth = 90;
            this.ldpRegularDateTo.IsMandatory = false;
            this.ldpRegularDateTo.IsRequired = false;
            this.ldpRegularDateTo.LabelText = "Through:";
            this.ldpRegularDateTo.LabelWidth = 50;
            this.ldpRegularDateTo.Location = new System.Drawing.Point(300, 20);
            this.ldpRegularDateTo.Name = "ldpRegularDateTo";
            this.ldpRegularDateTo.Size = new System.Drawing.Size(90, 36);
            this.ldpRegularDateTo.TabIndex = 2;
            this.ldpRegularDateTo.Tag = "ldpDateRangeFinal";
            // 
            // ldpRegularDateFrom
            // 
            this.ldpRegularDateFrom.DatePickerCausesValidation = true;
            this.ldpRegularDateFrom.DatePickerEnabled = true;
            this.ldpRegularDateFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpRegularDateFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpRegularDateFrom.DatePickerValue = new System.DateTime(2006, 5, 25, 13, 16, 21, 263);
            this.ldpRegularDateFrom.DatePickerWidth = 90;
            this.ldpRegularDateFrom.IsMandatory = false;
            this.ldpRegularDateFrom.IsRequired = false;
            this.ldpRegularDateFrom.LabelText = "From:";
            this.ldpRegularDateFrom.LabelWidth = 33;
            this.ldpRegularDateFrom.Location = new System.Drawing.Point(200, 20);
            this.ldpRegularDateFrom.Name = "ldpRegularDateFrom";
            this.ldpRegularDateFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpRegularDateFrom.TabIndex = 1;
            this.ldpRegularDateFrom.Tag = "ldpDateRangeInitial";
            // 
            // lcgRegularEstimateOptionID
            // 
            this.lcgRegularEstimateOptionID.ComboBoxCausesValidation = true;
            this.lcgRegularEstimateOptionID.ComboBoxDataSource = null;
            this.lcgRegularEstimateOptionID.ComboBoxDisplayMember = "";
            this.lcgRegularEstimateOptionID.ComboBoxEnabled = true;
            this.lcgRegularEstimateOptionID.ComboBoxItemHeight = 13;
            this.lcgRegularEstimateOptionID.ComboBoxMaxDropDownItems = 8;
            this.lcgRegularEstimateOptionID.ComboBoxMaxLength = 0;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedIndex = -1;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedItem = null;
            this.lcgRegularEstimateOptionID.ComboBoxSelectedText = "";
            this.lcgRegularEstimateOptionID.ComboBoxSelectedValue = null;
            this.lcgRegularEstimateOptionID.ComboBoxSorted = false;
            this.lcgRegularEstimateOptionID.ComboBoxTabIndex = 2;
            this.lcgRegularEstimateOptionID.ComboBoxText = "";
            this.lcgRegularEstimateOptionID.ComboBoxValueMember = "";
            this.lcgRegularEstimateOptionID.ComboBoxWidth = 180;
            this.lcgRegularEstimateOptionID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgRegularEstimateOptionID.IsMandatory = true;
            this.lcgRegularEstimateOptionID.IsRequired = true;
            this.lcgRegularEstimateOptionID.LabelTabIndex = 0;
            this.lcgRegularEstimateOptionID.LabelText = "Estimate Option:";
            this.lcgRegularEstimateOptionID.LabelWidth = 84;
            this.lcgRegularEstimateOptionID.Location = new System.Drawing.Point(10, 20);
            this.lcgRegularEstimateOptionID.Name = "lcgRegularEstimateOptionID";
            this.lcgRegularEstimateOptionID.Size = new System.Drawing.Size(180, 37);
            this.lcgRegularEstimateOptionID.TabIndex = 0;
            this.lcgRegularEstimateOptionID.Tag = "lcgRegularEstimateOptionID";
            this.lcgRegularEstimateOptionID.ViewEnabled = false;
            this.lcgRegularEstimateOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgRegularEstimateOptionID_ComboBoxSelectedIndexChanged);
            // 
            // tpUsageFactor
            // 
            this.tpUsageFactor.BackgroundImageLayout = ImageLayout.None;
            this.tpUsageFactor.FactorRateID = 0;
            this.tpUsageFactor.FormMode = 0;
            this.tpUsageFactor.Location = new System.Drawing.Point(4, 22);
            this.tpUsageFactor.Name = "tpUsageFactor";
            this.tpUsageFactor.Size = new System.Drawing.Size(426, 362);
            this.tpUsageFactor.TabIndex = 5;
            this.tpUsageFactor.Tag = "tpUsageFactor";
            this.tpUsageFactor.Text = "Usage Factors";
            this.tpUsageFactor.UsageFactorSize = new System.Drawing.Size(489, 229);
            this.tpUsageFactor.UserAltered = 0;
            this.tpUsageFactor.WillNotifyStateChange = false;
            // 
            // grpProprateChange
            // 
            this.grpProprateChange.BackgroundImageLayout = ImageLayout.None;
            this.grpProprateChange.Controls.Add(this.chkProrateChange);
            this.grpProprateChange.Location = new System.Drawing.Point(410, 444);
            this.grpProprateChange.Name = "grpProprateChange";
            this.grpProprateChange.Size = new System.Drawing.Size(194, 67);
            this.grpProprateChange.TabIndex = 180;
            this.grpProprateChange.TabStop = false;
            this.grpProprateChange.Tag = "grpProprateChange";
            this.grpProprateChange.Text = "Rate Proration";
            // 
            // chkProrateChange
            // 
            this.chkProrateChange.AutoSize = true;
            this.chkProrateChange.Checked = true;
            this.chkProrateChange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProrateChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkProrateChange.Location = new System.Drawing.Point(10, 37);
            this.chkProrateChange.Name = "chkProrateChange";
            this.chkProrateChange.Size = new System.Drawing.Size(131, 18);
            this.chkProrateChange.TabIndex = 180;
            this.chkProrateChange.Tag = "chkProrateChange";
            this.chkProrateChange.Text = "Prorate rate changes";
            this.chkProrateChange.UseVisualStyleBackColor = false;
            // 
            // tpUsageAllowance
            // 
            this.tpUsageAllowance.BackgroundImageLayout = ImageLayout.None;
            this.tpUsageAllowance.CloneRateID = 0;
            this.tpUsageAllowance.DataContext = null;
            this.tpUsageAllowance.ErrorContext = null;
            this.tpUsageAllowance.Location = new System.Drawing.Point(4, 22);
            this.tpUsageAllowance.Name = "tpUsageAllowance";
            this.tpUsageAllowance.Presenter = null;
            this.tpUsageAllowance.RateID = 0;
            this.tpUsageAllowance.Size = new System.Drawing.Size(426, 362);
            this.tpUsageAllowance.TabIndex = 12;
            // 
            // btnRateUsageChange
            // 
            this.btnRateUsageChange.Location = new System.Drawing.Point(162, 225);
            this.btnRateUsageChange.Name = "btnRateUsageChange";
            this.btnRateUsageChange.ParentElement = null;
            this.btnRateUsageChange.Size = new System.Drawing.Size(134, 23);
            this.btnRateUsageChange.TabIndex = 512;
            this.btnRateUsageChange.Tag = "btnRateUsageChange";
            this.btnRateUsageChange.Text = "Rate Change Assistant";
            this.btnRateUsageChange.UseVisualStyleBackColor = true;
            this.btnRateUsageChange.Click += new System.EventHandler(this.btnRateUsageChange_Click);
            // 
            // btnRateCodeTestingTool
            // 
            this.btnRateCodeTestingTool.Location = new System.Drawing.Point(14, 643);
            this.btnRateCodeTestingTool.Name = "btnRateCodeTestingTool";
            this.btnRateCodeTestingTool.ParentElement = null;
            this.btnRateCodeTestingTool.Size = new System.Drawing.Size(134, 23);
            this.btnRateCodeTestingTool.TabIndex = 721;
            this.btnRateCodeTestingTool.Tag = "btnRateCodeTestingTool";
            this.btnRateCodeTestingTool.Text = "Test This Rate";
            this.btnRateCodeTestingTool.UseVisualStyleBackColor = true;
            this.btnRateCodeTestingTool.Click += new System.EventHandler(this.btnRateCodeTestingTool_Click);
            // 
            // btnNetMeteringOption
            // 
            this.btnNetMeteringOption.Location = new System.Drawing.Point(155, 643);
            this.btnNetMeteringOption.Name = "btnNetMeteringOption";
            this.btnNetMeteringOption.ParentElement = null;
            this.btnNetMeteringOption.Size = new System.Drawing.Size(134, 23);
            this.btnNetMeteringOption.TabIndex = 722;
            this.btnNetMeteringOption.Text = NORDABEX.UMS.Client.Properties.Resources.btnNetMeteringOption;
            this.btnNetMeteringOption.Tag = "btnNetMeteringOption";
            this.btnNetMeteringOption.UseVisualStyleBackColor = true;
            this.btnNetMeteringOption.Click += new System.EventHandler(this.btnNetMeteringOption_Click);
            this.btnNetMeteringOption.Enabled = false;
            // 
            // EditMultipleFixedItemandConsumptionRateDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(734, 676);
            this.Controls.Add(this.btnRateCodeTestingTool);
            this.Controls.Add(this.btnNetMeteringOption);
            this.Name = "EditMultipleFixedItemandConsumptionRateDetails";
            this.Text = "Edit Multiple Fixed Item and Consumption Rate Details - [Rate Code]";
            this.Load += new System.EventHandler(this.EditMultipleFixedItemandConsumptionRateDetails_Load);
            this.tpcRateBase.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.grpRateDetails.ResumeLayout(false);
            this.grpRateDetails.PerformLayout();
            this.tpFeesAndTaxes.ResumeLayout(false);
            this.grpServiceDetail.ResumeLayout(false);
            this.grpTaxes.ResumeLayout(false);
            this.grpFees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).EndInit();
            this.grpGeneralLedger.ResumeLayout(false);
            this.grpGeneralLedger.PerformLayout();
            this.grpMFIandConsumptionChargeCalc.ResumeLayout(false);
            this.grpAmountDetails.ResumeLayout(false);
            this.grpAmountDetails.PerformLayout();
            this.tpgBillZero.ResumeLayout(false);
            this.grpBillZeroOption.ResumeLayout(false);
            this.tpgAverageBilling.ResumeLayout(false);
            this.grpSpecialCases.ResumeLayout(false);
            this.grpSpecialCases.PerformLayout();
            this.grpAvgConsumptionMethod.ResumeLayout(false);
            this.grpRounding.ResumeLayout(false);
            this.grpAvgConsumptionSetup.ResumeLayout(false);
            this.pnlAverageFlags.ResumeLayout(false);
            this.pnlAverageFlags.PerformLayout();
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
            this.tpgConsumptionDetails.ResumeLayout(false);
            this.grpConsumptionChargeCalc.ResumeLayout(false);
            this.grpConsumptionChargeCalc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChargeCalculation)).EndInit();
            this.grpConsumptionSetup.ResumeLayout(false);
            this.grpConsumptionSetup.PerformLayout();
            this.grpRateUsageMeasurement.ResumeLayout(false);
            this.grpbxRounding.ResumeLayout(false);
            this.tpMultipleFixed.ResumeLayout(false);
            this.tpMultipleFixed.PerformLayout();
            this.grpMFIChargeCalculation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMFIChargeCalculation)).EndInit();
            this.grpProrateType.ResumeLayout(false);
            this.tpEstimation.ResumeLayout(false);
            this.grpFinalBillEstimate.ResumeLayout(false);
            this.grpRegBillEstimate.ResumeLayout(false);
            this.grpProprateChange.ResumeLayout(false);
            this.grpProprateChange.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
#pragma warning restore 109
