/*
 * Runs the screen where move-in and transfer records are approved or rejected before a server
 * process acts on them. PreLoadData fetches lookup tables once into dsPropPerPop, which fill the
 * Property and Process Type combos and the grid's Selection column. The combos, date pickers and
 * status check boxes are turned into an XML filter by GetFilterCondition, and PopulateGrid uses it
 * to load dtbMoveinTransferDetails into the grid. The user sets each row's Selection and Reason,
 * one row at a time or with Approve All or Reject All, and Save sends the grid back as XML.
 * Process saves first, then starts a server process with the same filter, and OnProcessComplete
 * reports its errors or success and reloads the grid.
 */
using System.Text;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.Button;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.FWK.UI.DataGrid;
using System.ComponentModel;
using System.Drawing;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Property
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	public class ApprovalManager : NordabexBaseProcessForm
	{
		#region NORDABEX.UMS.Client.Property.ApprovalManager User Defined Variables

		NordabexGroupBox grpLimits;
		NordabexGroupBox grpFilter;
		private NordabexLblComboGrp lcgProperty;
		private NordabexLblComboGrp lcgProcessType;
		NordabexLblDatePickerControl ldpFrom;
		NordabexLblDatePickerControl ldpTo;
		NordabexCheckBox chkApproved;
		NordabexCheckBox chkReject;
		NordabexCheckBox chkNoSelection;
		NordabexCheckBox chkSystemReject;
		NordabexButtonBase btnEdit;
		NordabexButtonBase btnApproveall;
		NordabexButtonBase btnRejectall;
		NordabexButtonBase btnResetall;
		NordabexDataGridBaseEx grdApproval;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        NordabexGroupBox grpCustDetails;
        NordabexButtonBase btnProcess;
        NordabexButtonBase btnSave;

        private NordabexLblStrTxtGrp ltgFromDetails;
        private NordabexLblStrTxtGrp ltgToDetails;
        /// <summary>
        /// Replaced on every PopulateGrid call; the table name must stay "MoveInTransfer" so the
        /// grid's table style MappingName matches it.
        /// </summary>
        System.Data.DataTable dtbMoveinTransferDetails = new System.Data.DataTable("MoveInTransfer");
		/// <summary>
		/// Starts true so row-change events raised before or during a grid load skip the remote
		/// customer-detail lookup.
		/// </summary>
		private bool blnGridLoading = true;
		/// <summary>
		/// Result of the last customer-detail lookup; PopulateCustomerDetails may remove the first
		/// row of its first table.
		/// </summary>
		System.Data.DataSet dsCustDetails = new System.Data.DataSet();
		/// <summary>
		/// Copy of the first customer-detail table, without its first row when it has more than
		/// one; handed to the edit dialogs on double-click.
		/// </summary>
		System.Data.DataTable dtbCustDetails = new System.Data.DataTable();
        NordabexButtonBase btnSearch;
        /// <summary>
        /// Lookup tables named "Property", "Action" and "Selection", fetched once in PreLoadData
        /// and reused by PopulateCombo and ApplyGridStyles.
        /// </summary>
        DataSet dsPropPerPop;
        /// <summary>
        /// Report form used in OnProcessComplete to preview the rows returned after a process.
        /// </summary>
        NordabexReportBaseForm objReportBase;

		#endregion NORDABEX.UMS.Client.Property.ApprovalManager User Defined Variables

		#region FORM ELEMENTS

		#endregion FORM ELEMENTS



		#region CONSTRUCTOR

		public ApprovalManager()
		{
			InitializeComponent();
		}
        #endregion CONSTRUCTOR

        #region Clean-up

		#region DISPOSE OF COMPONENTS
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion DISPOSE OF COMPONENTS
		
		#region Web Form Designer generated code
		/// <summary>
		/// Required method for designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpLimits = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgProcessType = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.lcgProperty = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
            this.grpFilter = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkSystemReject = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoSelection = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkReject = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkApproved = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.btnSearch = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.btnEdit = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grdApproval = new NORDABEX.UMS.FWK.UI.DataGrid.NordabexDataGridBaseEx(this.components);
            this.btnApproveall = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnRejectall = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnResetall = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnProcess = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.btnSave = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
            this.grpCustDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ltgToDetails = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.ltgFromDetails = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
            this.grpLimits.SuspendLayout();
            this.grpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdApproval)).BeginInit();
            this.grpCustDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 514);
            this.pbrProcess.Name = "pbrProcess";
            this.pbrProcess.Size = new System.Drawing.Size(390, 23);
            this.pbrProcess.TabIndex = 210;
            this.pbrProcess.Visible = true;
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Location = new System.Drawing.Point(577, 513);
            this.ocgOKCancel.Name = "ocgOKCancel";
            this.ocgOKCancel.TabIndex = 200;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(360, 514);
            this.btnClose.Name = "btnClose";
            this.btnClose.TabIndex = 220;
            this.btnClose.TabStop = false;
            this.btnClose.Visible = false;
            // 
            // grpLimits
            // 
            this.grpLimits.Controls.Add(this.lcgProcessType);
            this.grpLimits.Controls.Add(this.lcgProperty);
            this.grpLimits.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpLimits.Location = new System.Drawing.Point(10, 10);
            this.grpLimits.Name = "grpLimits";
            this.grpLimits.Size = new System.Drawing.Size(348, 130);
            this.grpLimits.TabIndex = 0;
            this.grpLimits.TabStop = false;
            this.grpLimits.Tag = "grpLimits";
            this.grpLimits.Text = "Limits";
            // 
            // lcgProcessType
            // 
            this.lcgProcessType.AddBlankRow = false;
            this.lcgProcessType.ComboBoxCausesValidation = true;
            this.lcgProcessType.ComboBoxDataSource = null;
            this.lcgProcessType.ComboBoxDescriptionMember = "";
            this.lcgProcessType.ComboBoxDisplayMember = "";
            this.lcgProcessType.ComboBoxEnabled = true;
            this.lcgProcessType.ComboBoxItemHeight = 13;
            this.lcgProcessType.ComboBoxMaxDropDownItems = 8;
            this.lcgProcessType.ComboBoxMaxLength = 0;
            this.lcgProcessType.ComboBoxSelectedIndex = -1;
            this.lcgProcessType.ComboBoxSelectedItem = null;
            this.lcgProcessType.ComboBoxSelectedText = "";
            this.lcgProcessType.ComboBoxSelectedValue = null;
            this.lcgProcessType.ComboBoxShowDescription = false;
            this.lcgProcessType.ComboBoxSorted = false;
            this.lcgProcessType.ComboBoxTabIndex = 2;
            this.lcgProcessType.ComboBoxText = "";
            this.lcgProcessType.ComboBoxValueMember = "";
            this.lcgProcessType.ComboBoxWidth = 200;
            this.lcgProcessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProcessType.IsMandatory = false;
            this.lcgProcessType.IsRequired = false;
            this.lcgProcessType.LabelTabIndex = 0;
            this.lcgProcessType.LabelText = "Process Type:";
            this.lcgProcessType.LabelWidth = 76;
            this.lcgProcessType.Location = new System.Drawing.Point(10, 70);
            this.lcgProcessType.Name = "lcgProcessType";
            this.lcgProcessType.Size = new System.Drawing.Size(200, 37);
            this.lcgProcessType.TabIndex = 20;
            this.lcgProcessType.Tag = "lcgProcessType";
            this.lcgProcessType.ViewEnabled = false;
            this.lcgProcessType.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgProcessType_ComboBoxSelectedIndexChanged);
            // 
            // lcgProperty
            // 
            this.lcgProperty.AddBlankRow = false;
            this.lcgProperty.ComboBoxCausesValidation = true;
            this.lcgProperty.ComboBoxDataSource = null;
            this.lcgProperty.ComboBoxDescriptionMember = "";
            this.lcgProperty.ComboBoxDisplayMember = "";
            this.lcgProperty.ComboBoxEnabled = true;
            this.lcgProperty.ComboBoxItemHeight = 13;
            this.lcgProperty.ComboBoxMaxDropDownItems = 8;
            this.lcgProperty.ComboBoxMaxLength = 0;
            this.lcgProperty.ComboBoxSelectedIndex = -1;
            this.lcgProperty.ComboBoxSelectedItem = null;
            this.lcgProperty.ComboBoxSelectedText = "";
            this.lcgProperty.ComboBoxSelectedValue = null;
            this.lcgProperty.ComboBoxShowDescription = false;
            this.lcgProperty.ComboBoxSorted = false;
            this.lcgProperty.ComboBoxTabIndex = 2;
            this.lcgProperty.ComboBoxText = "";
            this.lcgProperty.ComboBoxValueMember = "";
            this.lcgProperty.ComboBoxWidth = 200;
            this.lcgProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgProperty.IsMandatory = false;
            this.lcgProperty.IsRequired = false;
            this.lcgProperty.LabelTabIndex = 0;
            this.lcgProperty.LabelText = "Property:";
            this.lcgProperty.LabelWidth = 50;
            this.lcgProperty.Location = new System.Drawing.Point(10, 20);
            this.lcgProperty.Name = "lcgProperty";
            this.lcgProperty.Size = new System.Drawing.Size(200, 37);
            this.lcgProperty.TabIndex = 10;
            this.lcgProperty.Tag = "lcgProperty";
            this.lcgProperty.ViewEnabled = false;
            this.lcgProperty.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgProperty_ComboBoxSelectedIndexChanged);
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.chkSystemReject);
            this.grpFilter.Controls.Add(this.chkNoSelection);
            this.grpFilter.Controls.Add(this.chkReject);
            this.grpFilter.Controls.Add(this.chkApproved);
            this.grpFilter.Controls.Add(this.btnSearch);
            this.grpFilter.Controls.Add(this.ldpTo);
            this.grpFilter.Controls.Add(this.ldpFrom);
            this.grpFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpFilter.Location = new System.Drawing.Point(375, 10);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new System.Drawing.Size(357, 130);
            this.grpFilter.TabIndex = 30;
            this.grpFilter.TabStop = false;
            this.grpFilter.Tag = "lcgFilter";
            this.grpFilter.Text = "Filter";
            // 
            // chkSystemReject
            // 
            this.chkSystemReject.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkSystemReject.Location = new System.Drawing.Point(140, 95);
            this.chkSystemReject.Name = "chkSystemReject";
            this.chkSystemReject.Size = new System.Drawing.Size(88, 24);
            this.chkSystemReject.TabIndex = 90;
            this.chkSystemReject.Tag = "chkSystemReject";
            this.chkSystemReject.Text = "System Reject";
            // 
            // chkNoSelection
            // 
            this.chkNoSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoSelection.Location = new System.Drawing.Point(140, 64);
            this.chkNoSelection.Name = "chkNoSelection";
            this.chkNoSelection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoSelection.Size = new System.Drawing.Size(88, 24);
            this.chkNoSelection.TabIndex = 70;
            this.chkNoSelection.Tag = "chkNoSelection";
            this.chkNoSelection.Text = "No Selection";
            // 
            // chkReject
            // 
            this.chkReject.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkReject.Location = new System.Drawing.Point(32, 95);
            this.chkReject.Name = "chkReject";
            this.chkReject.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkReject.Size = new System.Drawing.Size(64, 24);
            this.chkReject.TabIndex = 80;
            this.chkReject.Tag = "chkReject";
            this.chkReject.Text = "Reject";
            // 
            // chkApproved
            // 
            this.chkApproved.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkApproved.Location = new System.Drawing.Point(32, 64);
            this.chkApproved.Name = "chkApproved";
            this.chkApproved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkApproved.Size = new System.Drawing.Size(88, 24);
            this.chkApproved.TabIndex = 60;
            this.chkApproved.Tag = "chkApproved";
            this.chkApproved.Text = "Approved";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = System.DateTime.Today;
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 21;
            this.ldpTo.Location = new System.Drawing.Point(130, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Ignore;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 50;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = null;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = System.DateTime.Today;
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 34;
            this.ldpFrom.Location = new System.Drawing.Point(30, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Ignore;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 40;
            this.ldpFrom.Tag = "ldpFromDate";
            this.ldpFrom.ValueToCompare = null;
            // 
            // btnSearch
            // 
            this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSearch.Enabled = true;
            this.btnSearch.Image = null;
            this.btnSearch.Location = new System.Drawing.Point(230, 35);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.SelectNextWhenDisabled = true;
            this.btnSearch.Size = new System.Drawing.Size(75, 22);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Tag = "btnSearch";
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnEdit.Enabled = false;
            this.btnEdit.Image = null;
            this.btnEdit.Location = new System.Drawing.Point(417, 300);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.SelectNextWhenDisabled = true;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 110;
            this.btnEdit.Tag = "btnedit";
            this.btnEdit.Text = "Edit...";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // grdApproval
            // 
            this.grdApproval.CaptionVisible = false;
            this.grdApproval.DataMember = "";
            this.grdApproval.EnableMultipleSelection = false;
            this.grdApproval.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdApproval.HeaderKey = null;
            this.grdApproval.IsColumnResized = false;
            this.grdApproval.Location = new System.Drawing.Point(10, 153);
            this.grdApproval.Name = "grdApproval";
            this.grdApproval.Position = -1;
            this.grdApproval.PrimaryKey = null;
            this.grdApproval.ReadOnly = false;
            this.grdApproval.RowHeadersVisible = false;
            this.grdApproval.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.Single;
            this.grdApproval.Size = new System.Drawing.Size(722, 143);
            this.grdApproval.TabIndex = 100;
            this.grdApproval.Tag = "grdApproval";
            this.grdApproval.WillNotifyStateChange = false;
            this.grdApproval.SelectedRowChange += new NORDABEX.UMS.FWK.UI.DataGrid.SelectedRowChangedHandler(this.grdApproval_SelectedRowChange);
            this.grdApproval.DoubleClick += new System.EventHandler(this.grdApproval_DoubleClick);
            // 
            // btnApproveall
            // 
            this.btnApproveall.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnApproveall.Enabled = false;
            this.btnApproveall.Image = null;
            this.btnApproveall.Location = new System.Drawing.Point(497, 300);
            this.btnApproveall.Name = "btnApproveall";
            this.btnApproveall.SelectNextWhenDisabled = true;
            this.btnApproveall.Size = new System.Drawing.Size(75, 23);
            this.btnApproveall.TabIndex = 120;
            this.btnApproveall.Tag = "btnApproveall";
            this.btnApproveall.Text = "Approve All";
            this.btnApproveall.Click += new System.EventHandler(this.btnApproveall_Click);
            // 
            // btnRejectall
            // 
            this.btnRejectall.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRejectall.Enabled = false;
            this.btnRejectall.Image = null;
            this.btnRejectall.Location = new System.Drawing.Point(577, 300);
            this.btnRejectall.Name = "btnRejectall";
            this.btnRejectall.SelectNextWhenDisabled = true;
            this.btnRejectall.Size = new System.Drawing.Size(75, 23);
            this.btnRejectall.TabIndex = 130;
            this.btnRejectall.Tag = "btnRejectall";
            this.btnRejectall.Text = "Reject All";
            this.btnRejectall.Click += new System.EventHandler(this.btnRejectall_Click);
            // 
            // btnResetall
            // 
            this.btnResetall.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnResetall.Image = null;
            this.btnResetall.Location = new System.Drawing.Point(657, 300);
            this.btnResetall.Name = "btnResetall";
            this.btnResetall.SelectNextWhenDisabled = true;
            this.btnResetall.Size = new System.Drawing.Size(75, 23);
            this.btnResetall.TabIndex = 140;
            this.btnResetall.Tag = "btnResetall";
            this.btnResetall.Text = "Reset All";
            this.btnResetall.Click += new System.EventHandler(this.btnResetall_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnProcess.Image = null;
            this.btnProcess.Location = new System.Drawing.Point(492, 514);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.SelectNextWhenDisabled = true;
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 190;
            this.btnProcess.Text = "Process";
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Image = null;
            this.btnSave.Location = new System.Drawing.Point(410, 514);
            this.btnSave.Name = "btnSave";
            this.btnSave.SelectNextWhenDisabled = true;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 180;
            this.btnSave.Tag = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpCustDetails
            // 
            this.grpCustDetails.Controls.Add(this.ltgToDetails);
            this.grpCustDetails.Controls.Add(this.ltgFromDetails);
            this.grpCustDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpCustDetails.Location = new System.Drawing.Point(8, 336);
            this.grpCustDetails.Name = "grpCustDetails";
            this.grpCustDetails.Size = new System.Drawing.Size(724, 168);
            this.grpCustDetails.TabIndex = 150;
            this.grpCustDetails.TabStop = false;
            this.grpCustDetails.Tag = "grpCustomerDetails";
            this.grpCustDetails.Text = "Details";
            // 
            // ltgToDetails
            // 
            this.ltgToDetails.Expression = "";
            this.ltgToDetails.IsMandatory = false;
            this.ltgToDetails.IsRequired = false;
            this.ltgToDetails.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgToDetails.LabelTabIndex = 0;
            this.ltgToDetails.LabelText = "NordabexLabel";
            this.ltgToDetails.LabelWidth = 55;
            this.ltgToDetails.Length = 0;
            this.ltgToDetails.Location = new System.Drawing.Point(365, 20);
            this.ltgToDetails.Name = "ltgToDetails";
            this.ltgToDetails.Size = new System.Drawing.Size(345, 132);
            this.ltgToDetails.TabIndex = 170;
            this.ltgToDetails.Tag = "ldpDateRangeTo";
            this.ltgToDetails.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgToDetails.TextBoxCausesValidation = true;
            this.ltgToDetails.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgToDetails.TextBoxEnabled = true;
            this.ltgToDetails.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgToDetails.TextBoxHeight = 115;
            this.ltgToDetails.TextBoxMaxLength = 32767;
            this.ltgToDetails.TextBoxMultiline = true;
            this.ltgToDetails.TextBoxPasswordChar = '\0';
            this.ltgToDetails.TextBoxReadOnly = true;
            this.ltgToDetails.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgToDetails.TextBoxTabIndex = 2;
            this.ltgToDetails.TextBoxText = "";
            this.ltgToDetails.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgToDetails.TextBoxWidth = 345;
            this.ltgToDetails.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgToDetails.ViewEnabled = false;
            // 
            // ltgFromDetails
            // 
            this.ltgFromDetails.Expression = "";
            this.ltgFromDetails.IsMandatory = false;
            this.ltgFromDetails.IsRequired = false;
            this.ltgFromDetails.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp.LabelAlignment.Top;
            this.ltgFromDetails.LabelTabIndex = 0;
            this.ltgFromDetails.LabelText = "NordabexLabel";
            this.ltgFromDetails.LabelWidth = 55;
            this.ltgFromDetails.Length = 0;
            this.ltgFromDetails.Location = new System.Drawing.Point(10, 20);
            this.ltgFromDetails.Name = "ltgFromDetails";
            this.ltgFromDetails.Size = new System.Drawing.Size(345, 132);
            this.ltgFromDetails.TabIndex = 160;
            this.ltgFromDetails.Tag = "ldpDateRangeInitial";
            this.ltgFromDetails.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.ltgFromDetails.TextBoxCausesValidation = true;
            this.ltgFromDetails.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.ltgFromDetails.TextBoxEnabled = true;
            this.ltgFromDetails.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.ltgFromDetails.TextBoxHeight = 115;
            this.ltgFromDetails.TextBoxMaxLength = 32767;
            this.ltgFromDetails.TextBoxMultiline = true;
            this.ltgFromDetails.TextBoxPasswordChar = '\0';
            this.ltgFromDetails.TextBoxReadOnly = true;
            this.ltgFromDetails.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
            this.ltgFromDetails.TextBoxTabIndex = 2;
            this.ltgFromDetails.TextBoxText = "";
            this.ltgFromDetails.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ltgFromDetails.TextBoxWidth = 345;
            this.ltgFromDetails.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.None;
            this.ltgFromDetails.ViewEnabled = false;
            // 
            // ApprovalManager
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(752, 543);
            this.Controls.Add(this.grpCustDetails);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnResetall);
            this.Controls.Add(this.btnRejectall);
            this.Controls.Add(this.btnApproveall);
            this.Controls.Add(this.grdApproval);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.grpLimits);
            this.Controls.Add(this.btnEdit);
            this.Name = "ApprovalManager";
            this.ProcessButton = this.btnProcess;
            this.Text = "Approval Manager";
            this.UseOKCancel = true;
            this.Controls.SetChildIndex(this.btnEdit, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimits, 0);
            this.Controls.SetChildIndex(this.grpFilter, 0);
            this.Controls.SetChildIndex(this.grdApproval, 0);
            this.Controls.SetChildIndex(this.btnApproveall, 0);
            this.Controls.SetChildIndex(this.btnRejectall, 0);
            this.Controls.SetChildIndex(this.btnResetall, 0);
            this.Controls.SetChildIndex(this.btnProcess, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.ocgOKCancel, 0);
            this.Controls.SetChildIndex(this.grpCustDetails, 0);
            this.grpLimits.ResumeLayout(false);
            this.grpFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdApproval)).EndInit();
            this.grpCustDetails.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion Web Form Designer generated code
		#endregion Clean-up



		#region "functions"

		#region Pre Load Data
		/// <summary>
		/// This function would be invoked by the base class before showing up the form.
		/// The Pre Base Load is Load operation that gets performed even before the base form is initialized and hence should not contain
		/// any communication or direct UI manipulation.
		/// </summary>
		/// <returns>True if successfully loaded</returns>
		public override bool PreLoadData()
		{
			bool blnResult = true;

			try
			{
                // Must run before PopulateCombo and PopulateGrid, since both the combos and the
                // grid's Selection column read these lookup tables.
                dsPropPerPop = RemoteObjects.Invoke<IPropertyUtils, DataSet>(objPropUtils => { return objPropUtils.PrePopulateApprovalManager(NORDABEXInit.CompanyID); });

                // A false result ends the load with no message; it happens when the lookup set or
                // its Property table is missing or empty.
                if(!PopulateCombo())
                {
                    return false;
                }

				// From is set to the picker's minimum and To to today, so the first search covers
				// every record up to today.
				ldpFrom.DatePickerValue = new DateTime(1900, 1, 1);
			    ldpTo.DatePickerValue = DateTime.Today;

                // Runs after the combos are bound so GetFilterCondition reads their selected
                // values.
                PopulateGrid();

				// PopulateGrid calls EnableButtons only when a table came back; this call sets the
				// buttons either way.
				EnableButtons();
                DisplayTextUpperCase();
			}
			catch(Exception ex)
			{
				// Any failure during the load is shown to the user and makes PreLoadData return
				// false.
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				blnResult = false;
			}

			return blnResult;
		}
		#endregion Pre Load Data


		
		#region Save
		/// <summary>
		/// This function is invoked to save the information on the UI.
		/// </summary>
		/// <returns></returns>
		protected override bool Save()
		{
			
			try
			{
				// Sends the whole grid, including the user's Selection and Reason edits, as XML in
				// one remote call.
				RemoteObjects.Invoke<IProperty>(objProp => objProp.EditMoveInTransferDetails(grdApproval.GetXML()));

				return true;
			}
			catch(FacadeException fex)
			{
				// Returns false so Process skips starting the server process and btnSave_Click
				// skips the reload.
				MessageBox.Show(this, CustomMessage.Get(fex, eprValidate, this), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return(false);
			}
			catch (SDKException sex)
			{
				// An SDKException shows its raw message but still returns true, so callers go on
				// as if the save had succeeded.
				MessageBox.Show(this, sex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				
				return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				
				return(false);
			}
		}
		#endregion Save

		#region Process
		/// <summary>
		/// This function would be invoked by the base class to process the selection made on the form.
		/// </summary>
		/// <returns></returns>
		public override int Process()
		{
			// Zero is returned when no process was started, whether because Save failed or because
			// an exception was caught.
			int pintProcessID = 0;
			try
			{
                DataSet objDataSet = new DataSet();

                // Builds a one-row table holding the property, move type, company, session and
                // user.
                DataTable dtbApproval = new DataTable("Approval");
                if (!dtbApproval.Columns.Contains("PropertyID"))
                {
                    dtbApproval.Columns.Add("PropertyID");
                }
				if(! dtbApproval.Columns.Contains("MoveType"))
				{
					dtbApproval.Columns.Add("MoveType");
				}
                if (!dtbApproval.Columns.Contains("CompanyID"))
                {
                    dtbApproval.Columns.Add("CompanyID");
                }
                if (!dtbApproval.Columns.Contains("SessionID"))
                {
                    dtbApproval.Columns.Add("SessionID");
                }
                if (!dtbApproval.Columns.Contains("UserAltered"))
                {
                    dtbApproval.Columns.Add("UserAltered");
                }

                DataRow drowApproval = dtbApproval.NewRow();
                // Convert.ToInt32 turns a null combo value into 0, and the "All" property row also
                // has ID 0.
                drowApproval["PropertyID"] = Convert.ToInt32(lcgProperty.ComboBoxSelectedValue);
				drowApproval["MoveType"] = Convert.ToInt32(lcgProcessType.ComboBoxSelectedValue);
                drowApproval["CompanyID"] = NORDABEXInit.CompanyID;
                drowApproval["SessionID"] = NORDABEXInit.SessionID;
                drowApproval["UserAltered"] = NORDABEXInit.UserIDNo;
                dtbApproval.Rows.Add(drowApproval);
                dtbApproval.AcceptChanges();

                objDataSet.Tables.Add(dtbApproval);

				// Saving first persists pending grid selections before the server process reads
				// them; if Save returns false, no process is started.
				if (this.Save())
				{
					// Uses the same filter XML that filled the grid, so the process covers the
					// rows the user is looking at.
					pintProcessID = RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.ProcessMoveInTransfer(this.GetFilterCondition()));
				}

				return pintProcessID;
			}
            catch (FacadeException ex)
            {
                // Errors are shown here and 0 is returned instead of being passed on to the
                // caller.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 0;
			}
		}
		#endregion Process

		#region GetTotalRecords
		/// <summary>
		/// This function would be invoked by the base class to get the total number of records to be processed.
		/// </summary>
		/// <param name="processID"></param>
		/// <returns></returns>
		protected override int GetTotalRecords(int processID)
		{
			try
			{
				// Any exception is shown and the method falls through to return 0.
				return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.TotalRecords(0, processID));
			}
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return 0;
		}
		#endregion GetTotalRecords

		#region QueryStatus
		/// <summary>
		/// This function would be invoked by the base class to know the status of the process.
		/// </summary>
		/// <param name="processID"></param>
		/// <returns></returns>
		protected override int QueryStatus(int processID)
		{
			try
			{
				// Failures are reported here and the method returns 0 rather than throwing.
				return RemoteObjects.Invoke<IProcess, int>(objProcess => objProcess.QueryStatus(0, processID));
			}
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return 0;
		}
		#endregion QueryStatus

		#region OnProcessComplete
		/// <summary>
		/// This function would be invoked by the base class after the process is successfully completed.
		/// </summary>
		/// <param name="processID"></param>
		protected override void OnProcessComplete(int processID)
		{
            try
            {
                // Error records come back per session and process ID; null or zero rows is treated
                // as full success.
                DataTable dataTable = RemoteObjects.Invoke<IProcess, DataTable>(objProcess => objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));

                if (((dataTable != null) && (dataTable.Rows.Count > 0)))
                {

                    // One row with ErrorType 'Exception' is enough to stop; only the first such
                    // message is shown and the grid is not reloaded.
                    DataRow[] drowErrors = dataTable.Select("ErrorType = 'Exception'");

                    // When none of the rows are exceptions, all returned rows become the content
                    // of a print-preview report.
                    if (drowErrors.Length == 0)
                    {
                        DataSet dset;
                        DataTable dt;

                        dset = new DataSet();
                        objReportBase = new NordabexReportBaseForm(true);
                        objReportBase.Text = "";

                        // The copy is a table that no other DataSet owns, which Tables.Add
                        // requires.
                        dt = dataTable.Copy();
                        dset.Tables.Add(dt);
                        // Report rows are ordered by Property, then BuildingNo, UnitNo and
                        // AccountNo.
                        dset.Tables[0].DefaultView.Sort = "Property,BuildingNo,UnitNo,AccountNo";

                        this.Cursor = Cursors.WaitCursor;
                        // The wait cursor covers report generation and is restored on the next
                        // line once it returns.
                        objReportBase.GenerateReport(ControlEnumerations.ReportAction.PrintPreview, dset, Utilities.GetReportDocument(122, NORDABEXInit.CompanyID, 0), dset);

                        this.Cursor = Cursors.Default;

                        PopulateGrid();
                    }
                    else
                    {
                        MessageBox.Show(this, drowErrors[0]["ErrorMsg"].ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // No error rows at all means success; the grid is reloaded so processed
                    // records drop out or show their new state.
                    MessageBox.Show("Successfully processed");
                    PopulateGrid();
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}
		#endregion OnProcessComplete

		#region PopulateCombo
		/// <summary>
		/// This function is invoked to populate the property and process type combo boxes.
		/// </summary>
		/// <returns></returns>
		private bool PopulateCombo() 
		{
            // Returns false when the lookup set is null, has no tables, or has a missing or empty
            // Property table; a missing Action table leaves Process Type unbound but still returns
            // true.
            if (dsPropPerPop != null && dsPropPerPop.Tables.Count > 0)
            {
                DataTable dtbProperty = dsPropPerPop.Tables["Property"];

                if (dtbProperty != null && dtbProperty.Rows.Count > 0)
                {
                    // An "All" row with ID 0 is inserted at the top of the shared Property table
                    // itself, not a copy.
                    DataRow drNew = dtbProperty.NewRow();
                    drNew["PropertyName"] = "All";
                    drNew["PropertyID"] = 0;

                    dtbProperty.Rows.InsertAt(drNew, 0);

                    lcgProperty.Bind(dtbProperty, "PropertyName", "PropertyID");
                }
                else
                {
                    return false;
                }

                DataTable dtbProcessType = dsPropPerPop.Tables["Action"];

                if (dtbProcessType != null && dtbProcessType.Rows.Count > 0)
                {
                    // Only the first Action row with CONST_VAL 2 is removed before binding the
                    // Process Type combo.
                    DataRow[] drows = dtbProcessType.Select("CONST_VAL = 2");
                    if (drows.Length > 0)
                    {
                        dtbProcessType.Rows.Remove(drows[0]);
                    }

                    lcgProcessType.Bind(dtbProcessType, "CONST_NAME", "CONST_VAL");
                }
            }
            else
            {
                return false;
            }
            return true;
		}
		#endregion PopulateCombo

		#region PopulateGrid
		/// <summary>
		/// This function is invoked to view the data in the grid.
		/// </summary>
		private void PopulateGrid()
		{
			try
			{
                // Set first so row-change events raised while the grid is rebound do not start
                // detail lookups.
                blnGridLoading = true;

                string strFilterCondition = GetFilterCondition();

                // The filter is read from the controls at call time, so every combo change, search
                // or reset reloads with the current criteria.
                dtbMoveinTransferDetails = RemoteObjects.Invoke<IProperty, DataTable>(objProp => objProp.GetMoveInTransferDetails(strFilterCondition));
						
				// On a null result the old grid and buttons stay as they were, and blnGridLoading
				// stays true, so row changes keep being ignored until a later load succeeds.
				if(dtbMoveinTransferDetails != null)
				{
					// The table name is set again because the style added by ApplyGridStyles maps
					// by this name.
					dtbMoveinTransferDetails.TableName = "MoveInTransfer";
					// Styles are set up before DataSource is assigned so the columns show with
					// their widths and editors from the first paint.
					ApplyGridStyles();
                    // Turning off AllowNew stops the grid from offering a blank row for new
                    // records.
                    dtbMoveinTransferDetails.DefaultView.AllowNew = false;

                    grdApproval.DataSource = dtbMoveinTransferDetails;
					grdApproval.Refresh();
					// Cleared only after binding, so from here on user row changes load customer
					// details.
					blnGridLoading = false;

					if(dtbMoveinTransferDetails.Rows.Count > 0)
					{
						// The row-change event was suppressed during loading, so the handler is
						// called directly to show details for the first row.
						grdApproval.Select(0);
						grdApproval_SelectedRowChange();
					}

					EnableButtons();
				}
			}
			catch(FacadeException fex)
			{
				MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion PopulateGrid

		#region ApplyGridStyles
		/// <summary>
		/// This function is invoked to apply grid styles to the grid.
		/// </summary>
		private void ApplyGridStyles()
		{
			try
			{
				// A new style is built on every load but is added only while the grid has none
				// (see the check at the end), so the first style stays in use.
				DataGridTableStyle dgGridStyles = new DataGridTableStyle();
				dgGridStyles.MappingName = dtbMoveinTransferDetails.TableName;
				dgGridStyles.RowHeadersVisible = false;
				dgGridStyles.RowHeaderWidth = 0;

				DataGridTextBoxColumn dgcStyle;

				// The descriptive columns are read-only; only Selection and Reason are meant to be
				// edited.
				dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "Type";
				dgcStyle.NullText = "";
				dgcStyle.Width = 60;
                dgcStyle.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

				dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "AccountNo";
				dgcStyle.NullText = "";
				dgcStyle.Width = 87;
                dgcStyle.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

				dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "PropertyName";
				dgcStyle.NullText = "";
				dgcStyle.Width = 100;
                dgcStyle.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

                dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "BuildingNo";
				dgcStyle.NullText = "";
				dgcStyle.Width = 80;
                dgcStyle.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

				dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "UnitNo";
				dgcStyle.NullText = "";
				dgcStyle.Width = 69;
                dgcStyle.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

				dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "LocationNo";
				dgcStyle.NullText = "";
				dgcStyle.Width = 100;
                dgcStyle.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

				DataGridDateTimeColumn dgdtcDMove = new DataGridDateTimeColumn();
				dgdtcDMove.HeaderText = "";
				dgdtcDMove.MappingName = "MoveDate";
				dgdtcDMove.NullText = "";
				dgdtcDMove.Width = 60;
                dgdtcDMove.ReadOnly = true;
				dgGridStyles.GridColumnStyles.Add(dgdtcDMove);

                // Selection is an editable combo that shows CONST_NAME and stores CONST_VAL from
                // the "Selection" lookup table.
                DataGridComboBoxColumn dcboSelection = new DataGridComboBoxColumn();
                dcboSelection.MappingName = "Selection";
                dcboSelection.HeaderText = "";
                dcboSelection.Width = 60;
                dcboSelection.NullText = "";
                dcboSelection.ReadOnly = false;

                // If the lookup set has no Selection table, the next line throws and the catch
                // below reports it.
                DataTable dtbCboSelection = dsPropPerPop.Tables["Selection"];

                dcboSelection.DataSource = dtbCboSelection.DefaultView;
                dcboSelection.DisplayMember = "CONST_NAME";
                dcboSelection.ValueMember = "CONST_VAL";

                dcboSelection.ReadOnly = false;

				dgGridStyles.GridColumnStyles.Add(dcboSelection);

				dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "Reason";
				dgcStyle.NullText = "";
				dgcStyle.Width = 100;
                dgcStyle.ReadOnly = false;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

                dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "CompanyID";
				dgcStyle.NullText = "";
				// Width 0 keeps CompanyID and CustomerName mapped in the style but hidden on
				// screen.
				dgcStyle.Width = 0;
                dgcStyle.ReadOnly = false;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

                dgcStyle = new DataGridStringColumn();
				dgcStyle.HeaderText = "";
				dgcStyle.MappingName = "CustomerName";
				dgcStyle.NullText = "";
				dgcStyle.Width = 0;
                dgcStyle.ReadOnly = false;
				dgGridStyles.GridColumnStyles.Add(dgcStyle);

				// Adds the style only when the grid has none yet, so later calls leave the
				// existing style in place.
				if(grdApproval.TableStyles.Count <= 0)
				{
					grdApproval.TableStyles.Add(dgGridStyles);
				}
			}
			catch(FacadeException fex)
			{
				MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion ApplyGridStyles

		#region SelectedRowChange
		/// <summary>
		/// This event is raised after the row gets selected.
		/// </summary>
		private void grdApproval_SelectedRowChange()
		{
			// Skipped while PopulateGrid is rebinding, so no remote call is made for rows passing
			// through during a load.
			if(!blnGridLoading)
			{
				if(dtbMoveinTransferDetails.Rows.Count > 0)
				{
					// EditRow() gives a table whose first row is the current grid row; its
					// MoveType and MoveInTransferID pick the customer details to fetch.
					dsCustDetails = RemoteObjects.Invoke<IProperty, DataSet>(objProp => objProp.GetMoveInTransferCustomerDetails(Convert.ToInt32(grdApproval.EditRow().Rows[0]["MoveType"]), Convert.ToInt32(grdApproval.EditRow().Rows[0]["MoveInTransferID"])));
					if(dsCustDetails.Tables.Count > 0)
					{
						// With two rows returned, the copy keeps only the second; with one row, it
						// keeps that row.
						dtbCustDetails = dsCustDetails.Tables[0].Copy();
						if(dtbCustDetails.Rows.Count > 1)
						{
							dtbCustDetails.Rows.RemoveAt(0);
							dtbCustDetails.AcceptChanges();
						}

						// The original table is passed, and PopulateCustomerDetails drops its
						// first row in the same way, so the display and dtbCustDetails use the
						// same row.
						PopulateCustomerDetails(dsCustDetails.Tables[0], Convert.ToInt32(grdApproval.EditRow().Rows[0]["MoveType"]));
					}
				}
			}
		}
		#endregion SelectedRowChange

		#region PopulateCustomerDetails
		/// <summary>
		/// This function is invoked to display the customer details of the selected record.
		/// </summary>
		/// <param name="custDetails"></param>
		/// <param name="moveType"></param>
		private void PopulateCustomerDetails(DataTable custDetails, int moveType)
		{
			// strCustDetails fills the right-hand "to" box and strCustDetails1 fills the left-hand
			// "from" box.
			StringBuilder strCustDetails = new StringBuilder();
			StringBuilder strCustDetails1 = new StringBuilder();

			if(custDetails != null && custDetails.Rows.Count > 0)
			{
				// When there is more than one row, the first is removed from the caller's table
				// itself.
				if(custDetails.Rows.Count > 1)
				{
					custDetails.Rows.RemoveAt(0);
				}

				// Move types 1 and 3 fill the "to" box from the current columns; any other type
				// leaves both boxes empty.
				if(moveType == 1 || moveType == 3)
				{
					DataRow drCustDetails = custDetails.Rows[0];

                    // A line is added only when the value is non-empty; DBNull.ToString() gives an
                    // empty string, so database nulls are skipped.
                    if (drCustDetails["PropertyName"] != null && drCustDetails["PropertyName"].ToString().Length > 0)
						strCustDetails.Append("Community: " + drCustDetails["PropertyName"]?.ToString() + Environment.NewLine);

					if (drCustDetails["CustomerName"] != null && drCustDetails["CustomerName"].ToString().Length > 0)
						strCustDetails.Append("Name: " + drCustDetails["CustomerName"]?.ToString() + Environment.NewLine);

					if (drCustDetails["BillAddress"] != null && drCustDetails["BillAddress"].ToString().Length > 0)
						strCustDetails.Append("Address: " + drCustDetails["BillAddress"]?.ToString() + Environment.NewLine);

					if (drCustDetails["CityStateZip"] != null && drCustDetails["CityStateZip"].ToString().Length > 0)
						strCustDetails.Append("City,State,Zip: " + drCustDetails["CityStateZip"]?.ToString() + Environment.NewLine);

					if (drCustDetails["Location"] != null && drCustDetails["Location"].ToString().Length > 0)
						strCustDetails.Append("Location: " + drCustDetails["Location"]?.ToString() + Environment.NewLine);

					if (drCustDetails["LocationNo"] != null && drCustDetails["LocationNo"].ToString().Length > 0)
						strCustDetails.Append("LocationNo: " + drCustDetails["LocationNo"]?.ToString() + Environment.NewLine);

					if (drCustDetails["BuildingUnit"] != null && drCustDetails["BuildingUnit"].ToString().Length > 0)
						strCustDetails.Append("Building and Unit No.: " + drCustDetails["BuildingUnit"]?.ToString() + Environment.NewLine);

					if (drCustDetails["StreetInfo"] != null && drCustDetails["StreetInfo"].ToString().Length > 0)
						strCustDetails.Append("Street Info.: " + drCustDetails["StreetInfo"]?.ToString() + Environment.NewLine);

					// The length check runs before Convert.ToDateTime, so a DBNull MoveDate is
					// never converted.
					if (drCustDetails["MoveDate"] != null && drCustDetails["MoveDate"].ToString().Length > 0)
						strCustDetails.Append("Move Date: " + Convert.ToDateTime(drCustDetails["MoveDate"]).ToShortDateString() + Environment.NewLine);

					if (drCustDetails["PreviousRead"] != null && drCustDetails["PreviousRead"].ToString().Length > 0)
						strCustDetails.Append("Previous Read:" + drCustDetails["PreviousRead"]?.ToString() + Environment.NewLine);

					if (drCustDetails["CurrentRead"] != null && drCustDetails["CurrentRead"].ToString().Length > 0)
						strCustDetails.Append("Current Read: " + drCustDetails["CurrentRead"]?.ToString() + Environment.NewLine);

					if (drCustDetails["InventoryItemReadDate"] != null && drCustDetails["InventoryItemReadDate"].ToString().Length > 0)
						strCustDetails.Append("Read Date:" + drCustDetails["InventoryItemReadDate"]?.ToString() + Environment.NewLine);
				}

				// Type 3 also fills the "from" box from the same row, using the columns ending in
				// "Old".
				if(moveType == 3)
				{
					DataRow drCustDetails1 = custDetails.Rows[0];

					if (drCustDetails1["PropertyName"] != null && drCustDetails1["PropertyName"].ToString().Length > 0)
						strCustDetails1.Append("Community: " + drCustDetails1["PropertyName"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["CustomerName"] != null && drCustDetails1["CustomerName"].ToString().Length > 0)
						strCustDetails1.Append("Name: " + drCustDetails1["CustomerName"]?.ToString() + Environment.NewLine);
			
					if (drCustDetails1["BillAddressOld"] != null && drCustDetails1["BillAddressOld"].ToString().Length > 0)
						strCustDetails1.Append("Address: " + drCustDetails1["BillAddressOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["CityStateZipOld"] != null && drCustDetails1["CityStateZipOld"].ToString().Length > 0)
						strCustDetails1.Append("City,State,Zip: " + drCustDetails1["CityStateZipOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["LocationOld"] != null && drCustDetails1["LocationOld"].ToString().Length > 0)
						strCustDetails1.Append("Location: " + drCustDetails1["LocationOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["LocationNoOld"] != null && drCustDetails1["LocationNoOld"].ToString().Length > 0)
						strCustDetails1.Append("LocationNo: " + drCustDetails1["LocationNoOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["BuildingUnitOld"] != null && drCustDetails1["BuildingUnitOld"].ToString().Length > 0)
						strCustDetails1.Append("Building and Unit No.: " + drCustDetails1["BuildingUnitOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["StreetInfoOld"] != null && drCustDetails1["StreetInfoOld"].ToString().Length > 0)
						strCustDetails1.Append("Street Info.: " + drCustDetails1["StreetInfoOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["MoveDate"] != null && drCustDetails1["MoveDate"].ToString().Length > 0)
						strCustDetails1.Append("Move Date: " + Convert.ToDateTime(drCustDetails1["MoveDate"]).ToShortDateString() + Environment.NewLine);

					// PreviousReadOld is read only when the result contains that column; the other
					// Old columns are indexed directly.
					if (drCustDetails1.Table.Columns.Contains("PreviousReadOld") && drCustDetails1["PreviousReadOld"] != null && drCustDetails1["PreviousReadOld"].ToString().Length > 0)
						strCustDetails1.Append("Previous Read:" + drCustDetails1["PreviousReadOld"]?.ToString() + Environment.NewLine);

					if (drCustDetails1["CurrentReadOld"] != null && drCustDetails1["CurrentReadOld"].ToString().Length > 0)
						strCustDetails1.Append("Current Read: " + drCustDetails1["CurrentReadOld"]?.ToString() + Environment.NewLine);
			
					if (drCustDetails1["InventoryItemReadDateOld"] != null && drCustDetails1["InventoryItemReadDateOld"].ToString().Length > 0)
						strCustDetails1.Append("Read Date:" + drCustDetails1["InventoryItemReadDateOld"]?.ToString() + Environment.NewLine);
				}
			}
            
            // Both boxes are overwritten on every call, so they become empty when there are no
            // rows or the move type matches neither branch.
            ltgToDetails.TextBoxText = strCustDetails.ToString();
			ltgFromDetails.TextBoxText = strCustDetails1.ToString();
		}
		#endregion PopulateCustomerDetails

		#region lcgProperty_ComboBoxSelectedIndexChanged
		/// <summary>
		/// This event is raised when a new Property is selected from the drop down list.
		/// </summary>
		private void lcgProperty_ComboBoxSelectedIndexChanged()
		{
			// Any change of property reloads the grid with the new filter and drops unsaved
			// Selection edits.
			PopulateGrid();
		}
		#endregion lcgProperty_ComboBoxSelectedIndexChanged

		#region lcgProcessType_ComboBoxSelectedIndexChanged
		/// <summary>
		/// This event is raised when a new process type is selected from the drop down list.
		/// </summary>
		private void lcgProcessType_ComboBoxSelectedIndexChanged()
		{
			// Reloads the grid with the new move type in the filter, dropping unsaved edits.
			PopulateGrid();
		}
		#endregion lcgProcessType_ComboBoxSelectedIndexChanged

		#region btnApproveAll_Click
		/// <summary>
		/// This event is raised when the user clicks the Approve all button.
		/// This marks all the records in the grid as approved.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnApproveall_Click(object sender, EventArgs e)
		{
			// Sets every row in the table to 1, the code GetSelectionstatus uses for Approved;
			// nothing is stored until Save.
			for(int intCounter = 0; intCounter < dtbMoveinTransferDetails.Rows.Count; intCounter++)
			{
				dtbMoveinTransferDetails.Rows[intCounter]["Selection"] = 1;
			}

			grdApproval.Refresh();
		}

		#endregion btnApproveAll_Click

		#region btnRejectall_Click
		/// <summary>
		/// This event is raised when the user clicks the Reject all button.
		/// This marks all the records in the grid as rejected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRejectall_Click(object sender, EventArgs e)
		{
			for(int intCounter = 0; intCounter < dtbMoveinTransferDetails.Rows.Count; intCounter++)
			{
				// Sets every row to 0, the code GetSelectionstatus uses for Reject; this changes
				// only the in-memory table.
				dtbMoveinTransferDetails.Rows[intCounter]["Selection"] = 0;
			}

			grdApproval.Refresh();
		}
		#endregion btnRejectall_Click

		#region btnResetall_Click
		/// <summary>
		/// This event is raised when the user clicks the Reset all button.
		/// This repopulates the grid.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnResetall_Click(object sender, EventArgs e)
		{
			// Reloading from the server throws away every unsaved Selection and Reason change.
			PopulateGrid();
		}
		#endregion btnResetall_Click

		#region grdApproval_DoubleClick
		/// <summary>
		/// This event is used to open the Edit Move In/Transfer window which displays more fields and allows to change
		/// the values.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdApproval_DoubleClick(object sender, EventArgs e)
		{
            // MoveType 1 opens EditMoveIn with only the "to" text; any other type opens
            // EditTransferCustomer with both texts. Both get dtbCustDetails from the last row
            // change.
            if (dtbMoveinTransferDetails.Rows.Count > 0)
            {
                if (Convert.ToInt32(grdApproval.EditRow().Rows[0]["MoveType"]) == 1)
                {
                    EditMoveIn editMoveIn = new EditMoveIn ();
                    editMoveIn.MoveInDetails = ltgToDetails.TextBoxText;
                    OpenEditDialog(editMoveIn, dtbCustDetails);
                    // The grid is reloaded after OpenEditDialog returns so edits made in the
                    // dialog appear.
                    PopulateGrid();
                }
                else
                {
                    EditTransferCustomer editTransferCustomer = new EditTransferCustomer ();
                    editTransferCustomer.MoveInDetails = ltgToDetails.TextBoxText;
                    editTransferCustomer.TransferDetails = ltgFromDetails.TextBoxText;
                    OpenEditDialog(editTransferCustomer, dtbCustDetails);
                    PopulateGrid();
                }
            }
		}
		#endregion grdApproval_DoubleClick

		#region btnEdit_Click
		/// <summary>
		/// This event is raised when the user clicks the edit button in order to open the 
		/// edit window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">Event object</param>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
            // Runs only when the grid has a current row; it then reuses the double-click path.
            if (grdApproval.Position >= 0)
            {
                grdApproval_DoubleClick(this.btnEdit, EventArgs.Empty);
            }
		}
		#endregion btnEdit_Click

        #region btnSave_Click

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Log a BI Action to get log performance
            Utilities.BILogAction(BIActionEnum.Approval_Manager, BIActionEnum.Save, within: this);
            // The grid is reloaded and the form status reset only when Save reports success.
            if (Save())
            {
                PopulateGrid();
                ResetFormStatus();
            }
        }
        #endregion btnSave_Click

		#region EnableButtons
		/// <summary>
		/// This function is invoked to enable / disable buttons.
		/// </summary>
		private void EnableButtons()
		{
			// Bulk, Save and Process buttons depend only on whether rows exist; Edit also needs a
			// current row position.
			if(dtbMoveinTransferDetails.Rows.Count > 0)
			{
				btnApproveall.Enabled = true;
				btnRejectall.Enabled = true;
				btnResetall.Enabled = true;
                btnProcess.Enabled = true;
                btnSave.Enabled = true;
				if(grdApproval.Position >= 0)
				{
					btnEdit.Enabled = true;
				}
			}
			else
			{
				btnApproveall.Enabled = false;
				btnRejectall.Enabled = false;
				btnResetall.Enabled = false;
				btnEdit.Enabled = false;
				// With no rows, the detail boxes are cleared and the form status is reset.
				ltgFromDetails.TextBoxText = String.Empty;
				ltgToDetails.TextBoxText = String.Empty;
                btnProcess.Enabled = false;
                btnSave.Enabled = false;
                ResetFormStatus();
            }
		}
		#endregion EnableButtons

		#region GetFilterCondition
		/// <summary>
		/// This function is invoked to get the filters chosen by the user on the UI.
		/// </summary>
		/// <returns></returns>
		private string GetFilterCondition()
		{
			// Builds a one-row table of strings and returns it as DataSet XML; this string is the
			// filter for both loading and processing.
			System.Data.DataSet objFilterDataSet = new System.Data.DataSet ();
			System.Data.DataTable dtbFilter = new System.Data.DataTable ();
			
			dtbFilter.Columns.Add ("CompanyID");
			dtbFilter.Columns.Add ("PropertyID");
			dtbFilter.Columns.Add ("MoveType");
			dtbFilter.Columns.Add("Selection");
			dtbFilter.Columns.Add("FromDate");
			dtbFilter.Columns.Add("ToDate");
			dtbFilter.Columns.Add("SessionID");
			dtbFilter.Columns.Add("UserAltered");

			System.Data.DataRow drowFilter = dtbFilter.NewRow ();
			drowFilter["CompanyID"] = NORDABEXInit.CompanyID; 

			// A null combo value leaves the column null, and DataSet XML omits null columns, so
			// the element is left out.
			if (lcgProperty.ComboBoxSelectedValue != null)
				drowFilter["PropertyID"] = lcgProperty.ComboBoxSelectedValue.ToString();

            if (lcgProcessType.ComboBoxSelectedValue != null)
				drowFilter["MoveType"] = lcgProcessType.ComboBoxSelectedValue.ToString();

			// Example: Approved and No Selection checked gives "1,2".
			drowFilter["Selection"] = GetSelectionstatus();
			// Dates go out as culture-dependent short date strings, not as DateTime values.
			drowFilter["FromDate"] = ldpFrom.DatePickerValue.ToShortDateString();
			drowFilter["ToDate"] = ldpTo.DatePickerValue.ToShortDateString();
			drowFilter["SessionID"] = NORDABEXInit.SessionID;
			drowFilter["UserAltered"] = NORDABEXInit.UserIDNo;

			dtbFilter.Rows.Add (drowFilter);
			dtbFilter.AcceptChanges ();

			objFilterDataSet.Tables.Add (dtbFilter);

			return objFilterDataSet.GetXml();
		}
		#endregion GetFilterCondition

		#region GetSelectionstatus
		/// <summary>
		/// This function is invoked to get the selection status checked by the user on the UI.
		/// </summary>
		/// <returns></returns>
		private string GetSelectionstatus()
		{
			// Builds a comma list in the fixed order Approved=1, Reject=0, No Selection=2; all
			// three gives "1,0,2" and none gives an empty string.
			string pstrSelection = "";
			
			if(chkApproved.Checked)
				pstrSelection = "1";

			if(chkReject.Checked)
			{
				// A comma is added only when an earlier code is already present, so the list never
				// starts with a comma.
				if(pstrSelection != "")
					pstrSelection = pstrSelection + ",0";
				else
					pstrSelection = "0";
			}

			if(chkNoSelection.Checked)
			{
				if(pstrSelection != "")
					pstrSelection = pstrSelection + ",2";
				else
					pstrSelection = "2";
			}

			return pstrSelection;
		}
		#endregion GetSelectionstatus

		#region btnSearch_Click
		/// <summary>
		/// The event is raised when the user clicks on the Search button.
		/// This completes a search based on the filters selected by the user .
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e">Event object</param>
		private void btnSearch_Click (object sender, EventArgs e)
		{
			try
			{
                // PopulateGrid already catches its own errors; these handlers catch anything that
                // gets past it.
                PopulateGrid ();
			}
			catch(FacadeException fex)
			{
				MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        #endregion btnSearch_Click
        #region DisplayTextUpperCase
        /// <summary>
        /// This function sets the Character casing as upper if the settings in UMS.exe.config file is enabled for this
        /// </summary>
        private void DisplayTextUpperCase()
        {
            // Casing is switched to upper only when the setting is on; otherwise the designer's
            // Normal casing stays.
            if (NORDABEXInit.IsTextUpperCase)
            {
                this.ltgFromDetails.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
                this.ltgToDetails.NordabexTextBox.CharacterCasing = CharacterCasing.Upper;
            }
        }
        #endregion DisplayTextUpperCase
        #endregion Button Events
    }
}
