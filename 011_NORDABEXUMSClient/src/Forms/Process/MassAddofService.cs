/*
 * Adds a chosen service and rate code in bulk to the locations selected through the inherited
 * limit options. The result is either a preview report of the affected records or a job submitted
 * to the server. PreLoadData fills the limit options, the action list, the service list and the
 * grid style. After that, each combo choice loads the data for the next one: a service loads its
 * rate codes and model services, a rate code loads its MF items, and a model service loads model
 * rates and switches the exemption groups on or off. Process reads every selection, turns the
 * limit options plus a vacant-location flag into XML, and then previews or submits. The status
 * overrides and OnProcessComplete follow the submitted job and list any records that failed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Forms.Process
{
	/// <summary>
	/// Plugs into BaseLimitOptions through the PreLoadData, Process, GetTotalRecords, QueryStatus
	/// and OnProcessComplete overrides, with btnProcess set as the ProcessButton in
	/// InitializeComponent.
	/// </summary>
	public class MassAddofService : NORDABEX.UMS.FWK.UI.BaseLimitOptions
	{
		#region Windows Form Designer generated code

		#region Variables
		/// <summary>
		/// Services for the current company; rebuilt by PrePopulateService each time the limit
		/// options change.
		/// </summary>
		private DataTable dtbService;
		/// <summary>
		/// Rate codes of the selected service; only its DefaultView, filtered to active rows, is
		/// bound to lcgRateCode.
		/// </summary>
		private DataTable dtbRateCodes;
		private DataTable dtbModelRates;
		/// <summary>
		/// Candidate model services for the current limit options, with the row for the service
		/// being added removed.
		/// </summary>
		private DataTable dtbModelService;
		/// <summary>
		/// MF items of the selected rate code, bound to grdSetupMFItem through its DefaultView;
		/// users type quantities into this table.
		/// </summary>
		private DataTable dtbMFItems;
		private DataSet dsPreviewData;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgService;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRateCode;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnProcess;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceDetails;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Built once and refilled on every run by GetIncludeVacant, so it may still belong to the
		/// DataSet of an earlier run; Process detaches it before reusing it.
		/// </summary>
		private System.Data.DataTable dtbIncludeVacant;
		private System.Data.DataTable dtbServiceDet;
		private System.Data.DataSet dtsDataSource = new DataSet();
		private System.Data.DataSet dsLimitOption = new DataSet();
		private System.Data.DataSet dsCodeFilter = new DataSet();
		private System.Data.DataSet dsFeeExemption;
		/// <summary>
		/// Recreated by each CreateTables call, so every Process run starts with an empty, detached
		/// table.
		/// </summary>
		private System.Data.DataTable dtbFeeExemption;
		private System.Data.DataSet dsMFItems;
		/// <summary>
		/// Filtered copy of dtbMFItems that is sent to the server, so deleting zero rows never
		/// touches the grid's table.
		/// </summary>
		private System.Data.DataTable dtbMFIItems;
		/// <summary>
		/// Gates the submit branch of Process: when true, WillProcess is cleared and nothing is
		/// sent.
		/// </summary>
		private bool Error;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgAction;
		private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo NordabexCombo;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel NordabexLabel;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox2;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpFeeExemptions;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptNSF;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptLien;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptPenalty;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptShutoff;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptInterest;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptDiscount;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTaxExemptions;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptState;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptOther;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptCounty;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptFederal;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIsExemptCity;
		private NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx grdSetupMFItem;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpServiceOnDate;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgModelRate;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgModelService;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpInclude;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkIncludeVacantLocation;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpRegisters;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkUtilizeAvailableRegisters;
		private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
		#endregion

		public MassAddofService()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.grpServiceDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgModelRate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgModelService = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.ldpServiceOnDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.lcgRateCode = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgService = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.nordabexGroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.lcgAction = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.NordabexCombo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
			this.NordabexLabel = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
			this.nordabexGroupBox2 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.grdSetupMFItem = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
			this.grpFeeExemptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkIsExemptNSF = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptLien = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptPenalty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptShutoff = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptInterest = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptDiscount = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpTaxExemptions = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkIsExemptState = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptOther = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptCounty = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptFederal = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.chkIsExemptCity = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkIncludeVacantLocation = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			this.grpRegisters = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.chkUtilizeAvailableRegisters = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grpLimitDetails)).BeginInit();
			this.grpLimitDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpSearchLocationCustomer)).BeginInit();
			this.grpSearchLocationCustomer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpCodeFilters)).BeginInit();
			this.grpCodeFilters.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpSearchRoutes)).BeginInit();
			this.grpSearchRoutes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpSearchCycles)).BeginInit();
			this.grpSearchCycles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpSearchCommunities)).BeginInit();
			this.grpSearchCommunities.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpSearchBillGroup)).BeginInit();
			this.grpSearchBillGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpServiceDetails)).BeginInit();
			this.grpServiceDetails.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nordabexGroupBox1)).BeginInit();
			this.nordabexGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lcgAction)).BeginInit();
			this.lcgAction.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nordabexGroupBox2)).BeginInit();
			this.nordabexGroupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdSetupMFItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFeeExemptions)).BeginInit();
			this.grpFeeExemptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpTaxExemptions)).BeginInit();
			this.grpTaxExemptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpInclude)).BeginInit();
			this.grpInclude.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpRegisters)).BeginInit();
			this.grpRegisters.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbrProcess
			// 
			this.pbrProcess.Location = new System.Drawing.Point(10, 540);
			this.pbrProcess.Size = new System.Drawing.Size(490, 23);
			this.pbrProcess.TabIndex = 600;
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(591, 536);
			this.btnClose.TabIndex = 10;
			// 
			// grpLimitDetails
			// 
			this.grpLimitDetails.TabIndex = 0;
			// 
			// lcgLimitOptions
			// 
			this.lcgLimitOptions.TabIndex = 0;
			// 
			// ltgLocation
			// 
			this.ltgLocation.Tag = "ltgLocation";
			// 
			// ltgCustomer
			// 
			this.ltgCustomer.Location = new System.Drawing.Point(10, 66);
			this.ltgCustomer.Tag = "ltgCustomer";
			// 
			// grpCodeFilters
			// 
			this.grpCodeFilters.Size = new System.Drawing.Size(348, 181);
			this.grpCodeFilters.TabIndex = 1;
			// 
			// lstCodeFilters
			// 
			this.lstCodeFilters.TabIndex = 0;
			// 
			// ltgBillGroup
			// 
			this.ltgBillGroup.Tag = "ltgBillGroup";
			// 
			// grpCompany
			// 
			this.grpCompany.TabIndex = 1;
			// 
			// btnDeleteAll
			// 
			this.btnDeleteAll.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.TabIndex = 2;
			// 
			// btnAdd
			// 
			this.btnAdd.TabIndex = 1;
			// 
			// grpServiceDetails
			// 
			this.grpServiceDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpServiceDetails.Controls.Add(this.lcgModelRate);
			this.grpServiceDetails.Controls.Add(this.lcgModelService);
			this.grpServiceDetails.Controls.Add(this.ldpServiceOnDate);
			this.grpServiceDetails.Controls.Add(this.lcgRateCode);
			this.grpServiceDetails.Controls.Add(this.lcgService);
			this.grpServiceDetails.Location = new System.Drawing.Point(368, 10);
			this.grpServiceDetails.Name = "grpServiceDetails";
			this.grpServiceDetails.Size = new System.Drawing.Size(298, 204);
			this.grpServiceDetails.TabIndex = 3;
			this.grpServiceDetails.TabStop = false;
			this.grpServiceDetails.Tag = "grpServiceDetails";
			this.grpServiceDetails.Text = "Service details";
			// 
			// lcgModelRate
			// 
			this.lcgModelRate.AddBlankRow = false;
			this.lcgModelRate.ComboBoxCausesValidation = true;
			this.lcgModelRate.ComboBoxDataSource = null;
			this.lcgModelRate.ComboBoxDescriptionMember = "";
			this.lcgModelRate.ComboBoxDisplayMember = "";
			this.lcgModelRate.ComboBoxEnabled = true;
			this.lcgModelRate.ComboBoxItemHeight = 13;
			this.lcgModelRate.ComboBoxMaxDropDownItems = 8;
			this.lcgModelRate.ComboBoxMaxLength = 0;
			this.lcgModelRate.ComboBoxSelectedIndex = -1;
			this.lcgModelRate.ComboBoxSelectedItem = null;
			this.lcgModelRate.ComboBoxSelectedText = "";
			this.lcgModelRate.ComboBoxSelectedValue = null;
			this.lcgModelRate.ComboBoxShowDescription = false;
			this.lcgModelRate.ComboBoxSorted = false;
			this.lcgModelRate.ComboBoxTabIndex = 1;
			this.lcgModelRate.ComboBoxText = "";
			this.lcgModelRate.ComboBoxValueMember = "";
			this.lcgModelRate.ComboBoxWidth = 170;
			this.lcgModelRate.IsRequired = false;
			this.lcgModelRate.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgModelRate.LabelTabIndex = 0;
			this.lcgModelRate.LabelText = "Model rate code:";
			this.lcgModelRate.LabelWidth = 87;
			this.lcgModelRate.Location = new System.Drawing.Point(9, 157);
			this.lcgModelRate.Name = "lcgModelRate";
			this.lcgModelRate.SelectedValue = null;
			this.lcgModelRate.Size = new System.Drawing.Size(182, 37);
			this.lcgModelRate.TabIndex = 222;
			this.lcgModelRate.Tag = "lcgModelRate";
			this.lcgModelRate.ViewEnabled = false;
			// 
			// lcgModelService
			// 
			this.lcgModelService.AddBlankRow = false;
			this.lcgModelService.ComboBoxCausesValidation = true;
			this.lcgModelService.ComboBoxDataSource = null;
			this.lcgModelService.ComboBoxDescriptionMember = "";
			this.lcgModelService.ComboBoxDisplayMember = "";
			this.lcgModelService.ComboBoxEnabled = true;
			this.lcgModelService.ComboBoxItemHeight = 13;
			this.lcgModelService.ComboBoxMaxDropDownItems = 8;
			this.lcgModelService.ComboBoxMaxLength = 0;
			this.lcgModelService.ComboBoxSelectedIndex = -1;
			this.lcgModelService.ComboBoxSelectedItem = null;
			this.lcgModelService.ComboBoxSelectedText = "";
			this.lcgModelService.ComboBoxSelectedValue = null;
			this.lcgModelService.ComboBoxShowDescription = false;
			this.lcgModelService.ComboBoxSorted = false;
			this.lcgModelService.ComboBoxTabIndex = 1;
			this.lcgModelService.ComboBoxText = "";
			this.lcgModelService.ComboBoxValueMember = "";
			this.lcgModelService.ComboBoxWidth = 278;
			this.lcgModelService.IsRequired = false;
			this.lcgModelService.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgModelService.LabelTabIndex = 0;
			this.lcgModelService.LabelText = "Model service:";
			this.lcgModelService.LabelWidth = 76;
			this.lcgModelService.Location = new System.Drawing.Point(9, 110);
			this.lcgModelService.Name = "lcgModelService";
			this.lcgModelService.SelectedValue = null;
			this.lcgModelService.Size = new System.Drawing.Size(278, 37);
			this.lcgModelService.TabIndex = 221;
			this.lcgModelService.Tag = "lcgModelService";
			this.lcgModelService.ViewEnabled = false;
			this.lcgModelService.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgModelService_ComboBoxSelectedIndexChanged);
			// 
			// ldpServiceOnDate
			// 
			this.ldpServiceOnDate.DatePickerCausesValidation = false;
			this.ldpServiceOnDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpServiceOnDate.DatePickerValue = new System.DateTime(2009, 1, 7, 12, 49, 47, 969);
			this.ldpServiceOnDate.IsMandatory = true;
			this.ldpServiceOnDate.IsRequired = true;
			this.ldpServiceOnDate.LabelText = "Service on date:";
			this.ldpServiceOnDate.Location = new System.Drawing.Point(198, 68);
			this.ldpServiceOnDate.Name = "ldpServiceOnDate";
			this.ldpServiceOnDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.DataTypeCheck;
			this.ldpServiceOnDate.Size = new System.Drawing.Size(93, 36);
			this.ldpServiceOnDate.TabIndex = 2;
			this.ldpServiceOnDate.Tag = "ldpServiceOnDate";
			// 
			// lcgRateCode
			// 
			this.lcgRateCode.AddBlankRow = false;
			this.lcgRateCode.ComboBoxCausesValidation = true;
			this.lcgRateCode.ComboBoxDataSource = null;
			this.lcgRateCode.ComboBoxDescriptionMember = "";
			this.lcgRateCode.ComboBoxDisplayMember = "";
			this.lcgRateCode.ComboBoxEnabled = true;
			this.lcgRateCode.ComboBoxItemHeight = 13;
			this.lcgRateCode.ComboBoxMaxDropDownItems = 8;
			this.lcgRateCode.ComboBoxMaxLength = 0;
			this.lcgRateCode.ComboBoxSelectedIndex = -1;
			this.lcgRateCode.ComboBoxSelectedItem = null;
			this.lcgRateCode.ComboBoxSelectedText = "";
			this.lcgRateCode.ComboBoxSelectedValue = null;
			this.lcgRateCode.ComboBoxShowDescription = false;
			this.lcgRateCode.ComboBoxSorted = false;
			this.lcgRateCode.ComboBoxTabIndex = 1;
			this.lcgRateCode.ComboBoxText = "";
			this.lcgRateCode.ComboBoxValueMember = "";
			this.lcgRateCode.ComboBoxWidth = 170;
			this.lcgRateCode.IsMandatory = true;
			this.lcgRateCode.IsRequired = false;
			this.lcgRateCode.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgRateCode.LabelTabIndex = 0;
			this.lcgRateCode.LabelText = "Rate code:";
			this.lcgRateCode.LabelWidth = 60;
			this.lcgRateCode.Location = new System.Drawing.Point(10, 67);
			this.lcgRateCode.Name = "lcgRateCode";
			this.lcgRateCode.SelectedValue = null;
			this.lcgRateCode.Size = new System.Drawing.Size(182, 37);
			this.lcgRateCode.TabIndex = 1;
			this.lcgRateCode.Tag = "lcgRateCode";
			this.lcgRateCode.ViewEnabled = false;
			this.lcgRateCode.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRateCode_ComboBoxSelectedIndexChanged);
			// 
			// lcgService
			// 
			this.lcgService.AddBlankRow = false;
			this.lcgService.ComboBoxCausesValidation = true;
			this.lcgService.ComboBoxDataSource = null;
			this.lcgService.ComboBoxDescriptionMember = "";
			this.lcgService.ComboBoxDisplayMember = "";
			this.lcgService.ComboBoxEnabled = true;
			this.lcgService.ComboBoxItemHeight = 13;
			this.lcgService.ComboBoxMaxDropDownItems = 8;
			this.lcgService.ComboBoxMaxLength = 0;
			this.lcgService.ComboBoxSelectedIndex = -1;
			this.lcgService.ComboBoxSelectedItem = null;
			this.lcgService.ComboBoxSelectedText = "";
			this.lcgService.ComboBoxSelectedValue = null;
			this.lcgService.ComboBoxShowDescription = false;
			this.lcgService.ComboBoxSorted = false;
			this.lcgService.ComboBoxTabIndex = 1;
			this.lcgService.ComboBoxText = "";
			this.lcgService.ComboBoxValueMember = "";
			this.lcgService.ComboBoxWidth = 278;
			this.lcgService.IsMandatory = true;
			this.lcgService.IsRequired = false;
			this.lcgService.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgService.LabelTabIndex = 0;
			this.lcgService.LabelText = "Service:";
			this.lcgService.LabelWidth = 46;
			this.lcgService.Location = new System.Drawing.Point(10, 20);
			this.lcgService.Name = "lcgService";
			this.lcgService.SelectedValue = null;
			this.lcgService.Size = new System.Drawing.Size(278, 37);
			this.lcgService.TabIndex = 0;
			this.lcgService.Tag = "lcgService";
			this.lcgService.ViewEnabled = false;
			this.lcgService.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgService_ComboBoxSelectedIndexChanged);
			// 
			// btnProcess
			// 
			this.btnProcess.Location = new System.Drawing.Point(510, 536);
			this.btnProcess.Name = "btnProcess";
			this.btnProcess.ParentElement = null;
			this.btnProcess.SelectNextWhenDisabled = true;
			this.btnProcess.Size = new System.Drawing.Size(75, 23);
			this.btnProcess.TabIndex = 9;
			this.btnProcess.Tag = "btnProcess";
			this.btnProcess.Text = "Process";
			// 
			// nordabexGroupBox1
			// 
			this.nordabexGroupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.nordabexGroupBox1.Controls.Add(this.lcgAction);
			this.nordabexGroupBox1.Location = new System.Drawing.Point(10, 442);
			this.nordabexGroupBox1.Name = "nordabexGroupBox1";
			this.nordabexGroupBox1.Size = new System.Drawing.Size(348, 91);
			this.nordabexGroupBox1.TabIndex = 2;
			this.nordabexGroupBox1.TabStop = false;
			this.nordabexGroupBox1.Tag = "grpChooseAction";
			this.nordabexGroupBox1.Text = "Choose Action";
			// 
			// lcgAction
			// 
			this.lcgAction.AddBlankRow = false;
			this.lcgAction.ComboBoxCausesValidation = true;
			this.lcgAction.ComboBoxDataSource = null;
			this.lcgAction.ComboBoxDescriptionMember = "";
			this.lcgAction.ComboBoxDisplayMember = "";
			this.lcgAction.ComboBoxEnabled = true;
			this.lcgAction.ComboBoxItemHeight = 13;
			this.lcgAction.ComboBoxMaxDropDownItems = 8;
			this.lcgAction.ComboBoxMaxLength = 0;
			this.lcgAction.ComboBoxSelectedIndex = -1;
			this.lcgAction.ComboBoxSelectedItem = null;
			this.lcgAction.ComboBoxSelectedText = "";
			this.lcgAction.ComboBoxSelectedValue = null;
			this.lcgAction.ComboBoxShowDescription = false;
			this.lcgAction.ComboBoxSorted = false;
			this.lcgAction.ComboBoxTabIndex = 1;
			this.lcgAction.ComboBoxText = "";
			this.lcgAction.ComboBoxValueMember = "";
			this.lcgAction.ComboBoxWidth = 278;
			this.lcgAction.Controls.Add(this.NordabexCombo);
			this.lcgAction.Controls.Add(this.NordabexLabel);
			this.lcgAction.Controls.Add(this.lblMandatory);
			this.lcgAction.IsRequired = false;
			this.lcgAction.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Left;
			this.lcgAction.LabelTabIndex = 0;
			this.lcgAction.LabelText = "Action:";
			this.lcgAction.LabelWidth = 40;
			this.lcgAction.Location = new System.Drawing.Point(10, 19);
			this.lcgAction.Name = "lcgAction";
			this.lcgAction.SelectedValue = null;
			this.lcgAction.Size = new System.Drawing.Size(278, 37);
			this.lcgAction.TabIndex = 301;
			this.lcgAction.Tag = "lcgAction";
			this.lcgAction.ViewEnabled = false;
			// 
			// NordabexCombo
			// 
			this.NordabexCombo.AddBlankRow = false;
			this.NordabexCombo.DescriptionMember = "";
			this.NordabexCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.NordabexCombo.IsMandatory = false;
			this.NordabexCombo.IsValid = true;
			this.NordabexCombo.ItemHeight = 13;
			this.NordabexCombo.Location = new System.Drawing.Point(0, 16);
			this.NordabexCombo.MessageKey = null;
			this.NordabexCombo.Name = "NordabexCombo";
			this.NordabexCombo.ShowDescription = false;
			this.NordabexCombo.Size = new System.Drawing.Size(278, 21);
			this.NordabexCombo.TabIndex = 2;
			this.NordabexCombo.ViewEnabled = false;
			// 
			// NordabexLabel
			// 
			this.NordabexLabel.IsLabelFromResource = true;
			this.NordabexLabel.Location = new System.Drawing.Point(0, 0);
			this.NordabexLabel.Name = "NordabexLabel";
			this.NordabexLabel.Size = new System.Drawing.Size(40, 13);
			this.NordabexLabel.TabIndex = 0;
			this.NordabexLabel.Text = "Action:";
			// 
			// lblMandatory
			// 
			this.lblMandatory.IsLabelFromResource = true;
			this.lblMandatory.Location = new System.Drawing.Point(50, 0);
			this.lblMandatory.Name = "lblMandatory";
			this.lblMandatory.Size = new System.Drawing.Size(0, 13);
			this.lblMandatory.TabIndex = 1;
			// 
			// nordabexGroupBox2
			// 
			this.nordabexGroupBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.nordabexGroupBox2.Controls.Add(this.grdSetupMFItem);
			this.nordabexGroupBox2.Location = new System.Drawing.Point(368, 327);
			this.nordabexGroupBox2.Name = "nordabexGroupBox2";
			this.nordabexGroupBox2.Size = new System.Drawing.Size(298, 105);
			this.nordabexGroupBox2.TabIndex = 6;
			this.nordabexGroupBox2.TabStop = false;
			this.nordabexGroupBox2.Tag = "grpMFI";
			this.nordabexGroupBox2.Text = "MFI Items";
			// 
			// grdSetupMFItem
			// 
			this.grdSetupMFItem.DataMember = "";
			this.grdSetupMFItem.EnableMultipleSelection = false;
			this.grdSetupMFItem.Location = new System.Drawing.Point(10, 20);
			this.grdSetupMFItem.Name = "grdSetupMFItem";
			this.grdSetupMFItem.ParentElement = null;
			this.grdSetupMFItem.ReadOnly = false;
			this.grdSetupMFItem.Size = new System.Drawing.Size(279, 75);
			this.grdSetupMFItem.TabIndex = 604;
			this.grdSetupMFItem.Tag = "grdSetupMFItem";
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
			this.grpFeeExemptions.Location = new System.Drawing.Point(363, 438);
			this.grpFeeExemptions.Name = "grpFeeExemptions";
			this.grpFeeExemptions.Size = new System.Drawing.Size(154, 95);
			this.grpFeeExemptions.TabIndex = 7;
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
			// grpTaxExemptions
			// 
			this.grpTaxExemptions.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpTaxExemptions.Controls.Add(this.chkIsExemptState);
			this.grpTaxExemptions.Controls.Add(this.chkIsExemptOther);
			this.grpTaxExemptions.Controls.Add(this.chkIsExemptCounty);
			this.grpTaxExemptions.Controls.Add(this.chkIsExemptFederal);
			this.grpTaxExemptions.Controls.Add(this.chkIsExemptCity);
			this.grpTaxExemptions.Location = new System.Drawing.Point(523, 438);
			this.grpTaxExemptions.Name = "grpTaxExemptions";
			this.grpTaxExemptions.Size = new System.Drawing.Size(143, 95);
			this.grpTaxExemptions.TabIndex = 8;
			this.grpTaxExemptions.TabStop = false;
			this.grpTaxExemptions.Tag = "grpTaxExemptions";
			this.grpTaxExemptions.Text = "Tax exemptions";
			// 
			// chkIsExemptState
			// 
			this.chkIsExemptState.AutoSize = true;
			this.chkIsExemptState.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsExemptState.Location = new System.Drawing.Point(10, 70);
			this.chkIsExemptState.Name = "chkIsExemptState";
			this.chkIsExemptState.Size = new System.Drawing.Size(57, 18);
			this.chkIsExemptState.TabIndex = 90;
			this.chkIsExemptState.Tag = "chkIsExemptState";
			this.chkIsExemptState.Text = "State";
			this.chkIsExemptState.UseVisualStyleBackColor = false;
			// 
			// chkIsExemptOther
			// 
			this.chkIsExemptOther.AutoSize = true;
			this.chkIsExemptOther.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsExemptOther.Location = new System.Drawing.Point(75, 45);
			this.chkIsExemptOther.Name = "chkIsExemptOther";
			this.chkIsExemptOther.Size = new System.Drawing.Size(58, 18);
			this.chkIsExemptOther.TabIndex = 110;
			this.chkIsExemptOther.Tag = "chkWillCalcOtherTax";
			this.chkIsExemptOther.Text = "Other";
			this.chkIsExemptOther.UseVisualStyleBackColor = false;
			// 
			// chkIsExemptCounty
			// 
			this.chkIsExemptCounty.AutoSize = true;
			this.chkIsExemptCounty.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsExemptCounty.Location = new System.Drawing.Point(10, 45);
			this.chkIsExemptCounty.Name = "chkIsExemptCounty";
			this.chkIsExemptCounty.Size = new System.Drawing.Size(65, 18);
			this.chkIsExemptCounty.TabIndex = 80;
			this.chkIsExemptCounty.Tag = "chkIsExemptCounty";
			this.chkIsExemptCounty.Text = "County";
			this.chkIsExemptCounty.UseVisualStyleBackColor = false;
			// 
			// chkIsExemptFederal
			// 
			this.chkIsExemptFederal.AutoSize = true;
			this.chkIsExemptFederal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsExemptFederal.Location = new System.Drawing.Point(75, 20);
			this.chkIsExemptFederal.Name = "chkIsExemptFederal";
			this.chkIsExemptFederal.Size = new System.Drawing.Size(67, 18);
			this.chkIsExemptFederal.TabIndex = 100;
			this.chkIsExemptFederal.Tag = "chkWillCalcFedTax";
			this.chkIsExemptFederal.Text = "Federal";
			this.chkIsExemptFederal.UseVisualStyleBackColor = false;
			// 
			// chkIsExemptCity
			// 
			this.chkIsExemptCity.AutoSize = true;
			this.chkIsExemptCity.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIsExemptCity.Location = new System.Drawing.Point(10, 20);
			this.chkIsExemptCity.Name = "chkIsExemptCity";
			this.chkIsExemptCity.Size = new System.Drawing.Size(49, 18);
			this.chkIsExemptCity.TabIndex = 70;
			this.chkIsExemptCity.Tag = "chkIsExemptCity";
			this.chkIsExemptCity.Text = "City";
			this.chkIsExemptCity.UseVisualStyleBackColor = false;
			// 
			// grpInclude
			// 
			this.grpInclude.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpInclude.Controls.Add(this.chkIncludeVacantLocation);
			this.grpInclude.Location = new System.Drawing.Point(368, 220);
			this.grpInclude.Name = "grpInclude";
			this.grpInclude.Size = new System.Drawing.Size(298, 47);
			this.grpInclude.TabIndex = 4;
			this.grpInclude.TabStop = false;
			this.grpInclude.Tag = "grpInclude";
			this.grpInclude.Text = "Include";
			// 
			// chkIncludeVacantLocation
			// 
			this.chkIncludeVacantLocation.AutoSize = true;
			this.chkIncludeVacantLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkIncludeVacantLocation.Location = new System.Drawing.Point(10, 20);
			this.chkIncludeVacantLocation.Name = "chkIncludeVacantLocation";
			this.chkIncludeVacantLocation.Size = new System.Drawing.Size(71, 18);
			this.chkIncludeVacantLocation.TabIndex = 300;
			this.chkIncludeVacantLocation.Tag = "chkIncludeVacantLocation";
			this.chkIncludeVacantLocation.Text = "Vacants";
			this.chkIncludeVacantLocation.UseVisualStyleBackColor = false;
			// 
			// grpRegisters
			// 
			this.grpRegisters.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpRegisters.Controls.Add(this.chkUtilizeAvailableRegisters);
			this.grpRegisters.Location = new System.Drawing.Point(368, 274);
			this.grpRegisters.Name = "grpRegisters";
			this.grpRegisters.Size = new System.Drawing.Size(298, 47);
			this.grpRegisters.TabIndex = 5;
			this.grpRegisters.TabStop = false;
			this.grpRegisters.Tag = "grpRegisters";
			this.grpRegisters.Text = "Registers";
			// 
			// chkUtilizeAvailableRegisters
			// 
			this.chkUtilizeAvailableRegisters.AutoSize = true;
			this.chkUtilizeAvailableRegisters.Checked = true;
			this.chkUtilizeAvailableRegisters.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUtilizeAvailableRegisters.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkUtilizeAvailableRegisters.Location = new System.Drawing.Point(10, 20);
			this.chkUtilizeAvailableRegisters.Name = "chkUtilizeAvailableRegisters";
			this.chkUtilizeAvailableRegisters.Size = new System.Drawing.Size(160, 18);
			this.chkUtilizeAvailableRegisters.TabIndex = 0;
			this.chkUtilizeAvailableRegisters.Tag = "chkUtilizeAvailableRegisters";
			this.chkUtilizeAvailableRegisters.Text = "Utilize all available registers";
			this.chkUtilizeAvailableRegisters.UseVisualStyleBackColor = false;
			// 
			// MassAddofService
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(681, 571);
			this.Controls.Add(this.grpRegisters);
			this.Controls.Add(this.grpInclude);
			this.Controls.Add(this.nordabexGroupBox2);
			this.Controls.Add(this.grpTaxExemptions);
			this.Controls.Add(this.grpFeeExemptions);
			this.Controls.Add(this.grpServiceDetails);
			this.Controls.Add(this.nordabexGroupBox1);
			this.Controls.Add(this.btnProcess);
			this.Name = "MassAddofService";
			this.ProcessButton = this.btnProcess;
			this.Tag = "MassAddofService";
			this.Text = "Mass Add Of Service";
			this.Controls.SetChildIndex(this.btnProcess, 0);
			this.Controls.SetChildIndex(this.nordabexGroupBox1, 0);
			this.Controls.SetChildIndex(this.grpServiceDetails, 0);
			this.Controls.SetChildIndex(this.btnClear, 0);
			this.Controls.SetChildIndex(this.btnClose, 0);
			this.Controls.SetChildIndex(this.grpCodeFilters, 0);
			this.Controls.SetChildIndex(this.pbrProcess, 0);
			this.Controls.SetChildIndex(this.grpLimitDetails, 0);
			this.Controls.SetChildIndex(this.grpFeeExemptions, 0);
			this.Controls.SetChildIndex(this.grpTaxExemptions, 0);
			this.Controls.SetChildIndex(this.nordabexGroupBox2, 0);
			this.Controls.SetChildIndex(this.grpInclude, 0);
			this.Controls.SetChildIndex(this.grpRegisters, 0);
			((System.ComponentModel.ISupportInitialize)(this.grpLimitDetails)).EndInit();
			this.grpLimitDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpSearchLocationCustomer)).EndInit();
			this.grpSearchLocationCustomer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpCodeFilters)).EndInit();
			this.grpCodeFilters.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpSearchRoutes)).EndInit();
			this.grpSearchRoutes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpSearchCycles)).EndInit();
			this.grpSearchCycles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpSearchCommunities)).EndInit();
			this.grpSearchCommunities.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpSearchBillGroup)).EndInit();
			this.grpSearchBillGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpServiceDetails)).EndInit();
			this.grpServiceDetails.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nordabexGroupBox1)).EndInit();
			this.nordabexGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lcgAction)).EndInit();
			this.lcgAction.ResumeLayout(false);
			this.lcgAction.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nordabexGroupBox2)).EndInit();
			this.nordabexGroupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdSetupMFItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpFeeExemptions)).EndInit();
			this.grpFeeExemptions.ResumeLayout(false);
			this.grpFeeExemptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpTaxExemptions)).EndInit();
			this.grpTaxExemptions.ResumeLayout(false);
			this.grpTaxExemptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpInclude)).EndInit();
			this.grpInclude.ResumeLayout(false);
			this.grpInclude.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpRegisters)).EndInit();
			this.grpRegisters.ResumeLayout(false);
			this.grpRegisters.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Methods and Functions

		#region Overridden Methods

		/// <summary>
		/// Returns false after showing the error, so a failed service call at any step stops the
		/// form from loading.
		/// </summary>
		public override bool PreLoadData()
		{
			try
			{
				System.Data.DataSet dsLimitOptions;

				dsLimitOptions = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, System.Data.DataSet>(c => c.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

				// The base limit controls are filled before the handler is attached.
				PreloadBaseLimitData(dsLimitOptions);
				LimitOptionChanged += new NORDABEX.UMS.FWK.UI.BaseLimitOptions.LimitOptionChangedHandler(MassAddOfService_LimitOptionChanged);

				DataTable dtb;
				// Each row supplies a display name and a value; Process reads the value and
				// converts it to the action number.
				dtb = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcessUtils, System.Data.DataTable>(p => p.ListProcessAction("ADD_SERVICE_PROCESS"));
				lcgAction.ComboBoxDisplayMember = "CONST_NAME";
				lcgAction.ComboBoxValueMember = "CONST_VAL";
				lcgAction.ComboBoxDataSource = dtb;

				// Defaults the service-on date to today, replacing the fixed date set in
				// InitializeComponent.
				ldpServiceOnDate.DatePickerValue = System.DateTime.Today;

				PrePopulateService();
				CreateTables();
				// CheckFeesAndTaxes runs last, after all data is loaded, so the exemption
				// checkboxes start in the state set by the company flags.
				SetDatagridStyle();
				CheckFeesAndTaxes();
				return true;
			}
			catch (FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		/// <summary>
		/// MappingName "MFItem" must equal the TableName that
		/// lcgRateCode_ComboBoxSelectedIndexChanged gives dtbMFItems; otherwise this style is not
		/// applied to the bound view.
		/// </summary>
		private void SetDatagridStyle()
		{
			System.Windows.Forms.DataGridTableStyle ts = new System.Windows.Forms.DataGridTableStyle();
			ts.RowHeadersVisible = false;
			ts.MappingName = "MFItem";

			System.Windows.Forms.DataGridColumnStyle colMFItemID = new DataGridStringColumn();
			colMFItemID.MappingName = "MFItemID";
			colMFItemID.HeaderText = "";
			// Width 0 keeps the ID column in the data but hides it from view.
			colMFItemID.Width = 0;
			colMFItemID.ReadOnly = true;
			ts.GridColumnStyles.Add(colMFItemID);

			System.Windows.Forms.DataGridColumnStyle colMFItemCode = new DataGridStringColumn();
			colMFItemCode.MappingName = "MFItemCode";
			colMFItemCode.HeaderText = "";
			colMFItemCode.Width = 175;
			colMFItemCode.ReadOnly = true;
			ts.GridColumnStyles.Add(colMFItemCode);

			DataGridIntegerColumn colQuantity = new DataGridIntegerColumn();
			colQuantity.MappingName = "Quantity";
			colQuantity.HeaderText = "";
			colQuantity.Width = 80;
			// Quantities are whole numbers from 0 to 99999; a null cell shows as "0", and Process
			// treats it as zero.
			colQuantity.MaximumValue = 99999;
			colQuantity.AllowNegative = false;
			colQuantity.ReadOnly = false;
			colQuantity.NullText = "0";
			ts.GridColumnStyles.Add(colQuantity);

			grdSetupMFItem.TableStyles.Add(ts);
			grdSetupMFItem.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Multiple;
		}

		/// <summary>
		/// Reloads the service combo; with no services, any rate codes and MF items already loaded
		/// are cleared so stale choices cannot stay bound.
		/// </summary>
		private void PrePopulateService()
		{
			dtbService = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICompany, System.Data.DataTable>(c => c.ListServices(NORDABEXInit.CompanyID));
			lcgService.Bind(dtbService, "Service", "ServiceID");

			if (dtbService.Rows.Count == 0)
			{
				if ((dtbRateCodes != null))
				{
					dtbRateCodes.Clear();
				}

				if ((dtbMFItems != null))
				{
					dtbMFItems.Clear();
				}
			}
		}

		/// <summary>
		/// Does nothing until both a service and a limit option are selected, because the
		/// model-service query depends on the limit options.
		/// </summary>
		private void lcgService_ComboBoxSelectedIndexChanged()
		{
			if ((lcgService.ComboBoxSelectedValue == null) || (lcgLimitOptions.ComboBoxSelectedValue == null))
			{
				return;
			}

			int ServiceID = (int)lcgService.ComboBoxSelectedValue;
			int LimitOption = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);
			dtbRateCodes = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, System.Data.DataTable>(c => c.GetRateCode(ServiceID));
			// Keeps only active rate codes outside the rate types listed here; the full table
			// stays intact beneath the view.
			dtbRateCodes.DefaultView.RowFilter = "IsActive = 1 AND RateTypeID NOT IN (6,8,9)";
			lcgRateCode.Bind(dtbRateCodes.DefaultView, "RateCode", "RateID", "Rate");

			dtbModelService = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICompanyUtils, System.Data.DataTable>(c => c.GetDistinctService(base.GetLimitOptions(true).GetXml()));
			// Removes the service being added from the model list so it cannot model itself. Only
			// the first matching row is deleted, and AcceptChanges then drops it from the table.
			DataRow[] drSelected = dtbModelService.Select("ServiceID = " + ServiceID.ToString());
			if (drSelected.Length > 0)
			{
				drSelected[0].Delete();
			}

			dtbModelService.AcceptChanges();

			// The blank row lets the user choose no model service.
			lcgModelService.AddBlankRow = true;
			lcgModelService.Bind(dtbModelService, "Service", "ServiceID");


		}


		/// <summary>
		/// Reads all form state before any server call. A null combo value converts to 0, so an
		/// empty selection and a -1 selection both leave the matching ID at 0.
		/// </summary>
		public override int Process()
		{
			int intModelServiceID = 0;
			int intModelRateID = 0;
			int intNewServiceID = 0;
			int intNewRateID = 0;

			dsMFItems = new DataSet();
			dsFeeExemption = new DataSet();

			dsFeeExemption.Tables.Clear();
			dsFeeExemption.AcceptChanges();

			dsMFItems.Tables.Clear();
			dsMFItems.AcceptChanges();

			// Gives this run a fresh, detached fee-exemption table that can be added to the new
			// dsFeeExemption below.
			CreateTables();

			if (Convert.ToInt32(lcgModelService.ComboBoxSelectedValue) != -1)
			{
				intModelServiceID = Convert.ToInt32(lcgModelService.ComboBoxSelectedValue);
			}

			if (Convert.ToInt32(lcgModelRate.ComboBoxSelectedValue) != -1)
			{
				intModelRateID = Convert.ToInt32(lcgModelRate.ComboBoxSelectedValue);
			}

			if (Convert.ToInt32(lcgService.ComboBoxSelectedValue) != -1)
			{
				intNewServiceID = Convert.ToInt32(lcgService.ComboBoxSelectedValue);
			}

			if (Convert.ToInt32(lcgRateCode.ComboBoxSelectedValue) != -1)
			{
				intNewRateID = Convert.ToInt32(lcgRateCode.ComboBoxSelectedValue);
			}

			DateTime dtServiceOnDate = ldpServiceOnDate.DatePickerValue;
			bool blnIncludeVacant = chkIncludeVacantLocation.Checked;

			base.Commit();

			// GetLimitOptions is read after base.Commit, and the filter XML is built from this
			// DataSet.
			System.Data.DataSet ds = base.GetLimitOptions(true);
			GetIncludeVacant();
			// A DataTable can belong to only one DataSet, and Tables.Add throws if it still
			// belongs to the DataSet of a previous run, so it is detached first.
			if (dtbIncludeVacant.DataSet != null)
			{
				dtbIncludeVacant.DataSet.Tables.Remove(dtbIncludeVacant);
			}
			ds.Tables.Add(dtbIncludeVacant);
			ds.AcceptChanges();
			// Names the XML root element Where, so strXML reads as <Where>…</Where>, holding the
			// limit tables and tblIncludeVacant.
			ds.DataSetName = "Where";
			string strXML = "";
			strXML = ds.GetXml();

			int action = Convert.ToInt32(lcgAction.ComboBoxSelectedValue.ToString());

			switch (action)
			{
				// Preview branch: fetches the records that would be affected and shows them in a
				// report, returning 0 without changing data.
				case 1:
					dsPreviewData = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcess, System.Data.DataSet>(p => p.GetMassAddofServiceRecords(strXML, intModelServiceID, intModelRateID, intNewServiceID, intNewRateID, blnIncludeVacant));

					int ReportGridID;
					ReportGridID = 147;

					objReportBase = new NORDABEX.UMS.FWK.UI.NordabexReportBaseForm(true);
					objReportBase.Text = string.Empty;
					// Works on a copy, so adding the SortBy table leaves the limit-option DataSet
					// used above unchanged.
					System.Data.DataSet dsReportInput = base.GetLimitOptions(true).Copy();

					//Creating datatable for Sort by order report
					DataTable dtSortBy = new DataTable("SortBy");
					if (!dtSortBy.Columns.Contains("OrderBy")) dtSortBy.Columns.Add("OrderBy", typeof(string));
					if (!dtSortBy.Columns.Contains("OrderByDisplay")) dtSortBy.Columns.Add("OrderByDisplay", typeof(string));

					dtSortBy.Rows.Clear();
					DataRow drowSortBy = dtSortBy.NewRow();

					// The preview is sorted by location number only; the single row holds both the
					// column name and its display text.
					drowSortBy["OrderBy"] = "LocationNo";
					drowSortBy["OrderByDisplay"] = "Location No.";
					dtSortBy.Rows.Add(drowSortBy);

					if (!dsReportInput.Tables.Contains(dtSortBy.TableName))
						dsReportInput.Tables.Add(dtSortBy);

					try
					{
						// Report failures are shown to the user and swallowed; the branch still
						// returns 0.
						objReportBase.GenerateReport(NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Preview, dsPreviewData, NORDABEX.UMS.Client.Common.Utilities.GetReportDocument(ReportGridID, NORDABEXInit.CompanyID), dsReportInput);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, this.Text);
					}

					return 0;

				// Submit branch: runs only if the user answers Yes to the confirmation message;
				// answering No returns 0 with nothing sent.
				case 2:
					if (MessageBox.Show(this, ResourceHolder.GetMessage(626.ToString()), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						if (!Error)
						{
							//Create Fee Exemption Table
							DataRow drNewRow = dtbFeeExemption.NewRow();
							drNewRow["IsExemptCity"] = chkIsExemptCity.Checked;
							drNewRow["IsExemptCounty"] = chkIsExemptCounty.Checked;
							drNewRow["IsExemptDiscount"] = chkIsExemptDiscount.Checked;
							drNewRow["IsExemptFederal"] = chkIsExemptFederal.Checked;
							drNewRow["IsExemptInterest"] = chkIsExemptInterest.Checked;
							drNewRow["IsExemptLien"] = chkIsExemptLien.Checked;
							drNewRow["IsExemptNSF"] = chkIsExemptNSF.Checked;
							drNewRow["IsExemptOther"] = chkIsExemptOther.Checked;
							drNewRow["IsExemptPenalty"] = chkIsExemptPenalty.Checked;
							drNewRow["IsExemptShutoff"] = chkIsExemptShutoff.Checked;
							drNewRow["IsExemptState"] = chkIsExemptState.Checked;
							// Collection exemption has no checkbox and is always sent as not
							// exempt.
							drNewRow["IsExemptCollection"] = 0;
							dtbFeeExemption.Rows.Add(drNewRow);
							dtbFeeExemption.AcceptChanges();
							dsFeeExemption.Tables.Add(dtbFeeExemption);
							dsFeeExemption.AcceptChanges();

							//Filter to non-zero quantities
							dtbMFIItems = dtbMFItems.Copy();
							// Rows with a null or non-positive quantity are removed. For example,
							// quantities 3, null and 0 leave only the row with 3, so only items
							// with a quantity reach the server.
							DataRow[] dblQuantitySelected = dtbMFIItems.Select("ISNULL(Quantity, 0) <= 0");
							foreach (DataRow drow in dblQuantitySelected)
							{
								drow.Delete();
							}
							// Commits the deletions so the removed rows drop out of the table
							// before it is turned into XML.
							dtbMFIItems.AcceptChanges();

							//Populate Dataset for MFItems
							dsMFItems.Tables.Add(dtbMFIItems);
							dsMFItems.AcceptChanges();

							// Flags the base form that a job is being sent, then returns the
							// server's result from the Invoke call that follows.
							base.WillProcess = true;
							return WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcess, int>(p => p.ProcessMassAddofService(strXML, intModelServiceID, intModelRateID, intNewServiceID, intNewRateID, dtServiceOnDate, dsFeeExemption.GetXml(), dsMFItems.GetXml(), NORDABEXInit.UserIDNo, chkUtilizeAvailableRegisters.Checked));
						}
						else
						{
							base.WillProcess = false;
						}

						return 0;
					}
					else
					{
						return 0;
					}

				default:
					return 0;
			}
		}


		/// <summary>
		/// Asks the server for the record count of the given process; the leading 0 is passed
		/// unchanged.
		/// </summary>
		protected override int GetTotalRecords(int processID)
		{
			return WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcess, int>(p => p.TotalRecords(0, processID));
		}

		/// <summary>
		/// Asks the server for the status of the given process; the leading 0 is passed the same
		/// way as in GetTotalRecords.
		/// </summary>
		protected override int QueryStatus(int processID)
		{
			return WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcess, int>(p => p.QueryStatus(0, processID));
		}

		/// <summary>
		/// After the job finishes, fetches the error records for the current session and this
		/// process and lists them in a three-column report. Nothing is shown when there are none.
		/// </summary>
		protected override void OnProcessComplete(int processID)
		{
			try
			{
				int sessionID = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcess, int>(p => p.GetSessionID(processID));

				DataTable dtb = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.IProcess, System.Data.DataTable>(p => p.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
				if (dtb != null && dtb.Rows.Count > 0)
				{
					List<ThreeStrings> removedItems = new List<ThreeStrings>();
					foreach (DataRow dr in dtb.Rows)
					{
						// Each error becomes one row holding the account number, location number
						// and error message, in the order of the column headers passed below.
						removedItems.Add(new ThreeStrings(dr["AccountNo"].ToString(), dr["LocationNo"].ToString(), dr["ErrorMsg"].ToString()));
					}

					ReportingUtils.ShowGenericThreeColumnReport(ResourceHolder.GetReportColumns("lblMassAddServiceErrorReport"), ResourceHolder.GetReportColumns("lblCustomerNo"), ResourceHolder.GetReportColumns("lblLocationNo"), ResourceHolder.GetReportColumns("lblErrorMsg"), removedItems, this.Owner);
				}
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		#endregion

		/// <summary>
		/// Each exemption checkbox is enabled only if the company calculates that fee or tax. This
		/// also runs after the exemption groups are re-enabled, so checkboxes for charges the
		/// company does not calculate stay disabled.
		/// </summary>
		private void CheckFeesAndTaxes()
		{
			try
			{
				this.chkIsExemptCity.EnableControl(NORDABEXInit.WillCalcCityTax);
				this.chkIsExemptCounty.EnableControl(NORDABEXInit.WillCalcCountyTax);
				this.chkIsExemptDiscount.EnableControl(NORDABEXInit.WillCalcDiscount);
				this.chkIsExemptFederal.EnableControl(NORDABEXInit.WillCalcFedTax);
				this.chkIsExemptInterest.EnableControl(NORDABEXInit.WillCalcInterest);
				this.chkIsExemptLien.EnableControl(NORDABEXInit.WillCalcLien);
				this.chkIsExemptOther.EnableControl(NORDABEXInit.WillCalcOtherTax);
				this.chkIsExemptPenalty.EnableControl(NORDABEXInit.WillCalcPenalty);
				this.chkIsExemptShutoff.EnableControl(NORDABEXInit.WillCalcShutOff);
				this.chkIsExemptState.EnableControl(NORDABEXInit.WillCalcStateTax);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region Table Creation
		/// <summary>
		/// Column names here must match those written in Process, because the server reads them
		/// from the XML.
		/// </summary>
		private void CreateTables()
		{
			// Rebuilt on each call with a ServiceID and an OldRateID column.
			dtbServiceDet = new DataTable("ServiceLocation");
			dtbServiceDet.Columns.Add("ServiceID", typeof(string));
			dtbServiceDet.Columns.Add("OldRateID", typeof(string));

			dtbFeeExemption = new DataTable("tblFeeExemption");
			dtbFeeExemption.Columns.Add("IsExemptFederal", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptState", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptCity", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptCounty", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptOther", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptPenalty", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptDiscount", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptInterest", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptShutoff", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptLien", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptNSF", typeof(bool));
			dtbFeeExemption.Columns.Add("IsExemptCollection", typeof(bool));
		}

		/// <summary>
		/// Empties the detail, fee-exemption and MF item tables without recreating them.
		/// </summary>
		private void ClearTables()
		{
			dtbServiceDet.Clear();
			dtbFeeExemption.Clear();
			dtbMFItems.Clear();
		}

		#endregion

		/// <summary>
		/// Loads the MF items of the chosen rate into the quantity grid. The view blocks adding and
		/// deleting rows, so users can only edit quantities.
		/// </summary>
		private void lcgRateCode_ComboBoxSelectedIndexChanged()
		{
			if ((lcgService.ComboBoxSelectedValue == null) || (lcgRateCode.ComboBoxSelectedValue == null))
			{
				return;
			}

			int ServiceID = (int)lcgService.ComboBoxSelectedValue;
			int RateID = (int)lcgRateCode.ComboBoxSelectedValue;
			int LimitOption = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);

			dtbMFItems = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICommonUtils, System.Data.DataTable>(c => c.GetMFItemsForRate(RateID));
			dtbMFItems.TableName = "MFItem";
			dtbMFItems.DefaultView.AllowNew = false;
			dtbMFItems.DefaultView.AllowDelete = false;
			dtbMFItems.DefaultView.RowStateFilter = System.Data.DataViewRowState.CurrentRows;

			// Adds a Quantity column when the server result lacks one, defaulting to 0.
			// AcceptChanges keeps the table from starting out with pending changes.
			if (!dtbMFItems.Columns.Contains("Quantity"))
			{
				dtbMFItems.Columns.Add("Quantity", typeof(int));
				dtbMFItems.Columns["Quantity"].DefaultValue = 0;
				dtbMFItems.AcceptChanges();
			}

			grdSetupMFItem.DataSource = dtbMFItems.DefaultView;
		}

		/// <summary>
		/// Refills the reused table with exactly one row that holds the current state of the
		/// Vacants checkbox.
		/// </summary>
		private void GetIncludeVacant()
		{
			if (dtbIncludeVacant == null)
			{
				dtbIncludeVacant = new DataTable("tblIncludeVacant");
				dtbIncludeVacant.Columns.Add("IncludeVacant", typeof(bool));
			}

			dtbIncludeVacant.Clear();
			dtbIncludeVacant.AcceptChanges();

			DataRow dtrow = dtbIncludeVacant.NewRow();
			dtrow["IncludeVacant"] = chkIncludeVacantLocation.Checked;
			dtbIncludeVacant.Rows.Add(dtrow);
			dtbIncludeVacant.AcceptChanges();
		}

		private void lcgModelService_ComboBoxSelectedIndexChanged()
		{
			// A value that is not an int is treated as -1 (no model); the guard further down only
			// decides enablement after the model rates have been fetched.
			int ModelServiceID = (lcgModelService.ComboBoxSelectedValue is int) ? (int)lcgModelService.ComboBoxSelectedValue : -1;
			int LimitOption = Convert.ToInt32(lcgLimitOptions.ComboBoxSelectedValue);

			// A limit option of 0, including one from a null selection, is sent to the server as
			// 1.
			if (LimitOption == 0)
			{
				LimitOption = 1;
			}

			// Model rates are fetched and bound before the guard below, so the combo is refreshed
			// even when no model service is chosen.
			dtbModelRates = WcfFactoryController.Invoke<NORDABEX.UMS.Interfaces.ICompanyUtils, System.Data.DataTable>(c => c.GetDistinctRateCode(ModelServiceID, LimitOption, base.GetLimitOptions(true).GetXml()));

			lcgModelRate.AddBlankRow = true;
			lcgModelRate.Bind(dtbModelRates, "RateCode", "RateID", "Rate");

			// With no model service, the model rate is disabled and reset, the exemption groups
			// are enabled, and CheckFeesAndTaxes then applies the company flags to each checkbox.
			if ((lcgModelService.ComboBoxSelectedValue == null) || (lcgLimitOptions.ComboBoxSelectedValue == null) || ModelServiceID == -1)
			{
				lcgModelRate.EnableControl(false);
				grpFeeExemptions.EnableControl(true);
				grpTaxExemptions.EnableControl(true);
				CheckFeesAndTaxes();
				if (lcgModelRate.ComboBoxSelectedValue != null)
				{
					lcgModelRate.ComboBoxSelectedValue = -1;
				}

				return;
			}
			// A chosen model service preselects the model rate whose value is 1 and disables both
			// exemption groups.
			lcgModelRate.ComboBoxSelectedValue = 1;
			lcgModelRate.EnableControl(true);
			grpFeeExemptions.EnableControl(false);
			grpTaxExemptions.EnableControl(false);
		}

		/// <summary>
		/// Reloads the service list whenever the inherited limit options change.
		/// </summary>
		private void MassAddOfService_LimitOptionChanged(object sender, LimitOptionChangedEventArgs e)
		{
			PrePopulateService();
		}
	}
}
