using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.TextBox;

namespace NORDABEX.UMS.Client.Forms.Billing;

public partial class BillProcess : BaseLimitOptions
{
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		ldpReadEndDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		ldpMinAdvanceDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		grpBillTypes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		chkBillTypeFinal = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkBillTypeRegular = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkBillTypeFirst = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkBillTypeEmailOnly = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		ldpTransactiondate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		ldpBillStatementDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		grpChooseAction = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		grpFilters = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		grpBillComment = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		ltgBillComment = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
		ldpOptionalDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		ldpStatementDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		lcgAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
		lcgSortOrder = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
		btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
		tabBillingType = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(components);
		tpgRegularBilling = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
		tpgCycleBilling = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
		grpCycle = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		lcgCycle = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
		lblDueDateValue = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCyclePeriod = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblBillDateValue = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCycleStartDate = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblReadDateValue = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCycleEndDate = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblEndDateValue = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCycleReadDate = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblStartDateValue = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCycleBillingDate = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCycleDueDate = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblAdvanceDateValue = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblCycleAdvanceDate = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		tabBillingProcess = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(components);
		tpgBillingProcess = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
		tpgStatement = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(components);
		btnStatementProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
		grpStatementAction = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		lcgStatementAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
		NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
		NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);
		lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(components);

		lcgCyclePeriod = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
		ldpStatementFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		ldpStatementToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		grpStatementBillType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		chkStatementBillTypeRegular = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkStatementBillTypeFirst = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkStatementBillTypeFinal = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkStatementBillTypeEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		chkIncludeAutoPayment = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkIncludeZeroBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkIncludeCreditBalance = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkIncludeSuppressedStatements = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		grpPrint = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		chkPrintAddress = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkPrintEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkPrintDuplicate = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkSetAsPrinted = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		chkPrintAutoPayOnly = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		ldpStatementStatementDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		ldpStatementOptionalDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		ldpStatementDueDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
		lcgStatementSort = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
		grpComment = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		ltgStatementComment = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(components);
		grpStatementTotals = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
		grdTotals = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridTbg();
		btnRefresh = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
		NordabexDatePicker = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDatePicker(components);
		chkExportToOSG = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
		grpLimitDetails.SuspendLayout();
		grpSearchLocationCustomer.SuspendLayout();
		grpCodeFilters.SuspendLayout();
		grpSearchRoutes.SuspendLayout();
		grpSearchCycles.SuspendLayout();
		grpSearchCommunities.SuspendLayout();
		grpSearchBillGroup.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)eprValidate).BeginInit();
		grpBillTypes.SuspendLayout();
		grpChooseAction.SuspendLayout();
		grpFilters.SuspendLayout();
		grpBillComment.SuspendLayout();
		tabBillingType.SuspendLayout();
		tpgRegularBilling.SuspendLayout();
		tpgCycleBilling.SuspendLayout();
		grpCycle.SuspendLayout();
		tabBillingProcess.SuspendLayout();
		tpgBillingProcess.SuspendLayout();
		tpgStatement.SuspendLayout();
		grpStatementAction.SuspendLayout();
		lcgStatementAction.SuspendLayout();
		grpStatementBillType.SuspendLayout();
		grpInclude.SuspendLayout();
		grpPrint.SuspendLayout();
		grpComment.SuspendLayout();
		grpStatementTotals.SuspendLayout();
		SuspendLayout();
		//
		// grpLimitDetails
		//
		grpLimitDetails.Location = new System.Drawing.Point(6, 10);
		grpLimitDetails.TabIndex = 0;
		//
		// lcgLimitOptions
		//
		lcgLimitOptions.Tag = "Limit options:";
		//
		// btnSearchLocation
		//
		btnSearchLocation.BackColor = System.Drawing.Color.Blue;
		btnSearchLocation.UseVisualStyleBackColor = false;
		//
		// btnSearchCustomer
		//
		btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
		btnSearchCustomer.UseVisualStyleBackColor = false;
		//
		// grpCodeFilters
		//
		grpCodeFilters.Location = new System.Drawing.Point(6, 251);
		//
		// btnSelectCycles
		//
		btnSelectCycles.BackColor = System.Drawing.Color.Blue;
		btnSelectCycles.UseVisualStyleBackColor = false;
		//
		// btnSelectCommunities
		//
		btnSelectCommunities.BackColor = System.Drawing.Color.Blue;
		btnSelectCommunities.UseVisualStyleBackColor = false;
		//
		// btnSearchBillGroup
		//
		btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
		btnSearchBillGroup.UseVisualStyleBackColor = false;
		//
		// btnSelectRoutes
		//
		btnSelectRoutes.BackColor = System.Drawing.Color.Blue;
		btnSelectRoutes.UseVisualStyleBackColor = false;
		//
		// btnClear
		//
		btnClear.BackColor = System.Drawing.Color.Blue;
		btnClear.Location = new System.Drawing.Point(562, 185);
		btnClear.UseVisualStyleBackColor = false;
		//
		// pbrProcess
		//
		pbrProcess.Location = new System.Drawing.Point(395, 533);
		pbrProcess.Size = new System.Drawing.Size(240, 23);
		//
		// ocgOKCancel
		//
		ocgOKCancel.CancelBtnVisible = true;
		//
		// btnClose
		//
		btnClose.BackColor = System.Drawing.Color.Blue;
		btnClose.Location = new System.Drawing.Point(889, 533);
		btnClose.TabIndex = 1000;
		btnClose.UseVisualStyleBackColor = false;
		//
		// ldpReadEndDate
		//
		ldpReadEndDate.DatePickerValue = new System.DateTime(2008, 2, 22, 15, 6, 21, 390);
		ldpReadEndDate.LabelText = "Read End Date:";
		ldpReadEndDate.Location = new System.Drawing.Point(110, 67);
		ldpReadEndDate.Name = "ldpReadEndDate";
		ldpReadEndDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpReadEndDate.Size = new System.Drawing.Size(90, 36);
		ldpReadEndDate.TabIndex = 502;
		//
		// ldpMinAdvanceDate
		//
		ldpMinAdvanceDate.DatePickerValue = new System.DateTime(2004, 7, 5, 17, 27, 40, 553);
		ldpMinAdvanceDate.LabelText = "Advance  date:";
		ldpMinAdvanceDate.Location = new System.Drawing.Point(210, 67);
		ldpMinAdvanceDate.Name = "ldpMinAdvanceDate";
		ldpMinAdvanceDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpMinAdvanceDate.Size = new System.Drawing.Size(90, 36);
		ldpMinAdvanceDate.TabIndex = 503;
		ldpMinAdvanceDate.Tag = "ldpMinAdvanceDate";
		//
		// grpBillTypes
		//
		grpBillTypes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpBillTypes.Controls.Add(chkBillTypeFinal);
		grpBillTypes.Controls.Add(chkBillTypeRegular);
		grpBillTypes.Controls.Add(chkBillTypeFirst);
		grpBillTypes.Location = new System.Drawing.Point(10, 113);
		grpBillTypes.Name = "grpBillTypes";
		grpBillTypes.Size = new System.Drawing.Size(84, 95);
		grpBillTypes.TabIndex = 504;
		grpBillTypes.TabStop = false;
		grpBillTypes.Tag = "grpBillTypes";
		grpBillTypes.Text = "Bill types";
		//
		// chkBillTypeFinal
		//
		chkBillTypeFinal.AutoSize = true;
		chkBillTypeFinal.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkBillTypeFinal.Location = new System.Drawing.Point(10, 67);
		chkBillTypeFinal.Name = "chkBillTypeFinal";
		chkBillTypeFinal.Size = new System.Drawing.Size(54, 18);
		chkBillTypeFinal.TabIndex = 506;
		chkBillTypeFinal.Tag = "chkBillTypeFinal";
		chkBillTypeFinal.Text = "Final";
		chkBillTypeFinal.UseVisualStyleBackColor = false;
		//
		// chkBillTypeRegular
		//
		chkBillTypeRegular.AutoSize = true;
		chkBillTypeRegular.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkBillTypeRegular.Location = new System.Drawing.Point(10, 43);
		chkBillTypeRegular.Name = "chkBillTypeRegular";
		chkBillTypeRegular.Size = new System.Drawing.Size(69, 18);
		chkBillTypeRegular.TabIndex = 505;
		chkBillTypeRegular.Tag = "chkBillTypeRegular";
		chkBillTypeRegular.Text = "Regular";
		chkBillTypeRegular.UseVisualStyleBackColor = false;
		//
		// chkBillTypeFirst
		//
		chkBillTypeFirst.AutoSize = true;
		chkBillTypeFirst.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkBillTypeFirst.Location = new System.Drawing.Point(10, 19);
		chkBillTypeFirst.Name = "chkBillTypeFirst";
		chkBillTypeFirst.Size = new System.Drawing.Size(51, 18);
		chkBillTypeFirst.TabIndex = 504;
		chkBillTypeFirst.Tag = "chkBillTypeFirst";
		chkBillTypeFirst.Text = "First";
		chkBillTypeFirst.UseVisualStyleBackColor = false;
		//
		// chkBillTypeEmailOnly
		//
		chkBillTypeEmailOnly.AutoSize = true;
		chkBillTypeEmailOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkBillTypeEmailOnly.Location = new System.Drawing.Point(10, 19);
		chkBillTypeEmailOnly.Name = "chkBillTypeEmailOnly";
		chkBillTypeEmailOnly.Size = new System.Drawing.Size(79, 18);
		chkBillTypeEmailOnly.TabIndex = 507;
		chkBillTypeEmailOnly.Tag = "chkBillTypeEmailOnly";
		chkBillTypeEmailOnly.Text = "Email only";
		chkBillTypeEmailOnly.UseVisualStyleBackColor = false;
		//
		// ldpTransactiondate
		//
		ldpTransactiondate.DatePickerValue = new System.DateTime(2004, 5, 21, 14, 13, 13, 883);
		ldpTransactiondate.IsMandatory = true;
		ldpTransactiondate.LabelText = "Transaction date:";
		ldpTransactiondate.Location = new System.Drawing.Point(10, 67);
		ldpTransactiondate.Name = "ldpTransactiondate";
		ldpTransactiondate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpTransactiondate.Size = new System.Drawing.Size(90, 36);
		ldpTransactiondate.TabIndex = 501;
		ldpTransactiondate.Tag = "ldpTransactiondate";
		ldpTransactiondate.DatePickerValueChanged += new System.EventHandler(ldpTransactiondate_DatePickerValueChanged);
		//
		// ldpBillStatementDueDate
		//
		ldpBillStatementDueDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpBillStatementDueDate.LabelText = "Due date:";
		ldpBillStatementDueDate.Location = new System.Drawing.Point(110, 214);
		ldpBillStatementDueDate.Name = "ldpBillStatementDueDate";
		ldpBillStatementDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpBillStatementDueDate.Size = new System.Drawing.Size(90, 36);
		ldpBillStatementDueDate.TabIndex = 509;
		ldpBillStatementDueDate.Tag = "ldpBillStatementDueDate";
		//
		// grpChooseAction
		//
		grpChooseAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpChooseAction.Controls.Add(grpFilters);
		grpChooseAction.Controls.Add(grpBillComment);
		grpChooseAction.Controls.Add(ldpOptionalDate);
		grpChooseAction.Controls.Add(ldpReadEndDate);
		grpChooseAction.Controls.Add(ldpStatementDate);
		grpChooseAction.Controls.Add(ldpMinAdvanceDate);
		grpChooseAction.Controls.Add(lcgAction);
		grpChooseAction.Controls.Add(ldpBillStatementDueDate);
		grpChooseAction.Controls.Add(grpBillTypes);
		grpChooseAction.Controls.Add(lcgSortOrder);
		grpChooseAction.Controls.Add(ldpTransactiondate);
		grpChooseAction.Location = new System.Drawing.Point(6, 10);
		grpChooseAction.Name = "grpChooseAction";
		grpChooseAction.Size = new System.Drawing.Size(558, 370);
		grpChooseAction.TabIndex = 499;
		grpChooseAction.TabStop = false;
		grpChooseAction.Tag = "grpChooseAction";
		grpChooseAction.Text = "Choose action";
		//
		// grpFilters
		//
		grpFilters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpFilters.Controls.Add(chkBillTypeEmailOnly);
		grpFilters.Location = new System.Drawing.Point(110, 113);
		grpFilters.Name = "grpFilters";
		grpFilters.Size = new System.Drawing.Size(98, 95);
		grpFilters.TabIndex = 507;
		grpFilters.TabStop = false;
		grpFilters.Text = "Filters";
		//
		// grpBillComment
		//
		grpBillComment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpBillComment.Controls.Add(ltgBillComment);
		grpBillComment.Location = new System.Drawing.Point(10, 258);
		grpBillComment.Name = "grpBillComment";
		grpBillComment.Size = new System.Drawing.Size(531, 98);
		grpBillComment.TabIndex = 512;
		grpBillComment.TabStop = false;
		grpBillComment.Tag = "grpComment";
		grpBillComment.Text = "Comment";
		grpBillComment.Visible = false;
		//
		// ltgBillComment
		//
		ltgBillComment.AcceptsReturn = true;
		ltgBillComment.Location = new System.Drawing.Point(10, 20);
		ltgBillComment.MaxLength = 200;
		ltgBillComment.Multiline = true;
		ltgBillComment.Name = "ltgBillComment";
		ltgBillComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		ltgBillComment.Size = new System.Drawing.Size(505, 69);
		ltgBillComment.TabIndex = 512;
		ltgBillComment.Tag = "";
		ltgBillComment.Visible = false;
		//
		// ldpOptionalDate
		//
		ldpOptionalDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpOptionalDate.LabelText = "Optional Date:";
		ldpOptionalDate.Location = new System.Drawing.Point(210, 214);
		ldpOptionalDate.Name = "ldpOptionalDate";
		ldpOptionalDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpOptionalDate.Size = new System.Drawing.Size(90, 36);
		ldpOptionalDate.TabIndex = 510;
		ldpOptionalDate.Tag = "ldpOptionalDate";
		//
		// ldpStatementDate
		//
		ldpStatementDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpStatementDate.LabelText = "Statement Date:";
		ldpStatementDate.Location = new System.Drawing.Point(10, 214);
		ldpStatementDate.Name = "ldpStatementDate";
		ldpStatementDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpStatementDate.Size = new System.Drawing.Size(90, 36);
		ldpStatementDate.TabIndex = 508;
		ldpStatementDate.Tag = "ldpStatementDate";
		ldpStatementDate.DatePickerValueChanged += new System.EventHandler(ldpStatementDate_DatePickerValueChanged);
		//
		// lcgAction
		//
		lcgAction.AddBlankRow = false;
		lcgAction.ComboBoxCausesValidation = true;
		lcgAction.ComboBoxDataSource = null;
		lcgAction.ComboBoxDescriptionMember = "";
		lcgAction.ComboBoxDisplayMember = "";
		lcgAction.ComboBoxEnabled = true;
		lcgAction.ComboBoxItemHeight = 13;
		lcgAction.ComboBoxItems.AddRange(new object[] {
			"Calculate",
			"Review Calculations",
			"Post",
			"Post & Create Statement" });
		lcgAction.ComboBoxMaxDropDownItems = 8;
		lcgAction.ComboBoxMaxLength = 0;
		lcgAction.ComboBoxSelectedIndex = -1;
		lcgAction.ComboBoxSelectedItem = null;
		lcgAction.ComboBoxSelectedText = "";
		lcgAction.ComboBoxSelectedValue = null;
		lcgAction.ComboBoxShowDescription = false;
		lcgAction.ComboBoxSorted = false;
		lcgAction.ComboBoxTabIndex = 2;
		lcgAction.ComboBoxText = "";
		lcgAction.ComboBoxValueMember = "";
		lcgAction.ComboBoxWidth = 278;
		lcgAction.IsRequired = false;
		lcgAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
		lcgAction.LabelTabIndex = 0;
		lcgAction.LabelText = "Action:";
		lcgAction.LabelWidth = 40;
		lcgAction.Location = new System.Drawing.Point(10, 20);
		lcgAction.Name = "lcgAction";
		lcgAction.SelectedValue = null;
		lcgAction.Size = new System.Drawing.Size(278, 37);
		lcgAction.TabIndex = 500;
		lcgAction.Tag = "lcgAction";
		lcgAction.ViewEnabled = false;
		lcgAction.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgAction_ComboBoxSelectedIndexChanged);
		//
		// lcgSortOrder
		//
		lcgSortOrder.AddBlankRow = false;
		lcgSortOrder.ComboBoxCausesValidation = true;
		lcgSortOrder.ComboBoxDataSource = null;
		lcgSortOrder.ComboBoxDescriptionMember = "";
		lcgSortOrder.ComboBoxDisplayMember = "";
		lcgSortOrder.ComboBoxEnabled = true;
		lcgSortOrder.ComboBoxItemHeight = 13;
		lcgSortOrder.ComboBoxMaxDropDownItems = 8;
		lcgSortOrder.ComboBoxMaxLength = 0;
		lcgSortOrder.ComboBoxSelectedIndex = -1;
		lcgSortOrder.ComboBoxSelectedItem = null;
		lcgSortOrder.ComboBoxSelectedText = "";
		lcgSortOrder.ComboBoxSelectedValue = null;
		lcgSortOrder.ComboBoxShowDescription = false;
		lcgSortOrder.ComboBoxSorted = false;
		lcgSortOrder.ComboBoxTabIndex = 2;
		lcgSortOrder.ComboBoxText = "";
		lcgSortOrder.ComboBoxValueMember = "";
		lcgSortOrder.ComboBoxWidth = 278;
		lcgSortOrder.IsRequired = false;
		lcgSortOrder.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
		lcgSortOrder.LabelTabIndex = 0;
		lcgSortOrder.LabelText = "Sort:";
		lcgSortOrder.LabelWidth = 29;
		lcgSortOrder.Location = new System.Drawing.Point(10, 214);
		lcgSortOrder.Name = "lcgSortOrder";
		lcgSortOrder.SelectedValue = null;
		lcgSortOrder.Size = new System.Drawing.Size(278, 37);
		lcgSortOrder.TabIndex = 511;
		lcgSortOrder.Tag = "lcgSortOrder";
		lcgSortOrder.ViewEnabled = false;
		lcgSortOrder.Visible = false;
		//
		// btnProcess
		//
		btnProcess.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
		btnProcess.ForeColor = System.Drawing.Color.Yellow;
		btnProcess.Location = new System.Drawing.Point(493, 432);
		btnProcess.Name = "btnProcess";
		btnProcess.ParentElement = null;
		btnProcess.Size = new System.Drawing.Size(75, 23);
		btnProcess.TabIndex = 513;
		btnProcess.Text = "Process";
		btnProcess.UseVisualStyleBackColor = false;
		btnProcess.EnabledChanged += new System.EventHandler(btnProcess_EnabledChanged);
		//
		// tabBillingType
		//
		tabBillingType.Controls.Add(tpgRegularBilling);
		tabBillingType.Controls.Add(tpgCycleBilling);
		tabBillingType.Location = new System.Drawing.Point(12, 12);
		tabBillingType.Name = "tabBillingType";
		tabBillingType.SelectedIndex = 0;
		tabBillingType.Size = new System.Drawing.Size(367, 492);
		tabBillingType.TabIndex = 301;
		tabBillingType.SelectedIndexChanged += new System.EventHandler(tabBillingType_SelectedIndexChanged);
		//
		// tpgRegularBilling
		//
		tpgRegularBilling.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		tpgRegularBilling.Controls.Add(btnClear);
		tpgRegularBilling.Controls.Add(grpLimitDetails);
		tpgRegularBilling.Controls.Add(grpCodeFilters);
		tpgRegularBilling.Location = new System.Drawing.Point(4, 22);
		tpgRegularBilling.Name = "tpgRegularBilling";
		tpgRegularBilling.Padding = new System.Windows.Forms.Padding(3);
		tpgRegularBilling.Size = new System.Drawing.Size(359, 466);
		tpgRegularBilling.TabIndex = 0;
		tpgRegularBilling.Tag = "tpgRegularBilling";
		tpgRegularBilling.Text = "Regular Billing";
		//
		// tpgCycleBilling
		//
		tpgCycleBilling.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		tpgCycleBilling.Controls.Add(grpCycle);
		tpgCycleBilling.Location = new System.Drawing.Point(4, 25);
		tpgCycleBilling.Name = "tpgCycleBilling";
		tpgCycleBilling.Padding = new System.Windows.Forms.Padding(3);
		tpgCycleBilling.Size = new System.Drawing.Size(359, 463);
		tpgCycleBilling.TabIndex = 1;
		tpgCycleBilling.Tag = "tpgCycleBilling";
		tpgCycleBilling.Text = "Cycle Billing";
		//
		// grpCycle
		//
		grpCycle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpCycle.Controls.Add(lcgCycle);
		grpCycle.Controls.Add(lblDueDateValue);
		grpCycle.Controls.Add(lblCyclePeriod);
		grpCycle.Controls.Add(lblBillDateValue);
		grpCycle.Controls.Add(lblCycleStartDate);
		grpCycle.Controls.Add(lblReadDateValue);
		grpCycle.Controls.Add(lblCycleEndDate);
		grpCycle.Controls.Add(lblEndDateValue);
		grpCycle.Controls.Add(lblCycleReadDate);
		grpCycle.Controls.Add(lblStartDateValue);
		grpCycle.Controls.Add(lblCycleBillingDate);
		grpCycle.Controls.Add(lblCycleDueDate);
		grpCycle.Controls.Add(lblAdvanceDateValue);
		grpCycle.Controls.Add(lblCycleAdvanceDate);
		grpCycle.Location = new System.Drawing.Point(6, 6);
		grpCycle.Name = "grpCycle";
		grpCycle.Size = new System.Drawing.Size(347, 268);
		grpCycle.TabIndex = 12;
		grpCycle.TabStop = false;
		grpCycle.Tag = "grpCycle";
		grpCycle.Text = "Select Cycle";
		//
		// lcgCycle
		//
		lcgCycle.AddBlankRow = false;
		lcgCycle.ComboBoxCausesValidation = true;
		lcgCycle.ComboBoxDataSource = null;
		lcgCycle.ComboBoxDescriptionMember = "";
		lcgCycle.ComboBoxDisplayMember = "";
		lcgCycle.ComboBoxEnabled = true;
		lcgCycle.ComboBoxItemHeight = 13;
		lcgCycle.ComboBoxMaxDropDownItems = 8;
		lcgCycle.ComboBoxMaxLength = 0;
		lcgCycle.ComboBoxSelectedIndex = -1;
		lcgCycle.ComboBoxSelectedItem = null;
		lcgCycle.ComboBoxSelectedText = "";
		lcgCycle.ComboBoxSelectedValue = null;
		lcgCycle.ComboBoxShowDescription = false;
		lcgCycle.ComboBoxSorted = false;
		lcgCycle.ComboBoxTabIndex = 2;
		lcgCycle.ComboBoxText = "";
		lcgCycle.ComboBoxValueMember = "";
		lcgCycle.ComboBoxWidth = 278;
		lcgCycle.IsRequired = false;
		lcgCycle.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
		lcgCycle.LabelTabIndex = 0;
		lcgCycle.LabelText = "Select Cycle:";
		lcgCycle.LabelWidth = 69;
		lcgCycle.Location = new System.Drawing.Point(15, 19);
		lcgCycle.Name = "lcgCycle";
		lcgCycle.SelectedValue = null;
		lcgCycle.Size = new System.Drawing.Size(302, 41);
		lcgCycle.TabIndex = 0;
		lcgCycle.Tag = "lcgCycle";
		lcgCycle.ViewEnabled = false;
		lcgCycle.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgCycle_ComboBoxSelectedIndexChanged);
		//
		// lblDueDateValue
		//
		lblDueDateValue.IsLabelFromResource = true;
		lblDueDateValue.Location = new System.Drawing.Point(107, 206);
		lblDueDateValue.Name = "lblDueDateValue";
		lblDueDateValue.Size = new System.Drawing.Size(0, 13);
		lblDueDateValue.TabIndex = 11;

		//
		// lblCyclePeriod
		//
		lblCyclePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		lblCyclePeriod.IsLabelFromResource = true;
		lblCyclePeriod.Location = new System.Drawing.Point(14, 72);
		lblCyclePeriod.Name = "lblCyclePeriod";
		lblCyclePeriod.Size = new System.Drawing.Size(78, 13);
		lblCyclePeriod.TabIndex = 1;
		lblCyclePeriod.Text = "Cycle Period";

		//
		// lblBillDateValue
		//
		lblBillDateValue.IsLabelFromResource = true;
		lblBillDateValue.Location = new System.Drawing.Point(107, 179);
		lblBillDateValue.Name = "lblBillDateValue";
		lblBillDateValue.Size = new System.Drawing.Size(0, 13);
		lblBillDateValue.TabIndex = 10;
		//
		// lblCycleStartDate
		//
		lblCycleStartDate.IsLabelFromResource = true;
		lblCycleStartDate.Location = new System.Drawing.Point(14, 99);
		lblCycleStartDate.Name = "lblCycleStartDate";
		lblCycleStartDate.Size = new System.Drawing.Size(58, 13);
		lblCycleStartDate.TabIndex = 2;
		lblCycleStartDate.Tag = "Start Date:";
		lblCycleStartDate.Text = "Start Date:";
		//
		// lblReadDateValue
		//
		lblReadDateValue.IsLabelFromResource = true;
		lblReadDateValue.Location = new System.Drawing.Point(107, 152);
		lblReadDateValue.Name = "lblReadDateValue";
		lblReadDateValue.Size = new System.Drawing.Size(0, 13);
		lblReadDateValue.TabIndex = 9;
		//
		// lblCycleEndDate
		//
		lblCycleEndDate.IsLabelFromResource = true;
		lblCycleEndDate.Location = new System.Drawing.Point(14, 126);
		lblCycleEndDate.Name = "lblCycleEndDate";
		lblCycleEndDate.Size = new System.Drawing.Size(55, 13);
		lblCycleEndDate.TabIndex = 3;
		lblCycleEndDate.Text = "End Date:";
		//
		// lblEndDateValue
		//
		lblEndDateValue.IsLabelFromResource = true;
		lblEndDateValue.Location = new System.Drawing.Point(107, 125);
		lblEndDateValue.Name = "lblEndDateValue";
		lblEndDateValue.Size = new System.Drawing.Size(0, 13);
		lblEndDateValue.TabIndex = 8;
		//
		// lblCycleReadDate
		//
		lblCycleReadDate.IsLabelFromResource = true;
		lblCycleReadDate.Location = new System.Drawing.Point(14, 153);
		lblCycleReadDate.Name = "lblCycleReadDate";
		lblCycleReadDate.Size = new System.Drawing.Size(62, 13);
		lblCycleReadDate.TabIndex = 4;
		lblCycleReadDate.Text = "Read Date:";
		//
		// lblStartDateValue
		//
		lblStartDateValue.IsLabelFromResource = true;
		lblStartDateValue.Location = new System.Drawing.Point(107, 98);
		lblStartDateValue.Name = "lblStartDateValue";
		lblStartDateValue.Size = new System.Drawing.Size(0, 13);
		lblStartDateValue.TabIndex = 7;
		//
		// lblCycleBillingDate
		//
		lblCycleBillingDate.IsLabelFromResource = true;
		lblCycleBillingDate.Location = new System.Drawing.Point(14, 180);
		lblCycleBillingDate.Name = "lblCycleBillingDate";
		lblCycleBillingDate.Size = new System.Drawing.Size(60, 13);
		lblCycleBillingDate.TabIndex = 5;
		lblCycleBillingDate.Text = "Billing Date";
		//
		// lblCycleDueDate
		//
		lblCycleDueDate.IsLabelFromResource = true;
		lblCycleDueDate.Location = new System.Drawing.Point(14, 207);
		lblCycleDueDate.Name = "lblCycleDueDate";
		lblCycleDueDate.Size = new System.Drawing.Size(72, 13);
		lblCycleDueDate.TabIndex = 6;
		lblCycleDueDate.Text = "Bill Due Date:";
		//
		// lblAdvanceDateValue
		//
		lblAdvanceDateValue.IsLabelFromResource = true;
		lblAdvanceDateValue.Location = new System.Drawing.Point(107, 232);
		lblAdvanceDateValue.Name = "lblAdvanceDateValue";
		lblAdvanceDateValue.Size = new System.Drawing.Size(0, 13);
		lblAdvanceDateValue.TabIndex = 12;
		//
		// lblCycleAdvanceDate
		//
		lblCycleAdvanceDate.IsLabelFromResource = true;
		lblCycleAdvanceDate.Location = new System.Drawing.Point(14, 233);
		lblCycleAdvanceDate.Name = "lblCycleAdvanceDate";
		lblCycleAdvanceDate.Size = new System.Drawing.Size(79, 13);
		lblCycleAdvanceDate.TabIndex = 7;
		lblCycleAdvanceDate.Tag = "Advance Date:";
		lblCycleAdvanceDate.Text = "Advance Date:";

		//
		// tabBillingProcess
		//
		tabBillingProcess.Controls.Add(tpgBillingProcess);
		tabBillingProcess.Controls.Add(tpgStatement);
		tabBillingProcess.Location = new System.Drawing.Point(385, 12);
		tabBillingProcess.Name = "tabBillingProcess";
		tabBillingProcess.SelectedIndex = 0;
		tabBillingProcess.Size = new System.Drawing.Size(582, 515);
		tabBillingProcess.TabIndex = 302;
		tabBillingProcess.SelectedIndexChanged += new System.EventHandler(tabBillingProcess_SelectedIndexChanged);
		//
		// tpgBillingProcess
		//
		tpgBillingProcess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		tpgBillingProcess.Controls.Add(btnProcess);
		tpgBillingProcess.Controls.Add(grpChooseAction);
		tpgBillingProcess.Location = new System.Drawing.Point(4, 25);
		tpgBillingProcess.Name = "tpgBillingProcess";
		tpgBillingProcess.Padding = new System.Windows.Forms.Padding(3);
		tpgBillingProcess.Size = new System.Drawing.Size(574, 486);
		tpgBillingProcess.TabIndex = 0;
		tpgBillingProcess.Tag = "tpgProcess";
		tpgBillingProcess.Text = "Process";
		//
		// tpgStatement
		//
		tpgStatement.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		tpgStatement.Controls.Add(btnStatementProcess);
		tpgStatement.Controls.Add(grpStatementAction);
		tpgStatement.Location = new System.Drawing.Point(4, 22);
		tpgStatement.Name = "tpgStatement";
		tpgStatement.Padding = new System.Windows.Forms.Padding(3);
		tpgStatement.Size = new System.Drawing.Size(574, 489);
		tpgStatement.TabIndex = 1;
		tpgStatement.Tag = "tpgStatement";
		tpgStatement.Text = "Statements";
		//
		// btnStatementProcess
		//
		btnStatementProcess.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
		btnStatementProcess.ForeColor = System.Drawing.Color.Yellow;
		btnStatementProcess.Location = new System.Drawing.Point(493, 456);
		btnStatementProcess.Name = "btnStatementProcess";
		btnStatementProcess.ParentElement = null;
		btnStatementProcess.Size = new System.Drawing.Size(75, 23);
		btnStatementProcess.TabIndex = 900;
		btnStatementProcess.Tag = "btnProcess";
		btnStatementProcess.Text = "Process";
		btnStatementProcess.UseVisualStyleBackColor = false;
		btnStatementProcess.EnabledChanged += new System.EventHandler(btnStatementProcess_EnabledChanged);
		btnStatementProcess.Click += new System.EventHandler(StatementProcess);
		//
		// grpStatementAction
		//
		grpStatementAction.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpStatementAction.Controls.Add(lcgStatementAction);
		grpStatementAction.Controls.Add(chkExportToOSG);
		grpStatementAction.Controls.Add(lcgCyclePeriod);
		grpStatementAction.Controls.Add(ldpStatementFromDate);
		grpStatementAction.Controls.Add(ldpStatementToDate);
		grpStatementAction.Controls.Add(grpStatementBillType);
		grpStatementAction.Controls.Add(grpInclude);
		grpStatementAction.Controls.Add(grpPrint);
		grpStatementAction.Controls.Add(ldpStatementStatementDate);
		grpStatementAction.Controls.Add(ldpStatementOptionalDate);
		grpStatementAction.Controls.Add(ldpStatementDueDate);
		grpStatementAction.Controls.Add(lcgStatementSort);
		grpStatementAction.Controls.Add(grpComment);
		grpStatementAction.Controls.Add(grpStatementTotals);
		grpStatementAction.Location = new System.Drawing.Point(6, 10);
		grpStatementAction.Name = "grpStatementAction";
		grpStatementAction.Size = new System.Drawing.Size(558, 440);
		grpStatementAction.TabIndex = 0;
		grpStatementAction.TabStop = false;
		grpStatementAction.Tag = "grpAction";
		grpStatementAction.Text = "Choose action";
		//
		// lcgStatementAction
		//
		lcgStatementAction.AddBlankRow = false;
		lcgStatementAction.ComboBoxCausesValidation = true;
		lcgStatementAction.ComboBoxDataSource = null;
		lcgStatementAction.ComboBoxDescriptionMember = "";
		lcgStatementAction.ComboBoxDisplayMember = "";
		lcgStatementAction.ComboBoxEnabled = true;
		lcgStatementAction.ComboBoxItemHeight = 13;
		lcgStatementAction.ComboBoxMaxDropDownItems = 8;
		lcgStatementAction.ComboBoxMaxLength = 0;
		lcgStatementAction.ComboBoxSelectedIndex = -1;
		lcgStatementAction.ComboBoxSelectedItem = null;
		lcgStatementAction.ComboBoxSelectedText = "";
		lcgStatementAction.ComboBoxSelectedValue = null;
		lcgStatementAction.ComboBoxShowDescription = false;
		lcgStatementAction.ComboBoxSorted = false;
		lcgStatementAction.ComboBoxTabIndex = 51;
		lcgStatementAction.ComboBoxText = "";
		lcgStatementAction.ComboBoxValueMember = "";
		lcgStatementAction.ComboBoxWidth = 278;
		lcgStatementAction.Controls.Add(NordabexCombo);
		lcgStatementAction.Controls.Add(NordabexLabel);
		lcgStatementAction.Controls.Add(lblMandatory);
		lcgStatementAction.IsRequired = false;
		lcgStatementAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
		lcgStatementAction.LabelTabIndex = 0;
		lcgStatementAction.LabelText = "Action:";
		lcgStatementAction.LabelWidth = 40;
		lcgStatementAction.Location = new System.Drawing.Point(10, 17);
		lcgStatementAction.Name = "lcgStatementAction";
		lcgStatementAction.SelectedValue = null;
		lcgStatementAction.Size = new System.Drawing.Size(278, 37);
		lcgStatementAction.TabIndex = 0;
		lcgStatementAction.Tag = "lcgAction";
		lcgStatementAction.ViewEnabled = false;
		lcgStatementAction.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgStatementAction_ComboBoxSelectedIndexChanged);
		//
		// chkExportToOSG
		//
		chkExportToOSG.AutoSize = true;
		chkExportToOSG.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkExportToOSG.Location = new System.Drawing.Point(298, 34);
		chkExportToOSG.Name = "chkExportToOSG";
		chkExportToOSG.TabIndex = 1;
		chkExportToOSG.Tag = "chkExportToOSG";
		chkExportToOSG.UseVisualStyleBackColor = false;
		chkExportToOSG.Visible = false;
		chkExportToOSG.IsLabelFromResource = true;
		chkExportToOSG.VisibleChanged += new System.EventHandler(this.ChkExportToOSG_ValueChanged);
		chkExportToOSG.CheckedChanged += new System.EventHandler(this.ChkExportToOSG_ValueChanged);
		//
		// NordabexCombo
		//
		NordabexCombo.AddBlankRow = false;
		NordabexCombo.BackColor = System.Drawing.SystemColors.Window;
		NordabexCombo.DescriptionMember = "";
		NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		NordabexCombo.IsMandatory = false;
		NordabexCombo.IsValid = true;
		NordabexCombo.ItemHeight = 13;
		NordabexCombo.Location = new System.Drawing.Point(0, 16);
		NordabexCombo.MessageKey = null;
		NordabexCombo.Name = "NordabexCombo";
		NordabexCombo.ShowDescription = false;
		NordabexCombo.Size = new System.Drawing.Size(278, 21);
		NordabexCombo.TabIndex = 0;
		NordabexCombo.ViewEnabled = false;
		//
		// NordabexLabel
		//
		NordabexLabel.IsLabelFromResource = true;
		NordabexLabel.Location = new System.Drawing.Point(0, 0);
		NordabexLabel.Name = "NordabexLabel";
		NordabexLabel.Size = new System.Drawing.Size(40, 13);
		NordabexLabel.TabIndex = 2;
		NordabexLabel.Text = "Action:";
		//
		// lblMandatory
		//
		lblMandatory.IsLabelFromResource = true;
		lblMandatory.Location = new System.Drawing.Point(50, 0);
		lblMandatory.Name = "lblMandatory";
		lblMandatory.Size = new System.Drawing.Size(0, 13);
		lblMandatory.TabIndex = 1;
		//
		// lcgCyclePeriod
		//
		lcgCyclePeriod.AddBlankRow = false;
		lcgCyclePeriod.ComboBoxCausesValidation = true;
		lcgCyclePeriod.ComboBoxDataSource = null;
		lcgCyclePeriod.ComboBoxDescriptionMember = "";
		lcgCyclePeriod.ComboBoxDisplayMember = "";
		lcgCyclePeriod.ComboBoxEnabled = true;
		lcgCyclePeriod.ComboBoxItemHeight = 13;
		lcgCyclePeriod.ComboBoxMaxDropDownItems = 8;
		lcgCyclePeriod.ComboBoxMaxLength = 0;
		lcgCyclePeriod.ComboBoxSelectedIndex = -1;
		lcgCyclePeriod.ComboBoxSelectedItem = null;
		lcgCyclePeriod.ComboBoxSelectedText = "";
		lcgCyclePeriod.ComboBoxSelectedValue = null;
		lcgCyclePeriod.ComboBoxShowDescription = false;
		lcgCyclePeriod.ComboBoxSorted = false;
		lcgCyclePeriod.ComboBoxTabIndex = 2;
		lcgCyclePeriod.ComboBoxText = "";
		lcgCyclePeriod.ComboBoxValueMember = "";
		lcgCyclePeriod.ComboBoxWidth = 278;
		lcgCyclePeriod.IsRequired = false;
		lcgCyclePeriod.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
		lcgCyclePeriod.LabelTabIndex = 0;
		lcgCyclePeriod.LabelText = "Select Cycle Period:";
		lcgCyclePeriod.LabelWidth = 102;
		lcgCyclePeriod.Location = new System.Drawing.Point(10, 60);
		lcgCyclePeriod.Name = "lcgCyclePeriod";
		lcgCyclePeriod.SelectedValue = null;
		lcgCyclePeriod.Size = new System.Drawing.Size(302, 41);
		lcgCyclePeriod.TabIndex = 2;
		lcgCyclePeriod.Tag = "lcgCyclePeriod";
		lcgCyclePeriod.ViewEnabled = false;
		lcgCyclePeriod.Visible = false;
		lcgCyclePeriod.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(lcgCyclePeriod_ComboBoxSelectedIndexChanged);
		//
		// ldpStatementFromDate
		//
		ldpStatementFromDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpStatementFromDate.LabelText = "From date:";
		ldpStatementFromDate.Location = new System.Drawing.Point(10, 60);
		ldpStatementFromDate.Name = "ldpStatementFromDate";
		ldpStatementFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpStatementFromDate.Size = new System.Drawing.Size(90, 36);
		ldpStatementFromDate.TabIndex = 3;
		ldpStatementFromDate.Tag = "ldpStatementFromDate";
		ldpStatementFromDate.DatePickerValueChanged += new System.EventHandler(ldpStatementFromDate_DatePickerValueChanged);
		//
		// ldpStatementToDate
		//
		ldpStatementToDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpStatementToDate.LabelText = "To statement date:";
		ldpStatementToDate.Location = new System.Drawing.Point(110, 60);
		ldpStatementToDate.Name = "ldpStatementToDate";
		ldpStatementToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpStatementToDate.Size = new System.Drawing.Size(90, 36);
		ldpStatementToDate.TabIndex = 4;
		ldpStatementToDate.Tag = "ldpStatementToDate";
		ldpStatementToDate.DatePickerValueChanged += new System.EventHandler(ldpStatementToDate_DatePickerValueChanged);
		//
		// grpStatementBillType
		//
		grpStatementBillType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpStatementBillType.Controls.Add(chkStatementBillTypeRegular);
		grpStatementBillType.Controls.Add(chkStatementBillTypeFirst);
		grpStatementBillType.Controls.Add(chkStatementBillTypeFinal);
		grpStatementBillType.Controls.Add(chkStatementBillTypeEmail);
		grpStatementBillType.Location = new System.Drawing.Point(14, 113);
		grpStatementBillType.Name = "grpStatementBillType";
		grpStatementBillType.Size = new System.Drawing.Size(94, 122);
		grpStatementBillType.TabIndex = 5;
		grpStatementBillType.TabStop = false;
		grpStatementBillType.Tag = "grpBillTypes";
		grpStatementBillType.Text = "Bill types";
		//
		// chkStatementBillTypeRegular
		//
		chkStatementBillTypeRegular.AutoSize = true;
		chkStatementBillTypeRegular.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkStatementBillTypeRegular.Location = new System.Drawing.Point(10, 45);
		chkStatementBillTypeRegular.Name = "chkStatementBillTypeRegular";
		chkStatementBillTypeRegular.Size = new System.Drawing.Size(69, 18);
		chkStatementBillTypeRegular.TabIndex = 1;
		chkStatementBillTypeRegular.Tag = "chkBillTypeRegular";
		chkStatementBillTypeRegular.Text = "Regular";
		chkStatementBillTypeRegular.UseVisualStyleBackColor = false;
		chkStatementBillTypeRegular.CheckedChanged += new System.EventHandler(chkStatementBillTypeRegular_CheckedChanged);
		//
		// chkStatementBillTypeFirst
		//
		chkStatementBillTypeFirst.AutoSize = true;
		chkStatementBillTypeFirst.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkStatementBillTypeFirst.Location = new System.Drawing.Point(10, 20);
		chkStatementBillTypeFirst.Name = "chkStatementBillTypeFirst";
		chkStatementBillTypeFirst.Size = new System.Drawing.Size(51, 18);
		chkStatementBillTypeFirst.TabIndex = 0;
		chkStatementBillTypeFirst.Tag = "chkBillTypeFirst";
		chkStatementBillTypeFirst.Text = "First";
		chkStatementBillTypeFirst.UseVisualStyleBackColor = false;
		chkStatementBillTypeFirst.CheckedChanged += new System.EventHandler(chkStatementBillTypeFirst_CheckedChanged);
		//
		// chkStatementBillTypeFinal
		//
		chkStatementBillTypeFinal.AutoSize = true;
		chkStatementBillTypeFinal.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkStatementBillTypeFinal.Location = new System.Drawing.Point(10, 70);
		chkStatementBillTypeFinal.Name = "chkStatementBillTypeFinal";
		chkStatementBillTypeFinal.Size = new System.Drawing.Size(54, 18);
		chkStatementBillTypeFinal.TabIndex = 2;
		chkStatementBillTypeFinal.Tag = "chkBillTypeFinal";
		chkStatementBillTypeFinal.Text = "Final";
		chkStatementBillTypeFinal.UseVisualStyleBackColor = false;
		chkStatementBillTypeFinal.CheckedChanged += new System.EventHandler(chkStatementBillTypeFinal_CheckedChanged);
		//
		// chkStatementBillTypeEmail
		//
		chkStatementBillTypeEmail.AutoSize = true;
		chkStatementBillTypeEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkStatementBillTypeEmail.Location = new System.Drawing.Point(10, 95);
		chkStatementBillTypeEmail.Name = "chkStatementBillTypeEmail";
		chkStatementBillTypeEmail.Size = new System.Drawing.Size(60, 18);
		chkStatementBillTypeEmail.TabIndex = 3;
		chkStatementBillTypeEmail.Tag = "chkBillTypeEmail";
		chkStatementBillTypeEmail.Text = "E-Bills";
		chkStatementBillTypeEmail.UseVisualStyleBackColor = false;

		//
		// grpInclude
		//
		grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpInclude.Controls.Add(chkIncludeAutoPayment);
		grpInclude.Controls.Add(chkIncludeZeroBalance);
		grpInclude.Controls.Add(chkIncludeCreditBalance);
		grpInclude.Controls.Add(chkIncludeSuppressedStatements);
		grpInclude.Location = new System.Drawing.Point(123, 113);
		grpInclude.Name = "grpInclude";
		grpInclude.Size = new System.Drawing.Size(242, 122);
		grpInclude.TabIndex = 6;
		grpInclude.TabStop = false;
		grpInclude.Tag = "grpInclude";
		grpInclude.Text = "Include";
		//
		// chkIncludeAutoPayment
		//
		chkIncludeAutoPayment.AutoSize = true;
		chkIncludeAutoPayment.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkIncludeAutoPayment.Location = new System.Drawing.Point(10, 70);
		chkIncludeAutoPayment.Name = "chkIncludeAutoPayment";
		chkIncludeAutoPayment.Size = new System.Drawing.Size(148, 18);
		chkIncludeAutoPayment.TabIndex = 2;
		chkIncludeAutoPayment.Tag = "chkIncludeAutoPayment";
		chkIncludeAutoPayment.Text = "Auto payment customers";
		chkIncludeAutoPayment.UseVisualStyleBackColor = false;
		chkIncludeAutoPayment.CheckedChanged += new System.EventHandler(chkIncludeAutoPayment_CheckedChanged);
		//
		// chkIncludeZeroBalance
		//
		chkIncludeZeroBalance.AutoSize = true;
		chkIncludeZeroBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkIncludeZeroBalance.Location = new System.Drawing.Point(10, 45);
		chkIncludeZeroBalance.Name = "chkIncludeZeroBalance";
		chkIncludeZeroBalance.Size = new System.Drawing.Size(148, 18);
		chkIncludeZeroBalance.TabIndex = 1;
		chkIncludeZeroBalance.Tag = "chkIncludeZeroBalance";
		chkIncludeZeroBalance.Text = "0.00 balance statements";
		chkIncludeZeroBalance.UseVisualStyleBackColor = false;
		chkIncludeZeroBalance.CheckedChanged += new System.EventHandler(chkIncludeZeroBalance_CheckedChanged);
		//
		// chkIncludeCreditBalance
		//
		chkIncludeCreditBalance.AutoSize = true;
		chkIncludeCreditBalance.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkIncludeCreditBalance.Location = new System.Drawing.Point(10, 20);
		chkIncludeCreditBalance.Name = "chkIncludeCreditBalance";
		chkIncludeCreditBalance.Size = new System.Drawing.Size(154, 18);
		chkIncludeCreditBalance.TabIndex = 0;
		chkIncludeCreditBalance.Tag = "chkIncludeCreditBalance";
		chkIncludeCreditBalance.Text = "Credit balance statements";
		chkIncludeCreditBalance.UseVisualStyleBackColor = false;
		chkIncludeCreditBalance.CheckedChanged += new System.EventHandler(chkIncludeCreditBalance_CheckedChanged);
		//
		// chkIncludeSuppressedStatements
		//
		chkIncludeSuppressedStatements.AutoSize = true;
		chkIncludeSuppressedStatements.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkIncludeSuppressedStatements.Location = new System.Drawing.Point(10, 94);
		chkIncludeSuppressedStatements.Name = "chkIncludeSuppressedStatements";
		chkIncludeSuppressedStatements.Size = new System.Drawing.Size(144, 18);
		chkIncludeSuppressedStatements.TabIndex = 3;
		chkIncludeSuppressedStatements.Tag = "chkIncludeSuppressedStatements";
		chkIncludeSuppressedStatements.Text = "Suppressed Statements";
		chkIncludeSuppressedStatements.UseVisualStyleBackColor = false;
		chkIncludeSuppressedStatements.CheckedChanged += new System.EventHandler(chkIncludeSuppressedStatements_CheckedChanged);
		//
		// grpPrint
		//
		grpPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpPrint.Controls.Add(chkPrintAddress);
		grpPrint.Controls.Add(chkPrintEmail);
		grpPrint.Controls.Add(chkPrintDuplicate);
		grpPrint.Controls.Add(chkSetAsPrinted);
		grpPrint.Controls.Add(chkPrintAutoPayOnly);
		grpPrint.Location = new System.Drawing.Point(385, 113);
		grpPrint.Name = "grpPrint";
		grpPrint.Size = new System.Drawing.Size(167, 145);
		grpPrint.TabIndex = 7;
		grpPrint.TabStop = false;
		grpPrint.Tag = "grpPrint";
		grpPrint.Text = "Print";
		//
		// chkSetAsPrinted
		//
		chkSetAsPrinted.AutoSize = true;
		chkSetAsPrinted.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkSetAsPrinted.Location = new System.Drawing.Point(10, 120);
		chkSetAsPrinted.Name = "chkSetAsPrinted";
		chkSetAsPrinted.Size = new System.Drawing.Size(101, 18);
		chkSetAsPrinted.TabIndex = 3;
		chkSetAsPrinted.Tag = "chkSetAsPrinted";
		chkSetAsPrinted.Text = "Mark as printed";
		chkSetAsPrinted.UseVisualStyleBackColor = false;
		//
		// chkPrintAutoPayOnly
		//
		chkPrintAutoPayOnly.AutoSize = true;
		chkPrintAutoPayOnly.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkPrintAutoPayOnly.Location = new System.Drawing.Point(10, 95);
		chkPrintAutoPayOnly.Name = "chkPrintAutoPayOnly";
		chkPrintAutoPayOnly.Size = new System.Drawing.Size(101, 18);
		chkPrintAutoPayOnly.TabIndex = 3;
		chkPrintAutoPayOnly.Tag = "chkPrintAutoPayOnly";
		chkPrintAutoPayOnly.Text = "Auto Pay Only";
		chkPrintAutoPayOnly.UseVisualStyleBackColor = false;
		chkPrintAutoPayOnly.CheckedChanged += new System.EventHandler(chkPrintAutoPayOnly_CheckedChanged);
		//
		// chkPrintAddress
		//
		chkPrintAddress.AutoSize = true;
		chkPrintAddress.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkPrintAddress.Location = new System.Drawing.Point(10, 70);
		chkPrintAddress.Name = "chkPrintAddress";
		chkPrintAddress.Size = new System.Drawing.Size(101, 18);
		chkPrintAddress.TabIndex = 2;
		chkPrintAddress.Tag = "chkPrintAddress";
		chkPrintAddress.Text = "Certify address";
		chkPrintAddress.UseVisualStyleBackColor = false;
		//
		// chkPrintEmail
		//
		chkPrintEmail.AutoSize = true;
		chkPrintEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkPrintEmail.Location = new System.Drawing.Point(10, 45);
		chkPrintEmail.Name = "chkPrintEmail";
		chkPrintEmail.Size = new System.Drawing.Size(109, 18);
		chkPrintEmail.TabIndex = 1;
		chkPrintEmail.Tag = "chkPrintEmail";
		chkPrintEmail.Text = "E-mail statement";
		chkPrintEmail.UseVisualStyleBackColor = false;
		chkPrintEmail.CheckedChanged += new System.EventHandler(chkPrintEmail_CheckedChanged);
		//
		// chkPrintDuplicate
		//
		chkPrintDuplicate.AutoSize = true;
		chkPrintDuplicate.FlatStyle = System.Windows.Forms.FlatStyle.System;
		chkPrintDuplicate.Location = new System.Drawing.Point(10, 20);
		chkPrintDuplicate.Name = "chkPrintDuplicate";
		chkPrintDuplicate.Size = new System.Drawing.Size(141, 18);
		chkPrintDuplicate.TabIndex = 0;
		chkPrintDuplicate.Tag = "chkPrintDuplicate";
		chkPrintDuplicate.Text = "Duplicates for contacts";
		chkPrintDuplicate.UseVisualStyleBackColor = false;
		chkPrintDuplicate.CheckedChanged += new System.EventHandler(chkPrintDuplicate_CheckedChanged);
		//
		// ldpStatementStatementDate
		//
		ldpStatementStatementDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpStatementStatementDate.LabelText = "Statement date:";
		ldpStatementStatementDate.Location = new System.Drawing.Point(10, 241);
		ldpStatementStatementDate.Name = "ldpStatementStatementDate";
		ldpStatementStatementDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpStatementStatementDate.Size = new System.Drawing.Size(90, 36);
		ldpStatementStatementDate.TabIndex = 8;
		ldpStatementStatementDate.Tag = "ldpStatementDate";
		ldpStatementStatementDate.DatePickerValueChanged += new System.EventHandler(ldpStatementStatementDate_DatePickerValueChanged);
		//
		// ldpStatementOptionalDate
		//
		ldpStatementOptionalDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpStatementOptionalDate.LabelText = "Optional Date:";
		ldpStatementOptionalDate.Location = new System.Drawing.Point(210, 241);
		ldpStatementOptionalDate.Name = "ldpStatementOptionalDate";
		ldpStatementOptionalDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpStatementOptionalDate.Size = new System.Drawing.Size(90, 36);
		ldpStatementOptionalDate.TabIndex = 10;
		ldpStatementOptionalDate.Tag = "ldpOptionalDate";
		//
		// ldpStatementDueDate
		//
		ldpStatementDueDate.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		ldpStatementDueDate.LabelText = "Due date:";
		ldpStatementDueDate.Location = new System.Drawing.Point(110, 241);
		ldpStatementDueDate.Name = "ldpStatementDueDate";
		ldpStatementDueDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		ldpStatementDueDate.Size = new System.Drawing.Size(90, 36);
		ldpStatementDueDate.TabIndex = 9;
		ldpStatementDueDate.Tag = "ldpBillStatementDueDate";
		//
		// lcgStatementSort
		//
		lcgStatementSort.AddBlankRow = false;
		lcgStatementSort.ComboBoxCausesValidation = true;
		lcgStatementSort.ComboBoxDataSource = null;
		lcgStatementSort.ComboBoxDescriptionMember = "";
		lcgStatementSort.ComboBoxDisplayMember = "";
		lcgStatementSort.ComboBoxEnabled = true;
		lcgStatementSort.ComboBoxItemHeight = 13;
		lcgStatementSort.ComboBoxMaxDropDownItems = 8;
		lcgStatementSort.ComboBoxMaxLength = 0;
		lcgStatementSort.ComboBoxSelectedIndex = -1;
		lcgStatementSort.ComboBoxSelectedItem = null;
		lcgStatementSort.ComboBoxSelectedText = "";
		lcgStatementSort.ComboBoxSelectedValue = null;
		lcgStatementSort.ComboBoxShowDescription = false;
		lcgStatementSort.ComboBoxSorted = false;
		lcgStatementSort.ComboBoxTabIndex = 2;
		lcgStatementSort.ComboBoxText = "";
		lcgStatementSort.ComboBoxValueMember = "";
		lcgStatementSort.ComboBoxWidth = 245;
		lcgStatementSort.IsRequired = false;
		lcgStatementSort.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
		lcgStatementSort.LabelTabIndex = 0;
		lcgStatementSort.LabelText = "Sorting:";
		lcgStatementSort.LabelWidth = 43;
		lcgStatementSort.Location = new System.Drawing.Point(14, 283);
		lcgStatementSort.Name = "lcgStatementSort";
		lcgStatementSort.SelectedValue = null;
		lcgStatementSort.Size = new System.Drawing.Size(245, 37);
		lcgStatementSort.TabIndex = 11;
		lcgStatementSort.Tag = "lcgSort";
		lcgStatementSort.ViewEnabled = false;
		//
		// grpComment
		//
		grpComment.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpComment.Controls.Add(ltgStatementComment);
		grpComment.Location = new System.Drawing.Point(14, 326);
		grpComment.Name = "grpComment";
		grpComment.Size = new System.Drawing.Size(245, 98);
		grpComment.TabIndex = 12;
		grpComment.TabStop = false;
		grpComment.Tag = "grpComment";
		grpComment.Text = "Comment";
		//
		// ltgStatementComment
		//
		ltgStatementComment.AcceptsReturn = true;
		ltgStatementComment.Location = new System.Drawing.Point(10, 20);
		ltgStatementComment.MaxLength = 200;
		ltgStatementComment.Multiline = true;
		ltgStatementComment.Name = "ltgStatementComment";
		ltgStatementComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		ltgStatementComment.Size = new System.Drawing.Size(225, 69);
		ltgStatementComment.TabIndex = 0;
		ltgStatementComment.Tag = "";
		//
		// grpStatementTotals
		//
		grpStatementTotals.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		grpStatementTotals.Controls.Add(grdTotals);
		grpStatementTotals.Controls.Add(btnRefresh);
		grpStatementTotals.Location = new System.Drawing.Point(265, 283);
		grpStatementTotals.Name = "grpStatementTotals";
		grpStatementTotals.Size = new System.Drawing.Size(277, 140);
		grpStatementTotals.TabIndex = 13;
		grpStatementTotals.TabStop = false;
		grpStatementTotals.Tag = "grpStatementTotals";
		grpStatementTotals.Text = "Statement Totals";
		//
		// grdTotals
		//
		grdTotals.AddBtnTag = "NordabexAddBtn";
		grdTotals.AddBtnText = "";
		grdTotals.AllowNavigation = true;
		grdTotals.DataMember = "";
		grdTotals.DataSource = null;
		grdTotals.DeleteBtnTag = "NordabexDeleteBtn";
		grdTotals.DeleteBtnText = "";
		grdTotals.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
		grdTotals.DeleteTitleID = 0;
		grdTotals.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
		grdTotals.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
		grdTotals.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
		grdTotals.EditBtnTag = "NordabexEditBtn";
		grdTotals.EditBtnText = "";
		grdTotals.EnableAddBtn = true;
		grdTotals.EnableDeleteBtn = true;
		grdTotals.EnableEditBtn = true;
		grdTotals.EnableMultipleSelection = true;
		grdTotals.FlatMode = false;
		grdTotals.FormId = 0;
		grdTotals.GridSize = new System.Drawing.Size(257, 111);
		grdTotals.HeaderKey = null;
		grdTotals.HeaderTextID = 0;
		grdTotals.IsColumnResized = false;
		grdTotals.Location = new System.Drawing.Point(10, 20);
		grdTotals.MessageID = 132;
		grdTotals.Name = "grdTotals";
		grdTotals.ParentElement = null;
		grdTotals.Position = -1;
		grdTotals.PrimaryKey = null;
		grdTotals.ReadOnly = true;
		grdTotals.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.One;
		grdTotals.Size = new System.Drawing.Size(257, 90);
		grdTotals.TabIndex = 0;
		grdTotals.TableName = null;
		grdTotals.TriBtnLocation = new System.Drawing.Point(100, 243);
		grdTotals.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Left;
		grdTotals.WillNotifyStateChange = false;
		//
		// btnRefresh
		//
		btnRefresh.BackColor = System.Drawing.Color.Transparent;
		btnRefresh.FlatAppearance.BorderSize = 0;
		btnRefresh.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
		btnRefresh.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
		btnRefresh.Image = Resources.reload_64;
		btnRefresh.Location = new System.Drawing.Point(243, 110);
		btnRefresh.Name = "btnRefresh";
		btnRefresh.ParentElement = null;
		btnRefresh.Size = new System.Drawing.Size(24, 24);
		btnRefresh.TabIndex = 1;
		btnRefresh.Tag = "btnRefresh";
		btnRefresh.UseVisualStyleBackColor = false;
		btnRefresh.Click += new System.EventHandler(btnRefresh_Click);
		//
		// NordabexDatePicker
		//
		NordabexDatePicker.Location = new System.Drawing.Point(0, 16);
		NordabexDatePicker.Name = "NordabexDatePicker";
		NordabexDatePicker.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThan;
		NordabexDatePicker.Size = new System.Drawing.Size(90, 20);
		NordabexDatePicker.TabIndex = 0;
		NordabexDatePicker.Value = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
		//
		// BillProcess
		//
		AcceptButton = btnProcess;
		AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		ClientSize = new System.Drawing.Size(976, 568);
		Controls.Add(tabBillingProcess);
		Controls.Add(tabBillingType);
		Name = "BillProcess";
		ProcessButton = btnProcess;
		Text = "Bill Process";
		Controls.SetChildIndex(btnClose, 0);
		Controls.SetChildIndex(tabBillingType, 0);
		Controls.SetChildIndex(pbrProcess, 0);
		Controls.SetChildIndex(tabBillingProcess, 0);
		grpLimitDetails.ResumeLayout(false);
		grpSearchLocationCustomer.ResumeLayout(false);
		grpCodeFilters.ResumeLayout(false);
		grpSearchRoutes.ResumeLayout(false);
		grpSearchCycles.ResumeLayout(false);
		grpSearchCommunities.ResumeLayout(false);
		grpSearchBillGroup.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)eprValidate).EndInit();
		grpBillTypes.ResumeLayout(false);
		grpBillTypes.PerformLayout();
		grpChooseAction.ResumeLayout(false);
		grpFilters.ResumeLayout(false);
		grpFilters.PerformLayout();
		grpBillComment.ResumeLayout(false);
		grpBillComment.PerformLayout();
		tabBillingType.ResumeLayout(false);
		tpgRegularBilling.ResumeLayout(false);
		tpgCycleBilling.ResumeLayout(false);
		grpCycle.ResumeLayout(false);
		grpCycle.PerformLayout();
		tabBillingProcess.ResumeLayout(false);
		tpgBillingProcess.ResumeLayout(false);
		tpgStatement.ResumeLayout(false);
		grpStatementAction.ResumeLayout(false);
		lcgStatementAction.ResumeLayout(false);
		lcgStatementAction.PerformLayout();
		grpStatementBillType.ResumeLayout(false);
		grpStatementBillType.PerformLayout();
		grpInclude.ResumeLayout(false);
		grpInclude.PerformLayout();
		grpPrint.ResumeLayout(false);
		grpPrint.PerformLayout();
		grpComment.ResumeLayout(false);
		grpComment.PerformLayout();
		grpStatementTotals.ResumeLayout(false);
		ResumeLayout(false);
	}
}
