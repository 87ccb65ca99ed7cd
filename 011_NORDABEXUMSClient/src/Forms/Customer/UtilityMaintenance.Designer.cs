namespace NORDABEX.UMS.Client.Forms.Customer {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using LiveCharts;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Settings;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGrid;
    using NORDABEX.UMS.Shared.Models;

    public partial class UtilityMaintenance : NordabexBaseEditForm, ISearch {

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.tabUtilityMaint = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
            this.tpgGeneral = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.editRegisterUtilizationsHost = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.editRegisterUtilizations = new NORDABEX.UMS.Client.Views.Inventory.ManageInstallations.ManageUtilizationsView();
            this.grpCustomerLocation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnBrowseLocationNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.lcgUtilityStatusID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.btnBrowseAccountNo = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpServiceInformation = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkOverrideBillDates = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsActive = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsAllocate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ldpDateServiceOn = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.lcgRateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgBillDateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgPrimeServiceID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpMultipliers = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgApartments = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgAllowances = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgBaseMultiplier = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.tpgExemptions = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpTaxExemptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.elmTaxExemptionsHost = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            this.taxExemptionsView = new NORDABEX.UMS.Client.Common.Views.Utilities.TaxExemptionsView();
            this.grpFeeExemptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkIsExemptNSF = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsExemptLien = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsExemptPenalty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsExemptShutoff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsExemptInterest = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkIsExemptDiscount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpContracts = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdContracts = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgMultipleFixedItems = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpFixedRate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgFinalBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgRegularBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.ltgFirstBill = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.grpInstalledMFI = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grdInstalledMFI = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
            this.tpgBillPlan = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpBillPlanDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpBillPlanEndDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpBillPlanStartDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.btnEndPlan = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.chkActiveBillplan = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgTerminationReason = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgManualUsageInput = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgManualUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
            this.chkManualInput = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.ltgBillPlanType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.lcgBillPlanID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.chkIsBudgetBill = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.tpgOverrides = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.grpOverride = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgMinUsagePenalty = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgUsageOverride = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgAmtOverride = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgMaxUsage = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.ltgMaxCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDecTxtGrp();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.tpgConservation = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
            this.ctrConservation = new NORDABEX.UMS.Client.Presentation.Forms.FormElementHost();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.tabUtilityMaint.SuspendLayout();
            this.tpgGeneral.SuspendLayout();
            this.grpCustomerLocation.SuspendLayout();
            this.grpServiceInformation.SuspendLayout();
            this.grpMultipliers.SuspendLayout();
            this.tpgExemptions.SuspendLayout();
            this.grpTaxExemptions.SuspendLayout();
            this.grpFeeExemptions.SuspendLayout();
            this.grpContracts.SuspendLayout();
            this.tpgMultipleFixedItems.SuspendLayout();
            this.grpFixedRate.SuspendLayout();
            this.grpInstalledMFI.SuspendLayout();
            this.tpgBillPlan.SuspendLayout();
            this.grpBillPlanDetails.SuspendLayout();
            this.tpgOverrides.SuspendLayout();
            this.grpOverride.SuspendLayout();
            this.tpgConservation.SuspendLayout();
            this.SuspendLayout();
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            this.ocgOKCancel.Location = new System.Drawing.Point(610, 558);
            this.ocgOKCancel.TabIndex = 642;
            // 
            // tabUtilityMaint
            // 
            this.tabUtilityMaint.Controls.Add(this.tpgGeneral);
            this.tabUtilityMaint.Controls.Add(this.tpgExemptions);
            this.tabUtilityMaint.Controls.Add(this.tpgMultipleFixedItems);
            this.tabUtilityMaint.Controls.Add(this.tpgBillPlan);
            this.tabUtilityMaint.Controls.Add(this.tpgOverrides);
            this.tabUtilityMaint.Location = new System.Drawing.Point(10, 10);
            this.tabUtilityMaint.Name = "tabUtilityMaint";
            this.tabUtilityMaint.SelectedIndex = 0;
            this.tabUtilityMaint.Size = new System.Drawing.Size(758, 543);
            this.tabUtilityMaint.TabIndex = 1;
            this.tabUtilityMaint.SelectedIndexChanged += new System.EventHandler(this.IsBillPlan_change);
            // 
            // tpgGeneral
            // 
            this.tpgGeneral.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgGeneral.Controls.Add(this.editRegisterUtilizationsHost);
            this.tpgGeneral.Controls.Add(this.grpCustomerLocation);
            this.tpgGeneral.Controls.Add(this.grpServiceInformation);
            this.tpgGeneral.Controls.Add(this.grpMultipliers);
            this.tpgGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpgGeneral.Name = "tpgGeneral";
            this.tpgGeneral.Size = new System.Drawing.Size(750, 517);
            this.tpgGeneral.TabIndex = 0;
            this.tpgGeneral.Tag = "tpgGeneral";
            this.tpgGeneral.Text = "General";
            // 
            // editRegisterUtilizationsHost
            // 
            this.editRegisterUtilizationsHost.BackColorTransparent = true;
            this.editRegisterUtilizationsHost.Location = new System.Drawing.Point(324, 7);
            this.editRegisterUtilizationsHost.Name = "editRegisterUtilizationsHost";
            this.editRegisterUtilizationsHost.Size = new System.Drawing.Size(411, 500);
            this.editRegisterUtilizationsHost.TabIndex = 3;
            this.editRegisterUtilizationsHost.Text = "editRegisterUtilizationsHost";
            this.editRegisterUtilizationsHost.Child = this.editRegisterUtilizations;
            // 
            // grpCustomerLocation
            // 
            this.grpCustomerLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpCustomerLocation.Controls.Add(this.btnBrowseLocationNo);
            this.grpCustomerLocation.Controls.Add(this.lcgUtilityStatusID);
            this.grpCustomerLocation.Controls.Add(this.btnBrowseAccountNo);
            this.grpCustomerLocation.Controls.Add(this.ltgLocationNo);
            this.grpCustomerLocation.Controls.Add(this.ltgAccountNo);
            this.grpCustomerLocation.Location = new System.Drawing.Point(10, 7);
            this.grpCustomerLocation.Name = "grpCustomerLocation";
            this.grpCustomerLocation.Size = new System.Drawing.Size(188, 166);
            this.grpCustomerLocation.TabIndex = 0;
            this.grpCustomerLocation.TabStop = false;
            this.grpCustomerLocation.Text = "CustomerLocation";
            // 
            // btnBrowseLocationNo
            // 
            this.btnBrowseLocationNo.Location = new System.Drawing.Point(162, 85);
            this.btnBrowseLocationNo.Name = "btnBrowseLocationNo";
            this.btnBrowseLocationNo.ParentElement = null;
            this.btnBrowseLocationNo.SelectNextWhenDisabled = true;
            this.btnBrowseLocationNo.Size = new System.Drawing.Size(19, 21);
            this.btnBrowseLocationNo.TabIndex = 3;
            this.btnBrowseLocationNo.Tag = "btnLookUp";
            this.btnBrowseLocationNo.Text = "...";
            this.btnBrowseLocationNo.Click += new System.EventHandler(this.btnBrowseLocationNo_Click);
            // 
            // lcgUtilityStatusID
            // 
            this.lcgUtilityStatusID.AddBlankRow = false;
            this.lcgUtilityStatusID.ComboBoxCausesValidation = true;
            this.lcgUtilityStatusID.ComboBoxDataSource = null;
            this.lcgUtilityStatusID.ComboBoxDescriptionMember = "";
            this.lcgUtilityStatusID.ComboBoxDisplayMember = "";
            this.lcgUtilityStatusID.ComboBoxEnabled = true;
            this.lcgUtilityStatusID.ComboBoxItemHeight = 13;
            this.lcgUtilityStatusID.ComboBoxMaxDropDownItems = 8;
            this.lcgUtilityStatusID.ComboBoxMaxLength = 0;
            this.lcgUtilityStatusID.ComboBoxSelectedIndex = -1;
            this.lcgUtilityStatusID.ComboBoxSelectedItem = null;
            this.lcgUtilityStatusID.ComboBoxSelectedText = "";
            this.lcgUtilityStatusID.ComboBoxSelectedValue = null;
            this.lcgUtilityStatusID.ComboBoxShowDescription = false;
            this.lcgUtilityStatusID.ComboBoxSorted = false;
            this.lcgUtilityStatusID.ComboBoxTabIndex = 2;
            this.lcgUtilityStatusID.ComboBoxText = "";
            this.lcgUtilityStatusID.ComboBoxValueMember = "";
            this.lcgUtilityStatusID.ComboBoxWidth = 150;
            this.lcgUtilityStatusID.IsRequired = false;
            this.lcgUtilityStatusID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgUtilityStatusID.LabelTabIndex = 0;
            this.lcgUtilityStatusID.LabelText = "UtiltySatus";
            this.lcgUtilityStatusID.LabelWidth = 57;
            this.lcgUtilityStatusID.Location = new System.Drawing.Point(6, 112);
            this.lcgUtilityStatusID.Name = "lcgUtilityStatusID";
            this.lcgUtilityStatusID.SelectedValue = null;
            this.lcgUtilityStatusID.Size = new System.Drawing.Size(150, 37);
            this.lcgUtilityStatusID.TabIndex = 4;
            this.lcgUtilityStatusID.ViewEnabled = false;
            // 
            // btnBrowseAccountNo
            // 
            this.btnBrowseAccountNo.Location = new System.Drawing.Point(162, 43);
            this.btnBrowseAccountNo.Name = "btnBrowseAccountNo";
            this.btnBrowseAccountNo.ParentElement = null;
            this.btnBrowseAccountNo.SelectNextWhenDisabled = true;
            this.btnBrowseAccountNo.Size = new System.Drawing.Size(19, 19);
            this.btnBrowseAccountNo.TabIndex = 1;
            this.btnBrowseAccountNo.Tag = "btnLookUp";
            this.btnBrowseAccountNo.Text = "...";
            this.btnBrowseAccountNo.Click += new System.EventHandler(this.btnBrowseAccountNo_Click);
            // 
            // ltgLocationNo
            // 
            this.ltgLocationNo.Expression = "([A-Z0-9])([A-Z0-9\\.\\-_])*$";
            this.ltgLocationNo.IsMandatory = true;
            this.ltgLocationNo.LabelText = "LocationNo";
            this.ltgLocationNo.Location = new System.Drawing.Point(6, 68);
            this.ltgLocationNo.Name = "ltgLocationNo";
            this.ltgLocationNo.Size = new System.Drawing.Size(150, 38);
            this.ltgLocationNo.TabIndex = 2;
            this.ltgLocationNo.TextBoxMaxLength = 15;
            this.ltgLocationNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgLocationNo.TextBoxLeave += new TextBoxLeaveHandler(this.PopulateLocation);
            // 
            // ltgAccountNo
            // 
            this.ltgAccountNo.Expression = "([A-Z0-9])([A-Z0-9\\.\\-_])*$";
            this.ltgAccountNo.IsMandatory = true;
            this.ltgAccountNo.LabelText = "Customer No";
            this.ltgAccountNo.Location = new System.Drawing.Point(6, 21);
            this.ltgAccountNo.Name = "ltgAccountNo";
            this.ltgAccountNo.Size = new System.Drawing.Size(150, 41);
            this.ltgAccountNo.TabIndex = 0;
            this.ltgAccountNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ltgAccountNo.TextBoxMaxLength = 12;
            this.ltgAccountNo.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alphanumeric;
            this.ltgAccountNo.TextBoxLeave += new TextBoxLeaveHandler(this.PopulateCustomer);
            // 
            // grpServiceInformation
            // 
            this.grpServiceInformation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpServiceInformation.Controls.Add(this.chkOverrideBillDates);
            this.grpServiceInformation.Controls.Add(this.chkIsActive);
            this.grpServiceInformation.Controls.Add(this.chkIsAllocate);
            this.grpServiceInformation.Controls.Add(this.ldpDateServiceOn);
            this.grpServiceInformation.Controls.Add(this.lcgRateID);
            this.grpServiceInformation.Controls.Add(this.lcgServiceID);
            this.grpServiceInformation.Controls.Add(this.lcgBillDateID);
            this.grpServiceInformation.Controls.Add(this.lcgPrimeServiceID);
            this.grpServiceInformation.Location = new System.Drawing.Point(10, 188);
            this.grpServiceInformation.Name = "grpServiceInformation";
            this.grpServiceInformation.Size = new System.Drawing.Size(308, 319);
            this.grpServiceInformation.TabIndex = 2;
            this.grpServiceInformation.TabStop = false;
            this.grpServiceInformation.Text = "Service Information";
            // 
            // chkOverrideBillDates
            // 
            this.chkOverrideBillDates.AutoSize = true;
            this.chkOverrideBillDates.Checked = true;
            this.chkOverrideBillDates.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOverrideBillDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOverrideBillDates.Location = new System.Drawing.Point(10, 135);
            this.chkOverrideBillDates.Name = "chkOverrideBillDates";
            this.chkOverrideBillDates.Size = new System.Drawing.Size(130, 18);
            this.chkOverrideBillDates.TabIndex = 5;
            this.chkOverrideBillDates.Text = "Override billing dates";
            this.chkOverrideBillDates.UseVisualStyleBackColor = false;
            this.chkOverrideBillDates.CheckedChanged += new System.EventHandler(chkOverrideBillDates_CheckedChanged);
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Checked = true;
            this.chkIsActive.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsActive.Location = new System.Drawing.Point(10, 111);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Size = new System.Drawing.Size(62, 18);
            this.chkIsActive.TabIndex = 2;
            this.chkIsActive.Text = "Active";
            this.chkIsActive.UseVisualStyleBackColor = false;
            // 
            // chkIsAllocate
            // 
            this.chkIsAllocate.AutoSize = true;
            this.chkIsAllocate.Checked = true;
            this.chkIsAllocate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIsAllocate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsAllocate.Location = new System.Drawing.Point(78, 111);
            this.chkIsAllocate.Name = "chkIsAllocate";
            this.chkIsAllocate.Size = new System.Drawing.Size(70, 18);
            this.chkIsAllocate.TabIndex = 3;
            this.chkIsAllocate.Text = "Allocate";
            this.chkIsAllocate.UseVisualStyleBackColor = false;
            this.chkIsAllocate.Visible = false;
            // 
            // ldpDateServiceOn
            // 
            this.ldpDateServiceOn.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpDateServiceOn.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateServiceOn.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpDateServiceOn.IsMandatory = true;
            this.ldpDateServiceOn.LabelText = "Service on date:";
            this.ldpDateServiceOn.Location = new System.Drawing.Point(154, 111);
            this.ldpDateServiceOn.Name = "ldpDateServiceOn";
            this.ldpDateServiceOn.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            this.ldpDateServiceOn.Size = new System.Drawing.Size(138, 36);
            this.ldpDateServiceOn.TabIndex = 4;
            // 
            // lcgRateID
            // 
            this.lcgRateID.AddBlankRow = false;
            this.lcgRateID.ComboBoxCausesValidation = true;
            this.lcgRateID.ComboBoxDataSource = null;
            this.lcgRateID.ComboBoxDescriptionMember = "";
            this.lcgRateID.ComboBoxDisplayMember = "";
            this.lcgRateID.ComboBoxEnabled = true;
            this.lcgRateID.ComboBoxItemHeight = 13;
            this.lcgRateID.ComboBoxMaxDropDownItems = 8;
            this.lcgRateID.ComboBoxMaxLength = 0;
            this.lcgRateID.ComboBoxSelectedIndex = -1;
            this.lcgRateID.ComboBoxSelectedItem = null;
            this.lcgRateID.ComboBoxSelectedText = "";
            this.lcgRateID.ComboBoxSelectedValue = null;
            this.lcgRateID.ComboBoxShowDescription = false;
            this.lcgRateID.ComboBoxSorted = false;
            this.lcgRateID.ComboBoxTabIndex = 1;
            this.lcgRateID.ComboBoxText = "";
            this.lcgRateID.ComboBoxValueMember = "";
            this.lcgRateID.ComboBoxWidth = 280;
            this.lcgRateID.IsMandatory = true;
            this.lcgRateID.IsRequired = false;
            this.lcgRateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgRateID.LabelTabIndex = 0;
            this.lcgRateID.LabelText = "Rate Code:";
            this.lcgRateID.LabelWidth = 61;
            this.lcgRateID.Location = new System.Drawing.Point(10, 63);
            this.lcgRateID.Name = "lcgRateID";
            this.lcgRateID.SelectedValue = null;
            this.lcgRateID.Size = new System.Drawing.Size(282, 37);
            this.lcgRateID.TabIndex = 1;
            this.lcgRateID.ViewEnabled = false;
            this.lcgRateID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRateID_ComboBoxSelectedIndexChanged);
            // 
            // lcgServiceID
            // 
            this.lcgServiceID.AddBlankRow = false;
            this.lcgServiceID.ComboBoxCausesValidation = true;
            this.lcgServiceID.ComboBoxDataSource = null;
            this.lcgServiceID.ComboBoxDescriptionMember = "";
            this.lcgServiceID.ComboBoxDisplayMember = "";
            this.lcgServiceID.ComboBoxEnabled = false;
            this.lcgServiceID.ComboBoxItemHeight = 13;
            this.lcgServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgServiceID.ComboBoxMaxLength = 0;
            this.lcgServiceID.ComboBoxSelectedIndex = -1;
            this.lcgServiceID.ComboBoxSelectedItem = null;
            this.lcgServiceID.ComboBoxSelectedText = "";
            this.lcgServiceID.ComboBoxSelectedValue = null;
            this.lcgServiceID.ComboBoxShowDescription = false;
            this.lcgServiceID.ComboBoxSorted = false;
            this.lcgServiceID.ComboBoxTabIndex = 1;
            this.lcgServiceID.ComboBoxText = "";
            this.lcgServiceID.ComboBoxValueMember = "";
            this.lcgServiceID.ComboBoxWidth = 280;
            this.lcgServiceID.IsMandatory = true;
            this.lcgServiceID.IsRequired = false;
            this.lcgServiceID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgServiceID.LabelTabIndex = 0;
            this.lcgServiceID.LabelText = "Service:";
            this.lcgServiceID.LabelWidth = 46;
            this.lcgServiceID.Location = new System.Drawing.Point(10, 20);
            this.lcgServiceID.Name = "lcgServiceID";
            this.lcgServiceID.SelectedValue = null;
            this.lcgServiceID.Size = new System.Drawing.Size(282, 37);
            this.lcgServiceID.TabIndex = 0;
            this.lcgServiceID.TabStop = false;
            this.lcgServiceID.Tag = "lcgServiceID";
            this.lcgServiceID.ViewEnabled = false;
            this.lcgServiceID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgServiceID_ComboBoxSelectedIndexChanged);
            // 
            // lcgBillDateID
            // 
            this.lcgBillDateID.AddBlankRow = false;
            this.lcgBillDateID.ComboBoxCausesValidation = true;
            this.lcgBillDateID.ComboBoxDataSource = null;
            this.lcgBillDateID.ComboBoxDescriptionMember = "";
            this.lcgBillDateID.ComboBoxDisplayMember = "";
            this.lcgBillDateID.ComboBoxEnabled = true;
            this.lcgBillDateID.ComboBoxItemHeight = 13;
            this.lcgBillDateID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillDateID.ComboBoxMaxLength = 0;
            this.lcgBillDateID.ComboBoxSelectedIndex = -1;
            this.lcgBillDateID.ComboBoxSelectedItem = null;
            this.lcgBillDateID.ComboBoxSelectedText = "";
            this.lcgBillDateID.ComboBoxSelectedValue = null;
            this.lcgBillDateID.ComboBoxShowDescription = false;
            this.lcgBillDateID.ComboBoxSorted = false;
            this.lcgBillDateID.ComboBoxTabIndex = 1;
            this.lcgBillDateID.ComboBoxText = "";
            this.lcgBillDateID.ComboBoxValueMember = "";
            this.lcgBillDateID.ComboBoxWidth = 280;
            this.lcgBillDateID.IsRequired = false;
            this.lcgBillDateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgBillDateID.LabelTabIndex = 0;
            this.lcgBillDateID.LabelText = "Billing date:";
            this.lcgBillDateID.LabelWidth = 61;
            this.lcgBillDateID.Location = new System.Drawing.Point(10, 159);
            this.lcgBillDateID.Name = "lcgBillDateID";
            this.lcgBillDateID.SelectedValue = null;
            this.lcgBillDateID.Size = new System.Drawing.Size(282, 37);
            this.lcgBillDateID.TabIndex = 6;
            this.lcgBillDateID.Tag = "lcgBillDateID";
            this.lcgBillDateID.ViewEnabled = false;
            this.lcgBillDateID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgBillDateID_ComboBoxSelectedIndexChanged);
            // 
            // lcgPrimeServiceID
            // 
            this.lcgPrimeServiceID.AddBlankRow = true;
            this.lcgPrimeServiceID.ComboBoxCausesValidation = true;
            this.lcgPrimeServiceID.ComboBoxDataSource = null;
            this.lcgPrimeServiceID.ComboBoxDescriptionMember = "";
            this.lcgPrimeServiceID.ComboBoxDisplayMember = "";
            this.lcgPrimeServiceID.ComboBoxEnabled = true;
            this.lcgPrimeServiceID.ComboBoxItemHeight = 13;
            this.lcgPrimeServiceID.ComboBoxMaxDropDownItems = 8;
            this.lcgPrimeServiceID.ComboBoxMaxLength = 0;
            this.lcgPrimeServiceID.ComboBoxSelectedIndex = -1;
            this.lcgPrimeServiceID.ComboBoxSelectedItem = null;
            this.lcgPrimeServiceID.ComboBoxSelectedText = "";
            this.lcgPrimeServiceID.ComboBoxSelectedValue = null;
            this.lcgPrimeServiceID.ComboBoxShowDescription = false;
            this.lcgPrimeServiceID.ComboBoxSorted = false;
            this.lcgPrimeServiceID.ComboBoxTabIndex = 1;
            this.lcgPrimeServiceID.ComboBoxText = "";
            this.lcgPrimeServiceID.ComboBoxValueMember = "";
            this.lcgPrimeServiceID.ComboBoxWidth = 280;
            this.lcgPrimeServiceID.IsRequired = false;
            this.lcgPrimeServiceID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgPrimeServiceID.LabelTabIndex = 0;
            this.lcgPrimeServiceID.LabelText = "Metered service:";
            this.lcgPrimeServiceID.LabelWidth = 86;
            this.lcgPrimeServiceID.Location = new System.Drawing.Point(10, 202);
            this.lcgPrimeServiceID.Name = "lcgPrimeServiceID";
            this.lcgPrimeServiceID.SelectedValue = null;
            this.lcgPrimeServiceID.Size = new System.Drawing.Size(282, 37);
            this.lcgPrimeServiceID.TabIndex = 7;
            this.lcgPrimeServiceID.Tag = "lcgimeServiceID";
            this.lcgPrimeServiceID.ViewEnabled = false;
            this.lcgPrimeServiceID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgPrimeServiceID_ComboBoxSelectedIndexChanged);
            // 
            // grpMultipliers
            // 
            this.grpMultipliers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpMultipliers.Controls.Add(this.ltgApartments);
            this.grpMultipliers.Controls.Add(this.ltgAllowances);
            this.grpMultipliers.Controls.Add(this.ltgBaseMultiplier);
            this.grpMultipliers.Location = new System.Drawing.Point(204, 7);
            this.grpMultipliers.Name = "grpMultipliers";
            this.grpMultipliers.Size = new System.Drawing.Size(114, 166);
            this.grpMultipliers.TabIndex = 1;
            this.grpMultipliers.TabStop = false;
            this.grpMultipliers.Tag = "grpMultiplier";
            this.grpMultipliers.Text = "Multipliers";
            // 
            // ltgApartments
            // 
            this.ltgApartments.AllowNegative = false;
            this.ltgApartments.compareValidation = true;
            this.ltgApartments.ControlToCompare = null;
            this.ltgApartments.IsMandatory = true;
            this.ltgApartments.IsRequired = false;
            this.ltgApartments.LabelTabIndex = 0;
            this.ltgApartments.LabelText = "Consumption tier:";
            this.ltgApartments.Location = new System.Drawing.Point(10, 113);
            this.ltgApartments.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.ltgApartments.Name = "ltgApartments";
            this.ltgApartments.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ltgApartments.Precision = ((byte)(11));
            this.ltgApartments.Scale = ((byte)(5));
            this.ltgApartments.Size = new System.Drawing.Size(98, 36);
            this.ltgApartments.TabIndex = 2;
            this.ltgApartments.Tag = "ltgConsumptiontier";
            this.ltgApartments.TextBoxCausesValidation = true;
            this.ltgApartments.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgApartments.TextBoxEnabled = true;
            this.ltgApartments.TextBoxMaxLength = 12;
            this.ltgApartments.TextBoxMultiline = false;
            this.ltgApartments.TextBoxPasswordChar = '\0';
            this.ltgApartments.TextBoxReadOnly = false;
            this.ltgApartments.TextBoxTabIndex = 1;
            this.ltgApartments.TextBoxText = "";
            this.ltgApartments.TextBoxWidth = 95;
            this.ltgApartments.ValueToCompare = "0.00001";
            // 
            // ltgAllowances
            // 
            this.ltgAllowances.AllowNegative = false;
            this.ltgAllowances.compareValidation = true;
            this.ltgAllowances.ControlToCompare = null;
            this.ltgAllowances.IsMandatory = true;
            this.ltgAllowances.IsRequired = false;
            this.ltgAllowances.LabelTabIndex = 0;
            this.ltgAllowances.LabelText = "Allowances:";
            this.ltgAllowances.Location = new System.Drawing.Point(10, 67);
            this.ltgAllowances.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.ltgAllowances.Name = "ltgAllowances";
            this.ltgAllowances.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ltgAllowances.Precision = ((byte)(11));
            this.ltgAllowances.Scale = ((byte)(5));
            this.ltgAllowances.Size = new System.Drawing.Size(98, 36);
            this.ltgAllowances.TabIndex = 1;
            this.ltgAllowances.Tag = "ltgAllowances";
            this.ltgAllowances.TextBoxCausesValidation = true;
            this.ltgAllowances.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAllowances.TextBoxEnabled = true;
            this.ltgAllowances.TextBoxMaxLength = 12;
            this.ltgAllowances.TextBoxMultiline = false;
            this.ltgAllowances.TextBoxPasswordChar = '\0';
            this.ltgAllowances.TextBoxReadOnly = false;
            this.ltgAllowances.TextBoxTabIndex = 1;
            this.ltgAllowances.TextBoxText = "";
            this.ltgAllowances.TextBoxWidth = 95;
            this.ltgAllowances.ValueToCompare = "0.00001";
            // 
            // ltgBaseMultiplier
            // 
            this.ltgBaseMultiplier.AllowNegative = false;
            this.ltgBaseMultiplier.compareValidation = true;
            this.ltgBaseMultiplier.ControlToCompare = null;
            this.ltgBaseMultiplier.IsMandatory = true;
            this.ltgBaseMultiplier.IsRequired = false;
            this.ltgBaseMultiplier.LabelTabIndex = 0;
            this.ltgBaseMultiplier.LabelText = "Base:";
            this.ltgBaseMultiplier.Location = new System.Drawing.Point(10, 21);
            this.ltgBaseMultiplier.MinimumValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.ltgBaseMultiplier.Name = "ltgBaseMultiplier";
            this.ltgBaseMultiplier.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
            this.ltgBaseMultiplier.Precision = ((byte)(11));
            this.ltgBaseMultiplier.Scale = ((byte)(5));
            this.ltgBaseMultiplier.Size = new System.Drawing.Size(98, 36);
            this.ltgBaseMultiplier.TabIndex = 0;
            this.ltgBaseMultiplier.Tag = "ltgBase";
            this.ltgBaseMultiplier.TextBoxCausesValidation = true;
            this.ltgBaseMultiplier.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgBaseMultiplier.TextBoxEnabled = true;
            this.ltgBaseMultiplier.TextBoxMaxLength = 12;
            this.ltgBaseMultiplier.TextBoxMultiline = false;
            this.ltgBaseMultiplier.TextBoxPasswordChar = '\0';
            this.ltgBaseMultiplier.TextBoxReadOnly = false;
            this.ltgBaseMultiplier.TextBoxTabIndex = 1;
            this.ltgBaseMultiplier.TextBoxText = "";
            this.ltgBaseMultiplier.TextBoxWidth = 95;
            this.ltgBaseMultiplier.ValueToCompare = "0.00001";
            // 
            // tpgExemptions
            // 
            this.tpgExemptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgExemptions.Controls.Add(this.grpTaxExemptions);
            this.tpgExemptions.Controls.Add(this.grpFeeExemptions);
            this.tpgExemptions.Controls.Add(this.grpContracts);
            this.tpgExemptions.Location = new System.Drawing.Point(4, 22);
            this.tpgExemptions.Name = "tpgExemptions";
            this.tpgExemptions.Size = new System.Drawing.Size(750, 517);
            this.tpgExemptions.TabIndex = 6;
            this.tpgExemptions.Text = "Exceptions/Contract";
            // 
            // grpTaxExemptions
            // 
            this.grpTaxExemptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTaxExemptions.Controls.Add(this.elmTaxExemptionsHost);
            this.grpTaxExemptions.Location = new System.Drawing.Point(174, 20);
            this.grpTaxExemptions.Name = "grpTaxExemptions";
            this.grpTaxExemptions.Size = new System.Drawing.Size(566, 95);
            this.grpTaxExemptions.TabIndex = 471;
            this.grpTaxExemptions.TabStop = false;
            this.grpTaxExemptions.Tag = "grpTaxExemptions";
            this.grpTaxExemptions.Text = "Tax exemptions";
            // 
            // elmTaxExemptionsHost
            // 
            this.elmTaxExemptionsHost.BackColorTransparent = true;
            this.elmTaxExemptionsHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elmTaxExemptionsHost.Location = new System.Drawing.Point(3, 16);
            this.elmTaxExemptionsHost.Name = "elmTaxExemptionsHost";
            this.elmTaxExemptionsHost.Size = new System.Drawing.Size(560, 76);
            this.elmTaxExemptionsHost.TabIndex = 111;
            this.elmTaxExemptionsHost.Child = this.taxExemptionsView;
            // 
            // grpFeeExemptions
            // 
            this.grpFeeExemptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFeeExemptions.Controls.Add(this.chkIsExemptNSF);
            this.grpFeeExemptions.Controls.Add(this.chkIsExemptLien);
            this.grpFeeExemptions.Controls.Add(this.chkIsExemptPenalty);
            this.grpFeeExemptions.Controls.Add(this.chkIsExemptShutoff);
            this.grpFeeExemptions.Controls.Add(this.chkIsExemptInterest);
            this.grpFeeExemptions.Controls.Add(this.chkIsExemptDiscount);
            this.grpFeeExemptions.Location = new System.Drawing.Point(10, 20);
            this.grpFeeExemptions.Name = "grpFeeExemptions";
            this.grpFeeExemptions.Size = new System.Drawing.Size(154, 95);
            this.grpFeeExemptions.TabIndex = 470;
            this.grpFeeExemptions.TabStop = false;
            this.grpFeeExemptions.Tag = "grpFeeExemptions";
            this.grpFeeExemptions.Text = "Fee exemptions";
            // 
            // chkIsExemptNSF
            // 
            this.chkIsExemptNSF.AutoSize = true;
            this.chkIsExemptNSF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsExemptNSF.Location = new System.Drawing.Point(82, 70);
            this.chkIsExemptNSF.Name = "chkIsExemptNSF";
            this.chkIsExemptNSF.Size = new System.Drawing.Size(53, 18);
            this.chkIsExemptNSF.TabIndex = 60;
            this.chkIsExemptNSF.Tag = "chkIsExemptNSF";
            this.chkIsExemptNSF.Text = "NSF";
            this.chkIsExemptNSF.UseVisualStyleBackColor = false;
            // 
            // chkIsExemptLien
            // 
            this.chkIsExemptLien.AutoSize = true;
            this.chkIsExemptLien.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsExemptLien.Location = new System.Drawing.Point(82, 45);
            this.chkIsExemptLien.Name = "chkIsExemptLien";
            this.chkIsExemptLien.Size = new System.Drawing.Size(52, 18);
            this.chkIsExemptLien.TabIndex = 40;
            this.chkIsExemptLien.Tag = "chkIsExemptLien";
            this.chkIsExemptLien.Text = "Lien";
            this.chkIsExemptLien.UseVisualStyleBackColor = false;
            // 
            // chkIsExemptPenalty
            // 
            this.chkIsExemptPenalty.AutoSize = true;
            this.chkIsExemptPenalty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsExemptPenalty.Location = new System.Drawing.Point(82, 20);
            this.chkIsExemptPenalty.Name = "chkIsExemptPenalty";
            this.chkIsExemptPenalty.Size = new System.Drawing.Size(67, 18);
            this.chkIsExemptPenalty.TabIndex = 20;
            this.chkIsExemptPenalty.Tag = "chkWillCalcPenalty";
            this.chkIsExemptPenalty.Text = "Penalty";
            this.chkIsExemptPenalty.UseVisualStyleBackColor = false;
            // 
            // chkIsExemptShutoff
            // 
            this.chkIsExemptShutoff.AutoSize = true;
            this.chkIsExemptShutoff.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsExemptShutoff.Location = new System.Drawing.Point(10, 70);
            this.chkIsExemptShutoff.Name = "chkIsExemptShutoff";
            this.chkIsExemptShutoff.Size = new System.Drawing.Size(66, 18);
            this.chkIsExemptShutoff.TabIndex = 50;
            this.chkIsExemptShutoff.Tag = "chkIsExemptShutoff";
            this.chkIsExemptShutoff.Text = "Shutoff";
            this.chkIsExemptShutoff.UseVisualStyleBackColor = false;
            // 
            // chkIsExemptInterest
            // 
            this.chkIsExemptInterest.AutoSize = true;
            this.chkIsExemptInterest.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsExemptInterest.Location = new System.Drawing.Point(10, 45);
            this.chkIsExemptInterest.Name = "chkIsExemptInterest";
            this.chkIsExemptInterest.Size = new System.Drawing.Size(67, 18);
            this.chkIsExemptInterest.TabIndex = 30;
            this.chkIsExemptInterest.Tag = "chkWillCalcInterest";
            this.chkIsExemptInterest.Text = "Interest";
            this.chkIsExemptInterest.UseVisualStyleBackColor = false;
            // 
            // chkIsExemptDiscount
            // 
            this.chkIsExemptDiscount.AutoSize = true;
            this.chkIsExemptDiscount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsExemptDiscount.Location = new System.Drawing.Point(10, 20);
            this.chkIsExemptDiscount.Name = "chkIsExemptDiscount";
            this.chkIsExemptDiscount.Size = new System.Drawing.Size(74, 18);
            this.chkIsExemptDiscount.TabIndex = 10;
            this.chkIsExemptDiscount.Tag = "chkIsExemptDiscount";
            this.chkIsExemptDiscount.Text = "Discount";
            this.chkIsExemptDiscount.UseVisualStyleBackColor = false;
            // 
            // grpContracts
            // 
            this.grpContracts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpContracts.Controls.Add(this.grdContracts);
            this.grpContracts.Location = new System.Drawing.Point(10, 125);
            this.grpContracts.Name = "grpContracts";
            this.grpContracts.Size = new System.Drawing.Size(729, 167);
            this.grpContracts.TabIndex = 472;
            this.grpContracts.TabStop = false;
            this.grpContracts.Tag = "tpgContracts";
            this.grpContracts.Text = "Contracts";
            // 
            // grdContracts
            // 
            this.grdContracts.AddBtnTag = "NordabexAddBtn";
            this.grdContracts.AddBtnText = "";
            this.grdContracts.AddBtnVisible = false;
            this.grdContracts.AllowNavigation = true;
            this.grdContracts.DataMember = "";
            this.grdContracts.DataSource = null;
            this.grdContracts.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdContracts.DeleteBtnText = "";
            this.grdContracts.DeleteBtnVisible = false;
            this.grdContracts.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdContracts.DeleteTitleID = 60;
            this.grdContracts.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdContracts.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdContracts.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdContracts.EditBtnTag = "NordabexEditBtn";
            this.grdContracts.EditBtnText = "";
            this.grdContracts.EditBtnVisible = false;
            this.grdContracts.EnableAddBtn = true;
            this.grdContracts.EnableDeleteBtn = false;
            this.grdContracts.EnableEditBtn = true;
            this.grdContracts.EnableMultipleSelection = true;
            this.grdContracts.FlatMode = false;
            this.grdContracts.FormId = ((byte)(0));
            this.grdContracts.GridSize = new System.Drawing.Size(710, 104);
            this.grdContracts.HeaderKey = null;
            this.grdContracts.HeaderTextID = 0;
            this.grdContracts.IsColumnResized = false;
            this.grdContracts.Location = new System.Drawing.Point(10, 20);
            this.grdContracts.MessageID = ((byte)(132));
            this.grdContracts.Name = "grdContracts";
            this.grdContracts.ParentElement = null;
            this.grdContracts.Position = -1;
            this.grdContracts.PrimaryKey = "ServiceLocationContractID";
            this.grdContracts.ReadOnly = true;
            this.grdContracts.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleSelection;
            this.grdContracts.Size = new System.Drawing.Size(711, 137);
            this.grdContracts.TabIndex = 130;
            this.grdContracts.TableName = "ServiceLocationContract";
            this.grdContracts.TriBtnLocation = new System.Drawing.Point(461, 114);
            this.grdContracts.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdContracts.WillNotifyStateChange = false;
            this.grdContracts.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.AddContract);
            this.grdContracts.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.EditContract);
            // 
            // tpgMultipleFixedItems
            // 
            this.tpgMultipleFixedItems.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgMultipleFixedItems.Controls.Add(this.grpFixedRate);
            this.tpgMultipleFixedItems.Controls.Add(this.grpInstalledMFI);
            this.tpgMultipleFixedItems.Location = new System.Drawing.Point(4, 25);
            this.tpgMultipleFixedItems.Name = "tpgMultipleFixedItems";
            this.tpgMultipleFixedItems.Size = new System.Drawing.Size(750, 514);
            this.tpgMultipleFixedItems.TabIndex = 5;
            this.tpgMultipleFixedItems.Tag = "tpgMFI";
            this.tpgMultipleFixedItems.Text = "Multiple Fixed Items";
            // 
            // grpFixedRate
            // 
            this.grpFixedRate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpFixedRate.Controls.Add(this.ltgFinalBill);
            this.grpFixedRate.Controls.Add(this.ltgRegularBill);
            this.grpFixedRate.Controls.Add(this.ltgFirstBill);
            this.grpFixedRate.Location = new System.Drawing.Point(11, 202);
            this.grpFixedRate.Name = "grpFixedRate";
            this.grpFixedRate.Size = new System.Drawing.Size(184, 171);
            this.grpFixedRate.TabIndex = 291;
            this.grpFixedRate.TabStop = false;
            this.grpFixedRate.Tag = "grpFixedRate";
            this.grpFixedRate.Text = "FixedRate";
            this.grpFixedRate.Visible = false;
            // 
            // ltgFinalBill
            // 
            this.ltgFinalBill.AllowNegative = false;
            this.ltgFinalBill.LabelText = "Final Bill";
            this.ltgFinalBill.Location = new System.Drawing.Point(20, 120);
            this.ltgFinalBill.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgFinalBill.Name = "ltgFinalBill";
            this.ltgFinalBill.Precision = ((byte)(15));
            this.ltgFinalBill.Scale = ((byte)(5));
            this.ltgFinalBill.Size = new System.Drawing.Size(143, 36);
            this.ltgFinalBill.TabIndex = 40;
            this.ltgFinalBill.Tag = "ltgFinalBill";
            this.ltgFinalBill.TextBoxMaxLength = 16;
            this.ltgFinalBill.Visible = false;
            // 
            // ltgRegularBill
            // 
            this.ltgRegularBill.AllowNegative = false;
            this.ltgRegularBill.LabelText = "Regular Bill";
            this.ltgRegularBill.Location = new System.Drawing.Point(20, 71);
            this.ltgRegularBill.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgRegularBill.Name = "ltgRegularBill";
            this.ltgRegularBill.Precision = ((byte)(15));
            this.ltgRegularBill.Scale = ((byte)(5));
            this.ltgRegularBill.Size = new System.Drawing.Size(146, 36);
            this.ltgRegularBill.TabIndex = 30;
            this.ltgRegularBill.TextBoxMaxLength = 16;
            this.ltgRegularBill.Visible = false;
            // 
            // ltgFirstBill
            // 
            this.ltgFirstBill.AllowNegative = false;
            this.ltgFirstBill.LabelText = "First Bill";
            this.ltgFirstBill.Location = new System.Drawing.Point(21, 23);
            this.ltgFirstBill.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgFirstBill.Name = "ltgFirstBill";
            this.ltgFirstBill.Precision = ((byte)(15));
            this.ltgFirstBill.Scale = ((byte)(5));
            this.ltgFirstBill.Size = new System.Drawing.Size(140, 36);
            this.ltgFirstBill.TabIndex = 20;
            this.ltgFirstBill.TextBoxMaxLength = 16;
            this.ltgFirstBill.Visible = false;
            // 
            // grpInstalledMFI
            // 
            this.grpInstalledMFI.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpInstalledMFI.Controls.Add(this.grdInstalledMFI);
            this.grpInstalledMFI.Location = new System.Drawing.Point(10, 20);
            this.grpInstalledMFI.Name = "grpInstalledMFI";
            this.grpInstalledMFI.Size = new System.Drawing.Size(733, 176);
            this.grpInstalledMFI.TabIndex = 290;
            this.grpInstalledMFI.TabStop = false;
            this.grpInstalledMFI.Tag = "grpMultipleFID";
            this.grpInstalledMFI.Text = "Installed Multiple Fixed Items";
            // 
            // grdInstalledMFI
            // 
            this.grdInstalledMFI.AddBtnTag = "NordabexAddBtn";
            this.grdInstalledMFI.AddBtnText = "";
            this.grdInstalledMFI.AddBtnVisible = false;
            this.grdInstalledMFI.AllowNavigation = true;
            this.grdInstalledMFI.DataMember = "";
            this.grdInstalledMFI.DataSource = null;
            this.grdInstalledMFI.DeleteBtnTag = "NordabexDeleteBtn";
            this.grdInstalledMFI.DeleteBtnText = "";
            this.grdInstalledMFI.DeleteBtnVisible = false;
            this.grdInstalledMFI.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
            this.grdInstalledMFI.DeleteTitleID = 63;
            this.grdInstalledMFI.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
            this.grdInstalledMFI.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
            this.grdInstalledMFI.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
            this.grdInstalledMFI.EditBtnTag = "NordabexEditBtn";
            this.grdInstalledMFI.EditBtnText = "";
            this.grdInstalledMFI.EditBtnVisible = false;
            this.grdInstalledMFI.EnableAddBtn = true;
            this.grdInstalledMFI.EnableDeleteBtn = true;
            this.grdInstalledMFI.EnableEditBtn = true;
            this.grdInstalledMFI.EnableMultipleSelection = true;
            this.grdInstalledMFI.FlatMode = false;
            this.grdInstalledMFI.FormId = ((byte)(0));
            this.grdInstalledMFI.GridSize = new System.Drawing.Size(708, 104);
            this.grdInstalledMFI.HeaderKey = null;
            this.grdInstalledMFI.HeaderTextID = 0;
            this.grdInstalledMFI.IsColumnResized = false;
            this.grdInstalledMFI.Location = new System.Drawing.Point(10, 20);
            this.grdInstalledMFI.MessageID = ((byte)(132));
            this.grdInstalledMFI.Name = "grdInstalledMFI";
            this.grdInstalledMFI.ParentElement = null;
            this.grdInstalledMFI.Position = -1;
            this.grdInstalledMFI.PrimaryKey = "ServiceLocationItemID";
            this.grdInstalledMFI.ReadOnly = true;
            this.grdInstalledMFI.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.SingleSelection;
            this.grdInstalledMFI.Size = new System.Drawing.Size(712, 146);
            this.grdInstalledMFI.TabIndex = 10;
            this.grdInstalledMFI.TableName = "ServiceLocationItem";
            this.grdInstalledMFI.TriBtnLocation = new System.Drawing.Point(476, 114);
            this.grdInstalledMFI.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
            this.grdInstalledMFI.WillNotifyStateChange = false;
            this.grdInstalledMFI.AddClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.AddClickedHandler(this.AddMFI);
            this.grdInstalledMFI.EditClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.EditClickedHandler(this.EditMFI);
            this.grdInstalledMFI.DeleteClick += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.DeleteClickedHandler(this.DeleteMFI);
            // 
            // tpgBillPlan
            // 
            this.tpgBillPlan.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgBillPlan.Controls.Add(this.grpBillPlanDetails);
            this.tpgBillPlan.Controls.Add(this.chkIsBudgetBill);
            this.tpgBillPlan.Location = new System.Drawing.Point(4, 25);
            this.tpgBillPlan.Name = "tpgBillPlan";
            this.tpgBillPlan.Size = new System.Drawing.Size(750, 514);
            this.tpgBillPlan.TabIndex = 1;
            this.tpgBillPlan.Text = "Bill Plan";
            // 
            // grpBillPlanDetails
            // 
            this.grpBillPlanDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpBillPlanDetails.Controls.Add(this.ldpBillPlanEndDate);
            this.grpBillPlanDetails.Controls.Add(this.ldpBillPlanStartDate);
            this.grpBillPlanDetails.Controls.Add(this.btnEndPlan);
            this.grpBillPlanDetails.Controls.Add(this.chkActiveBillplan);
            this.grpBillPlanDetails.Controls.Add(this.ltgTerminationReason);
            this.grpBillPlanDetails.Controls.Add(this.ltgManualUsageInput);
            this.grpBillPlanDetails.Controls.Add(this.ltgManualUsage);
            this.grpBillPlanDetails.Controls.Add(this.chkManualInput);
            this.grpBillPlanDetails.Controls.Add(this.ltgBillPlanType);
            this.grpBillPlanDetails.Controls.Add(this.lcgBillPlanID);
            this.grpBillPlanDetails.Location = new System.Drawing.Point(10, 45);
            this.grpBillPlanDetails.Name = "grpBillPlanDetails";
            this.grpBillPlanDetails.Size = new System.Drawing.Size(732, 242);
            this.grpBillPlanDetails.TabIndex = 540;
            this.grpBillPlanDetails.TabStop = false;
            this.grpBillPlanDetails.Text = "Details";
            // 
            // ldpBillPlanEndDate
            // 
            this.ldpBillPlanEndDate.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpBillPlanEndDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpBillPlanEndDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpBillPlanEndDate.LabelText = "End date:";
            this.ldpBillPlanEndDate.Location = new System.Drawing.Point(110, 67);
            this.ldpBillPlanEndDate.Name = "ldpBillPlanEndDate";
            this.ldpBillPlanEndDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            this.ldpBillPlanEndDate.Size = new System.Drawing.Size(90, 36);
            this.ldpBillPlanEndDate.TabIndex = 50;
            this.ldpBillPlanEndDate.DatePickerValueChanged += new System.EventHandler(this.ldpBillPlanEndDate_DatePickerValueChanged);
            // 
            // ldpBillPlanStartDate
            // 
            this.ldpBillPlanStartDate.DatePickerCustomFormat = "M/d/yyyy";
            this.ldpBillPlanStartDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpBillPlanStartDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
            this.ldpBillPlanStartDate.IsMandatory = true;
            this.ldpBillPlanStartDate.LabelText = "Start date:";
            this.ldpBillPlanStartDate.Location = new System.Drawing.Point(10, 67);
            this.ldpBillPlanStartDate.Name = "ldpBillPlanStartDate";
            this.ldpBillPlanStartDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
            this.ldpBillPlanStartDate.Size = new System.Drawing.Size(90, 36);
            this.ldpBillPlanStartDate.TabIndex = 40;
            this.ldpBillPlanStartDate.DatePickerValueChanged += new System.EventHandler(this.ldpBillPlanStartDate_DatePickerValueChanged);
            // 
            // btnEndPlan
            // 
            this.btnEndPlan.Location = new System.Drawing.Point(631, 205);
            this.btnEndPlan.Name = "btnEndPlan";
            this.btnEndPlan.ParentElement = null;
            this.btnEndPlan.SelectNextWhenDisabled = true;
            this.btnEndPlan.Size = new System.Drawing.Size(75, 23);
            this.btnEndPlan.TabIndex = 100;
            this.btnEndPlan.Text = "End Plan";
            this.btnEndPlan.EnabledChanged += new System.EventHandler(this.btnEndPlan_EnabledChanged);
            this.btnEndPlan.Click += new System.EventHandler(this.btnEndPlan_Click);
            // 
            // chkActiveBillplan
            // 
            this.chkActiveBillplan.AutoSize = true;
            this.chkActiveBillplan.Checked = true;
            this.chkActiveBillplan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkActiveBillplan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkActiveBillplan.Location = new System.Drawing.Point(10, 178);
            this.chkActiveBillplan.Name = "chkActiveBillplan";
            this.chkActiveBillplan.Size = new System.Drawing.Size(97, 18);
            this.chkActiveBillplan.TabIndex = 80;
            this.chkActiveBillplan.Text = "Active billplan";
            this.chkActiveBillplan.UseVisualStyleBackColor = false;
            // 
            // ltgTerminationReason
            // 
            this.ltgTerminationReason.LabelText = "Reason for removal:";
            this.ltgTerminationReason.Location = new System.Drawing.Point(110, 159);
            this.ltgTerminationReason.Name = "ltgTerminationReason";
            this.ltgTerminationReason.Size = new System.Drawing.Size(256, 36);
            this.ltgTerminationReason.TabIndex = 90;
            this.ltgTerminationReason.TextBoxMaxLength = 25;
            this.ltgTerminationReason.TextBoxTabIndex = 1;
            this.ltgTerminationReason.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgTerminationReason_TextBoxTextChanged);
            // 
            // ltgManualUsageInput
            // 
            this.ltgManualUsageInput.AllowNegative = false;
            this.ltgManualUsageInput.compareValidation = false;
            this.ltgManualUsageInput.ControlToCompare = null;
            this.ltgManualUsageInput.IsMandatory = false;
            this.ltgManualUsageInput.IsRequired = false;
            this.ltgManualUsageInput.LabelTabIndex = 0;
            this.ltgManualUsageInput.LabelText = "Manual consumption:";
            this.ltgManualUsageInput.Location = new System.Drawing.Point(110, 113);
            this.ltgManualUsageInput.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgManualUsageInput.Name = "ltgManualUsageInput";
            this.ltgManualUsageInput.Precision = ((byte)(15));
            this.ltgManualUsageInput.Scale = ((byte)(5));
            this.ltgManualUsageInput.Size = new System.Drawing.Size(106, 36);
            this.ltgManualUsageInput.TabIndex = 70;
            this.ltgManualUsageInput.TextBoxCausesValidation = true;
            this.ltgManualUsageInput.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgManualUsageInput.TextBoxEnabled = true;
            this.ltgManualUsageInput.TextBoxMaxLength = 32767;
            this.ltgManualUsageInput.TextBoxMultiline = false;
            this.ltgManualUsageInput.TextBoxPasswordChar = '\0';
            this.ltgManualUsageInput.TextBoxReadOnly = false;
            this.ltgManualUsageInput.TextBoxTabIndex = 1;
            this.ltgManualUsageInput.TextBoxText = "";
            this.ltgManualUsageInput.ValueToCompare = null;
            this.ltgManualUsageInput.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgManualUsageInput_TextBoxTextChanged);
            // 
            // ltgManualUsage
            // 
            this.ltgManualUsage.AllowNegative = false;
            this.ltgManualUsage.LabelText = "Manual fixed amount:";
            this.ltgManualUsage.Location = new System.Drawing.Point(110, 113);
            this.ltgManualUsage.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgManualUsage.Name = "ltgManualUsage";
            this.ltgManualUsage.Precision = ((byte)(15));
            this.ltgManualUsage.Scale = ((byte)(5));
            this.ltgManualUsage.Size = new System.Drawing.Size(124, 36);
            this.ltgManualUsage.TabIndex = 90;
            this.ltgManualUsage.Tag = "ltgManualInput";
            this.ltgManualUsage.TextBoxMaxLength = 16;
            this.ltgManualUsage.TextBoxTabIndex = 1;
            this.ltgManualUsage.TextBoxText = "0.00";
            this.ltgManualUsage.Visible = false;
            // 
            // chkManualInput
            // 
            this.chkManualInput.AutoSize = true;
            this.chkManualInput.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkManualInput.Location = new System.Drawing.Point(10, 132);
            this.chkManualInput.Name = "chkManualInput";
            this.chkManualInput.Size = new System.Drawing.Size(93, 18);
            this.chkManualInput.TabIndex = 60;
            this.chkManualInput.TabStop = false;
            this.chkManualInput.Text = "Manual input";
            this.chkManualInput.UseVisualStyleBackColor = false;
            this.chkManualInput.Click += new System.EventHandler(this.chkManualInput_CheckedChanged);
            // 
            // ltgBillPlanType
            // 
            this.ltgBillPlanType.LabelText = "Plan type:";
            this.ltgBillPlanType.Location = new System.Drawing.Point(298, 20);
            this.ltgBillPlanType.Name = "ltgBillPlanType";
            this.ltgBillPlanType.Size = new System.Drawing.Size(90, 37);
            this.ltgBillPlanType.TabIndex = 30;
            this.ltgBillPlanType.TextBoxTabIndex = 1;
            // 
            // lcgBillPlanID
            // 
            this.lcgBillPlanID.AddBlankRow = false;
            this.lcgBillPlanID.ComboBoxCausesValidation = true;
            this.lcgBillPlanID.ComboBoxDataSource = null;
            this.lcgBillPlanID.ComboBoxDescriptionMember = "";
            this.lcgBillPlanID.ComboBoxDisplayMember = "";
            this.lcgBillPlanID.ComboBoxEnabled = true;
            this.lcgBillPlanID.ComboBoxItemHeight = 13;
            this.lcgBillPlanID.ComboBoxItems.AddRange(new object[] {
            "Active",
            "Inactive"});
            this.lcgBillPlanID.ComboBoxMaxDropDownItems = 8;
            this.lcgBillPlanID.ComboBoxMaxLength = 0;
            this.lcgBillPlanID.ComboBoxSelectedIndex = -1;
            this.lcgBillPlanID.ComboBoxSelectedItem = null;
            this.lcgBillPlanID.ComboBoxSelectedText = "";
            this.lcgBillPlanID.ComboBoxSelectedValue = null;
            this.lcgBillPlanID.ComboBoxShowDescription = false;
            this.lcgBillPlanID.ComboBoxSorted = false;
            this.lcgBillPlanID.ComboBoxTabIndex = 1;
            this.lcgBillPlanID.ComboBoxText = "";
            this.lcgBillPlanID.ComboBoxValueMember = "";
            this.lcgBillPlanID.ComboBoxWidth = 278;
            this.lcgBillPlanID.IsMandatory = true;
            this.lcgBillPlanID.IsRequired = false;
            this.lcgBillPlanID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
            this.lcgBillPlanID.LabelTabIndex = 0;
            this.lcgBillPlanID.LabelText = "Name:";
            this.lcgBillPlanID.LabelWidth = 38;
            this.lcgBillPlanID.Location = new System.Drawing.Point(10, 20);
            this.lcgBillPlanID.Name = "lcgBillPlanID";
            this.lcgBillPlanID.SelectedValue = null;
            this.lcgBillPlanID.Size = new System.Drawing.Size(278, 37);
            this.lcgBillPlanID.TabIndex = 20;
            this.lcgBillPlanID.Tag = "lcgName";
            this.lcgBillPlanID.ViewEnabled = false;
            this.lcgBillPlanID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgBillPlanID_ComboBoxSelectedIndexChanged);
            // 
            // chkIsBudgetBill
            // 
            this.chkIsBudgetBill.AutoSize = true;
            this.chkIsBudgetBill.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkIsBudgetBill.Location = new System.Drawing.Point(10, 20);
            this.chkIsBudgetBill.Name = "chkIsBudgetBill";
            this.chkIsBudgetBill.Size = new System.Drawing.Size(81, 18);
            this.chkIsBudgetBill.TabIndex = 10;
            this.chkIsBudgetBill.Text = "Budget bill";
            this.chkIsBudgetBill.UseVisualStyleBackColor = false;
            this.chkIsBudgetBill.Click += new System.EventHandler(this.chkIsBudgetBill_CheckedChanged);
            // 
            // tpgOverrides
            // 
            this.tpgOverrides.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgOverrides.Controls.Add(this.grpOverride);
            this.tpgOverrides.Location = new System.Drawing.Point(4, 25);
            this.tpgOverrides.Name = "tpgOverrides";
            this.tpgOverrides.Size = new System.Drawing.Size(750, 514);
            this.tpgOverrides.TabIndex = 1;
            this.tpgOverrides.Tag = "tpgOverrides";
            this.tpgOverrides.Text = "Overrides";
            // 
            // grpOverride
            // 
            this.grpOverride.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOverride.Controls.Add(this.ltgMinUsagePenalty);
            this.grpOverride.Controls.Add(this.ltgUsageOverride);
            this.grpOverride.Controls.Add(this.ltgAmtOverride);
            this.grpOverride.Controls.Add(this.ltgMaxUsage);
            this.grpOverride.Controls.Add(this.ltgMaxCost);
            this.grpOverride.Location = new System.Drawing.Point(11, 22);
            this.grpOverride.Name = "grpOverride";
            this.grpOverride.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grpOverride.Size = new System.Drawing.Size(730, 116);
            this.grpOverride.TabIndex = 110;
            this.grpOverride.TabStop = false;
            this.grpOverride.Text = "Override";
            // 
            // ltgMinUsagePenalty
            // 
            this.ltgMinUsagePenalty.AllowNegative = false;
            this.ltgMinUsagePenalty.compareValidation = false;
            this.ltgMinUsagePenalty.ControlToCompare = null;
            this.ltgMinUsagePenalty.IsMandatory = false;
            this.ltgMinUsagePenalty.IsRequired = false;
            this.ltgMinUsagePenalty.LabelTabIndex = 0;
            this.ltgMinUsagePenalty.LabelText = "Maximum Nonpenalized Consumption:";
            this.ltgMinUsagePenalty.Location = new System.Drawing.Point(9, 67);
            this.ltgMinUsagePenalty.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgMinUsagePenalty.Name = "ltgMinUsagePenalty";
            this.ltgMinUsagePenalty.Precision = ((byte)(15));
            this.ltgMinUsagePenalty.Scale = ((byte)(5));
            this.ltgMinUsagePenalty.Size = new System.Drawing.Size(200, 36);
            this.ltgMinUsagePenalty.TabIndex = 140;
            this.ltgMinUsagePenalty.TextBoxCausesValidation = true;
            this.ltgMinUsagePenalty.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMinUsagePenalty.TextBoxEnabled = true;
            this.ltgMinUsagePenalty.TextBoxMaxLength = 16;
            this.ltgMinUsagePenalty.TextBoxMultiline = false;
            this.ltgMinUsagePenalty.TextBoxPasswordChar = '\0';
            this.ltgMinUsagePenalty.TextBoxReadOnly = false;
            this.ltgMinUsagePenalty.TextBoxTabIndex = 1;
            this.ltgMinUsagePenalty.TextBoxText = "";
            this.ltgMinUsagePenalty.TextBoxWidth = 170;
            this.ltgMinUsagePenalty.ValueToCompare = null;
            // 
            // ltgUsageOverride
            // 
            this.ltgUsageOverride.AllowNegative = false;
            this.ltgUsageOverride.compareValidation = false;
            this.ltgUsageOverride.ControlToCompare = null;
            this.ltgUsageOverride.IsMandatory = false;
            this.ltgUsageOverride.IsRequired = false;
            this.ltgUsageOverride.LabelTabIndex = 0;
            this.ltgUsageOverride.LabelText = "Max Consumption :";
            this.ltgUsageOverride.Location = new System.Drawing.Point(9, 19);
            this.ltgUsageOverride.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgUsageOverride.Name = "ltgUsageOverride";
            this.ltgUsageOverride.Precision = ((byte)(15));
            this.ltgUsageOverride.Scale = ((byte)(5));
            this.ltgUsageOverride.Size = new System.Drawing.Size(170, 36);
            this.ltgUsageOverride.TabIndex = 100;
            this.ltgUsageOverride.TextBoxCausesValidation = true;
            this.ltgUsageOverride.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgUsageOverride.TextBoxEnabled = true;
            this.ltgUsageOverride.TextBoxMaxLength = 16;
            this.ltgUsageOverride.TextBoxMultiline = false;
            this.ltgUsageOverride.TextBoxPasswordChar = '\0';
            this.ltgUsageOverride.TextBoxReadOnly = false;
            this.ltgUsageOverride.TextBoxTabIndex = 1;
            this.ltgUsageOverride.TextBoxText = "";
            this.ltgUsageOverride.TextBoxWidth = 170;
            this.ltgUsageOverride.ValueToCompare = null;
            // 
            // ltgAmtOverride
            // 
            this.ltgAmtOverride.AllowNegative = false;
            this.ltgAmtOverride.compareValidation = false;
            this.ltgAmtOverride.ControlToCompare = null;
            this.ltgAmtOverride.IsMandatory = false;
            this.ltgAmtOverride.IsRequired = false;
            this.ltgAmtOverride.LabelTabIndex = 0;
            this.ltgAmtOverride.LabelText = "Amount Override:";
            this.ltgAmtOverride.Location = new System.Drawing.Point(189, 20);
            this.ltgAmtOverride.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgAmtOverride.Name = "ltgAmtOverride";
            this.ltgAmtOverride.Precision = ((byte)(15));
            this.ltgAmtOverride.Scale = ((byte)(5));
            this.ltgAmtOverride.Size = new System.Drawing.Size(170, 36);
            this.ltgAmtOverride.TabIndex = 110;
            this.ltgAmtOverride.TextBoxCausesValidation = true;
            this.ltgAmtOverride.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgAmtOverride.TextBoxEnabled = true;
            this.ltgAmtOverride.TextBoxMaxLength = 16;
            this.ltgAmtOverride.TextBoxMultiline = false;
            this.ltgAmtOverride.TextBoxPasswordChar = '\0';
            this.ltgAmtOverride.TextBoxReadOnly = false;
            this.ltgAmtOverride.TextBoxTabIndex = 1;
            this.ltgAmtOverride.TextBoxText = "";
            this.ltgAmtOverride.TextBoxWidth = 170;
            this.ltgAmtOverride.ValueToCompare = null;
            // 
            // ltgMaxUsage
            // 
            this.ltgMaxUsage.AllowNegative = false;
            this.ltgMaxUsage.compareValidation = false;
            this.ltgMaxUsage.ControlToCompare = null;
            this.ltgMaxUsage.IsMandatory = false;
            this.ltgMaxUsage.IsRequired = false;
            this.ltgMaxUsage.LabelTabIndex = 0;
            this.ltgMaxUsage.LabelText = "Consumption Override:";
            this.ltgMaxUsage.Location = new System.Drawing.Point(549, 20);
            this.ltgMaxUsage.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgMaxUsage.Name = "ltgMaxUsage";
            this.ltgMaxUsage.Precision = ((byte)(15));
            this.ltgMaxUsage.Scale = ((byte)(5));
            this.ltgMaxUsage.Size = new System.Drawing.Size(170, 36);
            this.ltgMaxUsage.TabIndex = 130;
            this.ltgMaxUsage.TextBoxCausesValidation = true;
            this.ltgMaxUsage.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxUsage.TextBoxEnabled = true;
            this.ltgMaxUsage.TextBoxMaxLength = 16;
            this.ltgMaxUsage.TextBoxMultiline = false;
            this.ltgMaxUsage.TextBoxPasswordChar = '\0';
            this.ltgMaxUsage.TextBoxReadOnly = false;
            this.ltgMaxUsage.TextBoxTabIndex = 1;
            this.ltgMaxUsage.TextBoxText = "";
            this.ltgMaxUsage.TextBoxWidth = 170;
            this.ltgMaxUsage.ValueToCompare = null;
            // 
            // ltgMaxCost
            // 
            this.ltgMaxCost.AllowNegative = false;
            this.ltgMaxCost.compareValidation = false;
            this.ltgMaxCost.ControlToCompare = null;
            this.ltgMaxCost.IsMandatory = false;
            this.ltgMaxCost.IsRequired = false;
            this.ltgMaxCost.LabelTabIndex = 0;
            this.ltgMaxCost.LabelText = "Max Cost:";
            this.ltgMaxCost.Location = new System.Drawing.Point(369, 20);
            this.ltgMaxCost.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.ltgMaxCost.Name = "ltgMaxCost";
            this.ltgMaxCost.Precision = ((byte)(15));
            this.ltgMaxCost.Scale = ((byte)(5));
            this.ltgMaxCost.Size = new System.Drawing.Size(170, 37);
            this.ltgMaxCost.TabIndex = 120;
            this.ltgMaxCost.TextBoxCausesValidation = true;
            this.ltgMaxCost.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgMaxCost.TextBoxEnabled = true;
            this.ltgMaxCost.TextBoxMaxLength = 16;
            this.ltgMaxCost.TextBoxMultiline = false;
            this.ltgMaxCost.TextBoxPasswordChar = '\0';
            this.ltgMaxCost.TextBoxReadOnly = false;
            this.ltgMaxCost.TextBoxTabIndex = 1;
            this.ltgMaxCost.TextBoxText = "";
            this.ltgMaxCost.TextBoxWidth = 170;
            this.ltgMaxCost.ValueToCompare = null;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(528, 558);
            this.btnSave.Name = "btnSave";
            this.btnSave.ParentElement = null;
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 641;
            this.btnSave.Text = "Save";
            // 
            // tpgConservation
            // 
            this.tpgConservation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tpgConservation.Controls.Add(this.ctrConservation);
            this.tpgConservation.Location = new System.Drawing.Point(4, 22);
            this.tpgConservation.Name = "tpgConservation";
            this.tpgConservation.Size = new System.Drawing.Size(750, 517);
            this.tpgConservation.TabIndex = 7;
            this.tpgConservation.Tag = "tpgConservation";
            this.tpgConservation.Text = "Conservation";
            // 
            // ctrConservation
            // 
            this.ctrConservation.BackColorTransparent = true;
            this.ctrConservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrConservation.Location = new System.Drawing.Point(0, 0);
            this.ctrConservation.Name = "ctrConservation";
            this.ctrConservation.Size = new System.Drawing.Size(750, 517);
            this.ctrConservation.TabIndex = 0;
            this.ctrConservation.Child = null;
            // 
            // UtilityMaintenance
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(775, 588);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabUtilityMaint);
            this.Name = "UtilityMaintenance";
            this.SaveButton = this.btnSave;
            this.Text = "Utility Maintenance";
            this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.Utility_PermissionChanged);
            this.Controls.SetChildIndex(this.tabUtilityMaint, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.tabUtilityMaint.ResumeLayout(false);
            this.tpgGeneral.ResumeLayout(false);
            this.grpCustomerLocation.ResumeLayout(false);
            this.grpServiceInformation.ResumeLayout(false);
            this.grpServiceInformation.PerformLayout();
            this.grpMultipliers.ResumeLayout(false);
            this.tpgExemptions.ResumeLayout(false);
            this.grpTaxExemptions.ResumeLayout(false);
            this.grpFeeExemptions.ResumeLayout(false);
            this.grpFeeExemptions.PerformLayout();
            this.grpContracts.ResumeLayout(false);
            this.tpgMultipleFixedItems.ResumeLayout(false);
            this.grpFixedRate.ResumeLayout(false);
            this.grpInstalledMFI.ResumeLayout(false);
            this.tpgBillPlan.ResumeLayout(false);
            this.tpgBillPlan.PerformLayout();
            this.grpBillPlanDetails.ResumeLayout(false);
            this.grpBillPlanDetails.PerformLayout();
            this.tpgOverrides.ResumeLayout(false);
            this.grpOverride.ResumeLayout(false);
            this.tpgConservation.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
