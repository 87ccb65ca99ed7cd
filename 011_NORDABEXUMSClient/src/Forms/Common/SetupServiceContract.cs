/*
 * Creates, edits or voids one service contract on a service location, and previews its payment
 * schedule as a report. The caller sets the public properties (ServiceID, BillPeriod, CustomerID,
 * LocationNo, AccountNo, Service, ServiceLocationID) first. PreLoadData then fills the rate, type
 * and status combos, and FormLoad binds the "ServiceContract" table of the supplied DataSet. In
 * Edit mode FormLoad first swaps that table for a fresh copy fetched from the ILocation service.
 * Row 0 of that table (dtbContract) is the state everything shares: changes to the rate, initial
 * cost, down payment and installment count all run CalculateContractRate, which writes the derived
 * amounts back into that row. Save, the void button and the report preview all read that row.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using System.Globalization;
using ControlEnumerations = NORDABEX.UMS.Client.Utils.Enumerations.ServiceContractEnumerations;
namespace NORDABEX.UMS.Client.Forms.Common
{
	/// <summary>
	/// Form to set up a service contract for a service location.
	/// </summary>
	public class SetupServiceContract : NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseEditForm
	{
		/// <summary>
		/// Kept in a field so that SetParams, which runs as the report form's SetParameters
		/// callback, can reach the report it is filling.
		/// </summary>
		private NORDABEX.UMS.FWK.UI.NordabexReportBaseForm objReportBase;
		/// <summary>
		/// Scratch value that SetParams rebuilds for each report parameter before adding it.
		/// </summary>
		private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;
		private NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl tabSetupServiceContract;
		private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgCost;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpServiceContractDetails;
		private NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage tpgNotes;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgService;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgInitialCost;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpCostDetails;
		private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpNotesDetails;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateCreated;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnPrintPayment;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgPayoffAmount;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgInstallmentCost;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateStart;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp ltgRatePercent;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp ltgInstallmentCount;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgContractCost;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgContractTypeID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgContractStatusID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp lcgRateID;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgContractNo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgDownPaymentCost;
		private NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase btnIsVoid;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgLocationNo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgUserName;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgAccountNo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp ltgContractMemo;
		private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp ltgUnbilledContractPrincipal;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Taken from the logged-in user when the form is built; PrePopulateData copies it into the
		/// new row's UserAltered column.
		/// </summary>
		private int intUserAltered = NORDABEXInit.UserIDNo;
		/// <summary>
		/// Taken from the logged-in user when the form is built; written to UserCreated only for a
		/// new contract.
		/// </summary>
		private int intUserCreated = NORDABEXInit.UserIDNo;
		private string strService;
		/// <summary>
		/// Kept as text and parsed with int.Parse in New mode, so it must hold a whole number by
		/// the time FormLoad runs.
		/// </summary>
		private string strCustomerID;
        private int intServiceID;
        private int intServiceLocationID;
		private string strLocationNo;
		/// <summary>
		/// Backing field of the AccountNo property; copied into the row's AccountNo column for a
		/// new contract.
		/// </summary>
		private string strAccopuntNo;
        /// <summary>
        /// First and last name of the logged-in user joined by one space, e.g. "Ann" and "Lee" give
        /// "Ann Lee"; stored in the UserName column of a new row.
        /// </summary>
        private string strUserName = NORDABEXInit.UserNameFirst + " " + NORDABEXInit.UserNameLast;
        /// <summary>
        /// The contract table bound to the form. Every handler reads and writes only Rows[0], so
        /// the table is expected to hold at least one row once FormLoad has run.
        /// </summary>
        private System.Data.DataTable dtbContract;
		/// <summary>
		/// All rate codes for the company, with a blank row (RateID 0) inserted first.
		/// GetNoOfPeriods searches it with Select, which looks at every row and ignores the
		/// DefaultView filter set in PrePopulateCombo.
		/// </summary>
		private System.Data.DataTable dtbRate;
        /// <summary>
        /// Set through BillPeriod; together with intServiceID it decides whether the rate list is
        /// filtered.
        /// </summary>
        private int intBillPeriodID;
		/// <summary>
		/// Rate percent fetched when a rate code was last picked on this form; it stays 0 until
		/// that happens. It is passed to the payment-schedule report as the interest rate.
		/// </summary>
		private double dblRatePercent;
		/// <summary>
		/// Set only when the contract status combo gets a value; in Edit mode Save calls
		/// EditServiceContract only when this is true.
		/// </summary>
		private bool hasChanges = false;

		/// <summary>
		/// Default constructor function
		/// </summary>
		public SetupServiceContract()
		{
			// Only builds the controls and wires their handlers; no data is loaded until
			// PreLoadData and FormLoad run.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, not during finalization.
			if (disposing)
			{
				if (components != null)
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
			this.tabSetupServiceContract = new NORDABEX.UMS.FWK.UI.TabControl.NordabexTabControl(this.components);
			this.tpgCost = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grpCostDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgUnbilledContractPrincipal = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.btnPrintPayment = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.ltgPayoffAmount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgInstallmentCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ldpDateStart = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.btnIsVoid = new NORDABEX.UMS.FWK.UI.Button.NordabexButtonBase();
			this.ltgContractCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgDownPaymentCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgInitialCost = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblCurTxtGrp();
			this.ltgInstallmentCount = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp();
			this.tpgNotes = new NORDABEX.UMS.FWK.UI.TabPage.NordabexTabPage(this.components);
			this.grpNotesDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgContractMemo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgUserName = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ldpDateCreated = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
			this.grpServiceContractDetails = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
			this.ltgRatePercent = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblPrcTxtGrp();
			this.ltgService = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgLocationNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgAccountNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.ltgContractNo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblStrTxtGrp();
			this.lcgContractTypeID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgContractStatusID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			this.lcgRateID = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp();
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
			this.tabSetupServiceContract.SuspendLayout();
			this.tpgCost.SuspendLayout();
			this.grpCostDetails.SuspendLayout();
			this.tpgNotes.SuspendLayout();
			this.grpNotesDetails.SuspendLayout();
			this.grpServiceContractDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// ocgOKCancel
			// 
			this.ocgOKCancel.CancelBtnVisible = true;
			this.ocgOKCancel.Location = new System.Drawing.Point(507, 433);
			this.ocgOKCancel.TabIndex = 240;
			// 
			// tabSetupServiceContract
			// 
			this.tabSetupServiceContract.Controls.Add(this.tpgCost);
			this.tabSetupServiceContract.Controls.Add(this.tpgNotes);
			this.tabSetupServiceContract.Location = new System.Drawing.Point(10, 180);
			this.tabSetupServiceContract.Name = "tabSetupServiceContract";
			this.tabSetupServiceContract.SelectedIndex = 0;
			this.tabSetupServiceContract.Size = new System.Drawing.Size(642, 228);
			this.tabSetupServiceContract.TabIndex = 2;
			// 
			// tpgCost
			// 
			this.tpgCost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpgCost.Controls.Add(this.grpCostDetails);
			this.tpgCost.Location = new System.Drawing.Point(4, 22);
			this.tpgCost.Name = "tpgCost";
			this.tpgCost.Size = new System.Drawing.Size(634, 202);
			this.tpgCost.TabIndex = 0;
			this.tpgCost.Tag = "tpgCost";
			this.tpgCost.Text = "Cost";
			// 
			// grpCostDetails
			// 
			this.grpCostDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpCostDetails.Controls.Add(this.ltgUnbilledContractPrincipal);
			this.grpCostDetails.Controls.Add(this.btnPrintPayment);
			this.grpCostDetails.Controls.Add(this.ltgPayoffAmount);
			this.grpCostDetails.Controls.Add(this.ltgInstallmentCost);
			this.grpCostDetails.Controls.Add(this.ldpDateStart);
			this.grpCostDetails.Controls.Add(this.btnIsVoid);
			this.grpCostDetails.Controls.Add(this.ltgContractCost);
			this.grpCostDetails.Controls.Add(this.ltgDownPaymentCost);
			this.grpCostDetails.Controls.Add(this.ltgInitialCost);
			this.grpCostDetails.Controls.Add(this.ltgInstallmentCount);
			this.grpCostDetails.Controls.Add(this.lcgContractStatusID);
			this.grpCostDetails.Location = new System.Drawing.Point(10, 20);
			this.grpCostDetails.Name = "grpCostDetails";
			this.grpCostDetails.Size = new System.Drawing.Size(614, 158);
			this.grpCostDetails.TabIndex = 0;
			this.grpCostDetails.TabStop = false;
			this.grpCostDetails.Tag = "grpDetails";
			this.grpCostDetails.Text = "Details";
			// 
			// ltgUnbilledContractPrincipal
			// 
			this.ltgUnbilledContractPrincipal.LabelText = "Unbilled Principal";
			this.ltgUnbilledContractPrincipal.Location = new System.Drawing.Point(400, 20);
			this.ltgUnbilledContractPrincipal.Name = "ltgUnbilledContractPrincipal";
			this.ltgUnbilledContractPrincipal.Size = new System.Drawing.Size(85, 36);
			this.ltgUnbilledContractPrincipal.TabIndex = 181;
			this.ltgUnbilledContractPrincipal.Tag = "ltgUnbilledPrincipal";
			this.ltgUnbilledContractPrincipal.TextBoxReadOnly = true;
			// 
			// btnPrintPayment
			// 
			this.btnPrintPayment.Location = new System.Drawing.Point(378, 125);
			this.btnPrintPayment.Name = "btnPrintPayment";
			this.btnPrintPayment.ParentElement = null;
			this.btnPrintPayment.Size = new System.Drawing.Size(141, 23);
			this.btnPrintPayment.TabIndex = 170;
			this.btnPrintPayment.Tag = "btnPrintPayment";
			this.btnPrintPayment.Text = "Preview Payment Schedule";
			this.btnPrintPayment.Click += new System.EventHandler(this.btnPrintPayment_Click);
			// 
			// ltgPayoffAmount
			// 
			this.ltgPayoffAmount.AllowNegative = false;
			this.ltgPayoffAmount.LabelText = "Payoff amount:";
			this.ltgPayoffAmount.Location = new System.Drawing.Point(267, 66);
			this.ltgPayoffAmount.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.ltgPayoffAmount.Name = "ltgPayoffAmount";
			this.ltgPayoffAmount.Precision = ((byte)(12));
			this.ltgPayoffAmount.Scale = ((byte)(2));
			this.ltgPayoffAmount.Size = new System.Drawing.Size(85, 36);
			this.ltgPayoffAmount.TabIndex = 150;
			this.ltgPayoffAmount.TabStop = false;
			this.ltgPayoffAmount.Tag = "ltgPayoffAmount";
			this.ltgPayoffAmount.TextBoxEnabled = false;
			this.ltgPayoffAmount.TextBoxMaxLength = 16;
			this.ltgPayoffAmount.TextBoxTabIndex = 1;
			this.ltgPayoffAmount.TextBoxTextChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxTextChangedHandler(this.ltgPayoffAmount_TextBoxTextChanged);
			// 
			// ltgInstallmentCost
			// 
			this.ltgInstallmentCost.AllowNegative = false;
			this.ltgInstallmentCost.IsMandatory = true;
			this.ltgInstallmentCost.LabelText = "Installment amount:";
			this.ltgInstallmentCost.Location = new System.Drawing.Point(267, 20);
			this.ltgInstallmentCost.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.ltgInstallmentCost.Name = "ltgInstallmentCost";
			this.ltgInstallmentCost.Precision = ((byte)(8));
			this.ltgInstallmentCost.Scale = ((byte)(2));
			this.ltgInstallmentCost.Size = new System.Drawing.Size(115, 36);
			this.ltgInstallmentCost.TabIndex = 120;
			this.ltgInstallmentCost.TabStop = false;
			this.ltgInstallmentCost.Tag = "ltgInstallmentCost";
			this.ltgInstallmentCost.TextBoxCausesValidation = false;
			this.ltgInstallmentCost.TextBoxEnabled = false;
			this.ltgInstallmentCost.TextBoxMaxLength = 12;
			this.ltgInstallmentCost.TextBoxTabIndex = 1;
			// 
			// lcgContractStatusID
			// 
			this.lcgContractStatusID.AddBlankRow = false;
			this.lcgContractStatusID.ComboBoxCausesValidation = true;
			this.lcgContractStatusID.ComboBoxDataSource = null;
			this.lcgContractStatusID.ComboBoxDescriptionMember = "";
			this.lcgContractStatusID.ComboBoxDisplayMember = "";
			this.lcgContractStatusID.ComboBoxEnabled = true;
			this.lcgContractStatusID.ComboBoxItemHeight = 13;
			this.lcgContractStatusID.ComboBoxMaxDropDownItems = 8;
			this.lcgContractStatusID.ComboBoxMaxLength = 0;
			this.lcgContractStatusID.ComboBoxSelectedIndex = -1;
			this.lcgContractStatusID.ComboBoxSelectedItem = null;
			this.lcgContractStatusID.ComboBoxSelectedText = "";
			this.lcgContractStatusID.ComboBoxSelectedValue = null;
			this.lcgContractStatusID.ComboBoxShowDescription = false;
			this.lcgContractStatusID.ComboBoxSorted = false;
			this.lcgContractStatusID.ComboBoxTabIndex = 1;
			this.lcgContractStatusID.ComboBoxText = "";
			this.lcgContractStatusID.ComboBoxValueMember = "";
			this.lcgContractStatusID.ComboBoxWidth = 90;
			this.lcgContractStatusID.IsMandatory = true;
			this.lcgContractStatusID.IsRequired = false;
			this.lcgContractStatusID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
			this.lcgContractStatusID.LabelTabIndex = 0;
			this.lcgContractStatusID.LabelText = "Contract status:";
			this.lcgContractStatusID.LabelWidth = 73;
			this.lcgContractStatusID.Location = new System.Drawing.Point(10, 20);
			this.lcgContractStatusID.Name = "lcgContractStatusID";
			this.lcgContractStatusID.SelectedValue = null;
			this.lcgContractStatusID.Size = new System.Drawing.Size(90, 37);
			this.lcgContractStatusID.TabIndex = 999;
			this.lcgContractStatusID.Tag = "lcgContractStausID";
			this.lcgContractStatusID.ViewEnabled = false;
			this.lcgContractStatusID.ComboBoxSelectedValueChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedValueChangedHandler(this.lcgContractStatusID_SelectedValueChanged);
			// 
			// ldpDateStart
			// 
			this.ldpDateStart.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpDateStart.LabelText = "Start date:";
			this.ldpDateStart.Location = new System.Drawing.Point(130, 20);
			this.ldpDateStart.Name = "ldpDateStart";
			this.ldpDateStart.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
			this.ldpDateStart.Size = new System.Drawing.Size(90, 36);
			this.ldpDateStart.TabIndex = 110;
			this.ldpDateStart.Tag = "ldpDateStart";
			this.ldpDateStart.DatePickerValueChanged += new System.EventHandler(this.ldpDateStart_DatePickerValueChanged);
			// 
			// btnIsVoid
			// 
			this.btnIsVoid.Location = new System.Drawing.Point(529, 125);
			this.btnIsVoid.Name = "btnIsVoid";
			this.btnIsVoid.ParentElement = null;
			this.btnIsVoid.Size = new System.Drawing.Size(75, 23);
			this.btnIsVoid.TabIndex = 180;
			this.btnIsVoid.Tag = "btnVoid";
			this.btnIsVoid.Text = "Void";
			this.btnIsVoid.Click += new System.EventHandler(this.btnIsVoid_Click);
			// 
			// ltgContractCost
			// 
			this.ltgContractCost.AllowNegative = false;
			this.ltgContractCost.IsMandatory = true;
			this.ltgContractCost.LabelText = "Contract amount:";
			this.ltgContractCost.Location = new System.Drawing.Point(10, 66);
			this.ltgContractCost.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.ltgContractCost.Name = "ltgContractCost";
			this.ltgContractCost.Precision = ((byte)(12));
			this.ltgContractCost.Scale = ((byte)(2));
			this.ltgContractCost.Size = new System.Drawing.Size(110, 36);
			this.ltgContractCost.TabIndex = 160;
			this.ltgContractCost.TabStop = false;
			this.ltgContractCost.Tag = "ltgContractCost";
			this.ltgContractCost.TextBoxEnabled = false;
			this.ltgContractCost.TextBoxMaxLength = 16;
			this.ltgContractCost.TextBoxTabIndex = 1;
			// 
			// ltgDownPaymentCost
			// 
			this.ltgDownPaymentCost.AllowNegative = false;
			this.ltgDownPaymentCost.compareValidation = true;
			this.ltgDownPaymentCost.ControlToCompare = this.ltgInitialCost;
			this.ltgDownPaymentCost.IsMandatory = true;
			this.ltgDownPaymentCost.LabelText = "Down payment:";
			this.ltgDownPaymentCost.Location = new System.Drawing.Point(10, 112);
			this.ltgDownPaymentCost.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.ltgDownPaymentCost.Name = "ltgDownPaymentCost";
			this.ltgDownPaymentCost.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
			this.ltgDownPaymentCost.Precision = ((byte)(8));
			this.ltgDownPaymentCost.Scale = ((byte)(2));
			this.ltgDownPaymentCost.Size = new System.Drawing.Size(110, 36);
			this.ltgDownPaymentCost.TabIndex = 130;
			this.ltgDownPaymentCost.Tag = "ltgdownpaymentcost";
			this.ltgDownPaymentCost.TextBoxMaxLength = 12;
			this.ltgDownPaymentCost.TextBoxTabIndex = 1;
			this.ltgDownPaymentCost.ValueToCompare = "";
			this.ltgDownPaymentCost.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgDownPaymentCost_TextBoxValidated);
			// 
			// ltgInitialCost
			// 
			this.ltgInitialCost.AllowNegative = false;
			this.ltgInitialCost.IsMandatory = true;
			this.ltgInitialCost.LabelText = "Initial amount:";
			this.ltgInitialCost.Location = new System.Drawing.Point(130, 66);
			this.ltgInitialCost.MinimumValue = new decimal(new int[] { -1, -1, -1, -2147483648 });
			this.ltgInitialCost.Name = "ltgInitialCost";
			this.ltgInitialCost.Precision = ((byte)(8));
			this.ltgInitialCost.Scale = ((byte)(2));
			this.ltgInitialCost.Size = new System.Drawing.Size(110, 36);
			this.ltgInitialCost.TabIndex = 100;
			this.ltgInitialCost.Tag = "ltgInitialCost";
			this.ltgInitialCost.TextBoxMaxLength = 12;
			this.ltgInitialCost.TextBoxTabIndex = 1;
			this.ltgInitialCost.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgInitialCost_TextBoxValidated);
			// 
			// ltgInstallmentCount
			// 
			this.ltgInstallmentCount.AllowLeadingZero = false;
			this.ltgInstallmentCount.AllowNegative = false;
			this.ltgInstallmentCount.compareValidation = false;
			this.ltgInstallmentCount.ControlToCompare = null;
			this.ltgInstallmentCount.IsMandatory = true;
			this.ltgInstallmentCount.IsRequired = false;
			this.ltgInstallmentCount.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblIntTxtGrp.LabelAlignment.Top;
			this.ltgInstallmentCount.LabelTabIndex = 0;
			this.ltgInstallmentCount.LabelText = "Number of installments:";
			this.ltgInstallmentCount.LabelWidth = 116;
			this.ltgInstallmentCount.Location = new System.Drawing.Point(130, 112);
			this.ltgInstallmentCount.MaximumValue = ((long)(32767));
			this.ltgInstallmentCount.MinimumValue = ((long)(1));
			this.ltgInstallmentCount.Name = "ltgInstallmentCount";
			this.ltgInstallmentCount.Size = new System.Drawing.Size(127, 36);
			this.ltgInstallmentCount.TabIndex = 140;
			this.ltgInstallmentCount.Tag = "ltgInstallmentCount";
			this.ltgInstallmentCount.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.ltgInstallmentCount.TextBoxCausesValidation = true;
			this.ltgInstallmentCount.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgInstallmentCount.TextBoxEnabled = true;
			this.ltgInstallmentCount.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgInstallmentCount.TextBoxHeight = 20;
			this.ltgInstallmentCount.TextBoxMaxLength = 5;
			this.ltgInstallmentCount.TextBoxMultiline = false;
			this.ltgInstallmentCount.TextBoxPasswordChar = '\0';
			this.ltgInstallmentCount.TextBoxReadOnly = false;
			this.ltgInstallmentCount.TextBoxTabIndex = 1;
			this.ltgInstallmentCount.TextBoxText = "1";
			this.ltgInstallmentCount.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ltgInstallmentCount.TextBoxWidth = 110;
			this.ltgInstallmentCount.ValueToCompare = "";
			this.ltgInstallmentCount.ViewEnabled = false;
			this.ltgInstallmentCount.TextBoxValidated += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.TextBoxValidatedHandler(this.ltgInstallmentCount_TextBoxValidated);
			this.ltgInstallmentCount.Leave += new System.EventHandler(this.ltgInstallmentCount_Leave);
			// 
			// tpgNotes
			// 
			this.tpgNotes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tpgNotes.Controls.Add(this.grpNotesDetails);
			this.tpgNotes.Location = new System.Drawing.Point(4, 22);
			this.tpgNotes.Name = "tpgNotes";
			this.tpgNotes.Size = new System.Drawing.Size(634, 202);
			this.tpgNotes.TabIndex = 2;
			this.tpgNotes.Tag = "tpgNotes";
			this.tpgNotes.Text = "Notes";
			// 
			// grpNotesDetails
			// 
			this.grpNotesDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpNotesDetails.Controls.Add(this.ltgContractMemo);
			this.grpNotesDetails.Controls.Add(this.ltgUserName);
			this.grpNotesDetails.Controls.Add(this.ldpDateCreated);
			this.grpNotesDetails.Location = new System.Drawing.Point(10, 20);
			this.grpNotesDetails.Name = "grpNotesDetails";
			this.grpNotesDetails.Size = new System.Drawing.Size(614, 172);
			this.grpNotesDetails.TabIndex = 190;
			this.grpNotesDetails.TabStop = false;
			this.grpNotesDetails.Tag = "grpDetails";
			this.grpNotesDetails.Text = "Details";
			// 
			// ltgContractMemo
			// 
			this.ltgContractMemo.LabelText = "Contract note:";
			this.ltgContractMemo.Location = new System.Drawing.Point(10, 20);
			this.ltgContractMemo.Name = "ltgContractMemo";
			this.ltgContractMemo.Size = new System.Drawing.Size(594, 97);
			this.ltgContractMemo.TabIndex = 210;
			this.ltgContractMemo.Tag = "lblContractNote";
			this.ltgContractMemo.TextBoxHeight = 80;
			this.ltgContractMemo.TextBoxMaxLength = 200;
			this.ltgContractMemo.TextBoxMultiline = true;
			this.ltgContractMemo.TextBoxScrollBar = System.Windows.Forms.ScrollBars.Vertical;
			this.ltgContractMemo.TextBoxTabIndex = 210;
			// 
			// ltgUserName
			// 
			this.ltgUserName.LabelText = "User created:";
			this.ltgUserName.Location = new System.Drawing.Point(110, 126);
			this.ltgUserName.Name = "ltgUserName";
			this.ltgUserName.Size = new System.Drawing.Size(256, 36);
			this.ltgUserName.TabIndex = 230;
			this.ltgUserName.TabStop = false;
			this.ltgUserName.Tag = "ltgUserCreated";
			this.ltgUserName.TextBoxEnabled = false;
			this.ltgUserName.TextBoxTabIndex = 1;
			this.ltgUserName.TextBoxTabStop = false;
			// 
			// ldpDateCreated
			// 
			this.ldpDateCreated.CausesValidation = false;
			this.ldpDateCreated.DatePickerCausesValidation = false;
			this.ldpDateCreated.DatePickerEnabled = false;
			this.ldpDateCreated.DatePickerValue = new System.DateTime(2003, 10, 9, 0, 0, 0, 0);
			this.ldpDateCreated.LabelText = "Date created:";
			this.ldpDateCreated.Location = new System.Drawing.Point(10, 126);
			this.ldpDateCreated.Name = "ldpDateCreated";
			this.ldpDateCreated.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
			this.ldpDateCreated.Size = new System.Drawing.Size(90, 36);
			this.ldpDateCreated.TabIndex = 220;
			this.ldpDateCreated.TabStop = false;
			this.ldpDateCreated.Tag = "ldpDateCreated";
			// 
			// grpServiceContractDetails
			// 
			this.grpServiceContractDetails.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.grpServiceContractDetails.Controls.Add(this.ltgRatePercent);
			this.grpServiceContractDetails.Controls.Add(this.ltgService);
			this.grpServiceContractDetails.Controls.Add(this.ltgLocationNo);
			this.grpServiceContractDetails.Controls.Add(this.ltgAccountNo);
			this.grpServiceContractDetails.Controls.Add(this.ltgContractNo);
			this.grpServiceContractDetails.Controls.Add(this.lcgContractTypeID);
			this.grpServiceContractDetails.Controls.Add(this.lcgRateID);
			this.grpServiceContractDetails.Location = new System.Drawing.Point(10, 10);
			this.grpServiceContractDetails.Name = "grpServiceContractDetails";
			this.grpServiceContractDetails.Size = new System.Drawing.Size(642, 160);
			this.grpServiceContractDetails.TabIndex = 1;
			this.grpServiceContractDetails.TabStop = false;
			this.grpServiceContractDetails.Tag = "grpServiceContractDetails";
			this.grpServiceContractDetails.Text = "Service contract details";
			// 
			// ltgRatePercent
			// 
			this.ltgRatePercent.AllowNegative = false;
			this.ltgRatePercent.compareValidation = false;
			this.ltgRatePercent.ControlToCompare = null;
			this.ltgRatePercent.IsMandatory = true;
			this.ltgRatePercent.IsRequired = false;
			this.ltgRatePercent.LabelTabIndex = 0;
			this.ltgRatePercent.LabelText = "Interest rate:";
			this.ltgRatePercent.LabelWidth = 66;
			this.ltgRatePercent.Location = new System.Drawing.Point(376, 67);
			this.ltgRatePercent.MaximumValue = 100F;
			this.ltgRatePercent.MinimumValue = 0F;
			this.ltgRatePercent.Name = "ltgRatePercent";
			this.ltgRatePercent.Size = new System.Drawing.Size(165, 36);
			this.ltgRatePercent.TabIndex = 60;
			this.ltgRatePercent.TabStop = false;
			this.ltgRatePercent.Tag = "ltgInterestPercent";
			this.ltgRatePercent.TextBoxBackColor = System.Drawing.SystemColors.Control;
			this.ltgRatePercent.TextBoxCausesValidation = true;
			this.ltgRatePercent.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.ltgRatePercent.TextBoxEnabled = false;
			this.ltgRatePercent.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.ltgRatePercent.TextBoxHeight = 20;
			this.ltgRatePercent.TextBoxMaxLength = 32767;
			this.ltgRatePercent.TextBoxMultiline = false;
			this.ltgRatePercent.TextBoxPasswordChar = '\0';
			this.ltgRatePercent.TextBoxReadOnly = false;
			this.ltgRatePercent.TextBoxTabIndex = 1;
			this.ltgRatePercent.TextBoxText = "";
			this.ltgRatePercent.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.ltgRatePercent.TextBoxWidth = 165;
			this.ltgRatePercent.ValueToCompare = null;
			// 
			// ltgService
			// 
			this.ltgService.IsMandatory = true;
			this.ltgService.LabelText = "Service:";
			this.ltgService.Location = new System.Drawing.Point(110, 67);
			this.ltgService.Name = "ltgService";
			this.ltgService.Size = new System.Drawing.Size(256, 36);
			this.ltgService.TabIndex = 50;
			this.ltgService.TabStop = false;
			this.ltgService.Tag = "lcgService";
			this.ltgService.TextBoxEnabled = false;
			this.ltgService.TextBoxTabIndex = 1;
			this.ltgService.TextBoxTabStop = false;
			// 
			// ltgLocationNo
			// 
			this.ltgLocationNo.IsMandatory = true;
			this.ltgLocationNo.LabelText = "Location no.:";
			this.ltgLocationNo.Location = new System.Drawing.Point(376, 20);
			this.ltgLocationNo.Name = "ltgLocationNo";
			this.ltgLocationNo.Size = new System.Drawing.Size(256, 36);
			this.ltgLocationNo.TabIndex = 30;
			this.ltgLocationNo.TabStop = false;
			this.ltgLocationNo.Tag = "ltgLocationNo";
			this.ltgLocationNo.TextBoxEnabled = false;
			this.ltgLocationNo.TextBoxTabIndex = 1;
			this.ltgLocationNo.TextBoxTabStop = false;
			// 
			// ltgAccountNo
			// 
			this.ltgAccountNo.IsMandatory = true;
			this.ltgAccountNo.LabelText = "Customer no.:";
			this.ltgAccountNo.Location = new System.Drawing.Point(110, 20);
			this.ltgAccountNo.Name = "ltgAccountNo";
			this.ltgAccountNo.Size = new System.Drawing.Size(256, 36);
			this.ltgAccountNo.TabIndex = 20;
			this.ltgAccountNo.TabStop = false;
			this.ltgAccountNo.Tag = "lcgCustomerID";
			this.ltgAccountNo.TextBoxEnabled = false;
			this.ltgAccountNo.TextBoxTabIndex = 1;
			this.ltgAccountNo.TextBoxTabStop = false;
			// 
			// ltgContractNo
			// 
			this.ltgContractNo.IsMandatory = true;
			this.ltgContractNo.LabelText = "Contract number:";
			this.ltgContractNo.Location = new System.Drawing.Point(10, 114);
			this.ltgContractNo.Name = "ltgContractNo";
			this.ltgContractNo.Size = new System.Drawing.Size(510, 36);
			this.ltgContractNo.TabIndex = 70;
			this.ltgContractNo.Tag = "ltgContractNumber";
			this.ltgContractNo.TextBoxMaxLength = 50;
			this.ltgContractNo.TextBoxTabIndex = 1;
			// 
			// lcgContractTypeID
			// 
			this.lcgContractTypeID.AddBlankRow = false;
			this.lcgContractTypeID.ComboBoxCausesValidation = true;
			this.lcgContractTypeID.ComboBoxDataSource = null;
			this.lcgContractTypeID.ComboBoxDescriptionMember = "";
			this.lcgContractTypeID.ComboBoxDisplayMember = "";
			this.lcgContractTypeID.ComboBoxEnabled = true;
			this.lcgContractTypeID.ComboBoxItemHeight = 13;
			this.lcgContractTypeID.ComboBoxMaxDropDownItems = 8;
			this.lcgContractTypeID.ComboBoxMaxLength = 0;
			this.lcgContractTypeID.ComboBoxSelectedIndex = -1;
			this.lcgContractTypeID.ComboBoxSelectedItem = null;
			this.lcgContractTypeID.ComboBoxSelectedText = "";
			this.lcgContractTypeID.ComboBoxSelectedValue = null;
			this.lcgContractTypeID.ComboBoxShowDescription = false;
			this.lcgContractTypeID.ComboBoxSorted = false;
			this.lcgContractTypeID.ComboBoxTabIndex = 1;
			this.lcgContractTypeID.ComboBoxText = "";
			this.lcgContractTypeID.ComboBoxValueMember = "";
			this.lcgContractTypeID.ComboBoxWidth = 90;
			this.lcgContractTypeID.IsMandatory = true;
			this.lcgContractTypeID.IsRequired = false;
			this.lcgContractTypeID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
			this.lcgContractTypeID.LabelTabIndex = 0;
			this.lcgContractTypeID.LabelText = "Contract type:";
			this.lcgContractTypeID.LabelWidth = 73;
			this.lcgContractTypeID.Location = new System.Drawing.Point(10, 67);
			this.lcgContractTypeID.Name = "lcgContractTypeID";
			this.lcgContractTypeID.SelectedValue = null;
			this.lcgContractTypeID.Size = new System.Drawing.Size(90, 37);
			this.lcgContractTypeID.TabIndex = 40;
			this.lcgContractTypeID.Tag = "lcgContractTypeID";
			this.lcgContractTypeID.ViewEnabled = false;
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
			this.lcgRateID.ComboBoxWidth = 90;
			this.lcgRateID.IsMandatory = true;
			this.lcgRateID.IsRequired = false;
			this.lcgRateID.LabelAlign = NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblComboGrp.LabelAlignment.Top;
			this.lcgRateID.LabelTabIndex = 0;
			this.lcgRateID.LabelText = "Rate code:";
			this.lcgRateID.LabelWidth = 60;
			this.lcgRateID.Location = new System.Drawing.Point(10, 20);
			this.lcgRateID.Name = "lcgRateID";
			this.lcgRateID.SelectedValue = null;
			this.lcgRateID.Size = new System.Drawing.Size(90, 37);
			this.lcgRateID.TabIndex = 10;
			this.lcgRateID.Tag = "ltgRateCode";
			this.lcgRateID.ViewEnabled = false;
			this.lcgRateID.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.lcgRateID_ComboBoxSelectedIndexChanged);
			// 
			// SetupServiceContract
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(662, 453);
			this.Controls.Add(this.grpServiceContractDetails);
			this.Controls.Add(this.tabSetupServiceContract);
			this.Name = "SetupServiceContract";
			this.Tag = "SetupServiceContract";
			this.Text = "Setup Service Contract";
			this.PermissionChanged += new NORDABEX.UMS.FWK.UI.NordabexForms.PermissionChangedHandler(this.SetupServiceContract_PermissionChanged);
			this.Controls.SetChildIndex(this.tabSetupServiceContract, 0);
			this.Controls.SetChildIndex(this.grpServiceContractDetails, 0);
			this.Controls.SetChildIndex(this.ocgOKCancel, 0);
			((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
			this.tabSetupServiceContract.ResumeLayout(false);
			this.tpgCost.ResumeLayout(false);
			this.grpCostDetails.ResumeLayout(false);
			this.tpgNotes.ResumeLayout(false);
			this.grpNotesDetails.ResumeLayout(false);
			this.grpServiceContractDetails.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Process loading of data before displaying the User Control
		/// </summary>
		/// <returns></returns>
		public override bool PreLoadData()
		{
            // A FacadeException or any other error from PrePopulateCombo is shown in a message box
            // and the method returns false. This includes the exception it throws when no rate
            // codes are found.
            try
            {
                PrePopulateCombo();
                return true;
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;

        }

		/// <summary>
		/// Process retrieving and loading of data to the User Control.
		/// </summary>
		public override void FormLoad()
		{
            try
            {
                // A new contract cannot be voided. An existing one is shown read-only except for
                // the memo, which stays enabled but read-only so its text can still be scrolled
                // and selected.
                if (this.FormMode == ControlEnumerations.Mode.New)
                {
                    btnIsVoid.Enabled = false;
                }
                else
                {
                    this.EnableControl(false);
                    this.ltgContractMemo.EnableControl(true);
                    this.ltgContractMemo.TextBoxReadOnly = true;
                }

                if (this.DataSource != null)
                {
                    this.SetDataBindings();
                }
                // Casts DataSource without a null check; a null or non-DataSet source ends up in
                // the general catch below.
                DataSet source = (DataSet)this.DataSource;
                dtbContract = source.Tables["ServiceContract"];
                if (this.FormMode == ControlEnumerations.Mode.Edit)
                {
                    // Reloads the contract by the ServiceLocationContractID found in row 0 of the
                    // table the caller supplied, so the form shows the stored values rather than
                    // the caller's copy.
                    dtbContract = RemoteObjects.Invoke<ILocation, System.Data.DataTable>(objLocation => objLocation.FetchServiceContract(Convert.ToInt32(dtbContract.Rows[0]["ServiceLocationContractID"])));                 
                    // The stale table is removed and the fetched one is renamed to take its place.
                    // dtbContract is then read back from the DataSet so that later edits go to the
                    // table the DataSet holds, and the bindings are rebuilt against it.
                    source.Tables.Remove("ServiceContract");
                    dtbContract.TableName = "ServiceContract";
                    this.AddToDataSource(dtbContract);
                    dtbContract = source.Tables["ServiceContract"];                    
                    DataSource = source;
                    this.DataMember = "ServiceContract";
                    this.SetDataBindings();

                    if (dtbContract != null && dtbContract.Rows.Count > 0)
                    {
                        // Voiding is considered only when the row has an IsPosted column and a
                        // payoff of at least one unit after Convert.ToInt32 rounding. For example,
                        // 0.40 rounds to 0 and keeps the button as it was, while 0.60 rounds to 1.
                        if (dtbContract.Columns.Contains("IsPosted")
                            && Convert.ToInt32(dtbContract.Rows[0]["PayOffAmount"]) > 0)
                        {
                            bool isPosted = (bool)dtbContract.Rows[0]["IsPosted"];
                            if (isPosted)
                            {
                                // A posted contract enables Void unless PermissionID is 1. An
                                // unposted one disables it, because isPosted is false in that
                                // branch.
                                if (this.PermissionID != 1)
                                {
                                    btnIsVoid.Enabled = isPosted;
                                }
                            }
                            else
                            {
                                btnIsVoid.Enabled = isPosted;
                            }
                        }

                        //Enable Status in edit mode 
                        if (dtbContract.Columns.Contains("ContractStatusID")
                            && Convert.ToInt32(dtbContract.Rows[0]["ContractStatusID"]) == (int)ControlEnumerations.ContractStatus.O)
                        {
                            // For status O the status combo is re-enabled, even though
                            // EnableControl(false) ran above, and the start date is hidden.
                            lcgContractStatusID.ComboBoxEnabled = true;
                            ldpDateStart.Visible = false;
                        }                       
                    }

                }

                // Runs after the Edit reload so the extra columns and the Mode value land on the
                // table that is actually bound.
                PrePopulateData();

                // Final guard: whatever the steps above decided, PermissionID 1 never leaves Void
                // enabled.
                if (this.PermissionID == 1 && btnIsVoid.Enabled)
                {
                    btnIsVoid.Enabled = false;
                }

			}
		    catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

		}

		/// <summary>
		/// Method to save the entry to the database.
		/// </summary>
		/// <returns></returns>
		protected override bool Save()
		{
            try
            {
                // With no FormParent nothing is sent and false is returned.
                if (FormParent != null)
                {
                    //Retrieve value from DataSource as an XML and pass this to save
                    //method in Facade function
                    string strXML = GetXML();

                    // A new contract is always created. An edited one is sent only when hasChanges
                    // is set; otherwise true is still returned without a service call.
                    if (FormMode == ControlEnumerations.Mode.New)
                    {
                        RemoteObjects.Invoke<ILocation>(L => L.CreateServiceContract(strXML));
                    }
                    else if (FormMode == ControlEnumerations.Mode.Edit && hasChanges)
                    {
                        RemoteObjects.Invoke<ILocation>(L => L.EditServiceContract(strXML));
                    }

                    return true;
                }
			}
		    catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

			return false;
		}

		/// <summary>
		/// Method to prepopulate combo box
		/// </summary>
		private void PrePopulateCombo()
		{
            // A blank entry with ID 0 goes at index 0. AcceptChanges marks it unchanged, and the
            // combo gets a copy so later edits to this table do not reach it.
            var dtbContractType = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils => objLocationUtils.ListContractTypes());

            DataRow drContractType = dtbContractType.NewRow();
            drContractType["ContractType"] = "";
            drContractType["ContractTypeID"] = 0;
            dtbContractType.Rows.InsertAt(drContractType, 0);
            dtbContractType.AcceptChanges();
            lcgContractTypeID.ComboBoxDisplayMember = "ContractType";
            lcgContractTypeID.ComboBoxValueMember = "ContractTypeID";
            lcgContractTypeID.ComboBoxDataSource = dtbContractType.Copy();
            lcgContractTypeID.ComboBoxSelectedIndex = -1;

			// The blank row is inserted before the filter is applied. Because it has no ServiceID,
			// the filter in the next step hides it again.
			dtbRate = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils => objLocationUtils.ListRateContract(NORDABEXInit.CompanyID));
			
            //Blank row comes first
			DataRow drow = dtbRate.NewRow();
			drow["RateCode"] = "";
			drow["RateID"] = 0;
			dtbRate.Rows.InsertAt(drow, 0);
			dtbRate.AcceptChanges();

			// The filter is built only when both ServiceID and BillPeriod were set above 0. For
			// example, 5 and 3 in New mode give "ServiceID = 5 AND BillPeriodID = 3 AND IsActive =
			// 'true'". Edit mode leaves out the IsActive clause so an inactive rate already on the
			// contract still appears.
			if (intServiceID > 0 && intBillPeriodID > 0)
			{
				string strRateFilter = "ServiceID = " + intServiceID.ToString() + " AND ";
				strRateFilter +="BillPeriodID = " + intBillPeriodID.ToString();
                if (this.FormMode == ControlEnumerations.Mode.New)
                {
                    //Only rates that are active
                    strRateFilter += " AND IsActive = 'true'";
                }

				dtbRate.DefaultView.RowFilter = strRateFilter;
			}
			// Binds the prepared table, with RateCode as the display column and RateID as the
			// value column.
			lcgRateID.Bind(dtbRate, "RateCode", "RateID", "Rate");

			//Set RateCode field as Selected Index Null by default
			lcgRateID.ComboBoxSelectedIndex = -1;


            // If the bound rate table has no rows, a FacadeException is thrown with the
            // service-related prerequisite message, and PreLoadData shows it.
            if (lcgRateID.ComboBoxDataSource != null && ((DataTable)lcgRateID.ComboBoxDataSource).Rows.Count <= 0)
			{
                throw new FacadeException(ClientUtilities.GetPrerequisiteMessage((int)CUSIAMSExceptionCodes.RateCodeNotFound, Globalization.GetString("lcgService")));
			}

			var dtbContractStatus = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                l => l.ListContractStatuses());

            // The status combo starts on its first entry, so a new contract always has a status
            // selected.
            lcgContractStatusID.Bind(dtbContractStatus, "ContractStatus", "ContractStatusID");
            lcgContractStatusID.ComboBoxSelectedIndex = 0;
		}

		/// <summary>
		/// Method to prepopulate data in the form
		/// </summary>
		private void PrePopulateData()
		{

			//Create extra fields which do not exist in the database.
            if (!dtbContract.Columns.Contains("IsVoid"))
            {
                // IsVoid and Mode are not loaded from the service; they are added here so the void
                // flag and the form mode travel with the row.
                dtbContract.Columns.Add("IsVoid", typeof(bool));
            }

            if (!dtbContract.Columns.Contains("Mode"))
            {
                dtbContract.Columns.Add("Mode", typeof(string));
            }

            if (this.FormMode == ControlEnumerations.Mode.New)
            {
                // For a new contract the row is built from the form's bound controls, and any
                // missing columns are added afterwards. Adding RatePercent or LocationNo triggers
                // a rebind so their controls attach to the new columns.
                DataBindingManager.BuildDataSource(this, dtbContract, dtbContract.TableName);
                if (!dtbContract.Columns.Contains("CustomerID"))
                {
                    dtbContract.Columns.Add("CustomerID", typeof(int));
                }
                if (!dtbContract.Columns.Contains("Service"))
                {
                    dtbContract.Columns.Add("Service", typeof(string));
                }

                if (!dtbContract.Columns.Contains("ContractMemo"))
                {
                    dtbContract.Columns.Add("ContractMemo", typeof(string));
                }

                if (!dtbContract.Columns.Contains("UserCreated"))
                {
                    dtbContract.Columns.Add("UserCreated", typeof(int));
                }
                if (!dtbContract.Columns.Contains("UserName"))
                {
                    dtbContract.Columns.Add("UserName", typeof(string));
                }
                if (!dtbContract.Columns.Contains("ServiceLocationID"))
                {
                    dtbContract.Columns.Add("ServiceLocationID", typeof(int));
                }

                if (!dtbContract.Columns.Contains("UserAltered"))
                {
                    dtbContract.Columns.Add("UserAltered", typeof(int));
                }
                if (!dtbContract.Columns.Contains("DateAltered"))
                {
                    dtbContract.Columns.Add("DateAltered", typeof(DateTime));
                }
                if (!dtbContract.Columns.Contains("RatePercent"))
                {
                    dtbContract.Columns.Add("RatePercent", typeof(decimal));
                    this.SetDataBindings();
                }
                if (!dtbContract.Columns.Contains("LocationNo"))
                {
                    dtbContract.Columns.Add("LocationNo", typeof(string));
                    this.SetDataBindings();
                }
               
                // The caller-supplied context fills the new row. int.Parse throws if CustomerID is
                // null or not numeric, and FormLoad's catch reports that.
                dtbContract.Rows[0]["ServiceLocationID"] = intServiceLocationID;
                dtbContract.Rows[0]["LocationNo"] = strLocationNo;
                dtbContract.Rows[0]["AccountNo"] = strAccopuntNo;
                dtbContract.Rows[0]["Service"] = strService;
                dtbContract.Rows[0]["UserCreated"] = intUserCreated;
                dtbContract.Rows[0]["UserName"] = strUserName;
                dtbContract.Rows[0]["Mode"] = "1";
                dtbContract.Rows[0]["CustomerID"] = int.Parse(strCustomerID);

                // A new contract starts with a rate of 0 and an installment count of 0 until a
                // rate code and count are entered.
                dtbContract.Rows[0]["RatePercent"] = 0;
                dtbContract.Rows[0]["InstallmentCount"] = 0;

                //Populate User Info
                dtbContract.Rows[0]["UserAltered"] = intUserAltered;
                dtbContract.Rows[0]["DateAltered"] = DateTime.Now;
                dtbContract.Rows[0]["IsVoid"] = false;
            }
            else
            {
                // Mode marks the row as new ("1") or existing ("2").
                dtbContract.Rows[0]["Mode"] = "2";
            }

		}

		/// <summary>
		/// Returns the number of billing periods per year for the selected rate's BillPeriodID: 1
		/// for DAY, 6 for BIMONTHLY, 12 for MONTHLY, 4 for QUARTER and 2 for SEMIANNUAL. It returns
		/// 0 when there is no selection, no matching row, a null period or any other period. For
		/// example, a monthly rate gives 12, which CalculateContractRate passes on as the periods
		/// argument.
		/// </summary>
		private int GetNoOfPeriods()
		{
			if (dtbRate.Rows.Count > 0 && lcgRateID.ComboBoxSelectedValue != null)
			{
				// The selected RateID is matched against every rate row, whether or not the view
				// filter hides it.
				string strFilter = "RateID=" + lcgRateID.ComboBoxSelectedValue.ToString();
				DataRow[] drwRows = dtbRate.Select(strFilter);
				if (drwRows.Length > 0 && drwRows[0]["BillPeriodID"] != DBNull.Value)
				{
					switch ((int)drwRows[0]["BillPeriodID"])
					{
						case (int)ControlEnumerations.BillPeriodId.DAY:
							return 1;
						case (int)ControlEnumerations.BillPeriodId.BIMONTHLY:
							return 6;
						case (int)ControlEnumerations.BillPeriodId.MONTHLY:
							return 12;
						case (int)ControlEnumerations.BillPeriodId.QUARTER:
							return 4;
						case (int)ControlEnumerations.BillPeriodId.SEMIANNUAL:
							return 2;
						default:
							return 0; //Default
					}
				}
			}
			return 0; //Default
		}

		/// <summary>
		/// Runs on every change of the rate selection. A negative index means nothing is selected,
		/// and then neither branch runs.
		/// </summary>
		private void lcgRateID_ComboBoxSelectedIndexChanged()
		{
            try
            {
                if(lcgRateID.ComboBoxSelectedIndex >= 0 && FormMode == ControlEnumerations.Mode.New)
			{
                    // New mode: the displayed rate is reset before the lookup so a stale percent
                    // does not remain if the new rate yields none.
                    ltgRatePercent.TextBoxText = "0";

				    var dtbInterest = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                        objLocationUtils => objLocationUtils.FetchRateInterest((int)lcgRateID.ComboBoxSelectedValue));
				
					if (lcgRateID.ComboBoxSelectedValue != null && dtbContract != null && dtbInterest.Rows.Count > 0)
					{	

						// RateID is always stored, but RatePercent is copied into the row only
						// when the rate has a recognised bill period, that is when GetNoOfPeriods
						// is above 0.
						int recalc = GetNoOfPeriods();
							dtbContract.Rows[0]["RateID"] = lcgRateID.ComboBoxSelectedValue;
							if (recalc > 0)
							{
								dtbContract.Rows[0].BeginEdit();
								dtbContract.Rows[0]["RatePercent"] =  (decimal)dtbInterest.Rows[0]["RatePercent"];
								dblRatePercent = Convert.ToDouble(dtbInterest.Rows[0]["RatePercent"]);
								dtbContract.Rows[0].EndEdit();
							}
					}

				}
                else if (lcgRateID.ComboBoxSelectedIndex >= 0 && FormMode == ControlEnumerations.Mode.Edit)
                {

                    // Edit mode refreshes only the displayed percent and dblRatePercent. The row's
                    // RatePercent is not changed here, and no recalculation follows.
                    var dtbInterest = RemoteObjects.Invoke<ILocationUtils, DataTable>(
                        objLocationUtils => objLocationUtils.FetchRateInterest((int)lcgRateID.ComboBoxSelectedValue));

                    if (lcgRateID.ComboBoxSelectedValue != null && dtbInterest.Rows.Count > 0)
                    {

                        int recalc = GetNoOfPeriods();
                        if (recalc > 0)
                        {
                            decimal ratePercent = (decimal)dtbInterest.Rows[0]["RatePercent"];
                            dblRatePercent = Convert.ToDouble(ratePercent);
                            ltgRatePercent.TextBoxText = ratePercent.ToString();
                       
                        }

                    }

                }
                // Amounts are recalculated only for a new contract and only when a rate code is
                // displayed, so selecting the blank entry does not trigger a recalculation.
                if (FormMode == ControlEnumerations.Mode.New && lcgRateID.ComboBoxText.Trim().Length > 0)
                {
                    CalculateContractRate();
                }
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Recalculates the derived amounts once the initial amount passes validation.
		/// </summary>
		private void ltgInitialCost_TextBoxValidated()
		{
            try
            {
			CalculateContractRate();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Recalculates the derived amounts once the down payment passes validation.
		/// </summary>
		private void ltgDownPaymentCost_TextBoxValidated()
		{
            try
            {
			CalculateContractRate();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Void applies only in Edit mode. The confirmation text has its "~1" placeholder replaced
		/// with the displayed unbilled principal.
		/// </summary>
		private void btnIsVoid_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.FormMode == ControlEnumerations.Mode.Edit)
				{

                    if (MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.FinalPostingPrincipalAmounCompare).Replace("~1",
                        this.ltgUnbilledContractPrincipal.TextBoxText),
                        this.Text,MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // IsVoid is set on the row before serializing so the void request carries
                        // it. After the call succeeds the form closes with OK; a failure keeps it
                        // open and shows the error.
                        dtbContract.Rows[0].BeginEdit();
                        dtbContract.Rows[0]["IsVoid"] = true;
                        dtbContract.Rows[0].EndEdit();

                        string strXML = GetXML();

                        RemoteObjects.Invoke<ILocation>(objLocation => objLocation.VoidServiceLocationContract(strXML));
					
                        //Close the form
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
				}

			}
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

		}

		/// <summary>
		/// When the box is left empty, InstallmentCount in the row is set to 0.
		/// </summary>
		private void ltgInstallmentCount_Leave(object sender, System.EventArgs e)
		{
			if (ltgInstallmentCount.TextBoxText.Length == 0)
			{
				dtbContract.Rows[0].BeginEdit();
				dtbContract.Rows[0]["InstallmentCount"] = 0;
				dtbContract.Rows[0].EndEdit();
			}
		}

		private void ltgInstallmentCount_TextBoxValidated()
		{
			//If the installment count has a value then recalculate the rate.
			try
			{
				// The parsed value is unused: Int16.Parse is there only so that non-numeric text,
				// or values above 32767 such as "40000", throw and reach the catch. Empty text
				// skips recalculation and just clears the error.
				if (ltgInstallmentCount.TextBoxText.Trim().Length > 0)
				{
					short val = Int16.Parse(ltgInstallmentCount.TextBoxText.Trim(), CultureInfo.InvariantCulture);
					CalculateContractRate();
				}
				ClearError(ltgInstallmentCount);

			}
			catch
			{
				// Any failure, including one from the recalculation, shows the range message for 1
				// to 32767 on the field. Colons from the label are removed so they do not appear
				// in the message.
				ClearError(ltgInstallmentCount);
                string strMessage=Globalization.GetMessage(ClientExceptionName.RangeNeededNotFeedBack);
				if(strMessage.Trim().Length>0)
				{
					strMessage = CustomMessage.Get( strMessage, ltgInstallmentCount.LabelText, "1 ," + Int16.MaxValue.ToString());
					strMessage = strMessage.Replace(":","");
					SetError(ltgInstallmentCount, strMessage);					
				}

			}
		}

		/// <summary>
		/// Derives the contract amounts from row 0. The principal is the initial amount minus the
		/// down payment, for example 1000 − 200 = 800. That principal is written to ContractCost,
		/// PayoffAmount and UnbilledContractPrincipal.
		/// </summary>
		private void CalculateContractRate()
		{
			try
			{

				int installPeriod = 0;
				// itemp holds the principal. dShowContractCost and dDownpayment stay 0 when their
				// text boxes are blank, even if the row still holds older values.
				double itemp = 0, dShowContractCost = 0, dRatePercent = 0, dPayment = 0, dDownpayment = 0;

				// The yearly period count of the selected rate, passed unchanged to the payment
				// formula.
				int recalc = GetNoOfPeriods();

				if (dtbContract != null && dtbContract.Rows.Count > 0)
				{

					//Get rate percent
                    dRatePercent = Convert.ToDouble(dtbContract.Rows[0]["RatePercent"]);

					//Get "Initial Amount"
					if (ltgInitialCost.TextBoxText.Trim().Length > 0)
					{
						dShowContractCost = System.Convert.ToDouble(dtbContract.Rows[0]["InitialCost"]);
					}

					//Get Down Payment Cost
					if (ltgDownPaymentCost.TextBoxText.Trim().Length > 0)
					{
						dDownpayment = System.Convert.ToDouble(dtbContract.Rows[0]["DownPaymentCost"]);
					}

					//Get "Principal Amount"
					itemp = dShowContractCost - dDownpayment;

					//Get no of periods
					if (ltgInstallmentCount.TextBoxText.Trim().Length > 0)
					{
						// The count comes from the text box rather than the row.
						installPeriod = Convert.ToInt32(ltgInstallmentCount.TextBoxText, CultureInfo.InvariantCulture);
				}

					//Calculate Installment amount
                    if (itemp > 0 && installPeriod > 0)
                    {
                        // The installment is computed only for a positive principal and a positive
                        // count, and is rounded to 2 decimals. Otherwise it is stored as 0; for
                        // example, a down payment equal to the initial amount gives a principal
                        // and installment of 0.
                        dPayment = Math.Round(SharedUtilities.CalculatePeriodicPayment(itemp, dRatePercent, installPeriod, recalc), 2);
                    }

					//Assign Values Backs to the DataSource
					dtbContract.Rows[0]["InitialCost"] = Convert.ToDecimal(dShowContractCost);
					// A principal below zero, when the down payment exceeds the initial amount, is
					// stored as is. The payoff text-change handler then disables printing and
					// voiding.
					dtbContract.Rows[0]["ContractCost"] = Convert.ToDecimal(itemp);
					dtbContract.Rows[0]["DownPaymentCost"] = Convert.ToDecimal(dDownpayment);
					dtbContract.Rows[0]["PayoffAmount"] = Convert.ToDecimal(itemp);
					dtbContract.Rows[0]["InstallmentCost"] = Convert.ToDecimal(dPayment);
					dtbContract.Rows[0]["UnbilledContractPrincipal"] = Convert.ToDecimal(itemp);

                    //Needed EndEdit to Set Values to Table
			dtbContract.Rows[0].EndEdit();
				
				}
			}
			catch (FacadeException exFac)
            {
                // With no rate selected, the error is treated as a validation problem first. If
                // validation fails, only the generic invalid-data message is shown and focus moves
                // to the offending control; otherwise the exception text is shown.
                MessageBox.Show(this, exFac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                //Needed to check for valid selected value when selected value is -1
                if (lcgRateID.ComboBoxSelectedIndex == -1)
                {
                    IsValid = true;
                    ValidateData();
                    if (!IsValid)
                    {
                        MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        SetControlFocus();
                        return;
                    }
                }
                //If data is valid or lcgRateID has selected values
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		#region ReportPrinting
		/// <summary>
		/// Validates the whole form before anything else, so invalid data stops the preview at
		/// once.
		/// </summary>
		private void btnPrintPayment_Click(object sender, EventArgs e)
		{
			DataSet dtsTemp;

			try
			{
                IsValid = true;
                ValidateData();
                if (!IsValid)
                {
                    MessageBox.Show(this, ResourceHolder.GetMessage("123"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    SetControlFocus();
                    return;
                }
                // A new report form is created on each click; its SetParameters callback is
                // SetParams, which reads this form's controls.
                objReportBase = new NordabexReportBaseForm(true);
                NordabexReportBaseForm.SetObjectParams delSetParams = new NordabexReportBaseForm.SetObjectParams(SetParams);
				objReportBase.SetParameters += delSetParams;
                // A dataset of key tables (tblCompany, tblLocation, tblCustomer) is built for the
                // report and sent to the service as XML.
                dtsTemp = new DataSet();

                //customerid table
                DataTable dtbCustomer = new DataTable("tblCustomer");
				dtbCustomer.Columns.Add("CustomerID",typeof(Int32));

				//Location Table
				DataTable dtbLocation = new DataTable("tblLocation");
				dtbLocation.Columns.Add("LocationNO",typeof(string));

                //Company Table
                DataTable dtbCompany = new DataTable("tblCompany");
                dtbCompany.Columns.Add("CompanyID", typeof(Int32));
                DataRow dtbCompanyRow = dtbCompany.NewRow();
                dtbCompanyRow[0] = NORDABEXInit.CompanyID;
                dtbCompany.Rows.Add(dtbCompanyRow);

                dtsTemp.Tables.Add(dtbCompany);


                objReportBase.Owner = this;
				objReportBase.Text = "";
				
				// The report is produced only when the installment count, customer number and
				// location number are all filled in; otherwise the click does nothing further.
				if (ltgInstallmentCount.TextBoxText.Trim() != "" 
					&& ltgAccountNo.TextBoxText.Trim() != ""
					&& ltgLocationNo.TextBoxText.Trim() != "")
				{
                    var dtbReport = RemoteObjects.Invoke<IReport, DataTable>(
                        objReport => objReport.GetReportListDetail((int)CustomerLocationReport.SERVICECONTRACTPAYMENTSCHEDULE));
                       
                    if (dtbReport.Rows.Count != 0)
					{
						int iQueryID = 0;
						iQueryID = (int) dtbReport.Rows[0]["ReportQueryID"];
					}

					// Customer and location keys are taken from row 0 of the contract, not from
					// the text boxes.
					DataRow dr = dtbCustomer.NewRow();
					dr[0] = dtbContract.Rows[0]["CustomerID"];
					dtbCustomer.Rows.Add(dr);

					dr = null;
					dr = dtbLocation.NewRow();
					dr[0] = dtbContract.Rows[0]["LocationNO"];
					dtbLocation.Rows.Add(dr);

					dtsTemp.Tables.Add(dtbLocation);
					dtsTemp.Tables.Add(dtbCustomer);

                    //To Get the Median Value of Rate
					((DataTable)lcgRateID.ComboBoxDataSource).Select("RateCode = '" + lcgRateID.ComboBoxText.Replace("'", "''") + "'");
                    ReportDocument conReportDocument = new ReportDocument();
                    // Loads the report layout for the payment-schedule report and the current
                    // company. When none is returned, no preview is shown.
                    conReportDocument = Utilities.GetReportDocument((int)CustomerLocationReport.SERVICECONTRACTPAYMENTSCHEDULE, NORDABEXInit.CompanyID, 0);

                    if (conReportDocument != null)
					    {

                        // The service receives the principal (InitialCost − DownPaymentCost from
                        // the row), dblRatePercent, the selected RateID, the installment amount
                        // and count, the start date without its time, and the contract ID.
                        // int.Parse on ServiceLocationContractID throws if that column is empty.
                        objReportBase.GenerateReport((NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction)ControlEnumerations.ReportAction.Preview,
                            RemoteObjects.Invoke<IReport, System.Data.DataSet>(objReport => objReport.GetReportDataForContractPaymentScheduleWithID(
                                (int)CustomerLocationReport.SERVICECONTRACTPAYMENTSCHEDULE, NORDABEXInit.CompanyID, dtsTemp.GetXml(),
                                double.Parse(dtbContract.Rows[0]["InitialCost"].ToString()) - double.Parse(dtbContract.Rows[0]["DownPaymentCost"].ToString()),
                                dblRatePercent,
                                int.Parse(lcgRateID.ComboBoxSelectedValue.ToString()),
                                double.Parse(dtbContract.Rows[0]["InstallmentCost"].ToString()),
                                int.Parse(dtbContract.Rows[0]["InstallmentCount"].ToString()),
                                Utilities.ReportQueryID, ldpDateStart.DatePickerValue.Date, 
                                int.Parse(dtbContract.Rows[0]["ServiceLocationContractID"].ToString())))
                            , conReportDocument, dtsTemp);
					}
				}

			}
			catch (FacadeException exFac)
            {
                MessageBox.Show(this, exFac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fills each report parameter that the report defines. A parameter not found by name is
		/// skipped; each one found is cleared and given a single discrete value taken from the
		/// matching control's text, or a zero string when that text is blank.
		/// </summary>
		private void SetParams()
		{
			//Annual Interest rate
			ParameterField objParam = objReportBase.Report.ParameterFields.Find("prmAnnualInterestRate", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgRatePercent.TextBoxText.Trim().Length > 0)
				{
					objDiscerete.Value = ltgRatePercent.TextBoxText.Trim(); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}

			//Principal amt
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmPrincipleAmount", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgContractCost.TextBoxText.Trim().Length > 0)
				{
					// The value comes from the initial amount text, while the blank check uses the
					// contract amount text.
					objDiscerete.Value = ltgInitialCost.TextBoxText.Trim(); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}

			//Installment amt
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmInstallmentAmount", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgInstallmentCost.TextBoxText.Trim().Length > 0)
				{
					objDiscerete.Value = ltgInstallmentCost.TextBoxText.Trim(); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}

			//No of intallments
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmNumberOfInstallments", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgInstallmentCount.TextBoxText.Trim().Length > 0)
				{
					objDiscerete.Value = ltgInstallmentCount.TextBoxText.Trim(); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}
	
				//down payment
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmDownPayment", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgDownPaymentCost.TextBoxText.Trim().Length > 0)
				{
					// Substring(1) drops the first character of the formatted currency text before
					// passing it; the same applies to the initial and payoff amounts below.
					objDiscerete.Value = ltgDownPaymentCost.TextBoxText.Trim().Substring(1); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}

			//Initial payment
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmInitialAmount", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgInitialCost.TextBoxText.Trim().Length > 0)
				{
					objDiscerete.Value = ltgInitialCost.TextBoxText.Trim().Substring(1); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}

			//Deferred payment amount
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmDeferredAmount", null);
			
			if (objParam != null)
			{
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (ltgInitialCost.TextBoxText.Trim().Length > 0)
				{
					// The blank check looks at the initial amount, but the value comes from the
					// payoff amount text.
					objDiscerete.Value = ltgPayoffAmount.TextBoxText.Trim().Substring(1); 
				}
				else
				{
					objDiscerete.Value = "0.00"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}

			//Median Days
			objParam = null;
			objParam = objReportBase.Report.ParameterFields.Find("prmNoOfDays", null);
			
			if (objParam != null)
			{
				// The rate row is found by its displayed RateCode. Single quotes are doubled so
				// the filter expression stays valid, e.g. A'B becomes 'A''B'. MedianDays is read
				// from the first match.
				DataRow[] objRows = ((DataTable)lcgRateID.ComboBoxDataSource).Select("RateCode = '" + lcgRateID.ComboBoxText.Replace("'", "''") + "'");
				objParam.CurrentValues.Clear();
				objDiscerete = null;
				objDiscerete = new ParameterDiscreteValue();
				if (objRows != null)
				{
					objDiscerete.Value = objRows[0]["MedianDays"]; 
				}
				else
				{
					objDiscerete.Value = "0"; 
				}

				objParam.CurrentValues.Add(objDiscerete);
			}
		}

		#endregion
	
		/// <summary>
		/// The picked date is copied into DateStart only when the table has that column.
		/// </summary>
		private void ldpDateStart_DatePickerValueChanged(object sender, EventArgs e)
		{
			if (dtbContract.Columns.Contains("DateStart"))
			{
				dtbContract.Rows[0].BeginEdit();
				dtbContract.Rows[0]["DateStart"] = ldpDateStart.DatePickerValue;
				dtbContract.Rows[0].EndEdit();
			}
		}

		/// <summary>
		/// Reacts to every payoff text change by reading PayoffAmount from the row, not from the
		/// text box.
		/// </summary>
		private void ltgPayoffAmount_TextBoxTextChanged()
		{
            try
            {
                decimal decPayoffAmount = 0;
                
                //Separator for negative values
                String cut = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NegativeSign;
                if (dtbContract != null && dtbContract.Rows.Count > 0)
                {
                    decPayoffAmount = System.Convert.ToDecimal(dtbContract.Rows[0]["PayoffAmount"], System.Globalization.CultureInfo.InvariantCulture);
                }

                // A negative payoff, detected by the current culture's negative sign in the
                // value's text (e.g. "-50.00"), disables the schedule preview and the Void button.
                // Any other value re-enables only the preview and leaves Void as it was.
                if (decPayoffAmount.ToString().IndexOf(cut) > -1)
                {
                    btnPrintPayment.Enabled = false;
                    if (btnIsVoid.Enabled)
                    {
                        btnIsVoid.Enabled = false;
                    }
                }
                else
                {
                    btnPrintPayment.Enabled = true;
                }
            }
            catch (FacadeException exFac)
            {
                MessageBox.Show(this, exFac.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Error), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}


		#region Properties

		/// <summary>
		/// Must be numeric text, because PrePopulateData parses it for a new contract.
		/// </summary>
		public string CustomerID
		{
			get { return strCustomerID; }
			set { strCustomerID = value; }
		}

		/// <summary>
		/// BillPeriodID used with ServiceID to filter the rate list; set it before PreLoadData,
		/// because a value of 0 turns the filter off.
		/// </summary>
		public int BillPeriod
		{
			get { return intBillPeriodID; }
			set { intBillPeriodID = value; }
		}

		public string LocationNo
		{
			get { return strLocationNo; }
			set { strLocationNo = value; }
		}

		/// <summary>
		/// Copied into the new row's AccountNo column.
		/// </summary>
		public string AccountNo
		{
			get { return strAccopuntNo; }
			set { strAccopuntNo = value; }
		}

		/// <summary>
		/// Written into the new row's ServiceLocationID column.
		/// </summary>
		public int ServiceLocationID
		{
			get { return intServiceLocationID; }
			set { intServiceLocationID = value; }
		}

		public string Service
		{
			get { return strService; }
			set { strService = value; }
		}

		/// <summary>
		/// Must be set before PreLoadData, because a value of 0 turns the rate filter off.
		/// </summary>
		public int ServiceID
		{
			get { return intServiceID; }
			set { intServiceID = value; }
		}

		#endregion

        /// <summary>
        /// Any non-null status selection counts as a change that Edit-mode Save must send,
        /// including the selection PrePopulateCombo makes.
        /// </summary>
        private void lcgContractStatusID_SelectedValueChanged()
        {
            if (lcgContractStatusID.ComboBoxSelectedValue != null)
            {
                int statValue = 0;
                // A value that does not parse leaves statValue at 0.
                int.TryParse(lcgContractStatusID.ComboBoxSelectedValue.ToString(), out statValue);
                // The start date is shown and editable only when the status is not O.
                ldpDateStart.DatePickerEnabled = ldpDateStart.Visible = (statValue != (int)ControlEnumerations.ContractStatus.O);
                hasChanges = true;
            }

        }


        /// <summary>
        /// Switching to View permission always disables Void; other modes leave it as it is.
        /// </summary>
        private void SetupServiceContract_PermissionChanged(NORDABEX.UMS.FWK.UI.FormMode enmMode)
        {
            if (enmMode == (NORDABEX.UMS.FWK.UI.FormMode)ControlEnumerations.Mode.View) 
            {
                btnIsVoid.Enabled = false;
            }
        }

    }
}
