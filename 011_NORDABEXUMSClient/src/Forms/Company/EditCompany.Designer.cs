namespace NORDABEX.UMS.Client.Forms.Company
{
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Client.Common;
    partial class EditCompany
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.tabEditCompany = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgCompanyDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpResetCustomerLoginText = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgResetCustomerLoginText = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpAddressDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.imgGeoCode = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.ltgLocationCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgGeoCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.btnStateLookUp = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.btnCountryLookUp = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.btnCountyLookUp = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.lcgCountyID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgCountryID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCompanyZip = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgStateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.ltgCompanyCity = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyAdrs3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyAdrs2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyAdrs1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpCompanyName = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompany = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpCompanyLogo = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.imgCompanyLogo = new NORDABEX.UMS.FWK.UI.NordabexImagePreview();
            this.tpgContactDetails = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpInternetInformation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgCompanyBillURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyURL = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyEmail = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpContactNumbers = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgCompanyData = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyFax = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgCompanyPhone = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.tpgCompanyOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpDefaultAccountStatus = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cmbDefaultAccountStatus = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexComboBox(this.components);
            this.grpOtherDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkRemoveNSFServiceFee = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkUseAdvancedAccounting = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCreateBillingCreditAsOC = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsLocationDescRequired = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsCommLocationAssociation = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAutoGenerateLocationNo = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAutoGenerateAccountNo = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkMakeFinalBillInactive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCreateExcessAsOpenCredit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsTextUpperCase = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkShowCustomerBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkShowLocationBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillApplyCredit = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillApplyOverPaymentToUnbilledContract = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillRequireGLToPost = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAllowBillSuppression = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkRequireAdjustmentReasonCodes = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpOtherCalculations = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWillCalcShutOff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcLien = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcSurcharge = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcDiscount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcSupplimental = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcInterestDaily = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcInterest = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcPenalty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkExemptInterestandpenalty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpTaxDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWillCalcFedTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcCountyTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcOtherTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcStateTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillCalcCityTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpMeterReadingAutomation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkWillAutomateReading = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgWindowDays = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.tpgPaymentOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this._PaymentOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._MiscPaymentOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.chkRequireBatchForPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this._CashOnlyAfterLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lblCashOnlyAfter = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.txtCashOnlyAfter = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.txtCashOnlyAfterDisconnects = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.lblCashOnlyAfterDisconnects = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.chkRestrictPaymentsOnShutoffAcc = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpPaymentGateways = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._CreditCardOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._GatewayOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.chkIsReferenceFieldMandatory = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkSendCardDraftNotification = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkSendBankDraftNotification = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAllowServFeeOnAutopay = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWillSuspendCCProcess = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAutoPostCreditCards = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAutoPostExternalPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkPopulateHPF = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this._CreditCardGatewayLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgCreditCardGateway = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgRelayClientCredentials = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this._eCheckGatewayLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgECheckGateway = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this._ConfigureGatewayLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.btnConfigureGateways = new System.Windows.Forms.Button();
            this.grpEndorsements = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._EndorsementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._CheckEndorsementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgCheckEndorsements = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnAddCheckEndorsement = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this._PaymentStubEndorsementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgPaymentStubEndorsements = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnAddPaymentStubEndorsement = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.grpAMSPaymentOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            
            this.chkIncludeDeferredChargesInAutoPayAmount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);

            this.chkIncludeOptionalDeferredChargesInAutoPayAmount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpDeferredCharges = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.amsAndDeferredChargesPanel = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._AMSPaymentOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lcgAMSCreditCardPayMethod = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgTimeZone = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgTimeZone_eCheck = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgAMSCheckPayMethod = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpBatchElectronicPayments = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._BatchElectronicPaymentsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._BatchCheckboxLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this._BatchCutoffLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.chkBatchElectronicPaymentsAuto = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIncludeECheckInAutoBatching = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkAutoBatchEchecksSeparate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.dtpAutoBatchShutOffTime = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.dtpAutoBatchShutOffTime_eCheck = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.tpgArrangements = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this._ArrangementsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.grpPaymentArrangements = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpArrangementWarning = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdArrangementWarnings = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.lcgDelinquencyType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkEnablePaymentArrangements = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgMaximumNoOfPayments = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
            this.tpgAdditionalOptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this._AdditionalOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.grpFeeDistribution = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._FeeDistributionLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.grdFeeDistribution = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnEdit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this._DateOptionsLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.grpFiscalPeriods = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._FiscalPeriodsPanel = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.grdFiscalPeriods = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.grpPreferredDates = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._PreferredDatesPanel = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.grdPreferredDates = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnPreferredDateLkUp = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpPostingDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._PostingDateRangePanel = new NORDABEX.UMS.FWK.UI.Panel.NordabexPanel(this.components);
            this.ldpDateRangeInitial = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpDateRangeFinal = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.tpgCompanyDeposit = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpDepositNumber = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkAutoGenerateDepositNo = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lblNextDepNumber = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.txtNextDepositNo = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.grpDepositArrangements = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkEnableDepositArrangements = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lblMaximumInstallments = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.txtMaxInstallments = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.grpDepositOptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.depositOptionsFullLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.depositOptionsLeftLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.depositOptionsRightLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexFlowLayoutPanel();
            this.lblMaxDepositHoldingPerCustomer = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.txtMaxDepositHoldingPerCustomer = new NORDABEX.UMS.FWK.UI.TextBox.CurrencyTextBox(this.components);
            this.tpgCompanyBackflow = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpTestResultRules = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpCertificateRules = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsActiveCertRequired = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpTestKitRules = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this._TestKitRecalibrationLayout = new NORDABEX.UMS.FWK.UI.Panel.NordabexTableLayoutPanel();
            this.lblTestKitsRecalibrated = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.lblMonths = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.txtTestKitRecalibrationMonths = new NORDABEX.UMS.FWK.UI.TextBox.IntegerTextBox(this.components);
            this.chkIsTestKitRequired = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkUseAccountBudgets = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lcgAccountBudgetsDemographicItemID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnAddDemographicCategory = new NORDABEX.UMS.Client.Common.AddNewButton();
            this.lcgMenuBackgroundColor = new NORDABEX.UMS.FWK.UI.NordabexLblComboGrpColorPicker();
            this.ldpShutOfftime = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel();
            this.chkAllowMiscStatementPostAndCreate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkRemoveRecurringPaymentDetailsOnFinalBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkHideOldRateTiers = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabEditCompany.SuspendLayout();
            this.tpgCompanyDetails.SuspendLayout();
            this.grpResetCustomerLoginText.SuspendLayout();
            this.grpAddressDetails.SuspendLayout();
            this.grpCompanyName.SuspendLayout();
            this.grpCompanyLogo.SuspendLayout();
            this.tpgContactDetails.SuspendLayout();
            this.grpInternetInformation.SuspendLayout();
            this.grpContactNumbers.SuspendLayout();
            this.tpgCompanyOptions.SuspendLayout();
            this.grpDefaultAccountStatus.SuspendLayout();
            this.grpOtherDetails.SuspendLayout();
            this.grpOtherCalculations.SuspendLayout();
            this.grpTaxDetails.SuspendLayout();
            this.grpMeterReadingAutomation.SuspendLayout();
            this.tpgPaymentOptions.SuspendLayout();
            this._PaymentOptionsLayout.SuspendLayout();
            this._MiscPaymentOptionsLayout.SuspendLayout();
            this._CashOnlyAfterLayout.SuspendLayout();
            this.grpPaymentGateways.SuspendLayout();
            this._CreditCardOptionsLayout.SuspendLayout();
            this._GatewayOptionsLayout.SuspendLayout();
            this._CreditCardGatewayLayout.SuspendLayout();
            this._eCheckGatewayLayout.SuspendLayout();
            this._ConfigureGatewayLayout.SuspendLayout();
            this.grpEndorsements.SuspendLayout();
            this._EndorsementsLayout.SuspendLayout();
            this._CheckEndorsementsLayout.SuspendLayout();
            this.grpBatchElectronicPayments.SuspendLayout();
            this._BatchElectronicPaymentsLayout.SuspendLayout();
            this._BatchCheckboxLayout.SuspendLayout();
            this._PaymentStubEndorsementsLayout.SuspendLayout();
            this.grpAMSPaymentOptions.SuspendLayout();
            this.amsAndDeferredChargesPanel.SuspendLayout();
            this.chkIncludeDeferredChargesInAutoPayAmount.SuspendLayout();
            this.chkIncludeOptionalDeferredChargesInAutoPayAmount.SuspendLayout();
            this.grpDeferredCharges.SuspendLayout();
            this._AMSPaymentOptionsLayout.SuspendLayout();
            this.tpgArrangements.SuspendLayout();
            this._ArrangementsLayout.SuspendLayout();
            this.grpPaymentArrangements.SuspendLayout();
            this.grpArrangementWarning.SuspendLayout();
            this.tpgAdditionalOptions.SuspendLayout();
            this._AdditionalOptionsLayout.SuspendLayout();
            this.grpFeeDistribution.SuspendLayout();
            this._FeeDistributionLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFeeDistribution)).BeginInit();
            this._DateOptionsLayout.SuspendLayout();
            this.grpFiscalPeriods.SuspendLayout();
            this._FiscalPeriodsPanel.SuspendLayout();
            this.grpPreferredDates.SuspendLayout();
            this._PreferredDatesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPreferredDates)).BeginInit();
            this.grpPostingDateRange.SuspendLayout();
            this._PostingDateRangePanel.SuspendLayout();
            this.tpgCompanyDeposit.SuspendLayout();
            this.grpDepositNumber.SuspendLayout();
            this.grpDepositArrangements.SuspendLayout();
            this.grpDepositOptions.SuspendLayout();
            this.depositOptionsFullLayout.SuspendLayout();
            this.depositOptionsLeftLayout.SuspendLayout();
            this.depositOptionsRightLayout.SuspendLayout();
            this.tpgCompanyBackflow.SuspendLayout();
            this.grpTestResultRules.SuspendLayout();
            this.grpCertificateRules.SuspendLayout();
            this.grpTestKitRules.SuspendLayout();
            this._TestKitRecalibrationLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(459, 613);
            this.ocgOKCancel.TabIndex = 2;
            // 
            // tabEditCompany
            // 
            this.tabEditCompany.Controls.Add(this.tpgCompanyDetails);
            this.tabEditCompany.Controls.Add(this.tpgContactDetails);
            this.tabEditCompany.Controls.Add(this.tpgCompanyOptions);
            this.tabEditCompany.Controls.Add(this.tpgPaymentOptions);
            this.tabEditCompany.Controls.Add(this.tpgArrangements);
            this.tabEditCompany.Controls.Add(this.tpgAdditionalOptions);
            this.tabEditCompany.Controls.Add(this.tpgCompanyDeposit);
            this.tabEditCompany.Controls.Add(this.tpgCompanyBackflow);
            this.tabEditCompany.Location = new System.Drawing.Point(10, 10);
            this.tabEditCompany.Multiline = true;
            this.tabEditCompany.Name = "tabEditCompany";
            this.tabEditCompany.SelectedIndex = 0;
            this.tabEditCompany.Size = new System.Drawing.Size(594, 634);
            this.tabEditCompany.TabIndex = 0;
            // 
            // tpgCompanyDetails
            // 
            this.tpgCompanyDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCompanyDetails.Controls.Add(this.grpResetCustomerLoginText);
            this.tpgCompanyDetails.Controls.Add(this.grpAddressDetails);
            this.tpgCompanyDetails.Controls.Add(this.grpCompanyName);
            this.tpgCompanyDetails.Controls.Add(this.grpCompanyLogo);
            this.tpgCompanyDetails.Location = new System.Drawing.Point(4, 40);
            this.tpgCompanyDetails.Name = "tpgCompanyDetails";
            this.tpgCompanyDetails.Size = new System.Drawing.Size(586, 542);
            this.tpgCompanyDetails.TabIndex = 0;
            this.tpgCompanyDetails.Tag = "tpgCompanyDetails";
            this.tpgCompanyDetails.Text = "Company Details";
            // 
            // grpResetCustomerLoginText
            // 
            this.grpResetCustomerLoginText.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpResetCustomerLoginText.Controls.Add(this.ltgResetCustomerLoginText);
            this.grpResetCustomerLoginText.Location = new System.Drawing.Point(354, 357);
            this.grpResetCustomerLoginText.Name = "grpResetCustomerLoginText";
            this.grpResetCustomerLoginText.Size = new System.Drawing.Size(220, 171);
            this.grpResetCustomerLoginText.TabIndex = 3;
            this.grpResetCustomerLoginText.TabStop = false;
            this.grpResetCustomerLoginText.Text = "Customer Login Text";
            // 
            // ltgResetCustomerLoginText
            // 
            this.ltgResetCustomerLoginText.LabelText = "Customer Login Text";
            this.ltgResetCustomerLoginText.Location = new System.Drawing.Point(6, 19);
            this.ltgResetCustomerLoginText.Name = "ltgResetCustomerLoginText";
            this.ltgResetCustomerLoginText.Size = new System.Drawing.Size(204, 141);
            this.ltgResetCustomerLoginText.TabIndex = 0;
            this.ltgResetCustomerLoginText.TextBoxHeight = 140;
            this.ltgResetCustomerLoginText.TextBoxMaxLength = 1000;
            this.ltgResetCustomerLoginText.TextBoxMultiline = true;
            // 
            // grpAddressDetails
            // 
            this.grpAddressDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpAddressDetails.Controls.Add(this.imgGeoCode);
            this.grpAddressDetails.Controls.Add(this.ltgLocationCode);
            this.grpAddressDetails.Controls.Add(this.ltgGeoCode);
            this.grpAddressDetails.Controls.Add(this.btnStateLookUp);
            this.grpAddressDetails.Controls.Add(this.btnCountryLookUp);
            this.grpAddressDetails.Controls.Add(this.btnCountyLookUp);
            this.grpAddressDetails.Controls.Add(this.lcgCountyID);
            this.grpAddressDetails.Controls.Add(this.lcgCountryID);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyZip);
            this.grpAddressDetails.Controls.Add(this.lcgStateID);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyCity);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs3);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs2);
            this.grpAddressDetails.Controls.Add(this.ltgCompanyAdrs1);
            this.grpAddressDetails.Location = new System.Drawing.Point(10, 96);
            this.grpAddressDetails.Name = "grpAddressDetails";
            this.grpAddressDetails.Size = new System.Drawing.Size(564, 251);
            this.grpAddressDetails.TabIndex = 1;
            this.grpAddressDetails.TabStop = false;
            this.grpAddressDetails.Text = "Address details";
            // 
            // imgGeoCode
            // 
            this.imgGeoCode.BackColor = System.Drawing.Color.Transparent;
            this.imgGeoCode.Enabled = false;
            this.imgGeoCode.FlatAppearance.BorderSize = 0;
            this.imgGeoCode.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.imgGeoCode.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.imgGeoCode.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.imgGeoCode.Location = new System.Drawing.Point(530, 217);
            this.imgGeoCode.Name = "imgGeoCode";
            this.imgGeoCode.ParentElement = null;
            this.imgGeoCode.Size = new System.Drawing.Size(24, 24);
            this.imgGeoCode.TabIndex = 72;
            this.imgGeoCode.TabStop = false;
            this.imgGeoCode.Tag = "imgGeoCode";
            this.imgGeoCode.UseVisualStyleBackColor = false;
            this.imgGeoCode.Click += new System.EventHandler(DetermineGeoCode);
            // 
            // ltgLocationCode
            // 
            this.ltgLocationCode.LabelText = "Shipping code";
            this.ltgLocationCode.Location = new System.Drawing.Point(287, 205);
            this.ltgLocationCode.Name = "ltgLocationCode";
            this.ltgLocationCode.Size = new System.Drawing.Size(129, 36);
            this.ltgLocationCode.TabIndex = 90;
            // 
            // ltgGeoCode
            // 
            this.ltgGeoCode.LabelText = "GeoCode";
            this.ltgGeoCode.Location = new System.Drawing.Point(426, 205);
            this.ltgGeoCode.Name = "ltgGeoCode";
            this.ltgGeoCode.Size = new System.Drawing.Size(102, 36);
            this.ltgGeoCode.TabIndex = 100;
            this.ltgGeoCode.Tag = "ltgGeoCode";
            // 
            // btnStateLookUp
            // 
            this.btnStateLookUp.BackColor = System.Drawing.Color.Transparent;
            this.btnStateLookUp.FlatAppearance.BorderSize = 0;
            this.btnStateLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStateLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStateLookUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnStateLookUp.Location = new System.Drawing.Point(401, 172);
            this.btnStateLookUp.Name = "btnStateLookUp";
            this.btnStateLookUp.ParentElement = null;
            this.btnStateLookUp.Size = new System.Drawing.Size(24, 24);
            this.btnStateLookUp.TabIndex = 65;
            this.btnStateLookUp.Tag = "btnLookUp";
            this.btnStateLookUp.UseVisualStyleBackColor = false;
            this.btnStateLookUp.Click += new System.EventHandler(this.btnStateLookUp_Click);
            // 
            // btnCountryLookUp
            // 
            this.btnCountryLookUp.BackColor = System.Drawing.Color.Transparent;
            this.btnCountryLookUp.FlatAppearance.BorderSize = 0;
            this.btnCountryLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCountryLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCountryLookUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnCountryLookUp.Location = new System.Drawing.Point(105, 172);
            this.btnCountryLookUp.Name = "btnCountryLookUp";
            this.btnCountryLookUp.ParentElement = null;
            this.btnCountryLookUp.Size = new System.Drawing.Size(24, 24);
            this.btnCountryLookUp.TabIndex = 45;
            this.btnCountryLookUp.Tag = "btnLookUp";
            this.btnCountryLookUp.UseVisualStyleBackColor = false;
            this.btnCountryLookUp.Click += new System.EventHandler(this.btnCountryLookUp_Click);
            // 
            // btnCountyLookUp
            // 
            this.btnCountyLookUp.BackColor = System.Drawing.Color.Transparent;
            this.btnCountyLookUp.FlatAppearance.BorderSize = 0;
            this.btnCountyLookUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCountyLookUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCountyLookUp.Image = global::NORDABEX.UMS.Client.Properties.Resources.add_24;
            this.btnCountyLookUp.Location = new System.Drawing.Point(530, 172);
            this.btnCountyLookUp.Name = "btnCountyLookUp";
            this.btnCountyLookUp.ParentElement = null;
            this.btnCountyLookUp.Size = new System.Drawing.Size(24, 24);
            this.btnCountyLookUp.TabIndex = 75;
            this.btnCountyLookUp.Tag = "btnLookUp";
            this.btnCountyLookUp.UseVisualStyleBackColor = false;
            this.btnCountyLookUp.Click += new System.EventHandler(this.btnCountyLookUp_Click);
            // 
            // lcgCountyID
            // 
            this.lcgCountyID.AddBlankRow = false;
            this.lcgCountyID.ComboBoxCausesValidation = true;
            this.lcgCountyID.ComboBoxDataSource = null;
            this.lcgCountyID.ComboBoxDescriptionMember = "";
            this.lcgCountyID.ComboBoxDisplayMember = "";
            this.lcgCountyID.ComboBoxEnabled = true;
            this.lcgCountyID.ComboBoxItemHeight = 13;
            this.lcgCountyID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountyID.ComboBoxMaxLength = 0;
            this.lcgCountyID.ComboBoxSelectedIndex = -1;
            this.lcgCountyID.ComboBoxSelectedItem = null;
            this.lcgCountyID.ComboBoxSelectedText = "";
            this.lcgCountyID.ComboBoxSelectedValue = null;
            this.lcgCountyID.ComboBoxShowDescription = false;
            this.lcgCountyID.ComboBoxSorted = false;
            this.lcgCountyID.ComboBoxTabIndex = 1;
            this.lcgCountyID.ComboBoxText = "";
            this.lcgCountyID.ComboBoxValueMember = "";
            this.lcgCountyID.ComboBoxWidth = 90;
            this.lcgCountyID.IsRequired = false;
            this.lcgCountyID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountyID.LabelTabIndex = 0;
            this.lcgCountyID.LabelText = "County:";
            this.lcgCountyID.LabelWidth = 43;
            this.lcgCountyID.Location = new System.Drawing.Point(435, 159);
            this.lcgCountyID.Name = "lcgCountyID";
            this.lcgCountyID.SelectedValue = null;
            this.lcgCountyID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountyID.TabIndex = 70;
            this.lcgCountyID.Tag = "lcgCountyTax";
            this.lcgCountyID.ViewEnabled = false;
            // 
            // lcgCountryID
            // 
            this.lcgCountryID.AddBlankRow = true;
            this.lcgCountryID.ComboBoxCausesValidation = true;
            this.lcgCountryID.ComboBoxDataSource = null;
            this.lcgCountryID.ComboBoxDescriptionMember = "";
            this.lcgCountryID.ComboBoxDisplayMember = "";
            this.lcgCountryID.ComboBoxEnabled = true;
            this.lcgCountryID.ComboBoxItemHeight = 13;
            this.lcgCountryID.ComboBoxMaxDropDownItems = 8;
            this.lcgCountryID.ComboBoxMaxLength = 0;
            this.lcgCountryID.ComboBoxSelectedIndex = -1;
            this.lcgCountryID.ComboBoxSelectedItem = null;
            this.lcgCountryID.ComboBoxSelectedText = "";
            this.lcgCountryID.ComboBoxSelectedValue = null;
            this.lcgCountryID.ComboBoxShowDescription = false;
            this.lcgCountryID.ComboBoxSorted = false;
            this.lcgCountryID.ComboBoxTabIndex = 1;
            this.lcgCountryID.ComboBoxText = "";
            this.lcgCountryID.ComboBoxValueMember = "";
            this.lcgCountryID.ComboBoxWidth = 90;
            this.lcgCountryID.IsMandatory = true;
            this.lcgCountryID.IsRequired = false;
            this.lcgCountryID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgCountryID.LabelTabIndex = 0;
            this.lcgCountryID.LabelText = "Country:";
            this.lcgCountryID.LabelWidth = 46;
            this.lcgCountryID.Location = new System.Drawing.Point(10, 159);
            this.lcgCountryID.Name = "lcgCountryID";
            this.lcgCountryID.SelectedValue = null;
            this.lcgCountryID.Size = new System.Drawing.Size(90, 37);
            this.lcgCountryID.TabIndex = 40;
            this.lcgCountryID.Tag = "lcgCountry";
            this.lcgCountryID.ViewEnabled = false;            
            this.lcgCountryID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgCountryID_ComboBoxSelectedIndexChanged);
            // 
            // ltgCompanyZip
            // 
            this.ltgCompanyZip.LabelText = "Zip:";
            this.ltgCompanyZip.Location = new System.Drawing.Point(139, 160);
            this.ltgCompanyZip.Name = "ltgCompanyZip";
            this.ltgCompanyZip.Size = new System.Drawing.Size(157, 36);
            this.ltgCompanyZip.TabIndex = 50;
            this.ltgCompanyZip.Tag = "ltgCompanyZip";
            this.ltgCompanyZip.TextBoxMaxLength = 25;
            this.ltgCompanyZip.TextBoxTabIndex = 1;
            this.ltgCompanyZip.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            // 
            // lcgStateID
            // 
            this.lcgStateID.AddBlankRow = false;
            this.lcgStateID.ComboBoxCausesValidation = true;
            this.lcgStateID.ComboBoxDataSource = null;
            this.lcgStateID.ComboBoxDescriptionMember = "";
            this.lcgStateID.ComboBoxDisplayMember = "";
            this.lcgStateID.ComboBoxEnabled = true;
            this.lcgStateID.ComboBoxItemHeight = 13;
            this.lcgStateID.ComboBoxMaxDropDownItems = 8;
            this.lcgStateID.ComboBoxMaxLength = 0;
            this.lcgStateID.ComboBoxSelectedIndex = -1;
            this.lcgStateID.ComboBoxSelectedItem = null;
            this.lcgStateID.ComboBoxSelectedText = "";
            this.lcgStateID.ComboBoxSelectedValue = null;
            this.lcgStateID.ComboBoxShowDescription = false;
            this.lcgStateID.ComboBoxSorted = false;
            this.lcgStateID.ComboBoxTabIndex = 1;
            this.lcgStateID.ComboBoxText = "";
            this.lcgStateID.ComboBoxValueMember = "";
            this.lcgStateID.ComboBoxWidth = 90;
            this.lcgStateID.IsMandatory = true;
            this.lcgStateID.IsRequired = false;
            this.lcgStateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
            this.lcgStateID.LabelTabIndex = 0;
            this.lcgStateID.LabelText = "State:";
            this.lcgStateID.LabelWidth = 35;
            this.lcgStateID.Location = new System.Drawing.Point(306, 159);
            this.lcgStateID.Name = "lcgStateID";
            this.lcgStateID.SelectedValue = null;
            this.lcgStateID.Size = new System.Drawing.Size(90, 37);
            this.lcgStateID.TabIndex = 60;
            this.lcgStateID.Tag = "lcgStateTax";
            this.lcgStateID.ViewEnabled = false;
            this.lcgStateID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgStateID_ComboBoxSelectedValueChanged);
            // 
            // ltgCompanyCity
            // 
            this.ltgCompanyCity.IsMandatory = true;
            this.ltgCompanyCity.LabelText = "City:";
            this.ltgCompanyCity.Location = new System.Drawing.Point(10, 205);
            this.ltgCompanyCity.Name = "ltgCompanyCity";
            this.ltgCompanyCity.Size = new System.Drawing.Size(267, 36);
            this.ltgCompanyCity.TabIndex = 80;
            this.ltgCompanyCity.Tag = "lcgCityTax";
            this.ltgCompanyCity.TextBoxMaxLength = 50;
            this.ltgCompanyCity.TextBoxTabIndex = 1;
            // 
            // ltgCompanyAdrs3
            // 
            this.ltgCompanyAdrs3.LabelText = "Line #3:";
            this.ltgCompanyAdrs3.Location = new System.Drawing.Point(10, 113);
            this.ltgCompanyAdrs3.Name = "ltgCompanyAdrs3";
            this.ltgCompanyAdrs3.Size = new System.Drawing.Size(544, 36);
            this.ltgCompanyAdrs3.TabIndex = 30;
            this.ltgCompanyAdrs3.Tag = "ltgCompanyAdrs3";
            this.ltgCompanyAdrs3.TextBoxMaxLength = 50;
            this.ltgCompanyAdrs3.TextBoxTabIndex = 1;
            // 
            // ltgCompanyAdrs2
            // 
            this.ltgCompanyAdrs2.LabelText = "Line #2:";
            this.ltgCompanyAdrs2.Location = new System.Drawing.Point(10, 67);
            this.ltgCompanyAdrs2.Name = "ltgCompanyAdrs2";
            this.ltgCompanyAdrs2.Size = new System.Drawing.Size(544, 36);
            this.ltgCompanyAdrs2.TabIndex = 20;
            this.ltgCompanyAdrs2.Tag = "ltgCompanyAdrs2";
            this.ltgCompanyAdrs2.TextBoxMaxLength = 50;
            this.ltgCompanyAdrs2.TextBoxTabIndex = 1;
            // 
            // ltgCompanyAdrs1
            // 
            this.ltgCompanyAdrs1.IsMandatory = true;
            this.ltgCompanyAdrs1.LabelText = "Street:";
            this.ltgCompanyAdrs1.Location = new System.Drawing.Point(10, 20);
            this.ltgCompanyAdrs1.Name = "ltgCompanyAdrs1";
            this.ltgCompanyAdrs1.Size = new System.Drawing.Size(544, 36);
            this.ltgCompanyAdrs1.TabIndex = 10;
            this.ltgCompanyAdrs1.Tag = "ltgCompanyAdrs1";
            this.ltgCompanyAdrs1.TextBoxMaxLength = 50;
            this.ltgCompanyAdrs1.TextBoxTabIndex = 1;
            // 
            // grpCompanyName
            // 
            this.grpCompanyName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCompanyName.Controls.Add(this.ltgCode);
            this.grpCompanyName.Controls.Add(this.ltgCompany);
            this.grpCompanyName.Location = new System.Drawing.Point(10, 20);
            this.grpCompanyName.Name = "grpCompanyName";
            this.grpCompanyName.Size = new System.Drawing.Size(564, 66);
            this.grpCompanyName.TabIndex = 0;
            this.grpCompanyName.TabStop = false;
            this.grpCompanyName.Tag = "grpCompanyName";
            this.grpCompanyName.Text = "Company name";
            // 
            // ltgCode
            // 
            this.ltgCode.LabelText = "Code";
            this.ltgCode.Location = new System.Drawing.Point(287, 20);
            this.ltgCode.Name = "ltgCode";
            this.ltgCode.Size = new System.Drawing.Size(267, 36);
            this.ltgCode.TabIndex = 1;
            // 
            // ltgCompany
            // 
            this.ltgCompany.IsMandatory = true;
            this.ltgCompany.LabelText = "Company name:";
            this.ltgCompany.Location = new System.Drawing.Point(10, 20);
            this.ltgCompany.Name = "ltgCompany";
            this.ltgCompany.Size = new System.Drawing.Size(267, 36);
            this.ltgCompany.TabIndex = 0;
            this.ltgCompany.Tag = "ltgCompany";
            this.ltgCompany.TextBoxMaxLength = 50;
            this.ltgCompany.TextBoxTabIndex = 1;
            // 
            // grpCompanyLogo
            // 
            this.grpCompanyLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCompanyLogo.Controls.Add(this.imgCompanyLogo);
            this.grpCompanyLogo.Location = new System.Drawing.Point(10, 357);
            this.grpCompanyLogo.Name = "grpCompanyLogo";
            this.grpCompanyLogo.Size = new System.Drawing.Size(337, 171);
            this.grpCompanyLogo.TabIndex = 2;
            this.grpCompanyLogo.TabStop = false;
            this.grpCompanyLogo.Tag = "grpCompanyLogo";
            this.grpCompanyLogo.Text = "Company logo";
            // 
            // imgCompanyLogo
            // 
            this.imgCompanyLogo.BrowseButtonHeight = 23;
            this.imgCompanyLogo.BrowseButtonLocationX = 245;
            this.imgCompanyLogo.BrowseButtonLocationY = 0;
            this.imgCompanyLogo.BrowseButtonSize = new System.Drawing.Size(75, 23);
            this.imgCompanyLogo.BrowseButtonTag = "btnBrowse";
            this.imgCompanyLogo.BrowseButtonText = "Browse";
            this.imgCompanyLogo.FileDialogLocation = new System.Drawing.Point(0, 0);
            this.imgCompanyLogo.FileFilter = "JPEG Files|*.jpg|GIF Files|*.gif|Bitmap Files|*.bmp";
            this.imgCompanyLogo.FileMode = NORDABEX.UMS.FWK.UI.FileMode.Open;
            this.imgCompanyLogo.FileName = "";
            this.imgCompanyLogo.HeaderLabelText = "";
            this.imgCompanyLogo.HeaderLabelWidth = 0;
            this.imgCompanyLogo.Image = null;
            this.imgCompanyLogo.IsMandatory = false;
            this.imgCompanyLogo.IsValid = true;
            this.imgCompanyLogo.Location = new System.Drawing.Point(10, 20);
            this.imgCompanyLogo.MessageKey = "";
            this.imgCompanyLogo.Name = "imgCompanyLogo";
            this.imgCompanyLogo.PictureBoxLocation = new System.Drawing.Point(0, 33);
            this.imgCompanyLogo.PictureBoxSize = new System.Drawing.Size(324, 135);
            this.imgCompanyLogo.PictureBoxSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgCompanyLogo.Size = new System.Drawing.Size(324, 140);
            this.imgCompanyLogo.TabIndex = 0;
            this.imgCompanyLogo.TextBoxBackColor = System.Drawing.Color.Empty;
            this.imgCompanyLogo.TextBoxEnabled = true;
            this.imgCompanyLogo.TextBoxForeColor = System.Drawing.Color.Empty;
            this.imgCompanyLogo.TextBoxHeight = 20;
            this.imgCompanyLogo.TextBoxLocationX = 0;
            this.imgCompanyLogo.TextBoxLocationY = 0;
            this.imgCompanyLogo.TextBoxMaxLength = 32767;
            this.imgCompanyLogo.TextBoxReadOnly = false;
            this.imgCompanyLogo.TextBoxWidth = 240;
            // 
            // tpgContactDetails
            // 
            this.tpgContactDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgContactDetails.Controls.Add(this.grpInternetInformation);
            this.tpgContactDetails.Controls.Add(this.grpContactNumbers);
            this.tpgContactDetails.Location = new System.Drawing.Point(4, 46);
            this.tpgContactDetails.Name = "tpgContactDetails";
            this.tpgContactDetails.Size = new System.Drawing.Size(586, 536);
            this.tpgContactDetails.TabIndex = 1;
            this.tpgContactDetails.Tag = "grpContactDetails";
            this.tpgContactDetails.Text = "Contact Details";
            // 
            // grpInternetInformation
            // 
            this.grpInternetInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInternetInformation.Controls.Add(this.ltgCompanyBillURL);
            this.grpInternetInformation.Controls.Add(this.ltgCompanyURL);
            this.grpInternetInformation.Controls.Add(this.ltgCompanyEmail);
            this.grpInternetInformation.Location = new System.Drawing.Point(10, 188);
            this.grpInternetInformation.Name = "grpInternetInformation";
            this.grpInternetInformation.Size = new System.Drawing.Size(564, 158);
            this.grpInternetInformation.TabIndex = 1;
            this.grpInternetInformation.TabStop = false;
            this.grpInternetInformation.Tag = "grpInternetInformation";
            this.grpInternetInformation.Text = "Internet information";
            // 
            // ltgCompanyBillURL
            // 
            this.ltgCompanyBillURL.LabelText = "Billing URL:";
            this.ltgCompanyBillURL.Location = new System.Drawing.Point(10, 112);
            this.ltgCompanyBillURL.Name = "ltgCompanyBillURL";
            this.ltgCompanyBillURL.Size = new System.Drawing.Size(400, 36);
            this.ltgCompanyBillURL.TabIndex = 2;
            this.ltgCompanyBillURL.Tag = "ltgCompanyBillURL";
            this.ltgCompanyBillURL.TextBoxMaxLength = 100;
            this.ltgCompanyBillURL.TextBoxTabIndex = 1;
            this.ltgCompanyBillURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.WebSite;
            // 
            // ltgCompanyURL
            // 
            this.ltgCompanyURL.LabelText = "Company URL:";
            this.ltgCompanyURL.Location = new System.Drawing.Point(10, 66);
            this.ltgCompanyURL.Name = "ltgCompanyURL";
            this.ltgCompanyURL.Size = new System.Drawing.Size(400, 36);
            this.ltgCompanyURL.TabIndex = 1;
            this.ltgCompanyURL.Tag = "ltgCompanyURL";
            this.ltgCompanyURL.TextBoxMaxLength = 100;
            this.ltgCompanyURL.TextBoxTabIndex = 1;
            this.ltgCompanyURL.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.WebSite;
            // 
            // ltgCompanyEmail
            // 
            this.ltgCompanyEmail.LabelText = "Email address:";
            this.ltgCompanyEmail.Location = new System.Drawing.Point(10, 20);
            this.ltgCompanyEmail.Name = "ltgCompanyEmail";
            this.ltgCompanyEmail.Size = new System.Drawing.Size(400, 36);
            this.ltgCompanyEmail.TabIndex = 0;
            this.ltgCompanyEmail.Tag = "ltgCompanyEmail";
            this.ltgCompanyEmail.TextBoxMaxLength = 100;
            this.ltgCompanyEmail.TextBoxTabIndex = 1;
            this.ltgCompanyEmail.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.EmailAddress;
            this.ltgCompanyEmail.IsMandatory = true;
            // 
            // grpContactNumbers
            // 
            this.grpContactNumbers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpContactNumbers.Controls.Add(this.ltgCompanyData);
            this.grpContactNumbers.Controls.Add(this.ltgCompanyFax);
            this.grpContactNumbers.Controls.Add(this.ltgCompanyPhone);
            this.grpContactNumbers.Location = new System.Drawing.Point(10, 20);
            this.grpContactNumbers.Name = "grpContactNumbers";
            this.grpContactNumbers.Size = new System.Drawing.Size(564, 158);
            this.grpContactNumbers.TabIndex = 0;
            this.grpContactNumbers.TabStop = false;
            this.grpContactNumbers.Tag = "grpContactNumbers";
            this.grpContactNumbers.Text = "Contact numbers";
            // 
            // ltgCompanyData
            // 
            this.ltgCompanyData.LabelText = "Phone#2:";
            this.ltgCompanyData.Location = new System.Drawing.Point(10, 112);
            this.ltgCompanyData.Name = "ltgCompanyData";
            this.ltgCompanyData.Size = new System.Drawing.Size(256, 36);
            this.ltgCompanyData.TabIndex = 2;
            this.ltgCompanyData.Tag = "ltgCompanyData";
            this.ltgCompanyData.TextBoxMaxLength = 25;
            this.ltgCompanyData.TextBoxTabIndex = 1;
            this.ltgCompanyData.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Telephone;
            // 
            // ltgCompanyFax
            // 
            this.ltgCompanyFax.LabelText = "Fax:";
            this.ltgCompanyFax.Location = new System.Drawing.Point(10, 66);
            this.ltgCompanyFax.Name = "ltgCompanyFax";
            this.ltgCompanyFax.Size = new System.Drawing.Size(256, 36);
            this.ltgCompanyFax.TabIndex = 1;
            this.ltgCompanyFax.Tag = "ltgCompanyFax";
            this.ltgCompanyFax.TextBoxMaxLength = 25;
            this.ltgCompanyFax.TextBoxTabIndex = 1;
            this.ltgCompanyFax.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.AlphaNumeric;
            // 
            // ltgCompanyPhone
            // 
            this.ltgCompanyPhone.LabelText = "Phone#1:";
            this.ltgCompanyPhone.Location = new System.Drawing.Point(10, 20);
            this.ltgCompanyPhone.Name = "ltgCompanyPhone";
            this.ltgCompanyPhone.Size = new System.Drawing.Size(256, 36);
            this.ltgCompanyPhone.TabIndex = 0;
            this.ltgCompanyPhone.Tag = "ltgCompanyPhone";
            this.ltgCompanyPhone.TextBoxMaxLength = 25;
            this.ltgCompanyPhone.TextBoxTabIndex = 1;
            this.ltgCompanyPhone.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Telephone;
            // 
            // tpgCompanyOptions
            // 
            this.tpgCompanyOptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgCompanyOptions.Controls.Add(this.grpDefaultAccountStatus);
            this.tpgCompanyOptions.Controls.Add(this.grpOtherDetails);
            this.tpgCompanyOptions.Controls.Add(this.grpOtherCalculations);
            this.tpgCompanyOptions.Controls.Add(this.grpTaxDetails);
            this.tpgCompanyOptions.Controls.Add(this.grpMeterReadingAutomation);
            this.tpgCompanyOptions.Location = new System.Drawing.Point(4, 40);
            this.tpgCompanyOptions.Name = "tpgCompanyOptions";
            this.tpgCompanyOptions.Size = new System.Drawing.Size(586, 566);
            this.tpgCompanyOptions.TabIndex = 2;
            this.tpgCompanyOptions.Tag = "tpgCompanyOptions";
            this.tpgCompanyOptions.Text = "Company Options";
            // 
            // grpDefaultAccountStatus
            // 
            this.grpDefaultAccountStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDefaultAccountStatus.Controls.Add(this.cmbDefaultAccountStatus);
             InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }

        #endregion
    }
}
