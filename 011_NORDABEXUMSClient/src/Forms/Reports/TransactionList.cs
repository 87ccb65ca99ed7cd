/*
 * Collects criteria for a transaction list report and turns them into report input. PreLoadData
 * fills the combos and checked lists from two remote calls and presets the date and time pickers.
 * FormLoad creates the working DataTables that PrepareReport later clears and refills, so FormLoad
 * must have run first. PrepareReport adds those tables to the base limit DataSet, builds a typed
 * TransactionListLimitOption for the report data, and shares intTransType with
 * GetTransactionListLimits. SetParams pushes display strings, dates and flags into named Crystal
 * Reports parameters, and the FromDate and ToDate properties merge each date picker with its
 * separate time picker.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using System.Linq;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Forms.Reports
{
	using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	public class TransactionList : NordabexReportBaseForm
	{
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
		private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDepositTran;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpExemptTax;
		private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkExemptTax;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
		private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpTranTypes;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpUserID;
		private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboUserID;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// strORSeperator followed by strSpace joins checked display texts as ", " in the parameter
		/// strings.
		/// </summary>
		private string strORSeperator=",";
		private string strSpace=" ";

		private DataTable dtbSortOrder;

		private DataTable dtbTranMaster;
		
		private DataTable dtbTran;
		
		private DataTable dtbReportView;
		
		private DataTable dtbDepositType;

		private DataTable	dtbUserID;
		/// <summary>
		/// Each parameter set in SetParams gets a fresh ParameterDiscreteValue held in this field.
		/// </summary>
		private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
		private CheckedListBox clbTranTypes;
		private CheckedListBox clbDeposits;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnSelectAll;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnDeselect;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnSelectTran;
		private NORDABEX.UMS.FWK.UI.Button.ImageButton btnDeDelectTran;
		private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
		private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;
		/// <summary>
		/// Reset by GetTranType, raised by 10000 in PrepareReport when positive, and read by
		/// GetTransactionListLimits, so its value depends on that call order.
		/// </summary>
		private int intTransType=0;
		
		public TransactionList()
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
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpToTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpDepositTran = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnDeDelectTran = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnSelectTran = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.clbDeposits = new System.Windows.Forms.CheckedListBox();
            this.grpExemptTax = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkExemptTax = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTranTypes = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.btnDeselect = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.btnSelectAll = new NORDABEX.UMS.FWK.UI.Button.ImageButton();
            this.clbTranTypes = new System.Windows.Forms.CheckedListBox();
            this.grpUserID = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboUserID = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpDepositTran.SuspendLayout();
            this.grpExemptTax.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpTranTypes.SuspendLayout();
            this.grpUserID.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpIncludeServices
            // 
            this.grpIncludeServices.Visible = true;
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(357, 625);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            this.rbgReportBar.TabIndex = 800;
            // 
            // btnSearchLocation
            // 
            this.btnSearchLocation.BackColor = System.Drawing.Color.Blue;
            this.btnSearchLocation.UseVisualStyleBackColor = false;
            // 
            // btnSearchCustomer
            // 
            this.btnSearchCustomer.BackColor = System.Drawing.Color.Blue;
            this.btnSearchCustomer.UseVisualStyleBackColor = false;
            // 
            // grpCodeFilters
            // 
            this.grpCodeFilters.Location = new System.Drawing.Point(10, 264);
            // 
            // btnSelectCycles
            // 
            this.btnSelectCycles.BackColor = System.Drawing.Color.Blue;
            this.btnSelectCycles.UseVisualStyleBackColor = false;
            // 
            // btnSearchBillGroup
            // 
            this.btnSearchBillGroup.BackColor = System.Drawing.Color.Blue;
            this.btnSearchBillGroup.UseVisualStyleBackColor = false;
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(10, 624);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(258, 574);
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpToTime);
            this.grpDateRange.Controls.Add(this.ldpFromTime);
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 97);
            this.grpDateRange.TabIndex = 3;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(110, 67);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(90, 20);
            this.ldpToTime.TabIndex = 322;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 67);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(90, 20);
            this.ldpFromTime.TabIndex = 321;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2004, 8, 12, 15, 20, 58, 246);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 320;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 310;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 450);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 6;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort order";
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 610;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpDepositTran
            // 
            this.grpDepositTran.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDepositTran.Controls.Add(this.btnDeDelectTran);
            this.grpDepositTran.Controls.Add(this.btnSelectTran);
            this.grpDepositTran.Controls.Add(this.clbDeposits);
            this.grpDepositTran.Location = new System.Drawing.Point(368, 275);
            this.grpDepositTran.Name = "grpDepositTran";
            this.grpDepositTran.Size = new System.Drawing.Size(298, 165);
            this.grpDepositTran.TabIndex = 5;
            this.grpDepositTran.TabStop = false;
            this.grpDepositTran.Tag = "grpDepositTransactions";
            this.grpDepositTran.Text = "Deposit transactions";
            // 
            // btnDeDelectTran
            // 
            this.btnDeDelectTran.BackColor = System.Drawing.Color.Transparent;
            this.btnDeDelectTran.FlatAppearance.BorderSize = 0;
            this.btnDeDelectTran.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeDelectTran.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeDelectTran.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeDelectTran.Location = new System.Drawing.Point(268, 85);
            this.btnDeDelectTran.Name = "btnDeDelectTran";
            this.btnDeDelectTran.ParentElement = null;
            this.btnDeDelectTran.Size = new System.Drawing.Size(25, 25);
            this.btnDeDelectTran.TabIndex = 540;
            this.btnDeDelectTran.Tag = "ocgDeselect";
            this.btnDeDelectTran.UseVisualStyleBackColor = false;
            this.btnDeDelectTran.Click += new System.EventHandler(this.btnDeDelectTran_Click);
            // 
            // btnSelectTran
            // 
            this.btnSelectTran.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectTran.FlatAppearance.BorderSize = 0;
            this.btnSelectTran.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectTran.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectTran.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectTran.Location = new System.Drawing.Point(268, 55);
            this.btnSelectTran.Name = "btnSelectTran";
            this.btnSelectTran.ParentElement = null;
            this.btnSelectTran.Size = new System.Drawing.Size(25, 25);
            this.btnSelectTran.TabIndex = 530;
            this.btnSelectTran.Tag = "ocgSelect";
            this.btnSelectTran.UseVisualStyleBackColor = false;
            this.btnSelectTran.Click += new System.EventHandler(this.btnSelectTran_Click);
            // 
            // clbDeposits
            // 
            this.clbDeposits.CheckOnClick = true;
            this.clbDeposits.Location = new System.Drawing.Point(10, 20);
            this.clbDeposits.Name = "clbDeposits";
            this.clbDeposits.Size = new System.Drawing.Size(253, 124);
            this.clbDeposits.TabIndex = 560;
            // 
            // grpExemptTax
            // 
            this.grpExemptTax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpExemptTax.Controls.Add(this.chkExemptTax);
            this.grpExemptTax.Location = new System.Drawing.Point(10, 550);
            this.grpExemptTax.Name = "grpExemptTax";
            this.grpExemptTax.Size = new System.Drawing.Size(348, 51);
            this.grpExemptTax.TabIndex = 13;
            this.grpExemptTax.TabStop = false;
            this.grpExemptTax.Tag = "grpExemptTax";
            this.grpExemptTax.Text = "Exempt Tax";
            // 
            // chkExemptTax
            // 
            this.chkExemptTax.AutoSize = true;
            this.chkExemptTax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkExemptTax.Location = new System.Drawing.Point(10, 20);
            this.chkExemptTax.Name = "chkExemptTax";
            this.chkExemptTax.Size = new System.Drawing.Size(88, 18);
            this.chkExemptTax.TabIndex = 216;
            this.chkExemptTax.Tag = "chkExemptTax";
            this.chkExemptTax.Text = "Exempt Tax";
            this.chkExemptTax.UseVisualStyleBackColor = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 511);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 7;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 710;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpTranTypes
            // 
            this.grpTranTypes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTranTypes.Controls.Add(this.btnDeselect);
            this.grpTranTypes.Controls.Add(this.btnSelectAll);
            this.grpTranTypes.Controls.Add(this.clbTranTypes);
            this.grpTranTypes.Location = new System.Drawing.Point(368, 117);
            this.grpTranTypes.Name = "grpTranTypes";
            this.grpTranTypes.Size = new System.Drawing.Size(298, 156);
            this.grpTranTypes.TabIndex = 4;
            this.grpTranTypes.TabStop = false;
            this.grpTranTypes.Tag = "grpTransactionTypes";
            this.grpTranTypes.Text = "Transaction types";
            // 
            // btnDeselect
            // 
            this.btnDeselect.BackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.BorderSize = 0;
            this.btnDeselect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDeselect.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxClear24;
            this.btnDeselect.Location = new System.Drawing.Point(268, 81);
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.ParentElement = null;
            this.btnDeselect.Size = new System.Drawing.Size(25, 25);
            this.btnDeselect.TabIndex = 420;
            this.btnDeselect.Tag = "ocgDeselect";
            this.btnDeselect.UseVisualStyleBackColor = false;
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.BorderSize = 0;
            this.btnSelectAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSelectAll.Image = global::NORDABEX.UMS.Client.Properties.Resources.CheckBoxSelected24;
            this.btnSelectAll.Location = new System.Drawing.Point(268, 50);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.ParentElement = null;
            this.btnSelectAll.Size = new System.Drawing.Size(25, 25);
            this.btnSelectAll.TabIndex = 410;
            this.btnSelectAll.Tag = "btnSelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // clbTranTypes
            // 
            this.clbTranTypes.CheckOnClick = true;
            this.clbTranTypes.Location = new System.Drawing.Point(10, 20);
            this.clbTranTypes.Name = "chkTranTypes";
            this.clbTranTypes.Size = new System.Drawing.Size(253, 124);
            this.clbTranTypes.TabIndex = 430;
            // 
            // grpUserID
            // 
            this.grpUserID.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpUserID.Controls.Add(this.cboUserID);
            this.grpUserID.Location = new System.Drawing.Point(10, 490);
            this.grpUserID.Name = "grpUserID";
            this.grpUserID.Size = new System.Drawing.Size(348, 51);
            this.grpUserID.TabIndex = 12;
            this.grpUserID.TabStop = false;
            this.grpUserID.Tag = "grpUserID";
            this.grpUserID.Text = "User ID";
            // 
            // cboUserID
            // 
            this.cboUserID.AddBlankRow = false;
            this.cboUserID.DescriptionMember = "";
            this.cboUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserID.IsMandatory = false;
            this.cboUserID.IsValid = true;
            this.cboUserID.Location = new System.Drawing.Point(10, 20);
            this.cboUserID.MessageKey = null;
            this.cboUserID.Name = "cboUserID";
            this.cboUserID.ShowDescription = false;
            this.cboUserID.Size = new System.Drawing.Size(328, 21);
            this.cboUserID.TabIndex = 210;
            this.cboUserID.ViewEnabled = false;
            // 
            // TransactionList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 658);
            this.Controls.Add(this.grpUserID);
            this.Controls.Add(this.grpTranTypes);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpDepositTran);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpExemptTax);
            this.Name = "TransactionList";
            this.Tag = "TransactionList";
            this.Text = "a";
            this.Controls.SetChildIndex(this.grpExemptTax, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpDepositTran, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpTranTypes, 0);
            this.Controls.SetChildIndex(this.grpUserID, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpDepositTran.ResumeLayout(false);
            this.grpExemptTax.ResumeLayout(false);
            this.grpExemptTax.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpTranTypes.ResumeLayout(false);
            this.grpUserID.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region PreLoadData
		/// <summary>
		/// Returns false after showing a message if any step throws, leaving the caller to treat
		/// the preload as failed.
		/// </summary>
		public override bool PreLoadData()
		{
			bool blnStatus=true;
			
			try
			{
				IsExcludeEnabled=false;
				// Base limit controls are loaded from the company's limit options before the
				// report-specific lists are bound.
				PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
				
				DataSet dstPreload = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.TransactionListPrepopulate(NORDABEXInit.UserIDNo));

				cboSortOrder.DataSource = dstPreload.Tables["SortOrder"];
				// The sort and report type combos bind to the upper-cased column names CONST_VAL
				// and CONST_NAME.
				cboSortOrder.ValueMember="const_val".ToUpper();
				cboSortOrder.DisplayMember="const_name".ToUpper();	
			
				cboReportType.DataSource=dstPreload.Tables["ReportView"];
				cboReportType.ValueMember = "const_val".ToUpper();
				cboReportType.DisplayMember = "const_name".ToUpper();
				
				// A blank row with UserIDNo -1 goes first so that no user need be chosen;
				// GetUserID and GetTransactionListLimits both treat -1 as no user filter.
				DataRow drow=dstPreload.Tables["UserID"].NewRow();
				drow["UserIDNo"]=-1;
				drow["UserID"]=string.Empty;
				
				dstPreload.Tables["UserID"].Rows.InsertAt(drow,0);
				cboUserID.DataSource=dstPreload.Tables["UserID"];
				cboUserID.ValueMember="UserIDNo";
				cboUserID.DisplayMember="UserID";

				clbDeposits.DataSource=dstPreload.Tables["DepositTranMasterType"];
				clbDeposits.ValueMember="DepositTranMasterTypeID";
				clbDeposits.DisplayMember="DepositTranMasterTypeDesc";

				clbTranTypes.DataSource=dstPreload.Tables["tblTranType"];
				clbTranTypes.ValueMember="TranTypeID";
				clbTranTypes.DisplayMember="TranType";

				// To-time becomes 23:59:59 by adding hours, minutes and seconds to midnight, and
				// from-time stays at midnight, so the default range spans all of today.
				ldpToTime.Value=DateTime.Today; 	
				ldpToTime.Value=ldpToTime.Value.AddHours(23);
				ldpToTime.Value=ldpToTime.Value.AddMinutes(59);
				ldpToTime.Value=ldpToTime.Value.AddSeconds(59);

				ldpFromTime.Value=DateTime.Today; 	

				ldpTo.DatePickerValue=DateTime.Today;	
				ldpFrom.DatePickerValue=DateTime.Today;	

			}
			catch (FacadeException fex)
			{
				// A FacadeException shows its message and reports a failed preload, as do other
				// exceptions.
				MessageBox.Show(this,fex.Message,Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
				blnStatus=false;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,CustomMessage.Get(ex,ErrorType.Critical),Text,MessageBoxButtons.OK,MessageBoxIcon.Error);	
				blnStatus=false;
			}
			return blnStatus;
		}
		#endregion

		/// <summary>
		/// Builds the empty tables that each report run clears and refills; their table names are
		/// the names they carry inside the report DataSet.
		/// </summary>
		private void CreateTables()
		{	
			dtbDepositType=new DataTable("tblDepositType");
			dtbDepositType.Columns.Add("DepositTypeID",typeof(string));
			dtbDepositType.Columns.Add("DepositType",typeof(string));

			dtbTran=new DataTable("tblTranType");
			dtbTran.Columns.Add("TranTypeID",typeof(string));
			dtbTran.Columns.Add("TranType",typeof(string));

			dtbTranMaster=new DataTable("tblTranMaster");
			dtbTranMaster.Columns.Add("TranDateFrom",typeof(DateTime));
			dtbTranMaster.Columns.Add("TranDateThrough",typeof(DateTime));
			
			dtbUserID=new DataTable("tblUser");
			dtbUserID.Columns.Add("UserIDNo",typeof(string));
			dtbUserID.Columns.Add("UserID",typeof(string));

			dtbSortOrder=new DataTable("SortBy");
			dtbSortOrder.Columns.Add("OrderBy",typeof(string));
			dtbSortOrder.Columns.Add("OrderByDisplay",typeof(string));

			dtbReportView=new DataTable("ReportView");
			dtbReportView.Columns.Add("ReportViewID",typeof(string));
			dtbReportView.Columns.Add("ReportView",typeof(string));
		}

		/// <summary>
		/// Leaves dtbUserID empty for the blank -1 entry, otherwise writes one row with the chosen
		/// user's number and display text.
		/// </summary>
		private void GetUserID()
		{
			dtbUserID.Clear();
			if (int.Parse(cboUserID.SelectedValue.ToString())!=-1)
			{
				DataRow drow=dtbUserID.NewRow();
				drow["UserIDNo"]=cboUserID.SelectedValue;
				drow["UserID"]=cboUserID.Text;
			
				dtbUserID.Rows.Add(drow);
			}
		}

		/// <summary>
		/// Writes one row with the merged from and to date-times from FromDate and ToDate.
		/// </summary>
		private void GetDates()
		{
			dtbTranMaster.Clear();
			DataRow drow=dtbTranMaster.NewRow();
			drow["TranDateFrom"]=FromDate;
			drow["TranDateThrough"]=ToDate;
			dtbTranMaster.Rows.Add(drow);
		} 

		/// <summary>
		/// Checked deposit types are written first and checked transaction types after them, both
		/// into the TranTypeID and TranType columns of the same table.
		/// </summary>
		private void GetTranType()
		{
			intTransType=0;
			dtbTran.Clear();
			DataRow drow=null;
			for(int j=0;j<clbDeposits.Items.Count;j++)
			{
				if(clbDeposits.GetItemChecked(j))
				{
					drow=dtbTran.NewRow();
					DataRowView row = (DataRowView)clbDeposits.Items[j];
					drow["TranTypeID"]=row["DepositTranMasterTypeID"];
					drow["TranType"]=row["DepositTranMasterTypeDesc"];
					dtbTran.Rows.Add(drow);
				}
			}
			DataRow drow1=null;
			
			for(int j=0;j<clbTranTypes.Items.Count;j++)
			{
				if(clbTranTypes.GetItemChecked(j))
				{
					drow1=dtbTran.NewRow();
					DataRowView row = (DataRowView)clbTranTypes.Items[j];
					drow1["TranTypeID"]=row["TranTypeID"];
					drow1["TranType"]=row["TranType"];
					dtbTran.Rows.Add(drow1);
					// Only checked rows whose TranTypeID is 5 add their TransType column; if that
					// row holds 3, intTransType becomes 3 and PrepareReport later turns it into
					// 10003.
					if((int)row["TranTypeID"]==5)
					{
						intTransType+=(int)row["TransType"];
					}
				}
			}
		}

		/// <summary>
		/// Writes one row with the selected sort value and its display text.
		/// </summary>
		private void GetOrderBy()
		{
			dtbSortOrder.Clear();
			DataRow drow=dtbSortOrder.NewRow();
			drow["OrderBy"]=cboSortOrder.SelectedValue;
			drow["OrderByDisplay"]=cboSortOrder.Text;
			dtbSortOrder.Rows.Add(drow);
		}

		/// <summary>
		/// Writes one row with the selected report type value and its display text.
		/// </summary>
		private void GetReportView()
		{
			dtbReportView.Clear();
			DataRow drow=dtbReportView.NewRow();
			drow["ReportViewID"]=cboReportType.SelectedValue;
			drow["ReportView"]=cboReportType.Text;
			dtbReportView.Rows.Add(drow);
		}

		#region PrepareReport
		/// <summary>
		/// The Get helpers run before the DataSet is assembled, because each one clears and refills
		/// the table added right after, and GetTranType also sets intTransType for the steps below.
		/// </summary>
		protected override bool PrepareReport()
		{
			dtbDepositType.Clear();
			// The report document is chosen from the report ID, the company and the selected
			// report type value.
			PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(ReportID),NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
			GetOrderBy();
			GetReportView();
			GetUserID();
			GetTranType();
			GetDates();

			DataSet dstReport=GetLimitOptions(true);

			dstReport.Tables.Add(dtbUserID);
			dstReport.Tables.Add(dtbSortOrder);
			dstReport.Tables.Add(dtbTran);
			dstReport.Tables.Add(dtbTranMaster);
			dstReport.Tables.Add(dtbReportView);
			// A TransTypes table is added only when a checked TranTypeID 5 row contributed a
			// positive sum; the field now holds the sum plus 10000, and GetTransactionListLimits
			// reads the field.
			if(intTransType>0)
			{
				intTransType=intTransType+10000;
				DataTable dtbTransType=new DataTable("TransTypes");
				dtbTransType.Columns.Add("TransType",typeof(Int32));
				DataRow dr=dtbTransType.NewRow();
				dr["TransType"]=intTransType;
				dtbTransType.Rows.Add(dr);
				dtbTransType.AcceptChanges();
				dstReport.Tables.Add(dtbTransType);
			}
			SetDataSource(dstReport);
			// The same selections also reach the report data call as a typed limit object.
			PrepareReportData(r => r.GetReportDataForTransactionList(GetTransactionListLimits()));
			
			return true;
		}

		/// <summary>
		/// Joins the second bound column of each checked deposit row, so checking the first and
		/// third of rows A, B, C gives "A, C"; nothing checked gives an empty string.
		/// </summary>
		private string GetDepositTransactionListParameter()
		{
			System.Text.StringBuilder strBuilder=new System.Text.StringBuilder();
			string strValue;
			try
			{
				for(int j=0;j<clbDeposits.Items.Count;j++)
				{
					if(clbDeposits.GetItemChecked(j))
					{
						// The separator is written only once the builder already holds non-blank
						// text.
						if(strBuilder.ToString().Trim()==string.Empty)
						{
							strBuilder.Append(((DataRowView)clbDeposits.Items[j])[1].ToString());	
						}
						else
						{
 							strBuilder.Append(strORSeperator);
							strBuilder.Append(strSpace);
							strBuilder.Append(((DataRowView)clbDeposits.Items[j])[1].ToString());
						}
					}
				}
			}
			catch(Exception ex)
			{
				// On an exception the message is shown and the text gathered so far is still
				// returned.
				System.Windows.Forms.MessageBox.Show(this,CustomMessage.Get(ex, ErrorType.Critical),Text,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
			strValue=strBuilder.ToString();
			return strValue;
		}


		/// <summary>
		/// Same joining as GetDepositTransactionListParameter, over the checked transaction type
		/// rows.
		/// </summary>
		private string GetTransactionListParameter()
		{
			System.Text.StringBuilder strBuilder=new System.Text.StringBuilder();
			string strValue;
			try
			{
				for(int j=0;j<clbTranTypes.Items.Count;j++)
				{
					if(clbTranTypes.GetItemChecked(j))
					{
						if(strBuilder.ToString().Trim()==string.Empty)
						{
							strBuilder.Append(((DataRowView)clbTranTypes.Items[j])[1].ToString());	
						}
						else
						{
							strBuilder.Append(strORSeperator);
							strBuilder.Append(strSpace);
							strBuilder.Append(((DataRowView)clbTranTypes.Items[j])[1].ToString());
						}
					}
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this,CustomMessage.Get(ex, ErrorType.Critical),Text,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
			}
			strValue=strBuilder.ToString();
			return strValue;
		}
		#endregion

		#region SetParams
		/// <summary>
		/// Each parameter is looked up by name and set only if the loaded report defines it,
		/// clearing its current values first so one value replaces any earlier one.
		/// </summary>
		protected override void SetParams()
		{

			ParameterField prmTranType=Report.ParameterFields.Find("prmTransactionType",null);
			if(prmTranType!=null)
			{
				prmTranType.CurrentValues.Clear();
				objDiscerete=null;
				objDiscerete=new ParameterDiscreteValue();
				objDiscerete.Value=GetTransactionListParameter();
				prmTranType.CurrentValues.Add(objDiscerete);
			}

			prmTranType=null;
			prmTranType=Report.ParameterFields.Find("prmFromDate",null);
			if(prmTranType!=null)
			{
				prmTranType.CurrentValues.Clear();
				objDiscerete=null;
				objDiscerete=new ParameterDiscreteValue();
				objDiscerete.Value=ldpFrom.DatePickerValue;
				prmTranType.CurrentValues.Add(objDiscerete);
			}

			prmTranType=null;
			prmTranType=Report.ParameterFields.Find("prmDepositType",null);
			if(prmTranType!=null)
			{
				prmTranType.CurrentValues.Clear();
				objDiscerete=null;
				objDiscerete=new ParameterDiscreteValue();
				objDiscerete.Value=GetDepositTransactionListParameter();
				prmTranType.CurrentValues.Add(objDiscerete);
			}

			prmTranType=null;
			prmTranType=Report.ParameterFields.Find("prmToDate",null);
			if(prmTranType!=null)
			{
				prmTranType.CurrentValues.Clear();
				objDiscerete=null;
				objDiscerete=new ParameterDiscreteValue();
				objDiscerete.Value=ldpTo.DatePickerValue;
				prmTranType.CurrentValues.Add(objDiscerete);
			}


			prmTranType=null;
			prmTranType=Report.ParameterFields.Find("prmUserID",null);
			if(prmTranType!=null)
			{
				prmTranType.CurrentValues.Clear();
				objDiscerete=null;
				objDiscerete=new ParameterDiscreteValue();
				// The user parameter gets the combo text, which is empty for the blank -1 row.
				objDiscerete.Value=cboUserID.Text;
				prmTranType.CurrentValues.Add(objDiscerete);
			}
			
			// prmExemptTax is only written when the box is checked; when it is unchecked the
			// parameter is not touched here.
			if(chkExemptTax.Checked)
			{
				prmTranType=null;
				prmTranType=Report.ParameterFields.Find("prmExemptTax",null);
				if(prmTranType!=null)
				{
					prmTranType.CurrentValues.Clear();
					objDiscerete=null;
					objDiscerete=new ParameterDiscreteValue();
					objDiscerete.Value="1";
					prmTranType.CurrentValues.Add(objDiscerete);
				}
			}
		}
		#endregion

		/// <summary>
		/// Creates the working tables that PrepareReport depends on and sets both dates to today.
		/// </summary>
		public override void FormLoad()
		{
			CreateTables();
		
			ldpFrom.DatePickerValue=DateTime.Today;	
			ldpTo.DatePickerValue=DateTime.Today;	
		}

		/// <summary>
		/// Checks every transaction type; btnDeselect_Click clears them all the same way.
		/// </summary>
		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbTranTypes.Items.Count;i++)
			{
				clbTranTypes.SetItemChecked(i,true);
			}
		}

		private void btnDeselect_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbTranTypes.Items.Count;i++)
			{
				clbTranTypes.SetItemChecked(i,false);
			}
		}

		/// <summary>
		/// Checks every deposit type; btnDeDelectTran_Click clears them all the same way.
		/// </summary>
		private void btnSelectTran_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbDeposits.Items.Count;i++)
			{
				clbDeposits.SetItemChecked(i,true);
			}
		}

		private void btnDeDelectTran_Click(object sender, System.EventArgs e)
		{
			for(int i=0;i<clbDeposits.Items.Count;i++)
			{
				clbDeposits.SetItemChecked(i,false);
			}
		}

		/// <summary>
		/// Removes the hours, minutes and seconds of the picked date, then adds the time picker's
		/// hour and minute; a date at 14:20:11 with time 08:30:45 gives that day at 08:30:00, since
		/// the time's seconds are not added.
		/// </summary>
		private DateTime FromDate
		{
			get
			{
				DateTime fromDate = ldpFrom.DatePickerValue;
				fromDate = fromDate.AddHours(-fromDate.Hour); 
				fromDate = fromDate.AddMinutes(-fromDate.Minute); 
				fromDate = fromDate.AddSeconds(-fromDate.Second);
				fromDate = fromDate.AddHours(ldpFromTime.Value.Hour); 
				fromDate = fromDate.AddMinutes(ldpFromTime.Value.Minute);
				return fromDate;
			}
		}
		private DateTime ToDate
		{
			get
			{
				// The same merge as FromDate, plus the time picker's seconds, so the 23:59:59 preset
				// in PreLoadData reaches the report as 23:59:59.
				DateTime toDate = ldpTo.DatePickerValue;
				toDate = toDate.AddHours(-toDate.Hour); 
				toDate = toDate.AddMinutes(-toDate.Minute); 
				toDate = toDate.AddSeconds(-toDate.Second);
				toDate = toDate.AddHours(ldpToTime.Value.Hour); 
				toDate = toDate.AddMinutes(ldpToTime.Value.Minute);
				toDate = toDate.AddSeconds(ldpToTime.Value.Second);
				return toDate;
			}
		}

		/// <summary>
		/// Builds the typed limits from the base limit options plus this form's selections.
		/// </summary>
		private TransactionListLimitOption GetTransactionListLimits()
		{
			var limitOptions = GetLimitOptions<TransactionListLimitOption>();
			limitOptions.ReportTypeID = int.Parse(ReportID);
			limitOptions.ReportQueryID = Utilities.ReportQueryID;
			limitOptions.SortOrder = (string)cboSortOrder.SelectedValue;
			limitOptions.ReportView = (ReportViewEnum)Convert.ToInt32(cboReportType.SelectedValue);
			limitOptions.FromDate = FromDate;
			limitOptions.ToDate = ToDate;
			// Checked rows are read through their bound DataRow, with each ID column taken as
			// Int32.
			limitOptions.DepositTypes = (from p in clbDeposits.CheckedItems.Cast<DataRowView>()
								  select new NORDABEX.UMS.Shared.Models.Deposits.DepositTranMasterType
								  {
									  DepositTranMasterTypeID = p.Row.Field<Int32>("DepositTranMasterTypeID")
								  }).ToModelCollection();

			limitOptions.TranTypes = (from tranTypes in clbTranTypes.CheckedItems.Cast<DataRowView>()
									  select new TranType()
									  {
										  TranTypeID = (tranTypes.Row.Field<Int32>("TranTypeID"))
									  }).ToModelCollection();
			// Transaction types set one flag and deposit types another; with both checked both
			// flags are set, and if the option is still None afterwards it falls back to
			// TransactionTotalReceiptType.
			if (limitOptions.TranTypes.Any())
			{
				limitOptions.TransactionOption = limitOptions.TransactionOption | TransactionOptions.TransactionTotalReceiptType;
			}
			if (limitOptions.DepositTypes.Any())
			{
				limitOptions.TransactionOption = limitOptions.TransactionOption | TransactionOptions.DepositStatus;
			}
			if (limitOptions.TransactionOption == TransactionOptions.None)
			{
				limitOptions.TransactionOption = TransactionOptions.TransactionTotalReceiptType;
			}
			// Carries intTransType as PrepareReport left it, including any added 10000.
			limitOptions.TransType = intTransType;
			limitOptions.IsExemptTax=chkExemptTax.Checked;
			limitOptions.CurrentUser = AccessManager.User;
			// A user filter is set only for a real selection; the blank -1 row leaves User unset.
			if (cboUserID.SelectedValue != null && (int)cboUserID.SelectedValue != -1)
            {
				limitOptions.User = new NORDABEX.UMS.Shared.Models.User() { UserIDNo = (int)cboUserID.SelectedValue };
			}
			return limitOptions;
		}
	}
}
