/*
 * Runs a refund-check screen with five tabs: create checks for a date range through a server
 * process, print an edit list or check register report, number and print selected checks, reprint
 * a check range, and search for and void printed checks. The refund-check list is fetched once
 * into dtbRefundChecks, and that one table is bound to both the create grid and the print grid, so
 * every change reloads with PopulateGrid and then PopulatePrintCheckGrid in that order. Every
 * preview goes through the PrepareReport override, which picks the report from flags set just
 * before PreviewReport is called. The create process starts in OnProcessStart, and
 * OnProcessCompleted reports errors and reloads all three grids. All server work is done through
 * RemoteObjects.Invoke against IProcess, IReport, ICommonUtils and IProcessUtils.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.TabControl;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.RefundProcess;

namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
	public class RefundChecks : NordabexReportBaseForm
	{
		#region Designer Variables

		/// <summary>
		/// Owns the components created with it in InitializeComponent; Dispose releases them
		/// together.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Pages are added in the order create, print reports, print checks, reprint, void, so
		/// TabPage_change reacts to index 1 (print reports) and index 3 (reprint).
		/// </summary>
		private NordabexTabControl tabRefundsChecks;
		private NordabexTabPage tpgCreateCheck;
		private NordabexTabPage tpgPrintReports;
		private NordabexTabPage tpgPrintChecks;
		private NordabexTabPage tpgRePrintCheck;
		private NordabexTabPage tpgVoidChecks;

		private NordabexGroupBox grpCreateRefundChecks;
		private NordabexGroupBox grpChecks;
        private NordabexGroupBox grpPrintReports;
		private NordabexGroupBox grpSelectReport;
		private NordabexGroupBox grpDateRange;
		private NordabexGroupBox grpSortOrder;
		private NordabexGroupBox grpPrintChecks;
		private NordabexGroupBox grpRePrintReason;
		private NordabexGroupBox grpNewCheckNumber;
		private NordabexGroupBox grpRePrintCheckRange;
		private NordabexGroupBox grpSearch;
		private NordabexGroupBox grpVoidChecks;
		/// <summary>
		/// Shown instead of the ltgFor text box only while the void filter is at index 2; its date
		/// becomes the FilterText of the void search.
		/// </summary>
		private NordabexLblDatePickerControl ldpCheckDate;

		/// <summary>
		/// Start of the range sent to the create process; the Print Reports range is copied from
		/// this pair when that tab is opened.
		/// </summary>
		private NordabexLblDatePickerControl ldpFrom;
		/// <summary>
		/// Validated with Greater_Equals against ldpFrom; ValiDateProcessDateRange also rejects a
		/// value after today.
		/// </summary>
		private NordabexLblDatePickerControl ldpTo;
		private NordabexButtonBase btnProcess;

		/// <summary>
		/// Read-only view of dtbRefundChecks with its own Delete button wired to
		/// grdChecks_DeleteClick; the Delete All button sits inside this grid's controls.
		/// </summary>
		private NordabexDataGridTbg grdChecks;
		/// <summary>
		/// Bound to dtbVoidCheck; the table is renamed VoidChecks so the style mapping from
		/// ApplyVoidGridStyles applies.
		/// </summary>
		private NordabexDataGridTbg grdVoidChecks;

		/// <summary>
		/// Chooses the Edit List report in PrepareMainReport; while checked, the report date range
		/// is disabled and the sort option with Sort_Order 3 is removed.
		/// </summary>
		private NordabexRadioButton rbtEditList;
		/// <summary>
		/// Chooses the Check Register report, the only one that also sends the report date range.
		/// </summary>
		private NordabexRadioButton rbtCheckRegister;
		/// <summary>
		/// Read by GetDates and SetParams; enabled only while Check Register is checked.
		/// </summary>
		private NordabexLblDatePickerControl ldpPrintReportFrom;
		private NordabexLblDatePickerControl ldpPrintReportTo;

		/// <summary>
		/// Bound to the SortOrder table from RefunChecksPrePopulate; GetOrderBy copies its value
		/// and text into the report input.
		/// </summary>
		private NordabexCombo cboSortOrder;

		/// <summary>
		/// First number given to the selected checks on Print; each following selected row gets the
		/// next number.
		/// </summary>
		private NordabexLblIntTxtGrp ltgStartingCheckNumber;

		private NordabexButtonBase btnSelectAll;
		private NordabexButtonBase btnDeselectAll;
		/// <summary>
		/// Its check-box column writes the Selected column of dtbRefundChecks, which Print and
		/// Delete filter with "Selected = 1".
		/// </summary>
		private NordabexDataGridBaseEx grdPrintChecks;
		private NordabexButtonBase btnPrint;

		/// <summary>
		/// Printer Jam reprints the range with the same numbers; while it is checked the new
		/// starting number box stays disabled.
		/// </summary>
		private NordabexRadioButton rbtPrinterJam;
		/// <summary>
		/// Wrong Number gives the range new numbers from ltgNewStartingNo and voids the originals.
		/// </summary>
		private NordabexRadioButton rbtWrongNumber;

		/// <summary>
		/// Start of the replacement numbers for a Wrong Number reprint.
		/// </summary>
		private NordabexLblIntTxtGrp ltgNewStartingNo;

		/// <summary>
		/// Lower and upper bound of the range to reprint; both are sent as typed text in
		/// GetSearchXML.
		/// </summary>
		private NordabexLblIntTxtGrp ltgStartingCheckNo;
		private NordabexLblIntTxtGrp ltgEndingCheckNo;
		/// <summary>
		/// Filter choices from ListVoidCheckFilters; the selected value becomes FilterBy, and index
		/// 0 is treated as no filter.
		/// </summary>
		private NordabexLblComboGrp lcgFilter;
		private NordabexLblStrTxtGrp ltgFor;
		private NordabexButtonBase btnSearch;
		private NordabexButtonBase btnRePrint;
		private NordabexButtonBase btnVoid;
		private NordabexButtonBase btnClose;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPrintReports;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPrintReports1;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPrintChecks1;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPrintChecks2;
		private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblPrintChecks3;
		/// <summary>
		/// One-row SortBy table that GetOrderBy refills; it is created by CreateTables from
		/// FormLoad, so reports need FormLoad to have run.
		/// </summary>
		private DataTable dtbSortOrder;
		/// <summary>
		/// Transaction date table created by CreateTables with From and Through columns.
		/// </summary>
		private DataTable dtbTranMaster;
		/// <summary>
		/// Refund checks shared by grdChecks and grdPrintChecks; each PopulateGrid replaces it with
		/// a fresh server copy, and it stays null until the first successful fetch.
		/// </summary>
		private DataTable dtbRefundChecks;
		/// <summary>
		/// Starts as an empty table so FormLoad can read its row count before any void search has
		/// run.
		/// </summary>
		private DataTable dtbVoidCheck = new DataTable();
		private DataTable dtbStartCheckNo = new DataTable();
		/// <summary>
		/// Checks fetched for the reprint range; a Wrong Number reprint renumbers a copy and keeps
		/// these rows at their original numbers for voiding.
		/// </summary>
		private DataTable dtbRePrintChecks = new DataTable();

		/// <summary>
		/// Holder for one Crystal Reports parameter value; SetParams replaces it for each parameter
		/// it fills.
		/// </summary>
		private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;

        private NordabexButtonBase btnDeleteAllChecks;
        private NordabexButtonBase btnDeleteCheck;

		/// <summary>
		/// Set to true just before PreviewReport so PrepareReport builds the check report;
		/// preparePrintCheckReport clears it in its finally block.
		/// </summary>
		private bool IsPreparePrintCheckReport = false;
		/// <summary>
		/// Table returned by PrintChecks or GetRePrintChecks that the check report renames and
		/// copies.
		/// </summary>
		private DataTable PreparePrintChecksTable;
		/// <summary>
		/// XML of the numbered rows to print; null for a jam reprint, so the check numbers are read
		/// from PreparePrintChecksTable itself.
		/// </summary>
		private string PreparePrintCheckFilterData;

		#endregion

		#region Constructor and Life Cycle Methods

		/// <summary>
		/// Builds the controls; data loading is left to the PreLoadData and FormLoad overrides.
		/// </summary>
		public RefundChecks()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();
			// Takes the void grid's button panel out of the tab order; the grid must hold a child
			// control keyed "nordabexTriBtn", or this line throws.
			this.grdVoidChecks.Controls["nordabexTriBtn"].TabStop = false; 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose, not from the finalizer path,
			// and only if the container was created.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			// The base form releases its own resources after this form's components.
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabRefundsChecks = new NordabexTabControl(this.components);
			this.tpgCreateCheck = new NordabexTabPage(this.components);
			this.tpgPrintReports = new NordabexTabPage(this.components);
			this.tpgPrintChecks = new NordabexTabPage(this.components);
			this.tpgRePrintCheck = new NordabexTabPage(this.components);
			this.tpgVoidChecks = new NordabexTabPage(this.components);
			this.grpCreateRefundChecks = new NordabexGroupBox(this.components);
			this.grpChecks = new NordabexGroupBox(this.components);
			this.ldpFrom = new NordabexLblDatePickerControl();
			this.ldpTo = new NordabexLblDatePickerControl();
			this.btnProcess = new NordabexButtonBase();
			this.grdChecks = new NordabexDataGridTbg();
			this.grpPrintReports = new NordabexGroupBox(this.components);
			this.grpSelectReport = new NordabexGroupBox(this.components);
			this.rbtEditList = new NordabexRadioButton(this.components);
			this.rbtCheckRegister = new NordabexRadioButton(this.components);
			this.grpDateRange = new NordabexGroupBox(this.components);
			this.ldpPrintReportFrom = new NordabexLblDatePickerControl();
			this.ldpPrintReportTo = new NordabexLblDatePickerControl();
			this.ldpCheckDate = new NordabexLblDatePickerControl();
			this.grpSortOrder = new NordabexGroupBox(this.components);
			this.cboSortOrder = new NordabexCombo(this.components);
			this.ltgStartingCheckNumber = new NordabexLblIntTxtGrp();
			this.grpPrintChecks = new NordabexGroupBox(this.components);
			this.btnSelectAll = new NordabexButtonBase();
			this.btnDeselectAll = new NordabexButtonBase();
			this.grdPrintChecks = new NordabexDataGridBaseEx();
			this.btnPrint = new NordabexButtonBase();
			this.grpRePrintReason = new NordabexGroupBox(this.components);
			this.rbtPrinterJam = new NordabexRadioButton(this.components);
			this.rbtWrongNumber = new NordabexRadioButton(this.components);
			this.grpNewCheckNumber = new NordabexGroupBox(this.components);
			this.ltgNewStartingNo = new NordabexLblIntTxtGrp();
			this.grpRePrintCheckRange = new NordabexGroupBox(this.components);
			this.ltgStartingCheckNo = new NordabexLblIntTxtGrp();
			this.ltgEndingCheckNo = new NordabexLblIntTxtGrp();
			this.grpSearch = new NordabexGroupBox(this.components);
			this.lcgFilter = new NordabexLblComboGrp();
			this.ltgFor = new NordabexLblStrTxtGrp();
			this.btnSearch = new NordabexButtonBase();
			this.btnRePrint = new NordabexButtonBase();
			this.grpVoidChecks = new NordabexGroupBox(this.components);
			this.grdVoidChecks = new NordabexDataGridTbg();
			this.btnVoid = new NordabexButtonBase();
			this.btnClose = new NordabexButtonBase();
			this.lblPrintReports = new NordabexLabel(this.components);
			this.lblPrintReports1 = new NordabexLabel(this.components);
			this.lblPrintChecks1 = new NordabexLabel(this.components);
			this.lblPrintChecks2 = new NordabexLabel(this.components);
			this.lblPrintChecks3 = new NordabexLabel(this.components);
			this.btnDeleteAllChecks = new NordabexButtonBase();
			this.btnDeleteCheck = new NordabexButtonBase();
			this.tpgCreateCheck.SuspendLayout();
			this.tpgPrintReports.SuspendLayout();
			this.tpgPrintChecks.SuspendLayout();
			this.tpgRePrintCheck.SuspendLayout();
			this.tpgVoidChecks.SuspendLayout();
			this.grpCreateRefundChecks.SuspendLayout();
			this.grpChecks.SuspendLayout();
			this.grpPrintReports.SuspendLayout();
			this.grpSelectReport.SuspendLayout();
			this.grpDateRange.SuspendLayout();
			this.grpSortOrder.SuspendLayout();
			this.grpRePrintReason.SuspendLayout();
			this.ltgStartingCheckNumber.SuspendLayout();
			this.ltgNewStartingNo.SuspendLayout();
			this.ltgStartingCheckNo.SuspendLayout();
			this.ltgEndingCheckNo.SuspendLayout();
			this.ltgFor.SuspendLayout();
			this.grpPrintChecks.SuspendLayout();
			this.grpNewCheckNumber.SuspendLayout();
			this.grpRePrintCheckRange.SuspendLayout();
			this.grpSearch.SuspendLayout();
			this.grpVoidChecks.SuspendLayout();
			this.tabRefundsChecks.SuspendLayout();
			this.lblPrintReports.SuspendLayout();
			this.lblPrintChecks1.SuspendLayout();
			this.SuspendLayout();

			// 
			// grpLimitDetails
			//
			this.grpLimitDetails.Name = "grpLimitDetails";
			this.grpLimitDetails.TabIndex = 0;

			// 
			// lcgLimitOptions
			//
			this.lcgLimitOptions.Name = "lcgLimitOptions";
			this.lcgLimitOptions.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgLimitOptions_ComboBoxSelectedIndexChanged);

			// 
			// grpSearchLocationCustomer
			//
			this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";

			// 
			// ltgLocation
			//
			this.ltgLocation.Name = "ltgLocation";

			// 
			// ltgCustomer
			//
			this.ltgCustomer.Name = "ltgCustomer";

			// 
			// btnSearchLocation
			//
			this.btnSearchLocation.Name = "btnSearchLocation";

			// 
			// btnSearchCustomer
			//
			this.btnSearchCustomer.Name = "btnSearchCustomer";

			// 
			// grpCodeFilters
			//
			this.grpCodeFilters.Name = "grpCodeFilters";

			// 
			// lstCodeFilters
			//
			this.lstCodeFilters.Name = "lstCodeFilters";

			// 
			// grpSearchRoutes
			//
			this.grpSearchRoutes.Name = "grpSearchRoutes";

			// 
			// lstSearchRoutes
			//
			this.lstSearchRoutes.Name = "lstSearchRoutes";

			// 
			// grpSearchCycles
			//
			this.grpSearchCycles.Name = "grpSearchCycles";

			// 
			// lstSearchCycles
			//
			this.lstSearchCycles.Name = "lstSearchCycles";

			// 
			// btnSelectCycles
			//
			this.btnSelectCycles.Name = "btnSelectCycles";

			// 
			// grpSearchBillGroup
			//
			this.grpSearchBillGroup.Name = "grpSearchBillGroup";

			// 
			// btnSearchBillGroup
			//
			this.btnSearchBillGroup.Name = "btnSearchBillGroup";

			// 
			// ltgBillGroup
			//
			this.ltgBillGroup.Name = "ltgBillGroup";


			// 
			// lblPrintReports
			//
			this.lblPrintReports.AutoSize = true;
			this.lblPrintReports.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrintReports.Location = new Point(460, 294);
			this.lblPrintReports.Name = "lblPrintReports";
			this.lblPrintReports.Size = new Size(98, 16);
			this.lblPrintReports.TabIndex = 2;
			this.lblPrintReports.Tag = "lblPrintReports";
			this.lblPrintReports.Text = "Make sure plain paper ";
			// 
			// lblPrintReports1
			//
			this.lblPrintReports1.AutoSize = true;
			this.lblPrintReports1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrintReports1.Location = new Point(477, 315);
			this.lblPrintReports1.Name = "lblPrintReports1";
			this.lblPrintReports1.Size = new Size(97, 16);
			this.lblPrintReports1.TabIndex = 2;
			this.lblPrintReports1.Tag = "lblPrintReports1";
			this.lblPrintReports1.Text = "is in the printer.";
			// 
			// tabRefundsChecks
			// 
			this.tabRefundsChecks.Controls.Add(this.tpgCreateCheck);
			this.tabRefundsChecks.Controls.Add(this.tpgPrintReports);
			this.tabRefundsChecks.Controls.Add(this.tpgPrintChecks);
			this.tabRefundsChecks.Controls.Add(this.tpgRePrintCheck);
			this.tabRefundsChecks.Controls.Add(this.tpgVoidChecks);
			this.tabRefundsChecks.Location = new System.Drawing.Point(10, 10);
			this.tabRefundsChecks.Name = "tabRefundsChecks";
			this.tabRefundsChecks.SelectedIndex = 0;
			this.tabRefundsChecks.Size = new System.Drawing.Size(676, 460);
			this.tabRefundsChecks.TabIndex = 0;
			this.tabRefundsChecks.SelectedIndexChanged += new System.EventHandler(this.TabPage_change);

			// 
			// tpgCreateCheck
			// 
			this.tpgCreateCheck.Controls.Add(this.grpCreateRefundChecks);
			this.tpgCreateCheck.Controls.Add(this.grpChecks);
			this.tpgCreateCheck.Location = new System.Drawing.Point(4, 22);
			this.tpgCreateCheck.Name = "tpgCreateCheck";
			this.tpgCreateCheck.Size = new System.Drawing.Size(668, 434);
			this.tpgCreateCheck.TabIndex = 0;
			this.tpgCreateCheck.Tag = "tpgCreateCheck";
			this.tpgCreateCheck.Text = "Create Check";
			// 
			// grpCreateRefundChecks
			// 
			this.grpCreateRefundChecks.Controls.Add(this.btnProcess);
			this.grpCreateRefundChecks.Controls.Add(this.ldpFrom);
			this.grpCreateRefundChecks.Controls.Add(this.ldpTo);
			this.grpCreateRefundChecks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpCreateRefundChecks.Location = new System.Drawing.Point(10, 10);
			this.grpCreateRefundChecks.Name = "grpCreateRefundChecks";
			this.grpCreateRefundChecks.Size = new System.Drawing.Size(647, 110);
			this.grpCreateRefundChecks.TabIndex = 10;
			this.grpCreateRefundChecks.TabStop = false;
			this.grpCreateRefundChecks.Tag = "grpCreateRefundChecks";
			this.grpCreateRefundChecks.Text = "Create refund checks";
			// 
			// btnProcess
			// 
			this.btnProcess.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnProcess.Image = null;
			this.btnProcess.Location = new System.Drawing.Point(10, 70);
			this.btnProcess.Name = "btnProcess";
			this.btnProcess.Size = new System.Drawing.Size(75, 23);
			this.btnProcess.TabIndex = 230;
			this.btnProcess.Text = "Process";
			// 
			// ldpFrom
			// 
			this.ldpFrom.CompareWith = null;
			this.ldpFrom.DatePickerCausesValidation = true;
			this.ldpFrom.DatePickerEnabled = true;
			this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpFrom.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpFrom.DatePickerWidth = 90;
			this.ldpFrom.IsMandatory = true;
			this.ldpFrom.IsRequired = false;
			this.ldpFrom.LabelText = "From:";
			this.ldpFrom.LabelWidth = 83;
			this.ldpFrom.Location = new System.Drawing.Point(10, 20);
			this.ldpFrom.Name = "ldpFrom";
			this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
			this.ldpFrom.ShowUpDown = false;
			this.ldpFrom.Size = new System.Drawing.Size(90, 36);
			this.ldpFrom.TabIndex = 210;
			this.ldpFrom.Tag = "ldpFrom";
			this.ldpFrom.ValueToCompare = null;
			// 
			// ldpTo
			// 
			this.ldpTo.CompareWith = this.ldpFrom;
			this.ldpTo.DatePickerCausesValidation = true;
			this.ldpTo.DatePickerEnabled = true;
			this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpTo.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpTo.DatePickerWidth = 90;
			this.ldpTo.IsMandatory = true;
			this.ldpTo.IsRequired = false;
			this.ldpTo.LabelText = "To:";
			this.ldpTo.LabelWidth = 104;
			this.ldpTo.Location = new System.Drawing.Point(110, 20);
			this.ldpTo.Name = "ldpTo";
			this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Greater_Equals;
			this.ldpTo.ShowUpDown = false;
			this.ldpTo.Size = new System.Drawing.Size(104, 36);
			this.ldpTo.TabIndex = 220;
			this.ldpTo.Tag = "ldpTo";
			this.ldpTo.ValueToCompare = null;
			// 
			// grpChecks
			// 
			this.grpChecks.Controls.Add(this.grdChecks);
			this.grpChecks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpChecks.Location = new System.Drawing.Point(10, 133);
			this.grpChecks.Name = "grpChecks";
			this.grpChecks.Size = new System.Drawing.Size(647, 285);
			this.grpChecks.TabIndex = 10;
			this.grpChecks.TabStop = false;
			this.grpChecks.Tag = "grpChecks";
			this.grpChecks.Text = "Checks";
			// 
			// grdChecks
			// 
			this.grdChecks.Controls.Add(this.btnDeleteAllChecks);
			this.grdChecks.AddBtnTag = "NordabexAddBtn";
			this.grdChecks.AddBtnText = "Add...";
			this.grdChecks.EnableAddBtn = false;
			this.grdChecks.AddBtnVisible = false;
			this.grdChecks.DataMember = "";
			this.grdChecks.DataSource = null;
			this.grdChecks.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdChecks.DeleteBtnText = "Delete";
			this.grdChecks.DeleteBtnVisible = true;
			this.grdChecks.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
			this.grdChecks.DeleteTitleID = 68;
			this.grdChecks.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdChecks.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdChecks.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdChecks.EditBtnTag = "NordabexEditBtn";
			this.grdChecks.EditBtnText = "Edit...";
			this.grdChecks.EnableEditBtn = false;
			this.grdChecks.EditBtnVisible = false;
			this.grdChecks.EnableDeleteBtn = true;
			this.grdChecks.EnableMultipleSelection = true;
			this.grdChecks.FlatMode = false;
			this.grdChecks.FormId = 0;
			this.grdChecks.GridSize = new System.Drawing.Size(625, 213);
			this.grdChecks.HeaderKey = "RefundChecks.grdChecks";
			this.grdChecks.HeaderTextID = 0;
			this.grdChecks.IsColumnResized = false;
			this.grdChecks.Location = new System.Drawing.Point(10, 20);
			this.grdChecks.MessageID = 132;
			this.grdChecks.Name = "grdChecks";
			this.grdChecks.Position = -1;
			this.grdChecks.PrimaryKey = "CheckID";
			this.grdChecks.ReadOnly = true;
			this.grdChecks.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
			this.grdChecks.Size = new System.Drawing.Size(625, 243);
			this.grdChecks.TabIndex = 240;
			this.grdChecks.TableName = "Check";
			this.grdChecks.TriBtnLocation = new System.Drawing.Point(385, 217);
			this.grdChecks.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Middle;
			this.grdChecks.WillNotifyStateChange = false;
			this.grdChecks.DeleteClick += new DeleteClickedHandler(this.grdChecks_DeleteClick);
			// 
			// btnDeleteAllChecks
			// 
			this.btnDeleteAllChecks.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDeleteAllChecks.Image = null;
			this.btnDeleteAllChecks.Location = new System.Drawing.Point(545, 217);
			this.btnDeleteAllChecks.Name = "btnDeleteAllChecks";
			this.btnDeleteAllChecks.Size = new System.Drawing.Size(75, 23);
			this.btnDeleteAllChecks.TabIndex = 300;
			this.btnDeleteAllChecks.Tag = "btnDeleteAll";
			this.btnDeleteAllChecks.Text = "De&lete All";
			this.btnDeleteAllChecks.Click += new System.EventHandler(this.btnDeleteAll_Click);
			// 
			// tpgPrintReports
			// 
			this.tpgPrintReports.Controls.Add(this.grpDateRange);
			this.tpgPrintReports.Controls.Add(this.grpSelectReport);
			this.tpgPrintReports.Controls.Add(this.grpLimitDetails);
			this.tpgPrintReports.Controls.Add(this.grpCodeFilters);
			this.tpgPrintReports.Controls.Add(this.grpSortOrder);
			this.tpgPrintReports.Controls.Add(this.rbgReportBar);
			this.tpgPrintReports.Controls.Add(this.lblPrintReports);
			this.tpgPrintReports.Controls.Add(this.btnClear);
			this.tpgPrintReports.Controls.Add(this.lblPrintReports1);
			this.tpgPrintReports.Location = new System.Drawing.Point(4, 22);
			this.tpgPrintReports.Name = "tpgPrintReports";
			this.tpgPrintReports.Size = new System.Drawing.Size(668, 434);
			this.tpgPrintReports.TabIndex = 0;
			this.tpgPrintReports.Tag = "tpgPrintReports";
			this.tpgPrintReports.Text = "Print Reports";
            this.tpgPrintReports.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.tpgPrintReports.Controls.SetChildIndex(this.grpCodeFilters, 0);
			// 
			// grpSelectReport
			// 
			this.grpSelectReport.Controls.Add(this.rbtEditList);
			this.grpSelectReport.Controls.Add(this.rbtCheckRegister);
			this.grpSelectReport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSelectReport.Location = new System.Drawing.Point(368, 10);
			this.grpSelectReport.Name = "grpSelectReport";
			this.grpSelectReport.Size = new System.Drawing.Size(288, 71);
			this.grpSelectReport.TabIndex = 20;
			this.grpSelectReport.TabStop = false;
			this.grpSelectReport.Tag = "grpSelectReport";
			this.grpSelectReport.Text = "Select Report";
			// 
			// rbgReportBar
			// 
            this.rbgReportBar.CloseBtnText = "Close";
            this.rbgReportBar.CloseBtnVisible = false;
			this.rbgReportBar.Location = new System.Drawing.Point(297, 380);
			this.rbgReportBar.Size = new System.Drawing.Size(315, 23);
			// 
			// grpDateRange
			// 
			this.grpDateRange.Controls.Add(this.ldpPrintReportFrom);
			this.grpDateRange.Controls.Add(this.ldpPrintReportTo);
			this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDateRange.Location = new System.Drawing.Point(368, 101);
			this.grpDateRange.Name = "grpDateRange";
			this.grpDateRange.Size = new System.Drawing.Size(288, 71);
			this.grpDateRange.TabIndex = 30;
			this.grpDateRange.TabStop = false;
			this.grpDateRange.Tag = "grpDateRange";
			this.grpDateRange.Text = "Date Range";
			// 
			// grpSortOrder
			// 
			this.grpSortOrder.Controls.Add(this.cboSortOrder);
			this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSortOrder.Location = new System.Drawing.Point(368, 182);
			this.grpSortOrder.Name = "grpSortOrder";
			this.grpSortOrder.Size = new System.Drawing.Size(288, 71);
			this.grpSortOrder.TabIndex = 40;
			this.grpSortOrder.TabStop = false;
			this.grpSortOrder.Tag = "grpSortOrder";
			this.grpSortOrder.Text = "Sort order";
			// 
			// cboSortOrder
			// 
			this.cboSortOrder.AddBlankRow = false;
			this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSortOrder.IsMandatory = false;
			this.cboSortOrder.IsValid = true;
			this.cboSortOrder.Location = new System.Drawing.Point(10, 30);
			this.cboSortOrder.MessageKey = null;
			this.cboSortOrder.Name = "cboSortOrder";
			this.cboSortOrder.Size = new System.Drawing.Size(268, 21);
			this.cboSortOrder.TabIndex = 270;
			this.cboSortOrder.ViewEnabled = false;
			// 
			// rbtEditList
			// 
			this.rbtEditList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbtEditList.Location = new System.Drawing.Point(20, 30);
			this.rbtEditList.Name = "rbtEditList";
			this.rbtEditList.Size = new System.Drawing.Size(80, 20);
			this.rbtEditList.TabIndex = 210;
			this.rbtEditList.TabStop = true;
			this.rbtEditList.Tag = "chkEditList";
			this.rbtEditList.Text = "Edit List";
			this.rbtEditList.CheckedChanged += new System.EventHandler(this.rbtEditList_CheckedChanged);
			// 
			// rbtCheckRegister
			// 
			this.rbtCheckRegister.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbtCheckRegister.Location = new System.Drawing.Point(135, 30);
			this.rbtCheckRegister.Name = "rbtCheckRegister";
			this.rbtCheckRegister.Size = new System.Drawing.Size(150, 20);
			this.rbtCheckRegister.TabIndex = 210;
			this.rbtCheckRegister.TabStop = true;
			this.rbtCheckRegister.Tag = "chkCheckRegister";
			this.rbtCheckRegister.Text = "Check Register";
			// 
			// ldpPrintReportFrom
			// 
			this.ldpPrintReportFrom.CompareWith = null;
			this.ldpPrintReportFrom.DatePickerCausesValidation = true;
			this.ldpPrintReportFrom.DatePickerEnabled = true;
			this.ldpPrintReportFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpPrintReportFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpPrintReportFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpPrintReportFrom.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpPrintReportFrom.DatePickerWidth = 90;
			this.ldpPrintReportFrom.IsMandatory = true;
			this.ldpPrintReportFrom.IsRequired = false;
			this.ldpPrintReportFrom.LabelText = "From:";
			this.ldpPrintReportFrom.LabelWidth = 83;
			this.ldpPrintReportFrom.Location = new System.Drawing.Point(10, 20);
			this.ldpPrintReportFrom.Name = "ldpPrintReportFrom";
			this.ldpPrintReportFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
			this.ldpPrintReportFrom.ShowUpDown = false;
			this.ldpPrintReportFrom.Size = new System.Drawing.Size(90, 36);
			this.ldpPrintReportFrom.TabIndex = 10;
			this.ldpPrintReportFrom.Tag = "ldpPrintReportFrom";
			this.ldpPrintReportFrom.ValueToCompare = null;
			// 
			// ldpPrintReportTo
			// 
			this.ldpPrintReportTo.CompareWith = this.ldpPrintReportFrom;
			this.ldpPrintReportTo.DatePickerCausesValidation = true;
			this.ldpPrintReportTo.DatePickerEnabled = true;
			this.ldpPrintReportTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpPrintReportTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpPrintReportTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpPrintReportTo.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpPrintReportTo.DatePickerWidth = 90;
			this.ldpPrintReportTo.IsMandatory = true;
			this.ldpPrintReportTo.IsRequired = false;
			this.ldpPrintReportTo.LabelText = "To:";
			this.ldpPrintReportTo.LabelWidth = 240;
			this.ldpPrintReportTo.Location = new System.Drawing.Point(110, 20);
			this.ldpPrintReportTo.Name = "ldpPrintReportTo";
			this.ldpPrintReportTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Greater_Equals;
			this.ldpPrintReportTo.ShowUpDown = false;
			this.ldpPrintReportTo.Size = new System.Drawing.Size(104, 36);
			this.ldpPrintReportTo.TabIndex = 20;
			this.ldpPrintReportTo.Tag = "ldpPrintReportTo";
			this.ldpPrintReportTo.ValueToCompare = null;
			// 
			// tpgPrintChecks
			// 
			this.tpgPrintChecks.Controls.Add(this.grpPrintChecks);
			this.tpgPrintChecks.Controls.Add(this.grpPrintReports);
			this.tpgPrintChecks.Location = new System.Drawing.Point(4, 22);
			this.tpgPrintChecks.Name = "tpgPrintChecks";
			this.tpgPrintChecks.Size = new System.Drawing.Size(668, 434);
			this.tpgPrintChecks.TabIndex = 0;
			this.tpgPrintChecks.Tag = "tpgPrintChecks";
			this.tpgPrintChecks.Text = "Print Checks";
			// 
			// grpPrintChecks
			// 
			this.grpPrintChecks.Controls.Add(this.btnDeleteCheck);
			this.grpPrintChecks.Controls.Add(this.btnPrint);
			this.grpPrintChecks.Controls.Add(this.grdPrintChecks);
			this.grpPrintChecks.Controls.Add(this.btnSelectAll);
			this.grpPrintChecks.Controls.Add(this.btnDeselectAll);
			this.grpPrintChecks.Controls.Add(this.lblPrintChecks2);
			this.grpPrintChecks.Controls.Add(this.lblPrintChecks3);
			this.grpPrintChecks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPrintChecks.Location = new System.Drawing.Point(10, 133);
			this.grpPrintChecks.Name = "grpPrintChecks";
			this.grpPrintChecks.Size = new System.Drawing.Size(647, 290);
			this.grpPrintChecks.TabIndex = 60;
			this.grpPrintChecks.TabStop = false;
			this.grpPrintChecks.Tag = "grpPrintChecks";
			this.grpPrintChecks.Text = "Checks";
			// 
			// btnPrint
			// 
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.Image = null;
			this.btnPrint.Location = new System.Drawing.Point(558, 258);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 23);
			this.btnPrint.TabIndex = 50;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
			// btnDeleteCheck
			// 
			this.btnDeleteCheck.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDeleteCheck.Image = null;
			this.btnDeleteCheck.Location = new System.Drawing.Point(473, 258);
			this.btnDeleteCheck.Name = "btnDeleteCheck";
            this.btnDeleteCheck.Tag = "btnDeleteHotKeyChanged";
			this.btnDeleteCheck.Size = new System.Drawing.Size(75, 23);
			this.btnDeleteCheck.TabIndex = 49;
			this.btnDeleteCheck.Text = "De&lete";
			this.btnDeleteCheck.Click += new System.EventHandler(this.btnDelete_Click);

			// 
			// lblPrintChecks3
			// 
			this.lblPrintChecks3.AutoSize = true;
			this.lblPrintChecks3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrintChecks3.Location = new System.Drawing.Point(100, 258);
			this.lblPrintChecks3.Name = "lblPrintChecks3";
			this.lblPrintChecks3.Size = new System.Drawing.Size(98, 16);
			this.lblPrintChecks3.TabIndex = 2;
			this.lblPrintChecks3.Tag = "lblPrintChecks3";
			this.lblPrintChecks3.Text = "Place checks in the printer before selecting Print.";
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSelectAll.Image = null;
			this.btnSelectAll.Location = new System.Drawing.Point(10, 20);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
			this.btnSelectAll.TabIndex = 20;
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// btnDeselectAll
			// 
			this.btnDeselectAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDeselectAll.Image = null;
			this.btnDeselectAll.Location = new System.Drawing.Point(95, 20);
			this.btnDeselectAll.Name = "btnDeselectAll";
			this.btnDeselectAll.Size = new System.Drawing.Size(75, 23);
			this.btnDeselectAll.TabIndex = 30;
			this.btnDeselectAll.Text = "Deselect All";
			this.btnDeselectAll.Click += new System.EventHandler(this.btnDeselectAll_Click);
			// 
			// lblPrintChecks2
			// 
			this.lblPrintChecks2.AutoSize = true;
			this.lblPrintChecks2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrintChecks2.Location = new System.Drawing.Point(190, 20);
			this.lblPrintChecks2.Name = "lblPrintChecks2";
			this.lblPrintChecks2.Size = new System.Drawing.Size(98, 10);
			this.lblPrintChecks2.TabIndex = 2;
			this.lblPrintChecks2.Tag = "lblPrintChecks2";
			this.lblPrintChecks2.Text = "Select the checks to Print or Delete.";
			// 
			// grpPrintReports
			// 
			this.grpPrintReports.Controls.Add(this.ltgStartingCheckNumber);
			this.grpPrintReports.Controls.Add(this.lblPrintChecks1);
			this.grpPrintReports.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpPrintReports.Location = new System.Drawing.Point(10, 10);
			this.grpPrintReports.Name = "grpPrintReports";
			this.grpPrintReports.Size = new System.Drawing.Size(647, 110);
			this.grpPrintReports.TabIndex = 10;
			this.grpPrintReports.TabStop = false;
			this.grpPrintReports.Tag = "grpPrintReports";
			this.grpPrintReports.Text = "Print reports";
			// 
			// lblPrintChecks1
			// 
			this.lblPrintChecks1.AutoSize = true;
			this.lblPrintChecks1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrintChecks1.Location = new System.Drawing.Point(225, 50);
			this.lblPrintChecks1.Name = "lblPrintChecks1";
			this.lblPrintChecks1.Size = new System.Drawing.Size(98, 10);
			this.lblPrintChecks1.TabIndex = 2;
			this.lblPrintChecks1.Tag = "lblPrintChecks1";
			this.lblPrintChecks1.Text = "Place checks in the printer before selecting Print.";
			// 
			// ltgStartingCheckNumber
			// 
			this.ltgStartingCheckNumber.AllowNegative = false;
			this.ltgStartingCheckNumber.CausesValidation = true;
			this.ltgStartingCheckNumber.compareValidation = false;
			this.ltgStartingCheckNumber.ControlToCompare = null;
			this.ltgStartingCheckNumber.IsRequired = false;
			this.ltgStartingCheckNumber.LabelTabIndex = 0;
			this.ltgStartingCheckNumber.MaximumValue = ((long)(2147483646));
			this.ltgStartingCheckNumber.MinimumValue = ((long)(1));
			this.ltgStartingCheckNumber.LabelText = "Starting check No. :";
			this.ltgStartingCheckNumber.LabelWidth = 103;
			this.ltgStartingCheckNumber.Location = new System.Drawing.Point(10, 35);
			this.ltgStartingCheckNumber.Name = "ltgStartingCheckNumber";
			this.ltgStartingCheckNumber.Size = new System.Drawing.Size(190, 36);
			this.ltgStartingCheckNumber.TabIndex = 1;
			this.ltgStartingCheckNumber.Tag = "ltgStartingCheckNumber";
			this.ltgStartingCheckNumber.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgStartingCheckNumber.TextBoxCausesValidation = true;
			this.ltgStartingCheckNumber.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgStartingCheckNumber.TextBoxEnabled = true;
			this.ltgStartingCheckNumber.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgStartingCheckNumber.TextBoxHeight = 20;
			this.ltgStartingCheckNumber.TextBoxMaxLength = 10;
			this.ltgStartingCheckNumber.TextBoxMultiline = false;
			this.ltgStartingCheckNumber.TextBoxPasswordChar = '\0';
			this.ltgStartingCheckNumber.TextBoxReadOnly = false;
			this.ltgStartingCheckNumber.IsMandatory = false;
			this.ltgStartingCheckNumber.TextBoxTabIndex = 1;
			this.ltgStartingCheckNumber.TextBoxText = "";
			this.ltgStartingCheckNumber.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgStartingCheckNumber.TextBoxWidth = 190;
			this.ltgStartingCheckNumber.ValueToCompare = null;
			// 
			// tpgRePrintCheck
			// 
			this.tpgRePrintCheck.Controls.Add(this.btnRePrint);
			this.tpgRePrintCheck.Controls.Add(this.grpRePrintCheckRange);
			this.tpgRePrintCheck.Controls.Add(this.grpNewCheckNumber);
			this.tpgRePrintCheck.Controls.Add(this.grpRePrintReason);
			this.tpgRePrintCheck.Location = new System.Drawing.Point(4, 22);
			this.tpgRePrintCheck.Name = "tpgRePrintCheck";
			this.tpgRePrintCheck.Size = new System.Drawing.Size(668, 434);
			this.tpgRePrintCheck.TabIndex = 0;
			this.tpgRePrintCheck.Tag = "tpgRePrintCheck";
			this.tpgRePrintCheck.Text = "Re-Print Checks";
			// 
			// grpRePrintReason
			// 
			this.grpRePrintReason.Controls.Add(this.rbtPrinterJam);
			this.grpRePrintReason.Controls.Add(this.rbtWrongNumber);
			this.grpRePrintReason.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRePrintReason.Location = new System.Drawing.Point(10, 10);
			this.grpRePrintReason.Name = "grpRePrintReason";
			this.grpRePrintReason.Size = new System.Drawing.Size(647, 110);
			this.grpRePrintReason.TabIndex = 100;
			this.grpRePrintReason.TabStop = false;
			this.grpRePrintReason.Tag = "grpRePrintReason";
			this.grpRePrintReason.Text = "Re-Print Reason";
			// 
			// grpNewCheckNumber
			// 
			this.grpNewCheckNumber.Controls.Add(this.ltgNewStartingNo);
			this.grpNewCheckNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpNewCheckNumber.Location = new System.Drawing.Point(10, 130);
			this.grpNewCheckNumber.Name = "grpNewCheckNumber";
			this.grpNewCheckNumber.Size = new System.Drawing.Size(647, 110);
			this.grpNewCheckNumber.TabIndex = 120;
			this.grpNewCheckNumber.TabStop = false;
			this.grpNewCheckNumber.Tag = "grpNewCheckNumber";
			this.grpNewCheckNumber.Text = "New Check Number";
			// 
			// grpRePrintCheckRange
			// 
			this.grpRePrintCheckRange.Controls.Add(this.ltgStartingCheckNo);
			this.grpRePrintCheckRange.Controls.Add(this.ltgEndingCheckNo);
			this.grpRePrintCheckRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpRePrintCheckRange.Location = new System.Drawing.Point(10, 250);
			this.grpRePrintCheckRange.Name = "grpRePrintCheckRange";
			this.grpRePrintCheckRange.Size = new System.Drawing.Size(647, 110);
			this.grpRePrintCheckRange.TabIndex = 130;
			this.grpRePrintCheckRange.TabStop = false;
			this.grpRePrintCheckRange.Tag = "grpRePrintCheckRange";
			this.grpRePrintCheckRange.Text = "Re-Print Check Range";
			// btnRePrint
			// 
			this.btnRePrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRePrint.Image = null;
			this.btnRePrint.Location = new System.Drawing.Point(582, 380);
			this.btnRePrint.Name = "btnRePrint";
			this.btnRePrint.Size = new System.Drawing.Size(75, 23);
			this.btnRePrint.TabIndex = 270;
			this.btnRePrint.Text = "Print";
			this.btnRePrint.Click += new System.EventHandler(this.btnRePrint_Click);
			// 
			// ltgNewStartingNo
			// 
			this.ltgNewStartingNo.AllowNegative = false;
			this.ltgNewStartingNo.CausesValidation = true;
			this.ltgNewStartingNo.compareValidation = false;
			this.ltgNewStartingNo.ControlToCompare = null;
			this.ltgNewStartingNo.IsRequired = false;
			this.ltgNewStartingNo.LabelTabIndex = 0;
			this.ltgNewStartingNo.MaximumValue = ((long)(2147483646));
			this.ltgNewStartingNo.MinimumValue = ((long)(1));
			this.ltgNewStartingNo.LabelText = "New starting No. :";
			this.ltgNewStartingNo.LabelWidth = 103;
			this.ltgNewStartingNo.Location = new System.Drawing.Point(10, 35);
			this.ltgNewStartingNo.Name = "ltgNewStartingNo";
			this.ltgNewStartingNo.Size = new System.Drawing.Size(190, 36);
			this.ltgNewStartingNo.TabIndex = 80;
			this.ltgNewStartingNo.Tag = "ltgNewStartingNo";
			this.ltgNewStartingNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgNewStartingNo.TextBoxCausesValidation = true;
			this.ltgNewStartingNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgNewStartingNo.TextBoxEnabled = false;
			this.ltgNewStartingNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgNewStartingNo.TextBoxHeight = 20;
			this.ltgNewStartingNo.TextBoxMaxLength = 10;
			this.ltgNewStartingNo.TextBoxMultiline = false;
			this.ltgNewStartingNo.TextBoxPasswordChar = '\0';
			this.ltgNewStartingNo.TextBoxReadOnly = false;
			this.ltgNewStartingNo.IsMandatory = false;
			this.ltgNewStartingNo.TextBoxTabIndex = 1;
			this.ltgNewStartingNo.TextBoxText = "";
			this.ltgNewStartingNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgNewStartingNo.TextBoxWidth = 190;
			this.ltgNewStartingNo.ValueToCompare = null;
			// 
			// ltgStartingCheckNo
			// 
			this.ltgStartingCheckNo.AllowNegative = false;
			this.ltgStartingCheckNo.compareValidation = false;
			this.ltgStartingCheckNo.ControlToCompare = null;
			this.ltgStartingCheckNo.IsMandatory = false;
			this.ltgStartingCheckNo.IsRequired = false;
			this.ltgStartingCheckNo.LabelTabIndex = 0;
			this.ltgStartingCheckNo.LabelText = "Starting check No. :";
			this.ltgStartingCheckNo.LabelWidth = 103;
			this.ltgStartingCheckNo.MaximumValue = ((long)(2147483646));
			this.ltgStartingCheckNo.MinimumValue = ((long)(1));
			this.ltgStartingCheckNo.Location = new System.Drawing.Point(10, 35);
			this.ltgStartingCheckNo.Name = "ltgStartingCheckNo";
			this.ltgStartingCheckNo.Size = new System.Drawing.Size(190, 36);
			this.ltgStartingCheckNo.TabIndex = 80;
			this.ltgStartingCheckNo.Tag = "ltgStartingCheckNo";
			this.ltgStartingCheckNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgStartingCheckNo.TextBoxCausesValidation = true;
			this.ltgStartingCheckNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgStartingCheckNo.TextBoxEnabled = true;
			this.ltgStartingCheckNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgStartingCheckNo.TextBoxHeight = 20;
			this.ltgStartingCheckNo.TextBoxMaxLength = 10;
			this.ltgStartingCheckNo.TextBoxMultiline = false;
			this.ltgStartingCheckNo.TextBoxPasswordChar = '\0';
			this.ltgStartingCheckNo.TextBoxReadOnly = false;
			this.ltgStartingCheckNo.TextBoxTabIndex = 1;
			this.ltgStartingCheckNo.TextBoxText = "";
			this.ltgStartingCheckNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgStartingCheckNo.TextBoxWidth = 190;
			this.ltgStartingCheckNo.ValueToCompare = null;
			// 
			// ltgEndingCheckNo
			// 
			this.ltgEndingCheckNo.AllowNegative = false;
			this.ltgEndingCheckNo.compareValidation = false;
			this.ltgEndingCheckNo.ControlToCompare = null;
			this.ltgEndingCheckNo.IsMandatory = false;
			this.ltgEndingCheckNo.IsRequired = false;
			this.ltgEndingCheckNo.LabelTabIndex = 0;
			this.ltgEndingCheckNo.LabelText = "Ending check No. :";
			this.ltgEndingCheckNo.LabelWidth = 103;
			this.ltgEndingCheckNo.MaximumValue = ((long)(2147483646));
			this.ltgEndingCheckNo.MinimumValue = ((long)(1));
			this.ltgEndingCheckNo.Location = new System.Drawing.Point(220, 35);
			this.ltgEndingCheckNo.Name = "ltgEndingCheckNo";
			this.ltgEndingCheckNo.Size = new System.Drawing.Size(190, 36);
			this.ltgEndingCheckNo.TabIndex = 80;
			this.ltgEndingCheckNo.Tag = "ltgEndingCheckNo";
			this.ltgEndingCheckNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgEndingCheckNo.TextBoxCausesValidation = true;
			this.ltgEndingCheckNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgEndingCheckNo.TextBoxEnabled = true;
			this.ltgEndingCheckNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgEndingCheckNo.TextBoxHeight = 20;
			this.ltgEndingCheckNo.TextBoxMaxLength = 10;
			this.ltgEndingCheckNo.TextBoxMultiline = false;
			this.ltgEndingCheckNo.TextBoxPasswordChar = '\0';
			this.ltgEndingCheckNo.TextBoxReadOnly = false;
			this.ltgEndingCheckNo.TextBoxTabIndex = 2;
			this.ltgEndingCheckNo.TextBoxText = "";
			this.ltgEndingCheckNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgEndingCheckNo.TextBoxWidth = 190;
			this.ltgEndingCheckNo.ValueToCompare = null;
			// 
			// rbtPrinterJam
			// 
			this.rbtPrinterJam.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbtPrinterJam.Location = new System.Drawing.Point(10, 30);
			this.rbtPrinterJam.Name = "rbtPrinterJam";
			this.rbtPrinterJam.Size = new System.Drawing.Size(80, 20);
			this.rbtPrinterJam.TabIndex = 200;
			this.rbtPrinterJam.TabStop = true;
			this.rbtPrinterJam.Tag = "chkPrinterJam";
			this.rbtPrinterJam.Text = "Printer Jam";
			this.rbtPrinterJam.CheckedChanged += new System.EventHandler(this.rbtPrinterJam_CheckedChanged);
			// 
			// rbtWrongNumber
			// 
			this.rbtWrongNumber.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbtWrongNumber.Location = new System.Drawing.Point(10, 65);
			this.rbtWrongNumber.Name = "rbtWrongNumber";
			this.rbtWrongNumber.Size = new System.Drawing.Size(160, 20);
			this.rbtWrongNumber.TabIndex = 210;
			this.rbtWrongNumber.TabStop = true;
			this.rbtWrongNumber.Tag = "chkWrongNumber";
			this.rbtWrongNumber.Text = "Wrong Number";
			// 
			// grpSearch
			// 
			this.grpSearch.Controls.Add(this.ldpCheckDate);
			this.grpSearch.Controls.Add(this.lcgFilter);
			this.grpSearch.Controls.Add(this.ltgFor);
			this.grpSearch.Controls.Add(this.btnSearch);
			this.grpSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpSearch.Location = new System.Drawing.Point(10, 10);
			this.grpSearch.Name = "grpSearch";
			this.grpSearch.Size = new System.Drawing.Size(647, 110);
			this.grpSearch.TabIndex = 50;
			this.grpSearch.TabStop = false;
			this.grpSearch.Tag = "grpSearch";
			this.grpSearch.Text = "Search";
			// 
			// ldpCheckDate
			// 
			this.ldpCheckDate.CompareWith = null;
			this.ldpCheckDate.DatePickerCausesValidation = true;
			this.ldpCheckDate.DatePickerEnabled = true;
			this.ldpCheckDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ldpCheckDate.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
			this.ldpCheckDate.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ldpCheckDate.DatePickerValue = new System.DateTime(2004, 3, 16, 14, 35, 9, 491);
			this.ldpCheckDate.DatePickerWidth = 256;
			this.ldpCheckDate.IsMandatory = false;
			this.ldpCheckDate.IsRequired = false;
			this.ldpCheckDate.LabelText = "Check date:";
			this.ldpCheckDate.LabelWidth = 60;
			this.ldpCheckDate.Location = new System.Drawing.Point(250, 35);
			this.ldpCheckDate.Name = "ldpCheckDate";
			this.ldpCheckDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.None;
			this.ldpCheckDate.ShowUpDown = false;
			this.ldpCheckDate.Size = new System.Drawing.Size(280, 37);
			this.ldpCheckDate.TabIndex = 2;
			this.ldpCheckDate.Tag = "ldpCheckDate";
			this.ldpCheckDate.ValueToCompare = null;
			// 
			// lcgFilter
			// 
			this.lcgFilter.AddBlankRow = false;
			this.lcgFilter.ComboBoxCausesValidation = true;
			this.lcgFilter.ComboBoxDataSource = null;
			this.lcgFilter.ComboBoxDescriptionMember = "";
			this.lcgFilter.ComboBoxDisplayMember = "";
			this.lcgFilter.ComboBoxEnabled = true;
			this.lcgFilter.ComboBoxItemHeight = 13;
			this.lcgFilter.ComboBoxMaxDropDownItems = 8;
			this.lcgFilter.ComboBoxMaxLength = 0;
			this.lcgFilter.ComboBoxSelectedIndex = -1;
			this.lcgFilter.ComboBoxSelectedItem = null;
			this.lcgFilter.ComboBoxSelectedText = "";
			this.lcgFilter.ComboBoxSelectedValue = null;
			this.lcgFilter.ComboBoxShowDescription = false;
			this.lcgFilter.ComboBoxSorted = false;
			this.lcgFilter.ComboBoxTabIndex = 2;
			this.lcgFilter.ComboBoxText = "";
			this.lcgFilter.ComboBoxValueMember = "";
			this.lcgFilter.AddBlankRow = true;
			this.lcgFilter.ComboBoxWidth = 230;
			this.lcgFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lcgFilter.IsMandatory = false;
			this.lcgFilter.IsRequired = false;
			this.lcgFilter.LabelTabIndex = 0;
			this.lcgFilter.LabelText = "Filter";
			this.lcgFilter.LabelWidth = 39;
			this.lcgFilter.Location = new System.Drawing.Point(10, 35);
			this.lcgFilter.Name = "lcgFilter";
			this.lcgFilter.Size = new System.Drawing.Size(230, 37);
			this.lcgFilter.TabIndex = 1;
			this.lcgFilter.Tag = "lcgFilter";
			this.lcgFilter.ViewEnabled = false;
			this.lcgFilter.ComboBoxSelectedIndexChanged += new ComboBoxSelectedIndexChangedHandler(this.lcgFilter_ComboBoxSelectedIndexChanged);
			// 
			// ltgFor
			// 
			this.ltgFor.Expression = "";
			this.ltgFor.IsMandatory = false;
			this.ltgFor.IsRequired = false;
			this.ltgFor.LabelTabIndex = 0;
			this.ltgFor.LabelText = "For";
			this.ltgFor.LabelWidth = 103;
			this.ltgFor.Length = 0;
			this.ltgFor.Location = new System.Drawing.Point(250, 35);
			this.ltgFor.Name = "ltgFor";
			this.ltgFor.Size = new System.Drawing.Size(270, 37);
			this.ltgFor.TabIndex = 2;
			this.ltgFor.Tag = "ltgFor";
			this.ltgFor.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgFor.TextBoxCausesValidation = true;
			this.ltgFor.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgFor.TextBoxEnabled = true;
			this.ltgFor.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgFor.TextBoxHeight = 20;
			this.ltgFor.TextBoxMaxLength = 30;
			this.ltgFor.TextBoxMultiline = false;
			this.ltgFor.TextBoxPasswordChar = '\0';
			this.ltgFor.TextBoxReadOnly = false;
			this.ltgFor.TextBoxScrollBar = System.Windows.Forms.ScrollBars.None;
			this.ltgFor.TextBoxTabIndex = 1;
			this.ltgFor.TextBoxText = "";
			this.ltgFor.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgFor.TextBoxWidth = 256;
			this.ltgFor.Type = NORDABEX.UMS.FWK.UI.StringValidationExpression.Alpha_Numeric;
			this.ltgFor.ViewEnabled = false;
			// 
			// btnSearch
			// 
			this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSearch.Image = null;
			this.btnSearch.Location = new System.Drawing.Point(550, 50);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.TabIndex = 5;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// grdPrintChecks
			// 
			this.grdPrintChecks.DataMember = "";
			this.grdPrintChecks.DataSource = null;
			this.grdPrintChecks.EnableMultipleSelection = true;
			this.grdPrintChecks.FlatMode = false;
			this.grdPrintChecks.Size = new System.Drawing.Size(625, 203);
			this.grdPrintChecks.HeaderKey = "RefundChecks.grdPrintChecks";
			this.grdPrintChecks.IsColumnResized = false;
			this.grdPrintChecks.Location = new System.Drawing.Point(10, 50);
			this.grdPrintChecks.Name = "grdPrintChecks";
			this.grdPrintChecks.Position = -1;
			this.grdPrintChecks.PrimaryKey = "CheckID";
			this.grdPrintChecks.ReadOnly = true;
			this.grdPrintChecks.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.RowHeaderCheckBox;
			this.grdPrintChecks.Size = new System.Drawing.Size(625, 203);
			this.grdPrintChecks.TabIndex = 40;
			this.grdPrintChecks.WillNotifyStateChange = false;
			// 
			// grdVoidChecks
			// 
			this.grdVoidChecks.AddBtnTag = "NordabexAddBtn";
			this.grdVoidChecks.AddBtnText = "Add...";
			this.grdVoidChecks.EnableAddBtn = false;
			this.grdVoidChecks.AddBtnVisible = false;
			this.grdVoidChecks.DataMember = "";
			this.grdVoidChecks.DataSource = null;
			this.grdVoidChecks.DeleteBtnTag = "NordabexDeleteBtn";
			this.grdVoidChecks.DeleteBtnText = "Delete";
			this.grdVoidChecks.DeleteBtnVisible = false;
			this.grdVoidChecks.DeleteDialogResult = System.Windows.Forms.DialogResult.None;
			this.grdVoidChecks.DeleteTitleID = 0;
			this.grdVoidChecks.DialogButtons = System.Windows.Forms.MessageBoxButtons.YesNo;
			this.grdVoidChecks.DialogDefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
			this.grdVoidChecks.DialogIcon = System.Windows.Forms.MessageBoxIcon.Question;
			this.grdVoidChecks.EditBtnTag = "NordabexEditBtn";
			this.grdVoidChecks.EditBtnText = "Edit...";
			this.grdVoidChecks.EnableEditBtn = false;
			this.grdVoidChecks.EditBtnVisible = false;
			this.grdVoidChecks.EnableDeleteBtn = false;
			this.grdVoidChecks.EnableMultipleSelection = true;
			this.grdVoidChecks.FlatMode = false;
			this.grdVoidChecks.FormId = 0;
			this.grdVoidChecks.GridSize = new System.Drawing.Size(625, 223);
			this.grdVoidChecks.HeaderKey = "RefundChecks.grdVoidChecks";
			this.grdVoidChecks.HeaderTextID = 0;
			this.grdVoidChecks.IsColumnResized = false;
			this.grdVoidChecks.Location = new System.Drawing.Point(10, 20);
			this.grdVoidChecks.MessageID = 132;
			this.grdVoidChecks.Name = "grdVoidChecks";
			this.grdVoidChecks.Position = -1;
			this.grdVoidChecks.PrimaryKey = "CheckID";
			this.grdVoidChecks.ReadOnly = true;
			this.grdVoidChecks.SelectionMode = NORDABEX.UMS.FWK.UI.GridSelectionMode.FullRowSelect;
			this.grdVoidChecks.Size = new System.Drawing.Size(625, 223);
			this.grdVoidChecks.TabIndex = 10;
			this.grdVoidChecks.TableName = "VoidChecks";
			this.grdVoidChecks.TriBtnLocation = new System.Drawing.Point(385, 223);
			this.grdVoidChecks.TriButtonAlignment = NORDABEX.UMS.FWK.UI.ButtonAlignment.Middle;
			this.grdVoidChecks.WillNotifyStateChange = false;
			// 
			// btnVoid
			// 
			this.btnVoid.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnVoid.Image = null;
			this.btnVoid.Location = new System.Drawing.Point(560, 253);
			this.btnVoid.Name = "btnVoid";
			this.btnVoid.Size = new System.Drawing.Size(75, 23);
			this.btnVoid.TabIndex = 20;
			this.btnVoid.Text = "Void";
            this.btnVoid.Enabled = false;
			this.btnVoid.Click += new System.EventHandler(this.btnVoid_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnClose.Image = null;
			this.btnClose.Location = new System.Drawing.Point(610, 480);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 400;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// grpVoidChecks
			// 
			this.grpVoidChecks.Controls.Add(this.grdVoidChecks);
			this.grpVoidChecks.Controls.Add(this.btnVoid);
			this.grpVoidChecks.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpVoidChecks.Location = new System.Drawing.Point(10, 133);
			this.grpVoidChecks.Name = "grpVoidChecks";
			this.grpVoidChecks.Size = new System.Drawing.Size(647, 290);
			this.grpVoidChecks.TabIndex = 100;
			this.grpVoidChecks.TabStop = false;
			this.grpVoidChecks.Tag = "grpVoidChecks";
			this.grpVoidChecks.Text = "Checks";
			// 
			// tpgVoidChecks
			// 
			this.tpgVoidChecks.Controls.Add(this.grpSearch);
			this.tpgVoidChecks.Controls.Add(this.grpVoidChecks);
			this.tpgVoidChecks.Location = new System.Drawing.Point(4, 22);
			this.tpgVoidChecks.Name = "tpgVoidChecks";
			this.tpgVoidChecks.Size = new System.Drawing.Size(668, 434);
			this.tpgVoidChecks.TabIndex = 0;
			this.tpgVoidChecks.Tag = "tpgVoidChecks";
			this.tpgVoidChecks.Text = "Void Checks";
			// 
			// RefundChecks
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 510);
			this.AcceptButton = this.btnProcess;
			this.Text = "Refund Checks";
			this.ProcessButton = this.btnProcess;
			this.WillProcess = true;
			this.ExternalCall = false;
			this.WillValidateOnProcess = true;
			this.Controls.Add(this.tabRefundsChecks);
			this.Controls.SetChildIndex(this.tabRefundsChecks, 0);
			this.Controls.Add(this.btnClose);
			this.CancelButton = this.btnClose;
			this.tabRefundsChecks.ResumeLayout(false);
			this.grpCreateRefundChecks.ResumeLayout(false);
			this.tpgCreateCheck.ResumeLayout(false);
			this.ResumeLayout(false);
			
		}
		#endregion

		#region Methods

        /// <summary>
        /// Deletes only the checked rows of the print grid after confirmation, then reloads both
        /// grids from the server.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            this.ValidateData();
            // With no row checked, the "delete" message goes onto the grid's error marker while
            // the popup shows the generic message keyed "123".
            if (this.dtbRefundChecks.Select("Selected = 1").Length == 0)
            {
                eprValidate.SetError(grdPrintChecks, "");
                string strMessage;
                int intMsgID = (int)Enumerations.ClientExceptionName.ERR_NO_RECORD_SELECTED;
                strMessage = CustomMessage.Get(Globalization.GetMessage(intMsgID.ToString()), new string[] { "delete" });
                MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Clears any earlier starting-number error so only the grid carries an error
                // marker.
                eprValidate.SetError(this.ltgStartingCheckNumber, "");
                this.SetError(this.grdPrintChecks, strMessage);
                this.grdPrintChecks.Focus();
                this.grdPrintChecks.Refresh();
                return;
            }

            eprValidate.SetError(this.grdPrintChecks, "");

            // Answering No stops here, before any server call or reload.
            if (MessageBox.Show(Globalization.GetMessage(Enumerations.ClientExceptionName.CNF_RECORD_CONFIRMATION), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            try
            {
                DataSet dtsDelete = new DataSet("PrintCheckDelete");
                // Clone copies the schema and table name (RefundChecks) but no rows, so the copy
                // holds only the rows imported below.
                DataTable dtbRefundChecksDupe = dtbRefundChecks.Clone();
                DataRow[] rows = dtbRefundChecks.Select("Selected = 1");


                if (rows.Length != 0)
                {
                    foreach (DataRow row in rows)
                    {
                        dtbRefundChecksDupe.ImportRow(row);
                        dtbRefundChecksDupe.AcceptChanges();
                    }

                    // The data set name "PrintCheckDelete" becomes the XML root, with one
                    // RefundChecks element for each selected row.
                    dtsDelete.Tables.Add(dtbRefundChecksDupe);

                    RemoteObjects.Invoke<IProcess>((objProcess) =>
                    {
                        objProcess.DeleteRefundCheck(dtsDelete.GetXml());
                    });
                    // PopulateGrid fetches the new list and PopulatePrintCheckGrid only rebinds
                    // it, so this order is required.
                    PopulateGrid();
                    this.PopulatePrintCheckGrid();
                }
                
            }
            catch (FacadeException ex)
            {
                // The grids are reloaded after a failure too, so they show whatever the server now
                // holds.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                PopulateGrid();
                this.PopulatePrintCheckGrid();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Runtime), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                PopulateGrid();
                this.PopulatePrintCheckGrid();
            }  
        }

		/// <summary>
		/// Deletes every listed check, not just a selection, after a Yes on the confirmation titled
		/// from delete-title id 68 (the same id as grdChecks.DeleteTitleID).
		/// </summary>
		private void btnDeleteAll_Click(object sender, System.EventArgs e)
		{
			this.ValidateData();
			try 
			{
                if (MessageBox.Show(Globalization.GetMessage(Enumerations.ClientExceptionName.CNF_RECORD_CONFIRMATION), ResourceHolder.GetDeleteTitles(68.ToString()), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DataSet dtsDelete = new DataSet("Delete");
                    // Copy takes schema and rows, so the XML lists all rows of dtbRefundChecks
                    // under the root "Delete".
                    dtsDelete.Tables.Add(dtbRefundChecks.Copy());
                    string strDeleteXml = dtsDelete.GetXml();

                    RemoteObjects.Invoke<IProcess>((objProcess) =>
                    {                      
                        objProcess.DeleteRefundCheck(strDeleteXml);
                    });

                    // Reloading happens only after Yes; on an error the grids keep their earlier
                    // contents.
                    this.PopulateGrid();
                    this.PopulatePrintCheckGrid();
                }
            }
			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Runtime), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Runs before the form is shown: sets up the base filters, grid styles and grids, then
		/// loads limit options and sort orders. It returns false only for a non-FacadeException in
		/// the try block; a FacadeException is shown and still counts as success.
		/// </summary>
		public override bool PreLoadData()
		{
            UpgradeToProcessEx<IProcess>();            
            HandleProcessComplete = false;
            ClearCodeFilter();
            ClearLimitOption();

            // Rearranges the create grid's buttons before the first bind.
            SetButtonLocation();


            // The print grid must be editable as a whole so its check-box column can toggle; the
            // column styles make the other columns read-only.
            grdPrintChecks.ReadOnly = false;
			// Styles are added before binding; the Populate methods add them again only when a
			// grid has none.
			ApplyGridStyles();
			ApplyPrintGridStyles();
			ApplyVoidGridStyles();
			PopulateGrid();
			PopulatePrintCheckGrid();
			// PrePopulateCombo is called outside the try block, so a failure there leaves this
			// method by exception.
			PrePopulateCombo();
			
			PopulateVoidGrid();
			bool IsSuccess = true;

            try
            {
                DataSet dsCommon = RemoteObjects.Invoke<ICommonUtils, DataSet>((objCommonUtils) =>
                {
                    return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID);
                });

                // Gives the base form the limit-option lists for the Print Reports filters.
                this.PreloadBaseLimitData(dsCommon);

                DataSet dsRefundChecks = RemoteObjects.Invoke<IReport, DataSet>((objReport) =>
                {
                    return objReport.RefunChecksPrePopulate();
                });              
             
                // The new starting number box is usable only while Printer Jam is not checked.
                if (this.rbtPrinterJam.Checked)
                {
                    this.ltgNewStartingNo.TextBoxEnabled = false;
                }
                else if (!this.rbtPrinterJam.Checked)
                {
                    this.ltgNewStartingNo.TextBoxEnabled = true;
                }

                if (this.rbtEditList.Checked)
                {
                    // For Edit List, rows with Sort_Order 3 are removed from the fetched table
                    // before it is bound; Check Register keeps them.
                    DataRow[] drArr = dsRefundChecks.Tables["SortOrder"].Select("Sort_Order  = 3");

                    if (drArr.Length != 0)
                    {
                        for (int i = 0; i < drArr.Length; i++)
                        {
                            dsRefundChecks.Tables["SortOrder"].Rows.Remove(drArr[i]);

                            this.cboSortOrder.DataSource = dsRefundChecks.Tables["SortOrder"];
                            // ToUpper turns the names into CONST_NAME and CONST_VAL, the column
                            // names in the SortOrder table.
                            this.cboSortOrder.DisplayMember = "const_name".ToUpper();
                            this.cboSortOrder.ValueMember = "const_val".ToUpper();
                        }
                    }
                }
                else
                {
                    this.cboSortOrder.DataSource = dsRefundChecks.Tables["SortOrder"];
                    this.cboSortOrder.DisplayMember = "const_name".ToUpper();
                    this.cboSortOrder.ValueMember = "const_val".ToUpper();
                }
                
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                IsSuccess = false;
            }
			// Reports whether loading may continue.
			return IsSuccess;
		}

        /// <summary>
        /// Moves the create grid's Delete button into the Edit button's place (Edit is hidden) and
        /// brings Delete All to the front so the button panel does not cover it.
        /// </summary>
        private void SetButtonLocation()
        {
                foreach (Control ctrl in this.grdChecks.Controls)
                {
                    if (ctrl is NordabexTriBtn)
                    {
                        NordabexTriBtn ctrlTB = (NordabexTriBtn)ctrl;
                        Point pnt = ctrlTB.NordabexEditBtn.Location;
                        ctrlTB.NordabexDeleteBtn.Location = pnt;

                        this.btnDeleteAllChecks.BringToFront();                 
                    }
                }
         }

		/// <summary>
		/// Builds the working tables once per FormLoad; GetOrderBy fills dtbSortOrder, so it needs
		/// this method to have run first.
		/// </summary>
		private void CreateTables()
		{
			this.dtbTranMaster = new DataTable("tblTranMaster");
			this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
			this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

			this.dtbSortOrder = new DataTable("SortBy");
			// OrderBy holds the sort value and OrderByDisplay the text shown in the combo, both
			// written into the report XML.
			this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
			this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
		}

        /// <summary>
        /// Wraps the Print Reports date range in a one-row tblCheck table, which only Check
        /// Register sends.
        /// </summary>
        private DataTable GetDates()
        {
            DataTable dtbCheckDates = new DataTable("tblCheck");
            dtbCheckDates.Columns.Add("CheckDateFrom", typeof(DateTime));
            dtbCheckDates.Columns.Add("CheckDateThrough", typeof(DateTime));

            DataRow dr = dtbCheckDates.NewRow();
            // Whole DateTime values are stored; FormLoad and the tab change set them from dates at
            // midnight.
            dr["CheckDateFrom"] = ldpPrintReportFrom.DatePickerValue;
            dr["CheckDateThrough"] = ldpPrintReportTo.DatePickerValue;

            dtbCheckDates.Rows.Add(dr);
            // AcceptChanges leaves the single row unchanged before it is serialized.
            dtbCheckDates.AcceptChanges();

            return dtbCheckDates;
        }
		
		/// <summary>
		/// Fills the report's prmFromDate and prmToDate parameters from the Print Reports range;
		/// Find returns null when the report lacks a parameter, and that parameter is then skipped.
		/// </summary>
		protected override void SetParams()
		{
			CrystalDecisions.Shared.ParameterField objFromDate = this.Report.ParameterFields.Find("prmFromDate", null);

			if (objFromDate != null)
			{
				// Existing values are cleared first so each parameter holds exactly one discrete
				// value.
				objFromDate.CurrentValues.Clear();
				this.objDiscerete = null;
				this.objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
				// The date goes in as text from DateTime.ToString, so its form follows the current
				// culture.
				this.objDiscerete.Value = this.ldpPrintReportFrom.DatePickerValue.ToString();
				objFromDate.CurrentValues.Add(this.objDiscerete);
			}

			// The same variable is reused for the To parameter.
			objFromDate = null;
			objFromDate = this.Report.ParameterFields.Find("prmToDate", null);

			if (objFromDate != null)
			{
				objFromDate.CurrentValues.Clear();
				this.objDiscerete = null;
				this.objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
				this.objDiscerete.Value = this.ldpPrintReportTo.DatePickerValue.ToString();
				objFromDate.CurrentValues.Add(this.objDiscerete);
			}
		}

		/// <summary>
		/// Clears and refills dtbSortOrder so it always holds exactly one row: the selected sort
		/// value and the text shown for it.
		/// </summary>
		private void GetOrderBy()
		{
			this.dtbSortOrder.Clear();
			DataRow drw = this.dtbSortOrder.NewRow();
			drw["OrderBy"] = this.cboSortOrder.SelectedValue;
			drw["OrderByDisplay"] = this.cboSortOrder.Text;
			this.dtbSortOrder.Rows.Add(drw);
		}

        /// <summary>
        /// Called by the base form for each preview. The print-check flag wins over the error flag,
        /// and with neither set the Print Reports selection is used; it always returns true.
        /// </summary>
        protected override bool PrepareReport()
        {
            if (IsPreparePrintCheckReport)
            {
                preparePrintCheckReport();
            }
            else if (ShowErrorReport)
            {
                PreviewErrorReport();
            }
            else
            {
                PrepareMainReport();
            }

            return true;
        }

        /// <summary>
        /// Builds the Edit List or Check Register input: base limit options plus the SortBy row,
        /// with the tblCheck date range added for Check Register. If neither radio button is
        /// checked, nothing is prepared.
        /// </summary>
        private void PrepareMainReport()
        {
            int intReportTypeID = 0;

            if (this.rbtEditList.Checked)
            {
                intReportTypeID = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.CheckEditList;

                // The report file name is looked up by report type and company before any data is
                // fetched.
                base.PrepareReportDocumentName(r => r.GetReportDocumentName(intReportTypeID, this.CompanyID, 0));

                this.GetOrderBy();
                DataSet dtsBaseSource = base.GetLimitOptions(true);
                dtsBaseSource.Tables.Add(this.dtbSortOrder);
                // The same data set is given as the report source and, as XML, as the query input
                // for GetReportData.
                SetDataSource(dtsBaseSource);

                PrepareReportData(r => r.GetReportData(intReportTypeID, this.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            }
            else if (this.rbtCheckRegister.Checked)
            {
                intReportTypeID = (int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.CheckRegister;

                base.PrepareReportDocumentName(r => r.GetReportDocumentName(intReportTypeID, this.CompanyID, 0));

                this.GetOrderBy();
                DataTable dtbDates = GetDates();
                DataSet dtsBaseSource = base.GetLimitOptions(true);
                dtsBaseSource.Tables.Add(this.dtbSortOrder);
                dtsBaseSource.Tables.Add(dtbDates);
                SetDataSource(dtsBaseSource);

                PrepareReportData(r => r.GetReportData(intReportTypeID, this.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            }
        }

		/// <summary>
		/// Starts the create run by sending the limit options and a tblTranMaster date row to
		/// ProcessRefundChecks, and returns the integer the server gives back, or 0 after showing
		/// any error.
		/// </summary>
		public override int Process()
		{
			try 
			{
                this.ValiDateProcessDateRange();
				// WillProcess is set true again before the server call.
				this.WillProcess = true;
				DataTable dtbDateFilter = this.GetDateRange();
				DataSet dtsProcessDate = base.GetLimitOptions(true);
				dtsProcessDate.Tables.Add(dtbDateFilter);

                return RemoteObjects.Invoke<IProcess, int>((objProcess) =>
                {
                    return objProcess.ProcessRefundChecks(dtsProcessDate.GetXml());
                });
			}
			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return 0;
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return 0;
			}						
		}

		/// <summary>
		/// Rejects only a To date after today, putting the error on ldpTo and focusing it; From not
		/// after To is enforced by ldpTo's compare setting. A To date of tomorrow gives false;
		/// today gives true.
		/// </summary>
		private bool ValiDateProcessDateRange()
		{
            if (this.ldpTo.DatePickerValue > System.DateTime.Today.Date)
            {
                SetError(this.ldpTo, "To date should be less than or equal to today's date.");
                this.ldpTo.Focus();
                return false;
            }

			return true;
		}

        /// <summary>
        /// Asks the server how many records the process produced; when there are none it shows the
        /// no-record message and returns 0, and every error also returns 0.
        /// </summary>
        protected override int GetTotalRecords(int processID)
        {
            try
            {
                int intTotalRecords = RemoteObjects.Invoke<IProcess, int>((objProcess) =>
                {
                    return objProcess.TotalRecords(0, processID);
                });

                if (intTotalRecords == 0)
                {
                    MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.INF_NO_SEARCH_RECORD_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    return intTotalRecords;
                }
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return 0;
        }

        /// <summary>
        /// Returns the server's status code for the process, or 0 after showing an error.
        /// </summary>
        protected override int QueryStatus(int processID)
        {
            try
            {
                return RemoteObjects.Invoke<IProcess, int>((objProcess) =>
                {
                    return objProcess.QueryStatus(0, processID);
                });
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            return 0;
        }

		/// <summary>
		/// Asks the server for the process's error records, then reloads the create, print and void
		/// grids.
		/// </summary>
		protected override void OnProcessComplete(int processID)
		{
			try 
			{
                RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                {
                    return objProcess.GetProcessErrorRecords(NORDABEXInit.SessionID, processID);
                });

				PopulateGrid();
				PopulatePrintCheckGrid();
				PopulateVoidGrid();
			}
			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

        /// <summary>
        /// Resets the screen each time the form loads: picks the first real void filter if none is
        /// set, clears the number boxes, rebuilds the working tables, sets default radios and
        /// today's dates, and enables buttons from current row counts.
        /// </summary>
        public override void FormLoad()
        {
            if (this.lcgFilter.NordabexCombo.SelectedIndex <= 0 && this.ltgFor.TextBoxText == "")
            {
                // Index 0 means no filter, so index 1 is chosen and the void grid is loaded at
                // once.
                this.lcgFilter.NordabexCombo.SelectedIndex = 1;
                PopulateVoidGrid();
            }

            this.ltgStartingCheckNumber.TextBoxText = "";
            this.ltgStartingCheckNo.TextBoxText = "";
            this.ltgEndingCheckNo.TextBoxText = "";
            this.ltgNewStartingNo.TextBoxText = "";
            
            // Must run before any report preview, since GetOrderBy writes into the table made
            // here.
            CreateTables();

            // Checking the radio fires rbtEditList_CheckedChanged when the value changes, which
            // refetches the sort options and trims them for Edit List.
            this.rbtEditList.Checked = true;
            // This fires rbtPrinterJam_CheckedChanged when the value changes, which disables the
            // new number box; the test below applies the same rule.
            this.rbtPrinterJam.Checked = true;
            this.ldpFrom.DatePickerValue = System.DateTime.Today;
            this.ldpTo.DatePickerValue = System.DateTime.Today;
            // The report range starts equal to the create range, which is today to today.
            this.ldpPrintReportFrom.DatePickerValue = this.ldpFrom.DatePickerValue;
            this.ldpPrintReportTo.DatePickerValue = this.ldpTo.DatePickerValue;
            this.WillValidateOnProcess = true;
            if (this.rbtPrinterJam.Checked)
            {
                this.ltgNewStartingNo.TextBoxEnabled = false;
            }
            else if (!this.rbtPrinterJam.Checked)
            {
                this.ltgNewStartingNo.TextBoxEnabled = true;
            }
            // Void is allowed only when the last search returned rows.
            if (this.dtbVoidCheck.Rows.Count == 0)
            {
                this.btnVoid.Enabled = false;
            }
            else
            {
                this.btnVoid.Enabled = true;
            }
            // Select All, Deselect All, Print and Delete work only on a non-empty refund list.
            if (this.dtbRefundChecks.Rows.Count == 0)
            {
                this.btnSelectAll.Enabled = false;
                this.btnDeselectAll.Enabled = false;
                this.btnPrint.Enabled = false;
                this.btnDeleteCheck.Enabled = false;
            }
            else 
            {
                this.btnSelectAll.Enabled = true;
                this.btnDeselectAll.Enabled = true;
                this.btnPrint.Enabled = true;
                this.btnDeleteCheck.Enabled = true;
            }
            // Only Check Register uses the report date range, so the pickers follow the chosen
            // report.
            if (this.rbtEditList.Checked)
            {
                this.ldpPrintReportFrom.DatePickerEnabled = false;
                this.ldpPrintReportTo.DatePickerEnabled = false;
            }
            else if (this.rbtCheckRegister.Checked)
            {
                this.ldpPrintReportFrom.DatePickerEnabled = true;
                this.ldpPrintReportTo.DatePickerEnabled = true;
            }
        }

		/// <summary>
		/// Loads the void filter choices, showing CONST_NAME and using CONST_VAL as the value
		/// placed in FilterBy.
		/// </summary>
		private void PrePopulateCombo()
		{
            DataTable dtbFilters = RemoteObjects.Invoke<IProcessUtils, DataTable>((objProcessUtils) =>
            {
                return objProcessUtils.ListVoidCheckFilters();
            });

            this.lcgFilter.Bind(dtbFilters, "CONST_NAME", "CONST_VAL");
		}

		/// <summary>
		/// Changes the search inputs to fit the filter: index 2 shows a date picker set to today,
		/// index 0 disables the search and empties the results, and any other index enables free
		/// text.
		/// </summary>
		private void lcgFilter_ComboBoxSelectedIndexChanged()
		{
            DataTable dtbFind = new DataTable();
            dtbFind.Clear();

            if (lcgFilter.ComboBoxSelectedIndex == 2)
            {
                this.ltgFor.TextBoxText = "";
                this.ltgFor.Visible = false;
                this.ldpCheckDate.Visible = true;
                this.btnSearch.Enabled = true;
                this.ldpCheckDate.DatePickerValue = System.DateTime.Today;
            }
            else
            {
                this.ltgFor.TextBoxText = "";
                this.ltgFor.Visible = true;
                this.ldpCheckDate.Visible = false;

                if (lcgFilter.ComboBoxSelectedIndex == 0)
                {
                    this.ltgFor.TextBoxEnabled = false;
                    this.btnSearch.Enabled = false;
                    // Emptying the bound table clears dtbVoidCheck itself, so FormLoad's row count
                    // later sees it empty.
                    if (this.grdVoidChecks.DataSource != null)
                    {
                        ((System.Data.DataTable)this.grdVoidChecks.DataSource).Rows.Clear();
                    }
                }
                else
                {
                    this.ltgFor.TextBoxEnabled = true;
                    this.btnSearch.Enabled = true;
                }
            }
		}

		/// <summary>
		/// Replaces dtbRefundChecks with the server's list for the company and binds it to the
		/// create grid; a null result leaves the grid as it was.
		/// </summary>
		private void PopulateGrid()
		{
			try 
			{
                dtbRefundChecks = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                {
                    return objProcess.ListofRefundChecks(NORDABEXInit.CompanyID);
                });

                if (dtbRefundChecks != null)
                {
                    // The name RefundChecks must match the table style mapping and is also the
                    // element name that preparePrintCheckReport selects in the XML.
                    dtbRefundChecks.TableName = "RefundChecks";

                    if (this.grdChecks.TableStyles.Count == 0)
                    {
                        this.ApplyGridStyles();
                    }

                    this.grdChecks.DataSource = dtbRefundChecks;

                    // Delete All is enabled only while there are rows to delete.
                    if (dtbRefundChecks.Rows.Count > 0)
                    {
                        this.btnDeleteAllChecks.Enabled = true;
                    }
                    else
                    {
                        this.btnDeleteAllChecks.Enabled = false;
                    }
                }
			}
			catch(FacadeException ex)
			{
				// Errors are shown over the owner window, since this can run while the form is
				// loading.
				MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this.Owner, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Binds the table PopulateGrid fetched to the print grid without calling the server, and
		/// enables the print buttons by row count.
		/// </summary>
		private void PopulatePrintCheckGrid()
		{
			try
			{
                if (dtbRefundChecks != null)
                {
                    dtbRefundChecks.TableName = "RefundChecks";

                    if (this.grdPrintChecks.TableStyles.Count == 0)
                    {
                        this.ApplyPrintGridStyles();
                    }

                    // AllowNew false keeps the editable grid from offering an empty new row.
                    dtbRefundChecks.DefaultView.AllowNew = false;

                    this.grdPrintChecks.DataSource = dtbRefundChecks;

                    this.grdPrintChecks.Refresh();

                    if (dtbRefundChecks.Rows.Count > 0)
                    {
                        this.btnSelectAll.Enabled = true;
                        this.btnDeselectAll.Enabled = true;
                        this.btnPrint.Enabled = true;
                        this.btnDeleteCheck.Enabled = true;

                    }
                    else
                    {
                        this.btnSelectAll.Enabled = false;
                        this.btnDeselectAll.Enabled = false;
                        this.btnPrint.Enabled = false;
                        this.btnDeleteCheck.Enabled = false;
                    }
                }
			}
            catch (FacadeException ex)
            {
                MessageBox.Show(this.Owner, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.Owner, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
		}


		/// <summary>
		/// Maps the create grid to AccountNo, LocationNo, Customer and Amount of the RefundChecks
		/// table; header texts are left empty here.
		/// </summary>
		private void ApplyGridStyles()
		{
			DataGridTableStyle tableStyleBase = new DataGridTableStyle();
			tableStyleBase.MappingName = "RefundChecks";
			tableStyleBase.RowHeadersVisible = false;

			DataGridColumnStyle colStyleAccountNo = new DataGridStringColumn();
			colStyleAccountNo.MappingName = "AccountNo";
			colStyleAccountNo.HeaderText = "";
			colStyleAccountNo.Width = 150;

			DataGridColumnStyle colStyleLocationNo = new DataGridStringColumn();
			colStyleLocationNo.MappingName = "LocationNo";
			colStyleLocationNo.HeaderText = "";
			colStyleLocationNo.Width = 150;

			DataGridColumnStyle colStyleCustomer = new DataGridStringColumn();
			colStyleCustomer.MappingName = "Customer";
			colStyleCustomer.HeaderText = "";
			colStyleCustomer.Width = 170;

			DataGridColumnStyle colStyleAmount = new DataGridCurrencyColumn();
			colStyleAmount.MappingName = "Amount";
			colStyleAmount.HeaderText = "";
			colStyleAmount.Width = 150;

			tableStyleBase.GridColumnStyles.Add(colStyleAccountNo);
			tableStyleBase.GridColumnStyles.Add(colStyleLocationNo);
			tableStyleBase.GridColumnStyles.Add(colStyleCustomer);
			tableStyleBase.GridColumnStyles.Add(colStyleAmount);

			this.grdChecks.TableStyles.Add(tableStyleBase);
			this.grdChecks.BuildDataSourceFromGridStyle(tableStyleBase);
		}

		/// <summary>
		/// Maps the print grid: an editable Selected check box first, then read-only account,
		/// location, customer and amount.
		/// </summary>
		private void ApplyPrintGridStyles()
		{
			// Create a new Table Style
			DataGridTableStyle tableStyleBase = new DataGridTableStyle();
			tableStyleBase.MappingName = "RefundChecks";
			tableStyleBase.RowHeadersVisible = false;
			tableStyleBase.ReadOnly = false;

			// Create a new Column Style
			DataGridCheckBoxColumn colStyleSelected = new DataGridCheckBoxColumn();
			colStyleSelected.MappingName = "Selected";
			colStyleSelected.HeaderText = "";
			// AllowNull false keeps the box two-state, matching the 1 and 0 written by Select All
			// and Deselect All.
			colStyleSelected.AllowNull = false;
			colStyleSelected.ReadOnly = false;
			colStyleSelected.Width = 60;

			DataGridColumnStyle colStyleAccountNo = new DataGridStringColumn();
			colStyleAccountNo.MappingName = "AccountNo";
			colStyleAccountNo.HeaderText = "";
			colStyleAccountNo.ReadOnly = true;
			colStyleAccountNo.Width = 130;

			DataGridColumnStyle colStyleLocationNo = new DataGridStringColumn();
			colStyleLocationNo.MappingName = "LocationNo";
			colStyleLocationNo.HeaderText = "";
			colStyleLocationNo.ReadOnly = true;
			colStyleLocationNo.Width = 130;

			DataGridColumnStyle colStyleCustomer = new DataGridStringColumn();
			colStyleCustomer.MappingName = "Customer";
			colStyleCustomer.HeaderText = "";
			colStyleCustomer.ReadOnly = true;
			colStyleCustomer.Width = 170;

			DataGridColumnStyle colStyleAmount = new DataGridCurrencyColumn();
			colStyleAmount.MappingName = "Amount";
			colStyleAmount.HeaderText = "";
			colStyleAmount.ReadOnly = true;
			colStyleAmount.Width = 130;

			tableStyleBase.GridColumnStyles.Add(colStyleSelected);
			tableStyleBase.GridColumnStyles.Add(colStyleAccountNo);
			tableStyleBase.GridColumnStyles.Add(colStyleLocationNo);
			tableStyleBase.GridColumnStyles.Add(colStyleCustomer);
			tableStyleBase.GridColumnStyles.Add(colStyleAmount);

			this.grdPrintChecks.TableStyles.Add(tableStyleBase);
		}


		/// <summary>
		/// Maps the void grid to the VoidChecks table, with the check number as the first column.
		/// </summary>
		private void ApplyVoidGridStyles()
		{
			// Create a new Table Style
			DataGridTableStyle tableStyleBase = new DataGridTableStyle();
			tableStyleBase.MappingName = "VoidChecks";
			tableStyleBase.RowHeadersVisible = false;
			tableStyleBase.ReadOnly = false;

			// Create a new Column Style
			DataGridColumnStyle colStyleCheckNo = new DataGridIntegerColumn();
			colStyleCheckNo.MappingName = "CheckNo";
			colStyleCheckNo.HeaderText = "";
			colStyleCheckNo.ReadOnly = false;
			colStyleCheckNo.Width = 60;

			DataGridColumnStyle colStyleAccountNo = new DataGridStringColumn();
			colStyleAccountNo.MappingName = "AccountNo";
			colStyleAccountNo.HeaderText = "";
			colStyleAccountNo.ReadOnly = true;
			colStyleAccountNo.Width = 130;

			DataGridColumnStyle colStyleLocationNo = new DataGridStringColumn();
			colStyleLocationNo.MappingName = "LocationNo";
			colStyleLocationNo.HeaderText = "";
			colStyleLocationNo.ReadOnly = true;
			colStyleLocationNo.Width = 130;

			DataGridColumnStyle colStyleCustomer = new DataGridStringColumn();
			colStyleCustomer.MappingName = "Customer";
			colStyleCustomer.HeaderText = "";
			colStyleCustomer.ReadOnly = true;
			colStyleCustomer.Width = 170;

			DataGridColumnStyle colStyleAmount = new DataGridCurrencyColumn();
			colStyleAmount.MappingName = "Amount";
			colStyleAmount.HeaderText = "";
			colStyleAmount.ReadOnly = true;
			colStyleAmount.Width = 130;

			tableStyleBase.GridColumnStyles.Add(colStyleCheckNo);
			tableStyleBase.GridColumnStyles.Add(colStyleAccountNo);
			tableStyleBase.GridColumnStyles.Add(colStyleLocationNo);
			tableStyleBase.GridColumnStyles.Add(colStyleCustomer);
			tableStyleBase.GridColumnStyles.Add(colStyleAmount);

			this.grdVoidChecks.TableStyles.Add(tableStyleBase);
			this.grdVoidChecks.BuildDataSourceFromGridStyle(tableStyleBase);
		}


		/// <summary>
		/// Runs the void search only when the filter has a non-empty value, replacing dtbVoidCheck
		/// and enabling Void only when rows came back.
		/// </summary>
		private void PopulateVoidGrid()
		{
			this.grdVoidChecks.EnableEditBtn = false;
			if (this.lcgFilter.ComboBoxSelectedValue.ToString() != "")
			{
				try 
				{
					string strVoidCheck = GetVoidSearchXML();
                    dtbVoidCheck = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                    {
                        return objProcess.GetVoidChecks(strVoidCheck);
                    });
                    
                    if (this.grdVoidChecks.TableStyles.Count == 0)
					{
						this.ApplyVoidGridStyles();
					}
					// The table is renamed so the VoidChecks style mapping applies to the new
					// table.
					dtbVoidCheck.TableName = "VoidChecks";
					grdVoidChecks.DataSource = dtbVoidCheck;
					if(dtbVoidCheck.Rows.Count == 0)
					{
						this.btnVoid.Enabled = false;
					}
					else
					{
						this.btnVoid.Enabled = true;
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}

		/// <summary>
		/// Builds the void search request as a VoidCheck element with FilterBy, FilterText and
		/// CompanyID children.
		/// </summary>
		private string GetVoidSearchXML()
		{
			System.Xml.XmlDocument xdocResult = new System.Xml.XmlDocument();
			xdocResult.LoadXml("<VoidCheck></VoidCheck>");

			System.Xml.XmlElement xroot = xdocResult.DocumentElement;
			System.Xml.XmlElement xelemfilterdetail = (System.Xml.XmlElement)xdocResult.CreateNode(System.Xml.XmlNodeType.Element, "FilterBy", null);
			xelemfilterdetail.InnerText = this.lcgFilter.ComboBoxSelectedValue.ToString();
			xroot.AppendChild(xelemfilterdetail);

			string strFilterText = "";
			if(lcgFilter.ComboBoxSelectedIndex == 2)
			{
				// With the date filter the text is the picker date formatted MM/dd/yyyy; the slash
				// in a custom format is the current culture's date separator.
				strFilterText = this.ldpCheckDate.DatePickerValue.ToString("MM/dd/yyyy");
			}
			else
			{
				strFilterText = this.ltgFor.TextBoxText;
				// Single quotes are doubled, so O'Brien is sent as O''Brien; InnerText escapes XML
				// characters on its own.
				strFilterText = strFilterText.Replace("'", "''");
			}
			xelemfilterdetail = (System.Xml.XmlElement)xdocResult.CreateNode(System.Xml.XmlNodeType.Element, "FilterText", null);
			xelemfilterdetail.InnerText = strFilterText;
			xroot.AppendChild(xelemfilterdetail);

            xelemfilterdetail = (System.Xml.XmlElement)xdocResult.CreateNode(System.Xml.XmlNodeType.Element, "CompanyID", null);
			xelemfilterdetail.InnerText = NORDABEXInit.CompanyID.ToString();
			xroot.AppendChild(xelemfilterdetail);

			return xdocResult.OuterXml;
		}

		/// <summary>
		/// Reloads the void grid from the current filter and its text or date.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			if(this.ltgFor.Visible == true)
			{
				PopulateVoidGrid();
			}
			else
			{
				PopulateVoidGrid();
			}
		}

		/// <summary>
		/// Prepares a tab as it opens, for users with more than View permission: Print Reports
		/// takes the create range and the report's date rule, and Re-Print applies the printer-jam
		/// rule to the new number box.
		/// </summary>
		private void TabPage_change(object sender, System.EventArgs e)
		{
			try 
			{
				TabControl tp = (TabControl)sender;
				int TabPageIndex = tp.SelectedIndex;
				if(TabPageIndex == 1 && base.PermissionID > (int)NORDABEX.UMS.FWK.UI.AccessPermission.View)
				{
					this.ldpPrintReportFrom.DatePickerValue = this.ldpFrom.DatePickerValue;
					this.ldpPrintReportTo.DatePickerValue = this.ldpTo.DatePickerValue;

					if (this.rbtEditList.Checked)
					{
						this.ldpPrintReportFrom.DatePickerEnabled = false;
						this.ldpPrintReportTo.DatePickerEnabled = false;
					}
					else if (this.rbtCheckRegister.Checked)
					{
						this.ldpPrintReportFrom.DatePickerEnabled = true;
						this.ldpPrintReportTo.DatePickerEnabled = true;
					}
				}
				else if (TabPageIndex == 3 && base.PermissionID > (int)NORDABEX.UMS.FWK.UI.AccessPermission.View)
				{
					if (this.rbtPrinterJam.Checked)
					{
						this.ltgNewStartingNo.TextBoxEnabled = false;
					}
					else if (!this.rbtPrinterJam.Checked)
					{
						this.ltgNewStartingNo.TextBoxEnabled = true;
					}
				}
			}
			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		}

		/// <summary>
		/// Marks every refund row as selected and rebinds so the check boxes redraw.
		/// </summary>
		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			if(dtbRefundChecks.Rows.Count > 0)
			{
				for(int i = 0;i < dtbRefundChecks.Rows.Count;i++)
				{
					dtbRefundChecks.Rows[i]["Selected"] = 1;
				}
				dtbRefundChecks.DefaultView.AllowNew = false;
				this.grdPrintChecks.DataSource = this.dtbRefundChecks;
				this.grdPrintChecks.Refresh();
			}
		}

		/// <summary>
		/// Clears the selection on every row and rebinds so the check boxes redraw.
		/// </summary>
		private void btnDeselectAll_Click(object sender, System.EventArgs e)
		{
			if(dtbRefundChecks.Rows.Count > 0)
			{
				for(int i = 0;i < dtbRefundChecks.Rows.Count;i++)
				{
					dtbRefundChecks.Rows[i]["Selected"] = 0;
				}
				dtbRefundChecks.DefaultView.AllowNew = false;
				this.grdPrintChecks.DataSource = this.dtbRefundChecks;
				this.grdPrintChecks.Refresh();
			}
		}

		/// <summary>
		/// Handles the create grid's own Delete button: the grid supplies the delete XML, the
		/// server deletes, and both grids reload.
		/// </summary>
		private void grdChecks_DeleteClick()
		{

			try
			{
				string strDeleteXML = this.grdChecks.GetDeleteXML();
                RemoteObjects.Invoke<IProcess>((objProcess) =>
                {
                    objProcess.DeleteRefundCheck(strDeleteXML);
                });
				
				PopulateGrid();
				this.PopulatePrintCheckGrid();
			}
			catch(FacadeException ex)
			{

                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// After a failure only the create grid is reloaded.
				PopulateGrid();
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				PopulateGrid();
			}
		}

		/// <summary>
		/// Base refresh hook; only a refresh of the create grid reloads data, and it reloads the
		/// print grid with it.
		/// </summary>
		protected override void OnRefreshControl(object sender)
		{
			if (sender == grdChecks)
			{
				PopulateGrid();
                this.PopulatePrintCheckGrid();
			}

		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Builds the one-row tblTranMaster input for ProcessRefundChecks; the dates are rebuilt
        /// from year, month and day so any time of day is dropped, and UserAltered holds the
        /// current user id.
        /// </summary>
        private DataTable GetDateRange()
        {
            DataTable dtbDateRange = new DataTable("tblTranMaster");
            dtbDateRange.Columns.Add("FromDate", typeof(DateTime));
            dtbDateRange.Columns.Add("ToDate", typeof(DateTime));
            dtbDateRange.Columns.Add("UserAltered", typeof(int));

            DataRow dr;
            dr = dtbDateRange.NewRow();
            dr["FromDate"] = new DateTime(this.ldpFrom.DatePickerValue.Year, this.ldpFrom.DatePickerValue.Month, this.ldpFrom.DatePickerValue.Day);
            dr["ToDate"] = new DateTime(this.ldpTo.DatePickerValue.Year, this.ldpTo.DatePickerValue.Month, this.ldpTo.DatePickerValue.Day);
            dr["UserAltered"] = NORDABEXInit.UserIDNo;

            dtbDateRange.Rows.Add(dr);
            dtbDateRange.AcceptChanges();

            return dtbDateRange;
        }

		/// <summary>
		/// Only this radio has a handler, and choosing Check Register unchecks Edit List, so this
		/// runs for both choices. It sets the date pickers, refetches the sort options and removes
		/// Sort_Order 3 for Edit List.
		/// </summary>
		private void rbtEditList_CheckedChanged(object sender, System.EventArgs e)
		{
            if (this.rbtEditList.Checked)
            {
                this.ldpPrintReportFrom.DatePickerEnabled = false;
                this.ldpPrintReportTo.DatePickerEnabled = false;
            }
            else if (this.rbtCheckRegister.Checked)
            {
                this.ldpPrintReportFrom.DatePickerEnabled = true;
                this.ldpPrintReportTo.DatePickerEnabled = true;
            }

            DataSet dsRefundChecks = RemoteObjects.Invoke<IReport, DataSet>((objReport) =>
            {
                return objReport.RefunChecksPrePopulate();
            });

            if (this.rbtEditList.Checked)
            {
                DataRow[] drArr = dsRefundChecks.Tables["SortOrder"].Select("Sort_Order  = 3");

                if (drArr.Length != 0)
                {
                    for (int i = 0; i < drArr.Length; i++)
                    {
                        dsRefundChecks.Tables["SortOrder"].Rows.Remove(drArr[i]);
                    }
                }
            }
            // The combo is rebound to a fresh table on every switch, so a removed option returns
            // when Check Register is chosen.
            this.cboSortOrder.DataSource = dsRefundChecks.Tables["SortOrder"];
            this.cboSortOrder.DisplayMember = "const_name".ToUpper();
            this.cboSortOrder.ValueMember = "const_val".ToUpper();
		}

		/// <summary>
		/// Also runs when Wrong Number is picked, because that unchecks Printer Jam; the new number
		/// box is enabled exactly when Printer Jam is off.
		/// </summary>
		private void rbtPrinterJam_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.rbtPrinterJam.Checked)
			{
				this.ltgNewStartingNo.TextBoxEnabled = true;
			}
			if(this.rbtPrinterJam.Checked)
			{
				this.ltgNewStartingNo.TextBoxEnabled = false;
			}
		}

		/// <summary>
		/// Numbers and prints the checked refund rows. The checks run in order and stop at the
		/// first failure: a starting number is entered, it parses as an int, and at least one row
		/// is checked. A valid printer and an alignment confirmation come next.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.ValidateData();
				this.eprValidate.SetError(this.grdPrintChecks, "");
				if(ValidateControl() && ValidateNumeric(this.ltgStartingCheckNumber.TextBoxText) && ValidatePrintCheckGrid())
				{
                    if (!IsValidPrinterConfigured())
                    {
                        return;
                    }

                    // Parsing is safe here because ValidateNumeric has already accepted this text.
                    int intStartCheckNo = System.Convert.ToInt32(this.ltgStartingCheckNumber.TextBoxText);
                    string strMessage;
                    int intMsgID = (int)Enumerations.ClientExceptionName.CNF_ALIGN_CHECK_PRINTER;
                    strMessage = CustomMessage.Get(Globalization.GetMessage(intMsgID.ToString()), new string[] { intStartCheckNo.ToString() });
                    if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Selected rows are numbered in table order; with a start of 1001 and three
                    // rows checked, they get 1001, 1002 and 1003.
                    DataRow[] rows = dtbRefundChecks.Select("Selected = 1");
                    DataSet ds = new DataSet();
                    DataTable dtbPrintCheckGrid = dtbRefundChecks.Clone();

                    foreach (DataRow row in rows)
                    {
                        // The number is written into the shared dtbRefundChecks row before it is
                        // copied; the reload after printing replaces the table.
                        row["CheckNo"] = intStartCheckNo;
                        intStartCheckNo = intStartCheckNo + 1;
                        dtbPrintCheckGrid.ImportRow(row);
                        dtbPrintCheckGrid.AcceptChanges();
                    }

                    ds.Tables.Add(dtbPrintCheckGrid);

                    DataTable dtbPrintChecks = new DataTable();
                    try
                    {
                        dtbPrintChecks = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                         {
                             // The server receives the numbered copy and returns the checks to
                             // print; only a non-empty result leads to a preview.
                             return objProcess.PrintChecks(0, ds.GetXml(), false, NORDABEXInit.CompanyID);
                         });

                        if (dtbPrintChecks.Rows.Count > 0)
                        {
                            // The flags must be set before PreviewReport, since PrepareReport
                            // reads them during the preview.
                            IsPreparePrintCheckReport = true;
                            PreparePrintChecksTable = dtbPrintChecks;
                            PreparePrintCheckFilterData = ds.GetXml();
                            this.PreviewReport();
                            PopulateGrid();
                            this.PopulatePrintCheckGrid();
                        }
                    }
                    catch (FacadeException ex)
                    {
                        // A FacadeException with error code 0 shows nothing and leaves the grids
                        // unreloaded.
                        if (ex.ErrorCode != 0)
                        {
                            MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            PopulateGrid();
                            this.PopulatePrintCheckGrid();
                        }
                    }                  
				}
			}
			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				PopulateGrid();
				this.PopulatePrintCheckGrid();
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				PopulateGrid();
				this.PopulatePrintCheckGrid();
			}
		}

		/// <summary>
		/// Voids the rows selected in the void grid after a Yes on the confirmation, then reruns
		/// the search; answering No returns without reloading.
		/// </summary>
		private void btnVoid_Click(object sender, System.EventArgs e)
		{
			this.ValidateData();
			try
			{
				if (MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.CNF_VOID_CHECK), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}

				DataSet dsVoidChecks = new DataSet();
				DataTable dtbVoidChecks = grdVoidChecks.GetSelectedRows();
				dsVoidChecks.Tables.Add(dtbVoidChecks);

                RemoteObjects.Invoke<IProcess>((objProcess) =>
                {
                    objProcess.VoidCheck(dsVoidChecks.GetXml(), NORDABEXInit.CompanyID);
                });
				PopulateVoidGrid();
			}
			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			// This reload runs after an error as well as after success.
			PopulateVoidGrid();

		}

        /// <summary>
        /// Builds the check report: renames the printed table, takes the check numbers from the
        /// filter XML (or from that table when no filter was given), and sends them as tblCheck
        /// with the limit options.
        /// </summary>
        private void preparePrintCheckReport()
        {
            try
            {
                DataSet dtsReportData = new DataSet();
                this.PreparePrintChecksTable.TableName = "RefundChecks";
                dtsReportData.Tables.Add(this.PreparePrintChecksTable.Copy());

                base.PrepareReportDocumentName(r => r.GetReportDocumentName((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.PrintCheck, this.CompanyID, 0));

                string filterDataSet;
                if (string.IsNullOrEmpty(PreparePrintCheckFilterData))
                {
                    // With no filter XML, the copied table is serialized under the default root
                    // NewDataSet, and the check numbers come from the rows the server returned.
                    filterDataSet = dtsReportData.GetXml();
                }
                else
                {
                    filterDataSet = PreparePrintCheckFilterData;
                }

                DataTable dtbCheck = new DataTable("tblCheck");
                dtbCheck.Columns.Add("CheckNo");

              
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(filterDataSet);
                System.Xml.XmlNode xRoot = xmlDoc.DocumentElement;
                // Selects each RefundChecks element under the root, for example
                // /NewDataSet/RefundChecks; every selected element is read for a CheckNo child.
                string xpath = "/" + xRoot.Name + "/RefundChecks";
                System.Xml.XmlNodeList nodeListChecks = xmlDoc.SelectNodes(xpath);
                foreach (System.Xml.XmlNode node in nodeListChecks)
                {
                    DataRow drr = dtbCheck.NewRow();
                    drr["CheckNo"] = node["CheckNo"].InnerText;
                    dtbCheck.Rows.Add(drr); 
                }

                DataSet dtsBaseSource = base.GetLimitOptions(true);
                dtsBaseSource.Tables.Add(dtbCheck);
                SetDataSource(dtsBaseSource);

                PrepareReportData(r => r.GetReportData((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.PrintCheck, this.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            }
            finally
            {
                // The flag is cleared even on failure, so the next preview is not sent to the
                // check report.
                this.IsPreparePrintCheckReport = false;
            }
        }

        /// <summary>
        /// Chooses a printer: the system default unless the user's Printer setting names another
        /// valid one. It shows an error and returns false when the resulting settings are not
        /// valid.
        /// </summary>
        private bool IsValidPrinterConfigured()
        {
            string strPrinterName = ClientSettingsManager.GetApplicationSettingValue("Printer", AccessManager.UserIDNo);
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings(settings);

            if (strPrinterName != null && strPrinterName != string.Empty && settings.PrinterName != strPrinterName)
            {
                // Assigning a name that matches no installed printer makes IsValid false, and the
                // code then falls back to a new default-printer settings object.
                settings.PrinterName = strPrinterName;
                if (!settings.IsValid)
                {
                    settings = new System.Drawing.Printing.PrinterSettings();
                    pageSettings = new System.Drawing.Printing.PageSettings(settings);
                }
            }
            if (settings == null || !settings.IsValid)
            {
                MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.ERR_INVALID_PRINTER), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

		/// <summary>
		/// Reprints a check range. It validates the three inputs, asks the server whether the range
		/// is valid for the company, then follows the chosen reason: Printer Jam previews the same
		/// checks with their old numbers, and Wrong Number renumbers them, prints, voids the
		/// originals and previews.
		/// </summary>
		private void btnRePrint_Click(object sender, System.EventArgs e)
		{
			try 
			{
				this.ValidateData();
				// Emptiness is checked first and parsing second, so ValidateNumberControl's
				// conversions only see text that parses.
				if(ValidateEndStartControl() && ValidateAlphaNumeric(this.ltgStartingCheckNo.TextBoxText, this.ltgEndingCheckNo.TextBoxText) && ValidateNumberControl())
				{
                    if (!IsValidPrinterConfigured())
                    {
                        return;
                    }
                    // A false answer shows the generic message and puts the range error on the
                    // range group.
                    if (RemoteObjects.Invoke<IProcess, bool>((objProcess) =>
                    {
                        return objProcess.StartEndCheckNo(System.Convert.ToInt32(this.ltgStartingCheckNo.TextBoxText), System.Convert.ToInt32(this.ltgEndingCheckNo.TextBoxText), NORDABEXInit.CompanyID);
                    }))
                    {
                        if (this.rbtPrinterJam.Checked)
                        {
                            int intStartCheckNo = System.Convert.ToInt32(this.ltgStartingCheckNo.TextBoxText);
                            string strMessage;
                            int intMsgID = (int)Enumerations.ClientExceptionName.CNF_ALIGN_CHECK_PRINTER;
                            strMessage = CustomMessage.Get(Globalization.GetMessage(intMsgID.ToString()), new string[] { intStartCheckNo.ToString() });

                            if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                return;
                            }

                            // The range checks are fetched and previewed as they are; a null
                            // filter makes the report read the numbers from this table.
                            string strRePrintCheck = this.GetSearchXML();
                            dtbRePrintChecks = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                            {
                                return objProcess.GetRePrintChecks(strRePrintCheck);
                            });                            
                            dtbRePrintChecks.TableName = "RefundChecks";

                            IsPreparePrintCheckReport = true;
                            PreparePrintChecksTable = dtbRePrintChecks;
                            PreparePrintCheckFilterData = null;
                            this.PreviewReport();
                        }
                        // The two reasons are separate tests, but only one radio can be checked;
                        // this branch adds its own checks that the new number is filled in and
                        // parses.
                        if (this.rbtWrongNumber.Checked && ValidateNewCheckNo() && ValidateNumericRange(this.ltgNewStartingNo.TextBoxText))
                        {
                            string strRePrintCheck = this.GetSearchXML();
                            dtbRePrintChecks = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                            {
                                return objProcess.GetRePrintChecks(strRePrintCheck);
                            });                            
                            DataSet dsReprintCheck = new DataSet();
                            // This data set holds dtbRePrintChecks itself, not a copy, so the rows
                            // must keep their original numbers for VoidCheck below.
                            dsReprintCheck.Tables.Add(dtbRePrintChecks);
                            int intStartCheckNo = System.Convert.ToInt32(this.ltgNewStartingNo.TextBoxText);
                            eprValidate.SetError(this.ltgNewStartingNo, "");

                            // The void-and-reprint confirmation comes before the alignment prompt;
                            // cancelling either one stops before any server change.
                            if (MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.CNF_VOID_REPRINT), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                return;
                            }
                            
                            string strMessage;
                            int intMsgID = (int)Enumerations.ClientExceptionName.CNF_ALIGN_CHECK_PRINTER;
                            strMessage = CustomMessage.Get(Globalization.GetMessage(intMsgID.ToString()), new string[] { intStartCheckNo.ToString() });
                            
                            if (MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                return;
                            }

                            DataSet ds = new DataSet();
                            DataTable dtbPrintCheckGrid = dtbRePrintChecks.Clone();

                            foreach (DataRow row in dtbRePrintChecks.Rows)
                            {
                                // With a range of 500 to 502 and a new start of 900, the copies
                                // become 900, 901 and 902 with notes "Replaces 500", "Replaces
                                // 501" and "Replaces 502".
                                row["CheckNote"] = "Replaces " + row["CheckNo"].ToString();
                                row["CheckNo"] = System.Convert.ToInt32(intStartCheckNo);
                                intStartCheckNo++;

                                dtbPrintCheckGrid.ImportRow(row);
                                dtbPrintCheckGrid.AcceptChanges();

                                // RejectChanges returns the fetched row to its last accepted
                                // values once its renumbered copy has been taken, so the originals
                                // go to VoidCheck.
                                row.RejectChanges();
                            }

                            dtbPrintCheckGrid.TableName = "RefundChecks";
                            ds.Tables.Add(dtbPrintCheckGrid);

                            DataTable dtbPrintChecks = new DataTable();
                            // Printing and voiding happen only when the check report document is
                            // found.
                            this.Report = Utilities.GetReportDocument((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.PrintCheck, NORDABEXInit.CompanyID);
                            try
                            {
                                if (this.Report != null)
                                {
                                    dtbPrintChecks = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
                                    {
                                        // The new numbers are printed first and the originals are
                                        // voided after, both before the preview.
                                        return objProcess.PrintChecks(1, ds.GetXml(), true, NORDABEXInit.CompanyID);
                                    });

                                    RemoteObjects.Invoke<IProcess>((objProcess) =>
                                    {
                                        objProcess.VoidCheck(dsReprintCheck.GetXml(), NORDABEXInit.CompanyID);
                                    });

                                    IsPreparePrintCheckReport = true;
                                    PreparePrintChecksTable = dtbPrintChecks;
                                    PreparePrintCheckFilterData = ds.GetXml();
                                    this.PreviewReport();
                                }
                            }
                            catch (FacadeException ex)
                            {
                                if (ex.ErrorCode != 0)
                                {
                                    MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                }
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        this.SetError(this.grpRePrintCheckRange, Globalization.GetMessage(Enumerations.ClientExceptionName.ERR_INCORRECT_REPRINT_CHECK));
                        grpRePrintCheckRange.Focus();
                    }
				}
			}

			catch(FacadeException ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Application_w_Help), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// Builds the reprint request as a RePrintCheck element holding the typed start and end
		/// numbers and the company id.
		/// </summary>
		private string GetSearchXML()
		{
			System.Xml.XmlDocument xdocResult = new System.Xml.XmlDocument();
			xdocResult.LoadXml("<RePrintCheck></RePrintCheck>");

			System.Xml.XmlElement xroot = xdocResult.DocumentElement;
			System.Xml.XmlElement xelemfilterdetail = (System.Xml.XmlElement)xdocResult.CreateNode(System.Xml.XmlNodeType.Element, "StartingCheckNo", null);
			xelemfilterdetail.InnerText = this.ltgStartingCheckNo.TextBoxText;
			xroot.AppendChild(xelemfilterdetail);
			
			xelemfilterdetail = (System.Xml.XmlElement)xdocResult.CreateNode(System.Xml.XmlNodeType.Element, "EndingCheckNo", null);
			xelemfilterdetail.InnerText = this.ltgEndingCheckNo.TextBoxText;
			xroot.AppendChild(xelemfilterdetail);

            xelemfilterdetail = (System.Xml.XmlElement)xdocResult.CreateNode(System.Xml.XmlNodeType.Element, "CompanyID", null);
			xelemfilterdetail.InnerText = NORDABEXInit.CompanyID.ToString();
			xroot.AppendChild(xelemfilterdetail);

			return xdocResult.OuterXml;
		}

		/// <summary>
		/// Passes when at least one row of dtbRefundChecks has Selected = 1; otherwise it marks the
		/// print grid with the "print" message and returns false.
		/// </summary>
		private bool ValidatePrintCheckGrid()
		{
			bool blnState = false;
			this.eprValidate.SetError(this.grdPrintChecks, "");

            if (dtbRefundChecks.Select("Selected = 1").Length != 0)
			{
				blnState = true;
			}
			else
			{
				blnState = false;
			}
			if(!blnState)
			{

                string strMessage;
                int intMsgID = (int)Enumerations.ClientExceptionName.ERR_NO_RECORD_SELECTED;
                strMessage = CustomMessage.Get(Globalization.GetMessage(intMsgID.ToString()), new string[] { "print" });
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.grdPrintChecks, strMessage);
				this.grdPrintChecks.Focus();
				this.grdPrintChecks.Refresh();
				return false;
			}
			return blnState;
		}

		/// <summary>
		/// Accepts any text int.Parse takes, including surrounding spaces; on failure it marks and
		/// focuses the starting number box.
		/// </summary>
		private bool ValidateNumeric(string startingCheckNumber)
		{
			try
			{
				int intstartingCheckNumber = int.Parse(startingCheckNumber);
			}
			catch
			{
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.ltgStartingCheckNumber, "Check number should be only numeric and between 1 and 2147483646");
				this.ltgStartingCheckNumber.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Requires both range values to parse as int; a failure in either puts one error on the
		/// range group.
		/// </summary>
		private bool ValidateAlphaNumeric(string startingCheckNumber, string EndingCheckNumber)
		{
			try
			{
				int intstartingCheckNumber = int.Parse(startingCheckNumber);
				int intEndingCheckNumber = int.Parse(EndingCheckNumber);
			}
			catch
			{
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.grpRePrintCheckRange, "Check number should be only numeric and between 1 and 2147483646");
				this.grpRePrintCheckRange.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fails when the starting number box is blank or only spaces.
		/// </summary>
		private bool ValidateControl()
		{
			this.eprValidate.SetError(this.ltgStartingCheckNumber, "");
			if (this.ltgStartingCheckNumber.TextBoxText.Trim().Length == 0)
			{
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.ltgStartingCheckNumber, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "Starting Check Number"}));
				this.ltgStartingCheckNumber.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fails when the new starting number box is blank or only spaces.
		/// </summary>
		private bool ValidateNewCheckNo()
		{
			this.eprValidate.SetError(this.ltgNewStartingNo, "");
			if (this.ltgNewStartingNo.TextBoxText.Trim().Length == 0)
			{
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.SetError(this.ltgNewStartingNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "New Starting No" }));
				this.ltgNewStartingNo.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Requires the new starting number to parse as int.
		/// </summary>
		private bool ValidateNumericRange(string startingCheckNumber)
		{
			try
			{
				int intstartingCheckNumber = int.Parse(startingCheckNumber);
			}
			catch
			{
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.ltgNewStartingNo, "Check number should be only numeric and between 1 and 2147483646");
				this.ltgNewStartingNo.Focus();
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Rejects a start greater than the end; equal values are allowed and give a one-check
		/// range. It assumes both values parse.
		/// </summary>
		private bool ValidateNumberControl()
		{
			this.eprValidate.SetError(this.ltgEndingCheckNo, "");
            if (System.Convert.ToInt32(this.ltgStartingCheckNo.TextBoxText) > System.Convert.ToInt32(this.ltgEndingCheckNo.TextBoxText))
			{
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.SetError(this.ltgEndingCheckNo, Globalization.GetMessage(Enumerations.ClientExceptionName.ERR_INVALID_CHECK_NO));
				this.ltgEndingCheckNo.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Checks that both ends of the range are filled in, and for Wrong Number that a new start
		/// is too; a blank new start gets its own error and takes focus. For example, Wrong Number
		/// with start 10, end blank and new start blank marks both end and new start, focuses new
		/// start and returns false.
		/// </summary>
		private bool ValidateEndStartControl()
		{
			bool blnState = true;
			this.eprValidate.SetError(this.ltgStartingCheckNo, "");
			this.eprValidate.SetError(this.ltgEndingCheckNo, "");
			// Both ends are blank: both get errors, and focus goes to the new start if Wrong
			// Number is missing it, or to the start otherwise.
			if(this.ltgStartingCheckNo.TextBoxText.Trim().Length == 0 && this.ltgEndingCheckNo.TextBoxText.Trim().Length == 0)
			{

                if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Trim().Length == 0)
                {
                    this.SetError(this.ltgNewStartingNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "New Starting No" }));
                }
                MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.SetError(this.ltgStartingCheckNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "Starting Check No" }));
				this.SetError(this.ltgEndingCheckNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "Ending Check No" }));
                if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Length == 0)
                {
                    this.ltgNewStartingNo.Focus();
                }
                else
                {
                    this.ltgStartingCheckNo.Focus();
                }
				blnState = false;
			}
			else if(this.ltgEndingCheckNo.TextBoxText.Trim().Length == 0 && this.ltgStartingCheckNo.TextBoxText.Trim().Length != 0)
			{
                if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Trim().Length == 0)
                {
                    this.SetError(this.ltgNewStartingNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "New Starting No" }));
                }
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.ltgEndingCheckNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "Ending Check No" }));
                if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Length == 0)
                {
                    this.ltgNewStartingNo.Focus();
                }
                else
                {
                    this.ltgEndingCheckNo.Focus();
                }
				blnState = false;
			}
			else if(this.ltgStartingCheckNo.TextBoxText.Trim().Length == 0 && this.ltgEndingCheckNo.TextBoxText.Trim().Length != 0)
			{
				if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Trim().Length == 0)
				{
					this.SetError(this.ltgNewStartingNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "New Starting No" }));
				}
				MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				this.SetError(this.ltgStartingCheckNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "Starting Check No" }));
                if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Length == 0)
                {
                    this.ltgNewStartingNo.Focus();
                }
                else
                {
                    this.ltgStartingCheckNo.Focus();
                }
				blnState = false;
			}
            else if (this.rbtWrongNumber.Checked && this.ltgStartingCheckNo.TextBoxText.Trim().Length != 0 && this.ltgEndingCheckNo.TextBoxText.Trim().Length != 0)
            {
                if (this.ltgNewStartingNo.TextBoxText.Trim().Length == 0)
                {
                    MessageBox.Show(this, Globalization.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.SetError(this.ltgNewStartingNo, CustomMessage.Get(Globalization.GetMessage("100"), new string[] { "New Starting No" }));
                    if (this.rbtWrongNumber.Checked && this.ltgNewStartingNo.TextBoxText.Length == 0)
                    {
                        this.ltgNewStartingNo.Focus();
                    }
                    else
                    {
                        this.ltgStartingCheckNo.Focus();
                    }
                    blnState = false;
                }
            }
			else
			{
				blnState = true;
			}
			return blnState;
		}

		/// <summary>
		/// Shows the base Clear button for any limit option except the value "1", placed by
		/// GetClearButtonLocation from that value; the value must parse as int.
		/// </summary>
		private void lcgLimitOptions_ComboBoxSelectedIndexChanged()
		{
			if (this.lcgLimitOptions.ComboBoxSelectedValue != null)
			{
				string strSelectedValue = this.lcgLimitOptions.ComboBoxSelectedValue.ToString();

				if (strSelectedValue != "1")
				{
					this.btnClear.Visible = true;
					this.btnClear.Location = this.GetClearButtonLocation(int.Parse(strSelectedValue));
				}
				else
				{
					this.btnClear.Visible = false;
				}
			}
		}


        /// <summary>
        /// ExternalCall is true only while the base process runs and is reset even if it throws.
        /// </summary>
        protected override void OnProcess()
        {
            try
            {
                this.ExternalCall = true;
                base.OnProcess();
            }
            finally
            {
                this.ExternalCall = false;
            }
        }

        /// <summary>
        /// Starts the create run on the server and returns its process id; a To date after today
        /// hands control back to the base method without starting anything.
        /// </summary>
        protected override Guid OnProcessStart()
        {
            if (!ValiDateProcessDateRange())
            {
                return base.OnProcessStart();
            }

            RefundChecksLimitOption refundLimitOption = new RefundChecksLimitOption();
            refundLimitOption.Action = RefundCheckAction.Create;
            // The company id is set either by creating a Company object or directly, depending on
            // whether the new option object already has one.
            if (refundLimitOption.Company == null)
            {
                refundLimitOption.Company = new UMS.Shared.Models.Company() { CompanyID = AccessManager.CompanyID };
            }
            else
            {
                 refundLimitOption.CompanyID = AccessManager.CompanyID; 
            }
               
            refundLimitOption.CurrentUser = AccessManager.User;

            // Only the date parts of the pickers are sent.
            refundLimitOption.FromDate = this.ldpFrom.DatePickerValue.Date;
            refundLimitOption.ToDate = this.ldpTo.DatePickerValue.Date;
            this.WillProcess = true;
            return RemoteObjects.Invoke<IProcess, Guid>(objProcess => objProcess.ProcessRefundChecksEx(refundLimitOption));
        }

        /// <summary>
        /// Runs when the server reports the create process finished: shows the error rows as a
        /// report or a generic incomplete message, tells the user if no checks exist, reloads all
        /// grids, then lets the base form finish.
        /// </summary>
        protected override void OnProcessCompleted(NORDABEX.UMS.Interfaces.ProcessStatus status)
        {
            RefundChecksResult result = status.Result as RefundChecksResult;

            // The result is cast with "as", so the process must return a RefundChecksResult for
            // this check to run.
            if (result.HasError)
            {
                if (result.ErrorRecords != null && result.ErrorRecords.Rows.Count > 0)
                {
                    DataSet ds = new DataSet();
                    ds.Tables.Add(result.ErrorRecords);

                    this.ErrorRecords = ds;
                    // ShowErrorReport routes PrepareReport to PreviewErrorReport for this one
                    // preview and is cleared in the finally block.
                    this.ShowErrorReport = true;
                    try
                    {
                        this.PreviewReport();
                    }
                    finally
                    {
                        this.ShowErrorReport = false;
                    }
                }
                else
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ERR_PROCESS_INCOMPLETE), this.Text);
                }
            }

            dtbRefundChecks = RemoteObjects.Invoke<IProcess, DataTable>((objProcess) =>
            {
                return objProcess.ListofRefundChecks(NORDABEXInit.CompanyID);
            });

            // The list is fetched here only to decide whether to show the no-record message;
            // PopulateGrid fetches it again for the grids.
            if (dtbRefundChecks.Rows == null || dtbRefundChecks.Rows.Count == 0)
            {
                MessageBox.Show(this, Globalization.GetMessage(Enumerations.ClientExceptionName.INF_NO_SEARCH_RECORD_FOUND), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.PopulateGrid();
            this.PopulatePrintCheckGrid();
            this.PopulateVoidGrid();
           
            base.OnProcessCompleted(status);
        }

        /// <summary>
        /// Shows the error report from the rows kept in ErrorRecords, giving the report a local
        /// data callback instead of a server query.
        /// </summary>
        private void PreviewErrorReport()
        {            
            base.PrepareReportDocumentName(r => r.GetReportDocumentName((int)NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum.ErrorReport, this.CompanyID, 0));

            SetDataSource(this.ErrorRecords);

            PrepareLocalReportData(GetErrorRecords);
        }

        /// <summary>
        /// Callback for PrepareLocalReportData; it returns the rows saved by OnProcessCompleted.
        /// </summary>
        private DataSet GetErrorRecords()
        {
            return ErrorRecords;
        }

        /// <summary>
        /// Set only by OnProcessCompleted, just before the error preview.
        /// </summary>
        public DataSet ErrorRecords { get; private set; }

        /// <summary>
        /// True only during the error preview started from OnProcessCompleted.
        /// </summary>
        public bool ShowErrorReport { get; private set; }
		#endregion
	}
}
