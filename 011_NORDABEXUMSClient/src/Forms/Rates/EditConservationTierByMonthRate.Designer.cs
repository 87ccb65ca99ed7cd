namespace NORDABEX.UMS.Client.Forms.Rates
{
    partial class EditConservationTierByMonthRate
    {
        #region Windows Form Designer generated code

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NORDABEX.UMS.Client.Forms.Rates.EditConservationTierByMonthRate));
            this.grpAmountDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMaxAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.chkIsAmtOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpGeneralLedger = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnGlCode = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgUsageGLCodeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.tpConsumptionDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpChargeCalculation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnAdvancedTierOptions = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tbgAddEditDelete = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexTriBtnGrp();
            this.btnMoveUp = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnMoveDown = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grdChargeCalculation = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGrid(this.components);
            this.chkIsDailyRate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsStairStep = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkRoundToNearUnit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpConsumptionSetUp = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpRateUsageMeasurementType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lstRateUsageMeasurementType = new NORDABEX.UMS.FWK.UI.CheckedListBox.NordabexCheckedListBox(this.components);
            this.btnMeasureUnit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkIsUsageOverride = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgUsageCalcMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgSupplimentalRateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgMeasureUnitID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgAltServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgBillDateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.grpDetailRounding = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgRoundUsageDirectionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.lcgRoundUsageIncrementID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpAvgBilling = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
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
            this.grpAvgComparison = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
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
            this.dtpDateRangeMin = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.lblThrough = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.dtpDateRangeMax = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ltgPriorMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgAvgRangeMethodID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpEstimation = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpFinalBillEstimate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgFinalEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgFinalNoEstimateFixedUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgFinalNoEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgFinalPriorMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ldpFinalDateTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ldpFinalDateFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.grpRegBillEstimate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgRegularNoEstimateFixedUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.lcgRegularNoEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.ltgRegularPriorMonths = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblTxtGrp();
            this.ldpRegularDateTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.ldpRegularDateFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePicker();
            this.lcgRegularEstimateOptionID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCmbGrp();
            this.tpUsageFactor = new NORDABEX.UMS.Client.Forms.Rates.NORDABEXUsageFactor();
            this.grpProprateChange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkProrateChange = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpcRateBase.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.grpRateDetails.SuspendLayout();
            this.tpFeesAndTaxes.SuspendLayout();
            this.grpServiceDetail.SuspendLayout();
            this.grpTaxes.SuspendLayout();
            this.grpFees.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).BeginInit();
            this.grpAmountDetails.SuspendLayout();
            this.grpGeneralLedger.SuspendLayout();
            this.tpConsumptionDetails.SuspendLayout();
            this.grpChargeCalculation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChargeCalculation)).BeginInit();
            this.grpConsumptionSetUp.SuspendLayout();
            this.grpRateUsageMeasurementType.SuspendLayout();
            this.grpDetailRounding.SuspendLayout();
            this.tpAvgBilling.SuspendLayout();
            this.grpSpecialCases.SuspendLayout();
            this.grpAvgComparison.SuspendLayout();
            this.grpRounding.SuspendLayout();
            this.grpAvgConsumptionSetup.SuspendLayout();
            this.pnlAverageFlags.SuspendLayout();
            this.pnlDateRange.SuspendLayout();
            this.tpEstimation.SuspendLayout();
            this.grpFinalBillEstimate.SuspendLayout();
            this.grpRegBillEstimate.SuspendLayout();
            this.grpProprateChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpcRateBase
            // 
            this.tpcRateBase.Controls.Add(this.tpConsumptionDetails);
            this.tpcRateBase.Controls.Add(this.tpAvgBilling);
            this.tpcRateBase.Controls.Add(this.tpEstimation);
            this.tpcRateBase.Controls.Add(this.tpUsageFactor);
            this.tpcRateBase.Size = new System.Drawing.Size(714, 525);
            this.tpcRateBase.Controls.SetChildIndex(this.tpUsageFactor, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpEstimation, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpAvgBilling, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpConsumptionDetails, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpFeesAndTaxes, 0);
            this.tpcRateBase.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.grpProprateChange);
            this.tpGeneral.Controls.Add(this.grpGeneralLedger);
            this.tpGeneral.Controls.Add(this.grpAmountDetails);
            this.tpGeneral.Size = new System.Drawing.Size(706, 499);
            this.tpGeneral.Controls.SetChildIndex(this.grpAmountDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpGeneralLedger, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpRateDetails, 0);
            this.tpGeneral.Controls.SetChildIndex(this.grpProprateChange, 0);
            // 
            // grpRateDetails
            // 
            this.grpRateDetails.Size = new System.Drawing.Size(489, 241);
            // 
            // chkIsActive
            // 
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.Tag = "chkIsActive";
            this.chkIsActive.Text = "Active";
            // 
            // ltgRate
            // 
            this.ltgRate.Tag = "ltgDescription";
            this.ltgRate.TextBoxMaxLength = 50;
            // 
            // lcgBillPeriodID
            // 
            this.lcgBillPeriodID.Tag = "lcgBillPeriodID";
            this.lcgBillPeriodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgBillPeriodID_CmbBoxSelectedIndexChanged);
            // 
            // ltgRateCode
            // 
            this.ltgRateCode.Tag = "ltgRateCode";
            // 
            // tpFeesAndTaxes
            // 
            this.tpFeesAndTaxes.Size = new System.Drawing.Size(706, 499);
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
            this.lcgServiceID.Tag = "lcgService";
            this.lcgServiceID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgServiceID_CmbBoxSelectedIndexChanged);
            // 
            // grpTaxes
            // 
            this.grpTaxes.Size = new System.Drawing.Size(489, 161);
            // 
            // lcgOther
            // 
            this.lcgOther.Tag = "lcgOtherTax";
            // 
            // lcgFederal
            // 
            this.lcgFederal.Tag = "lcgFederalTax";
            // 
            // lcgState
            // 
            this.lcgState.Tag = "lcgStateTax";
            // 
            // lcgCounty
            // 
            this.lcgCounty.Tag = "lcgCountyTax";
            // 
            // lcgCity
            // 
            this.lcgCity.Tag = "lcgCityTax";
            // 
            // grpFees
            // 
            this.grpFees.Size = new System.Drawing.Size(489, 161);
            // 
            // lcgShutoffCode
            // 
            this.lcgShutoffCode.Tag = "lcgShutoffCode";
            // 
            // lcgLienCode
            // 
            this.lcgLienCode.Tag = "lcgLienCode";
            // 
            // lcgInterestCode
            // 
            this.lcgInterestCode.Tag = "lcgInterestCode";
            // 
            // lcgPenaltyCode
            // 
            this.lcgPenaltyCode.Tag = "lcgPenaltyCode";
            // 
            // ocgRateBase
            // 
            this.ocgRateBase.CancelBtnTag = "btnClose";
            this.ocgRateBase.CancelBtnText = "&Close";
            this.ocgRateBase.CancelBtnVisible = true;
            this.ocgRateBase.Location = new System.Drawing.Point(565, 627);
            this.ocgRateBase.TabIndex = 550;
            this.ocgRateBase.OKClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.OKClickedHandler(this.ocgRateBase_OKClicked);
            // 
            // lcgSurchargeID
            // 
            this.lcgSurchargeID.Tag = "lcgSurchargeID";
            // 
            // lcgDiscountID
            // 
            this.lcgDiscountID.Tag = "ltgDiscountCode";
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
            // 
            this.btnLien.FlatAppearance.BorderSize = 0;
            this.btnLien.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLien.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            // 
            // btnShutoff
            // 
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
            // 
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
            // grpAmountDetails
            // 
            this.grpAmountDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAmountDetails.Controls.Add(this.ltgMaxAmount);
            this.grpAmountDetails.Controls.Add(this.chkIsAmtOverride);
            this.grpAmountDetails.Location = new System.Drawing.Point(10, 271);
            this.grpAmountDetails.Name = "grpAmountDetails";
            this.grpAmountDetails.Size = new System.Drawing.Size(489, 66);
            this.grpAmountDetails.TabIndex = 90;
            this.grpAmountDetails.TabStop = false;
            this.grpAmountDetails.Tag = "grpAmountDetails";
            this.grpAmountDetails.Text = "Amount details";
            // 
            // ltgMaxAmount
            // 
            this.ltgMaxAmount.CurrencyDecimalDigits = 2;
            this.ltgMaxAmount.IsMandatory = false;
            this.ltgMaxAmount.IsRequired = false;
            this.ltgMaxAmount.LabelTabIndex = 0;
            this.ltgMaxAmount.LabelText = "Maximum amount:";
            this.ltgMaxAmount.LabelWidth = 92;
            this.ltgMaxAmount.Location = new System.Drawing.Point(10, 20);
            this.ltgMaxAmount.Name = "ltgMaxAmount";
            this.ltgMaxAmount.Precision = ((byte)(12));
            this.ltgMaxAmount.Scale = ((byte)(2));
            this.ltgMaxAmount.Size = new System.Drawing.Size(110, 36);
            this.ltgMaxAmount.TabIndex = 100;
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
            this.ltgMaxAmount.TextBoxTabIndex = 1;
            this.ltgMaxAmount.TextBoxText = "";
            this.ltgMaxAmount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgMaxAmount.TextBoxWidth = 110;
            this.ltgMaxAmount.ValueType = NORDABEX.UMS.FWK.UI.DataType.Number;
            this.ltgMaxAmount.ViewEnabled = false;
            // 
            // chkIsAmtOverride
            // 
            this.chkIsAmtOverride.AutoSize = true;
            this.chkIsAmtOverride.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsAmtOverride.Location = new System.Drawing.Point(130, 37);
            this.chkIsAmtOverride.Name = "chkIsAmtOverride";
            this.chkIsAmtOverride.Size = new System.Drawing.Size(109, 18);
            this.chkIsAmtOverride.TabIndex = 110;
            this.chkIsAmtOverride.Tag = "chkIsAmtOverride";
            this.chkIsAmtOverride.Text = "Amount override";
            this.chkIsAmtOverride.UseVisualStyleBackColor = false;
            // 
            // grpGeneralLedger
            // 
            this.grpGeneralLedger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpGeneralLedger.Controls.Add(this.btnGlCode);
            this.grpGeneralLedger.Controls.Add(this.lcgUsageGLCodeID);
            this.grpGeneralLedger.Location = new System.Drawing.Point(10, 347);
            this.grpGeneralLedger.Name = "grpGeneralLedger";
            this.grpGeneralLedger.Size = new System.Drawing.Size(298, 67);
            this.grpGeneralLedger.TabIndex = 120;
            this.grpGeneralLedger.TabStop = false;
            this.grpGeneralLedger.Tag = "grpGeneralLedger";
            this.grpGeneralLedger.Text = "General ledger";
            // 
            // btnGlCode
            // 
            this.btnGlCode.BackColor = System.Drawing.Color.Transparent;
            this.btnGlCode.FlatAppearance.BorderSize = 0;
            this.btnGlCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnGlCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnGlCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGlCode.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnGlCode.Location = new System.Drawing.Point(140, 35);
            this.btnGlCode.Name = "btnGlCode";
            this.btnGlCode.ParentElement = null;
            this.btnGlCode.Size = new System.Drawing.Size(24, 23);
            this.btnGlCode.TabIndex = 135;
            this.btnGlCode.TabStop = false;
            this.btnGlCode.UseVisualStyleBackColor = false;
            this.btnGlCode.Click += new System.EventHandler(this.btnGlCode_Click);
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
            this.lcgUsageGLCodeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgUsageGLCodeID.LabelTabIndex = 0;
            this.lcgUsageGLCodeID.LabelText = "Consumption code group:";
            this.lcgUsageGLCodeID.LabelWidth = 128;
            this.lcgUsageGLCodeID.Location = new System.Drawing.Point(10, 20);
            this.lcgUsageGLCodeID.Name = "lcgUsageGLCodeID";
            this.lcgUsageGLCodeID.SelectedValue = null;
            this.lcgUsageGLCodeID.Size = new System.Drawing.Size(131, 40);
            this.lcgUsageGLCodeID.TabIndex = 130;
            this.lcgUsageGLCodeID.Tag = "lcgUsageGLCodeID";
            this.lcgUsageGLCodeID.ViewEnabled = false;
            // 
            // tpConsumptionDetails
            // 
            this.tpConsumptionDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpConsumptionDetails.Controls.Add(this.grpChargeCalculation);
            this.tpConsumptionDetails.Controls.Add(this.grpConsumptionSetUp);
            this.tpConsumptionDetails.Location = new System.Drawing.Point(4, 22);
            this.tpConsumptionDetails.Name = "tpConsumptionDetails";
            this.tpConsumptionDetails.Size = new System.Drawing.Size(426, 362);
            this.tpConsumptionDetails.TabIndex = 2;
            this.tpConsumptionDetails.Text = "Consumption Details";
            // 
            // grpChargeCalculation
            // 
            this.grpChargeCalculation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpChargeCalculation.Controls.Add(this.btnAdvancedTierOptions);
            this.grpChargeCalculation.Controls.Add(this.tbgAddEditDelete);
            this.grpChargeCalculation.Controls.Add(this.btnMoveUp);
            this.grpChargeCalculation.Controls.Add(this.btnMoveDown);
            this.grpChargeCalculation.Controls.Add(this.grdChargeCalculation);
            this.grpChargeCalculation.Controls.Add(this.chkIsDailyRate);
            this.grpChargeCalculation.Controls.Add(this.chkIsStairStep);
            this.grpChargeCalculation.Controls.Add(this.chkRoundToNearUnit);
            this.grpChargeCalculation.Location = new System.Drawing.Point(10, 263);
            this.grpChargeCalculation.Name = "grpChargeCalculation";
            this.grpChargeCalculation.Size = new System.Drawing.Size(684, 226);
            this.grpChargeCalculation.TabIndex = 330;
            this.grpChargeCalculation.TabStop = false;
            this.grpChargeCalculation.Tag = "grpChargeCalculation";
            this.grpChargeCalculation.Text = "Charge calculation";
            // 
            // btnAdvancedTierOptions
            // 
            this.btnAdvancedTierOptions.Location = new System.Drawing.Point(10, 193);
            this.btnAdvancedTierOptions.Name = "btnAdvancedTierOptions";
            this.btnAdvancedTierOptions.ParentElement = null;
            this.btnAdvancedTierOptions.Size = new System.Drawing.Size(134, 23);
            this.btnAdvancedTierOptions.TabIndex = 390;
            this.btnAdvancedTierOptions.Tag = "btnAdvancedTierOptions";
            this.btnAdvancedTierOptions.Text = "Advanced Tier Options...";
            this.btnAdvancedTierOptions.UseVisualStyleBackColor = true;
            this.btnAdvancedTierOptions.Click += new System.EventHandler(this.btnAdvancedTierOptions_Click);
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
            this.tbgAddEditDelete.DeleteTitleID = 88;
            this.tbgAddEditDelete.DialogMessage = true;
            this.tbgAddEditDelete.EditBtnCausesValidation = true;
            this.tbgAddEditDelete.EditBtnDialogResult = System.Windows.Forms.DialogResult.None;
            this.tbgAddEditDelete.EditBtnEnabled = true;
            this.tbgAddEditDelete.EditBtnText = "";
            this.tbgAddEditDelete.EditBtnVisible = true;
            this.tbgAddEditDelete.IsAddPermissionApplicable = true;
            this.tbgAddEditDelete.IsDeletePermissionApplicable = true;
            this.tbgAddEditDelete.IsEditPermissionApplicable = true;
            this.tbgAddEditDelete.Location = new System.Drawing.Point(395, 193);
            this.tbgAddEditDelete.Name = "tbgAddEditDelete";
            this.tbgAddEditDelete.PrimaryKey = null;
            this.tbgAddEditDelete.Size = new System.Drawing.Size(235, 23);
            this.tbgAddEditDelete.TabIndex = 400;
            this.tbgAddEditDelete.TableName = null;
            this.tbgAddEditDelete.Tag = "tbgAddEditDelete";
            this.tbgAddEditDelete.AddClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.nordabexTriBtnGrp1_AddClicked);
            this.tbgAddEditDelete.EditClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.nordabexTriBtnGrp1_EditClicked);
            this.tbgAddEditDelete.DeleteClicked += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.tbgAddEditDelete_DeleteClicked);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveUp.Enabled = false;
            this.btnMoveUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.up_32;
            this.btnMoveUp.Location = new System.Drawing.Point(640, 90);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.ParentElement = null;
            this.btnMoveUp.Size = new System.Drawing.Size(32, 32);
            this.btnMoveUp.TabIndex = 370;
            this.btnMoveUp.Tag = "btnMoveUp";
            this.btnMoveUp.UseVisualStyleBackColor = false;
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.BackColor = System.Drawing.Color.Transparent;
            this.btnMoveDown.Enabled = false;
            this.btnMoveDown.Image = global::NORDABEX.UMS.Client.Properties.Resources.down_32;
            this.btnMoveDown.Location = new System.Drawing.Point(640, 133);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.ParentElement = null;
            this.btnMoveDown.Size = new System.Drawing.Size(32, 32);
            this.btnMoveDown.TabIndex = 380;
            this.btnMoveDown.Tag = "btnMoveDown";
            this.btnMoveDown.UseVisualStyleBackColor = false;
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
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
            this.grdChargeCalculation.Size = new System.Drawing.Size(620, 113);
            this.grdChargeCalculation.TabIndex = 360;
            this.grdChargeCalculation.Tag = "grdChargeCalculation";
            this.grdChargeCalculation.EnterKeyPress += new NORDABEX.UMS.FWK.UI.DataGrid.EnterKeyPressHandler(this.grdChargeCalculation_EnterKeyPress);
            this.grdChargeCalculation.CurrentCellChanged += new System.EventHandler(this.grdChargeCalculation_CurrentCellChanged);
            this.grdChargeCalculation.DoubleClick += new System.EventHandler(this.grdChargeCalculation_DoubleClick);
            this.grdChargeCalculation.GotFocus += new System.EventHandler(this.grdChargeCalculation_GotFocus);
            this.grdChargeCalculation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdChargeCalculation_MouseUp);
            // 
            // chkIsDailyRate
            // 
            this.chkIsDailyRate.AutoSize = true;
            this.chkIsDailyRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsDailyRate.Location = new System.Drawing.Point(10, 45);
            this.chkIsDailyRate.Name = "chkIsDailyRate";
            this.chkIsDailyRate.Size = new System.Drawing.Size(286, 18);
            this.chkIsDailyRate.TabIndex = 350;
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
            this.chkIsStairStep.TabIndex = 340;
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
            this.chkRoundToNearUnit.TabIndex = 345;
            this.chkRoundToNearUnit.Text = "Round to nearest unit volume";
            this.chkRoundToNearUnit.UseVisualStyleBackColor = false;
            this.chkRoundToNearUnit.Visible = false;
            // 
            // grpConsumptionSetUp
            // 
            this.grpConsumptionSetUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpConsumptionSetUp.Controls.Add(this.grpRateUsageMeasurementType);
            this.grpConsumptionSetUp.Controls.Add(this.btnMeasureUnit);
            this.grpConsumptionSetUp.Controls.Add(this.chkIsUsageOverride);
            this.grpConsumptionSetUp.Controls.Add(this.lcgUsageCalcMethodID);
            this.grpConsumptionSetUp.Controls.Add(this.lcgSupplimentalRateID);
            this.grpConsumptionSetUp.Controls.Add(this.lcgMeasureUnitID);
            this.grpConsumptionSetUp.Controls.Add(this.lcgAltServiceID);
            this.grpConsumptionSetUp.Controls.Add(this.lcgBillDateID);
            this.grpConsumptionSetUp.Controls.Add(this.grpDetailRounding);
            this.grpConsumptionSetUp.Location = new System.Drawing.Point(10, 20);
            this.grpConsumptionSetUp.Name = "grpConsumptionSetUp";
            this.grpConsumptionSetUp.Size = new System.Drawing.Size(684, 233);
            this.grpConsumptionSetUp.TabIndex = 270;
            this.grpConsumptionSetUp.TabStop = false;
            this.grpConsumptionSetUp.Tag = "grpConsumptionSetUp";
            this.grpConsumptionSetUp.Text = "Consumption setup";
            // 
            // grpRateUsageMeasurementType
            // 
            this.grpRateUsageMeasurementType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRateUsageMeasurementType.Controls.Add(this.lstRateUsageMeasurementType);
            this.grpRateUsageMeasurementType.Location = new System.Drawing.Point(458, 20);
            this.grpRateUsageMeasurementType.Name = "grpRateUsageMeasurementType";
            this.grpRateUsageMeasurementType.Size = new System.Drawing.Size(214, 191);
            this.grpRateUsageMeasurementType.TabIndex = 322;
            this.grpRateUsageMeasurementType.TabStop = false;
            this.grpRateUsageMeasurementType.Tag = "grpRateUsageMeasurementType";
            this.grpRateUsageMeasurementType.Text = "MEASUREMENT TYPES";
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
            // btnMeasureUnit
            // 
            this.btnMeasureUnit.Location = new System.Drawing.Point(200, 82);
            this.btnMeasureUnit.Name = "btnMeasureUnit";
            this.btnMeasureUnit.ParentElement = null;
            this.btnMeasureUnit.Size = new System.Drawing.Size(24, 23);
            this.btnMeasureUnit.TabIndex = 295;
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
            this.chkIsUsageOverride.TabIndex = 320;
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
            this.lcgUsageCalcMethodID.TabIndex = 310;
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
            this.lcgSupplimentalRateID.TabIndex = 300;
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
            this.lcgMeasureUnitID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgMeasureUnitID.LabelTabIndex = 0;
            this.lcgMeasureUnitID.LabelText = "Unit of measure:";
            this.lcgMeasureUnitID.LabelWidth = 84;
            this.lcgMeasureUnitID.Location = new System.Drawing.Point(10, 67);
            this.lcgMeasureUnitID.Name = "lcgMeasureUnitID";
            this.lcgMeasureUnitID.SelectedValue = null;
            this.lcgMeasureUnitID.Size = new System.Drawing.Size(182, 37);
            this.lcgMeasureUnitID.TabIndex = 290;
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
            this.lcgAltServiceID.TabIndex = 280;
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
            this.lcgBillDateID.TabIndex = 285;
            this.lcgBillDateID.Tag = "lcgBillDateID";
            this.lcgBillDateID.ViewEnabled = false;
            // 
            // grpDetailRounding
            // 
            this.grpDetailRounding.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDetailRounding.Controls.Add(this.lcgRoundUsageDirectionID);
            this.grpDetailRounding.Controls.Add(this.lcgRoundUsageIncrementID);
            this.grpDetailRounding.Location = new System.Drawing.Point(234, 76);
            this.grpDetailRounding.Name = "grpDetailRounding";
            this.grpDetailRounding.Size = new System.Drawing.Size(214, 135);
            this.grpDetailRounding.TabIndex = 321;
            this.grpDetailRounding.TabStop = false;
            this.grpDetailRounding.Tag = "grpRounding";
            this.grpDetailRounding.Text = "Rounding";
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
            this.lcgRoundUsageDirectionID.LabelText = "Round direction";
            this.lcgRoundUsageDirectionID.LabelWidth = 82;
            this.lcgRoundUsageDirectionID.Location = new System.Drawing.Point(10, 37);
            this.lcgRoundUsageDirectionID.Name = "lcgRoundUsageDirectionID";
            this.lcgRoundUsageDirectionID.Size = new System.Drawing.Size(192, 37);
            this.lcgRoundUsageDirectionID.TabIndex = 10;
            this.lcgRoundUsageDirectionID.Tag = "lcgRoundUsageDirectionID";
            this.lcgRoundUsageDirectionID.ViewEnabled = false;
            this.lcgRoundUsageDirectionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgRoundUsageDirectionID_CmbBoxSelectedIndexChanged);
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
            this.lcgRoundUsageIncrementID.LabelText = "Round increment";
            this.lcgRoundUsageIncrementID.LabelWidth = 88;
            this.lcgRoundUsageIncrementID.Location = new System.Drawing.Point(10, 84);
            this.lcgRoundUsageIncrementID.Name = "lcgRoundUsageIncrementID";
            this.lcgRoundUsageIncrementID.Size = new System.Drawing.Size(192, 37);
            this.lcgRoundUsageIncrementID.TabIndex = 20;
            this.lcgRoundUsageIncrementID.Tag = "lcgRoundUsageIncrementID";
            this.lcgRoundUsageIncrementID.ViewEnabled = false;
            // 
            // tpAvgBilling
            // 
            this.tpAvgBilling.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpAvgBilling.Controls.Add(this.grpSpecialCases);
            this.tpAvgBilling.Controls.Add(this.grpAvgComparison);
            this.tpAvgBilling.Controls.Add(this.grpRounding);
            this.tpAvgBilling.Controls.Add(this.grpAvgConsumptionSetup);
            this.tpAvgBilling.Location = new System.Drawing.Point(4, 22);
            this.tpAvgBilling.Name = "tpAvgBilling";
            this.tpAvgBilling.Size = new System.Drawing.Size(426, 362);
            this.tpAvgBilling.TabIndex = 3;
            this.tpAvgBilling.Text = "Average Billing";
            // 
            // grpSpecialCases
            // 
            this.grpSpecialCases.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSpecialCases.Controls.Add(this.ltgMaxUsage);
            this.grpSpecialCases.Controls.Add(this.ltgMinUsage);
            this.grpSpecialCases.Controls.Add(this.ltgMinBills);
            this.grpSpecialCases.Controls.Add(this.lcgFirstUsageOptionID);
            this.grpSpecialCases.Controls.Add(this.lcgRegularUsageOptionID);
            this.grpSpecialCases.Controls.Add(this.lcgFinalUsageOptionID);
            this.grpSpecialCases.Controls.Add(this.ltgAvgPercentNone);
            this.grpSpecialCases.Controls.Add(this.ltgAvgCostNone);
            this.grpSpecialCases.Controls.Add(this.lcgNoUsageOptionID);
            this.grpSpecialCases.Location = new System.Drawing.Point(10, 311);
            this.grpSpecialCases.Name = "grpSpecialCases";
            this.grpSpecialCases.Size = new System.Drawing.Size(686, 178);
            this.grpSpecialCases.TabIndex = 540;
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
            this.ltgMaxUsage.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgMaxUsage.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgMaxUsage.Name = "ltgMaxUsage";
            this.ltgMaxUsage.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ltgMaxUsage.Precision = ((byte)(0));
            this.ltgMaxUsage.Scale = ((byte)(0));
            this.ltgMaxUsage.Size = new System.Drawing.Size(216, 36);
            this.ltgMaxUsage.TabIndex = 570;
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
            this.ltgMinUsage.MaximumValue = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            327680});
            this.ltgMinUsage.MinimumValue = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ltgMinUsage.Name = "ltgMinUsage";
            this.ltgMinUsage.Precision = ((byte)(0));
            this.ltgMinUsage.Scale = ((byte)(0));
            this.ltgMinUsage.Size = new System.Drawing.Size(215, 36);
            this.ltgMinUsage.TabIndex = 560;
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
            this.ltgMinBills.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgMinBills.LabelTabIndex = 0;
            this.ltgMinBills.LabelText = "NordabexLabel";
            this.ltgMinBills.LabelWidth = 53;
            this.ltgMinBills.Location = new System.Drawing.Point(10, 20);
            this.ltgMinBills.MaximumValue = ((long)(9223372036854775807));
            this.ltgMinBills.MinimumValue = ((long)(0));
            this.ltgMinBills.Name = "ltgMinBills";
            this.ltgMinBills.Size = new System.Drawing.Size(215, 36);
            this.ltgMinBills.TabIndex = 550;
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
            this.lcgFirstUsageOptionID.Location = new System.Drawing.Point(10, 114);
            this.lcgFirstUsageOptionID.Name = "lcgFirstUsageOptionID";
            this.lcgFirstUsageOptionID.Size = new System.Drawing.Size(218, 40);
            this.lcgFirstUsageOptionID.TabIndex = 610;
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
            this.lcgRegularUsageOptionID.Location = new System.Drawing.Point(235, 114);
            this.lcgRegularUsageOptionID.Name = "lcgRegularUsageOptionID";
            this.lcgRegularUsageOptionID.Size = new System.Drawing.Size(218, 40);
            this.lcgRegularUsageOptionID.TabIndex = 620;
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
            this.lcgFinalUsageOptionID.Location = new System.Drawing.Point(460, 114);
            this.lcgFinalUsageOptionID.Name = "lcgFinalUsageOptionID";
            this.lcgFinalUsageOptionID.Size = new System.Drawing.Size(219, 40);
            this.lcgFinalUsageOptionID.TabIndex = 630;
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
            this.ltgAvgPercentNone.Location = new System.Drawing.Point(460, 67);
            this.ltgAvgPercentNone.Name = "ltgAvgPercentNone";
            this.ltgAvgPercentNone.Precision = ((byte)(8));
            this.ltgAvgPercentNone.Scale = ((byte)(5));
            this.ltgAvgPercentNone.Size = new System.Drawing.Size(216, 36);
            this.ltgAvgPercentNone.TabIndex = 600;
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
            this.ltgAvgPercentNone.TextBoxText = "";
            this.ltgAvgPercentNone.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAvgPercentNone.TextBoxWidth = 216;
            this.ltgAvgPercentNone.ValueType = NORDABEX.UMS.FWK.UI.DataType.Number;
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
            this.ltgAvgCostNone.Location = new System.Drawing.Point(235, 67);
            this.ltgAvgCostNone.Name = "ltgAvgCostNone";
            this.ltgAvgCostNone.Precision = ((byte)(15));
            this.ltgAvgCostNone.Scale = ((byte)(5));
            this.ltgAvgCostNone.Size = new System.Drawing.Size(215, 36);
            this.ltgAvgCostNone.TabIndex = 590;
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
            this.ltgAvgCostNone.TextBoxText = "$0.00";
            this.ltgAvgCostNone.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ltgAvgCostNone.TextBoxWidth = 215;
            this.ltgAvgCostNone.ValueType = NORDABEX.UMS.FWK.UI.DataType.Number;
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
            this.lcgNoUsageOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgNoUsageOptionID.Name = "lcgNoUsageOptionID";
            this.lcgNoUsageOptionID.Size = new System.Drawing.Size(215, 37);
            this.lcgNoUsageOptionID.TabIndex = 580;
            this.lcgNoUsageOptionID.Tag = "lcgNoUsageOptionID";
            this.lcgNoUsageOptionID.ViewEnabled = false;
            this.lcgNoUsageOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgNoUsageOptionID_CmbBoxSelectedIndexChanged);
            // 
            // grpAvgComparison
            // 
            this.grpAvgComparison.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAvgComparison.Controls.Add(this.lcgAvgCCMID);
            this.grpAvgComparison.Location = new System.Drawing.Point(10, 250);
            this.grpAvgComparison.Name = "grpAvgComparison";
            this.grpAvgComparison.Size = new System.Drawing.Size(686, 51);
            this.grpAvgComparison.TabIndex = 520;
            this.grpAvgComparison.TabStop = false;
            this.grpAvgComparison.Tag = "grpAvgComparison";
            this.grpAvgComparison.Text = "Average comparison method";
            // 
            // lcgAvgCCMID
            // 
            this.lcgAvgCCMID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgAvgCCMID.Location = new System.Drawing.Point(10, 20);
            this.lcgAvgCCMID.Name = "lcgAvgCCMID";
            this.lcgAvgCCMID.Size = new System.Drawing.Size(328, 21);
            this.lcgAvgCCMID.TabIndex = 530;
            this.lcgAvgCCMID.Tag = "lcgAvgCCMID";
            this.lcgAvgCCMID.ViewEnabled = false;
            // 
            // grpRounding
            // 
            this.grpRounding.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRounding.Controls.Add(this.lcgRoundIncrementID);
            this.grpRounding.Controls.Add(this.lcgRoundDirectionID);
            this.grpRounding.Location = new System.Drawing.Point(10, 173);
            this.grpRounding.Name = "grpRounding";
            this.grpRounding.Size = new System.Drawing.Size(686, 67);
            this.grpRounding.TabIndex = 490;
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
            this.lcgRoundIncrementID.TabIndex = 510;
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
            this.lcgRoundDirectionID.ComboBoxTabIndex = 2;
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
            this.lcgRoundDirectionID.TabIndex = 500;
            this.lcgRoundDirectionID.Tag = "lcgRoundDirection";
            this.lcgRoundDirectionID.ViewEnabled = false;
            // 
            // grpAvgConsumptionSetup
            // 
            this.grpAvgConsumptionSetup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAvgConsumptionSetup.Controls.Add(this.pnlAverageFlags);
            this.grpAvgConsumptionSetup.Controls.Add(this.ltgCustomAveragingRoutine);
            this.grpAvgConsumptionSetup.Controls.Add(this.ltgTopN);
            this.grpAvgConsumptionSetup.Controls.Add(this.lcgAverageAggregationOptionID);
            this.grpAvgConsumptionSetup.Controls.Add(this.pnlDateRange);
            this.grpAvgConsumptionSetup.Controls.Add(this.ltgPriorMonths);
            this.grpAvgConsumptionSetup.Controls.Add(this.lcgAvgRangeMethodID);
            this.grpAvgConsumptionSetup.Location = new System.Drawing.Point(10, 20);
            this.grpAvgConsumptionSetup.Name = "grpAvgConsumptionSetup";
            this.grpAvgConsumptionSetup.Size = new System.Drawing.Size(686, 143);
            this.grpAvgConsumptionSetup.TabIndex = 400;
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
            this.pnlAverageFlags.TabIndex = 480;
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
            this.ltgCustomAveragingRoutine.Location = new System.Drawing.Point(250, 68);
            this.ltgCustomAveragingRoutine.Name = "ltgCustomAveragingRoutine";
            this.ltgCustomAveragingRoutine.Size = new System.Drawing.Size(426, 36);
            this.ltgCustomAveragingRoutine.TabIndex = 470;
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
            this.ltgTopN.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Left;
            this.ltgTopN.LabelTabIndex = 0;
            this.ltgTopN.LabelText = "NordabexLabel";
            this.ltgTopN.LabelWidth = 53;
            this.ltgTopN.Location = new System.Drawing.Point(250, 68);
            this.ltgTopN.MaximumValue = ((long)(1000));
            this.ltgTopN.MinimumValue = ((long)(0));
            this.ltgTopN.Name = "ltgTopN";
            this.ltgTopN.Size = new System.Drawing.Size(67, 36);
            this.ltgTopN.TabIndex = 460;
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
            this.lcgAverageAggregationOptionID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgAverageAggregationOptionID.LabelTabIndex = 0;
            this.lcgAverageAggregationOptionID.LabelText = "Aggregation option:";
            this.lcgAverageAggregationOptionID.LabelWidth = 99;
            this.lcgAverageAggregationOptionID.Location = new System.Drawing.Point(10, 67);
            this.lcgAverageAggregationOptionID.Name = "lcgAverageAggregationOptionID";
            this.lcgAverageAggregationOptionID.SelectedValue = null;
            this.lcgAverageAggregationOptionID.Size = new System.Drawing.Size(230, 37);
            this.lcgAverageAggregationOptionID.TabIndex = 450;
            this.lcgAverageAggregationOptionID.Tag = "lcgAverageAggregationOptionID";
            this.lcgAverageAggregationOptionID.ViewEnabled = false;
            this.lcgAverageAggregationOptionID.SelectedValueChanged += new System.EventHandler(this.AggregationOptionChanged);
            // 
            // pnlDateRange
            // 
            this.pnlDateRange.Controls.Add(this.dtpDateRangeMin);
            this.pnlDateRange.Controls.Add(this.lblThrough);
            this.pnlDateRange.Controls.Add(this.dtpDateRangeMax);
            this.pnlDateRange.Location = new System.Drawing.Point(150, 37);
            this.pnlDateRange.Name = "pnlDateRange";
            this.pnlDateRange.Size = new System.Drawing.Size(242, 20);
            this.pnlDateRange.TabIndex = 415;
            // 
            // dtpDateRangeMin
            // 
            this.dtpDateRangeMin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateRangeMin.IsStateChangeRegisterRequired = true;
            this.dtpDateRangeMin.Location = new System.Drawing.Point(0, 0);
            this.dtpDateRangeMin.Name = "dtpDateRangeMin";
            this.dtpDateRangeMin.Size = new System.Drawing.Size(90, 20);
            this.dtpDateRangeMin.TabIndex = 420;
            this.dtpDateRangeMin.Tag = "dtpDateRangeMin";
            // 
            // lblThrough
            // 
            this.lblThrough.IsLabelFromResource = true;
            this.lblThrough.Location = new System.Drawing.Point(100, 3);
            this.lblThrough.Name = "lblThrough";
            this.lblThrough.Size = new System.Drawing.Size(43, 13);
            this.lblThrough.TabIndex = 480;
            this.lblThrough.Tag = "lblThrough";
            this.lblThrough.Text = "through";
            // 
            // dtpDateRangeMax
            // 
            this.dtpDateRangeMax.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateRangeMax.IsStateChangeRegisterRequired = true;
            this.dtpDateRangeMax.Location = new System.Drawing.Point(152, 0);
            this.dtpDateRangeMax.Name = "dtpDateRangeMax";
            this.dtpDateRangeMax.Size = new System.Drawing.Size(90, 20);
            this.dtpDateRangeMax.TabIndex = 430;
            this.dtpDateRangeMax.Tag = "dtpDateRangeMax";
            // 
            // ltgPriorMonths
            // 
            this.ltgPriorMonths.CurrencyDecimalDigits = 2;
            this.ltgPriorMonths.IsMandatory = false;
            this.ltgPriorMonths.IsRequired = false;
            this.ltgPriorMonths.LabelTabIndex = 0;
            this.ltgPriorMonths.LabelText = "Past no. of months:";
            this.ltgPriorMonths.LabelWidth = 98;
            this.ltgPriorMonths.Location = new System.Drawing.Point(150, 21);
            this.ltgPriorMonths.Name = "ltgPriorMonths";
            this.ltgPriorMonths.Precision = ((byte)(15));
            this.ltgPriorMonths.Scale = ((byte)(5));
            this.ltgPriorMonths.Size = new System.Drawing.Size(100, 36);
            this.ltgPriorMonths.TabIndex = 440;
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
            this.ltgPriorMonths.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
            this.ltgPriorMonths.ViewEnabled = false;
            // 
            // lcgAvgRangeMethodID
            // 
            this.lcgAvgRangeMethodID.ComboBoxCausesValidation = true;
            this.lcgAvgRangeMethodID.ComboBoxDataSource = null;
            this.lcgAvgRangeMethodID.ComboBoxDisplayMember = "";
            this.lcgAvgRangeMethodID.ComboBoxEnabled = true;
            this.lcgAvgRangeMethodID.ComboBoxItemHeight = 13;
            this.lcgAvgRangeMethodID.ComboBoxItems.AddRange(new object[] {
            "Past No. of Months",
            "Manual",
            "Date Range"});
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
            this.lcgAvgRangeMethodID.TabIndex = 410;
            this.lcgAvgRangeMethodID.Tag = "lcgType";
            this.lcgAvgRangeMethodID.ViewEnabled = false;
            this.lcgAvgRangeMethodID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgAvgRangeMethodID_CmbBoxSelectedIndexChanged);
            // 
            // tpEstimation
            // 
            this.tpEstimation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpEstimation.Controls.Add(this.grpFinalBillEstimate);
            this.tpEstimation.Controls.Add(this.grpRegBillEstimate);
            this.tpEstimation.Location = new System.Drawing.Point(4, 22);
            this.tpEstimation.Name = "tpEstimation";
            this.tpEstimation.Size = new System.Drawing.Size(426, 362);
            this.tpEstimation.TabIndex = 4;
            this.tpEstimation.Tag = "tpEstimation";
            this.tpEstimation.Text = "Estimation";
            // 
            // grpFinalBillEstimate
            // 
            this.grpFinalBillEstimate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFinalBillEstimate.Controls.Add(this.lcgFinalEstimateOptionID);
            this.grpFinalBillEstimate.Controls.Add(this.ltgFinalNoEstimateFixedUsage);
            this.grpFinalBillEstimate.Controls.Add(this.lcgFinalNoEstimateOptionID);
            this.grpFinalBillEstimate.Controls.Add(this.ltgFinalPriorMonths);
            this.grpFinalBillEstimate.Controls.Add(this.ldpFinalDateTo);
            this.grpFinalBillEstimate.Controls.Add(this.ldpFinalDateFrom);
            this.grpFinalBillEstimate.Location = new System.Drawing.Point(10, 144);
            this.grpFinalBillEstimate.Name = "grpFinalBillEstimate";
            this.grpFinalBillEstimate.Size = new System.Drawing.Size(489, 114);
            this.grpFinalBillEstimate.TabIndex = 1;
            this.grpFinalBillEstimate.TabStop = false;
            this.grpFinalBillEstimate.Tag = "grpFinalEstimate";
            this.grpFinalBillEstimate.Text = "Final Bill Estimate";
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
            this.lcgFinalEstimateOptionID.TabIndex = 1;
            this.lcgFinalEstimateOptionID.Tag = "lcgRegularEstimateOptionID";
            this.lcgFinalEstimateOptionID.ViewEnabled = false;
            this.lcgFinalEstimateOptionID.CmbBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.CmbBoxSelectedIndexChangedHandler(this.lcgFinalEstimateOptionID_ComboBoxSelectedIndexChanged);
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
            this.ltgFinalNoEstimateFixedUsage.TabIndex = 6;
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
            this.ltgFinalNoEstimateFixedUsage.ValueType = NORDABEX.UMS.FWK.UI.DataType.Number;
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
            this.lcgFinalNoEstimateOptionID.TabIndex = 5;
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
            this.ltgFinalPriorMonths.TabIndex = 4;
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
            this.ltgFinalPriorMonths.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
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
            this.ldpFinalDateTo.TabIndex = 3;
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
            this.ldpFinalDateFrom.TabIndex = 2;
            this.ldpFinalDateFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpRegBillEstimate
            // 
            this.grpRegBillEstimate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRegBillEstimate.Controls.Add(this.ltgRegularNoEstimateFixedUsage);
            this.grpRegBillEstimate.Controls.Add(this.lcgRegularNoEstimateOptionID);
            this.grpRegBillEstimate.Controls.Add(this.ltgRegularPriorMonths);
            this.grpRegBillEstimate.Controls.Add(this.ldpRegularDateTo);
            this.grpRegBillEstimate.Controls.Add(this.ldpRegularDateFrom);
            this.grpRegBillEstimate.Controls.Add(this.lcgRegularEstimateOptionID);
            this.grpRegBillEstimate.Location = new System.Drawing.Point(10, 20);
            this.grpRegBillEstimate.Name = "grpRegBillEstimate";
            this.grpRegBillEstimate.Size = new System.Drawing.Size(489, 114);
            this.grpRegBillEstimate.TabIndex = 0;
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
            this.ltgRegularNoEstimateFixedUsage.ValueType = NORDABEX.UMS.FWK.UI.DataType.Number;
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
            this.ltgRegularPriorMonths.ValueType = NORDABEX.UMS.FWK.UI.DataType.Decimal;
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
            this.tpUsageFactor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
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
            this.tpUsageFactor.WillNotifyStateChange = true;
            // 
            // grpProprateChange
            // 
            this.grpProprateChange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpProprateChange.Controls.Add(this.chkProrateChange);
            this.grpProprateChange.Location = new System.Drawing.Point(314, 348);
            this.grpProprateChange.Name = "grpProprateChange";
            this.grpProprateChange.Size = new System.Drawing.Size(185, 66);
            this.grpProprateChange.TabIndex = 121;
            this.grpProprateChange.TabStop = false;
            this.grpProprateChange.Tag = "grpProprateChange";
            this.grpProprateChange.Text = "Rate proration";
            // 
            // chkProrateChange
            // 
            this.chkProrateChange.AutoSize = true;
            this.chkProrateChange.Checked = true;
            this.chkProrateChange.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProrateChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkProrateChange.Location = new System.Drawing.Point(10, 35);
            this.chkProrateChange.Name = "chkProrateChange";
            this.chkProrateChange.Size = new System.Drawing.Size(131, 18);
            this.chkProrateChange.TabIndex = 136;
            this.chkProrateChange.Tag = "chkProrateChange";
            this.chkProrateChange.Text = "Prorate rate changes";
            this.chkProrateChange.UseVisualStyleBackColor = false;
            // 
            // EditConservationTierByMonthRate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(734, 657);
            this.Name = "EditConservationTierByMonthRate";
            this.Text = "Edit Conservation Tier By Month Rate";
            this.Load += new System.EventHandler(this.EditConservationTierByMonthRate_Load);
            this.tpcRateBase.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.grpRateDetails.ResumeLayout(false);
            this.grpRateDetails.PerformLayout();
            this.tpFeesAndTaxes.ResumeLayout(false);
            this.grpServiceDetail.ResumeLayout(false);
            this.grpTaxes.ResumeLayout(false);
            this.grpFees.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprBase)).EndInit();
            this.grpAmountDetails.ResumeLayout(false);
            this.grpAmountDetails.PerformLayout();
            this.grpGeneralLedger.ResumeLayout(false);
            this.grpGeneralLedger.PerformLayout();
            this.tpConsumptionDetails.ResumeLayout(false);
            this.grpChargeCalculation.ResumeLayout(false);
            this.grpChargeCalculation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChargeCalculation)).EndInit();
            this.grpConsumptionSetUp.ResumeLayout(false);
            this.grpConsumptionSetUp.PerformLayout();
            this.grpRateUsageMeasurementType.ResumeLayout(false);
            this.grpDetailRounding.ResumeLayout(false);
            this.tpAvgBilling.ResumeLayout(false);
            this.grpSpecialCases.ResumeLayout(false);
            this.grpSpecialCases.PerformLayout();
            this.grpAvgComparison.ResumeLayout(false);
            this.grpRounding.ResumeLayout(false);
            this.grpAvgConsumptionSetup.ResumeLayout(false);
            this.pnlAverageFlags.ResumeLayout(false);
            this.pnlAverageFlags.PerformLayout();
            this.pnlDateRange.ResumeLayout(false);
            this.pnlDateRange.PerformLayout();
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
