/*
 * Runs a bill register report: the user picks a billing date range, which bill kinds to include, a
 * sort order and a report type, and the form turns those choices into small DataTables and report
 * parameters. FormLoad sets the default check boxes and must create the working tables before any
 * report run, because every Get* builder writes into those fields. PreLoadData fills both combo
 * boxes and the dates from server calls. PrepareReport clears and refills each table, adds them to
 * the limit-options DataSet and sends that DataSet's XML, with the raw dates and flags, to the
 * server for the report rows. SetParams then copies the same control values into the report's
 * parameter fields.
 */
#region Using

using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;

#endregion

namespace NORDABEX.UMS.Client.Forms.Reports
{
    /// <summary>
    /// Report form built on the shared report base form, which supplies the limit, search and
    /// report-bar controls used in InitializeComponent as well as the Report, ReportID and
    /// data-preparation helpers called below.
    /// </summary>
    public class BillRegister : NordabexReportBaseForm
    {
        #region Private Variables

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBillingDate;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpBillsToInclude;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkRegularBills;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkFinalBills;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNegative;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkZero;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkBankDraft;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;

        private System.ComponentModel.IContainer components;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;

        /// <summary>
        /// Working tables kept for the form's lifetime; CreateTables builds them once, and each
        /// report run clears and refills them instead of creating new ones.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbTranMaster;
        private DataTable dtbStatement;

        /// <summary>
        /// Holds one row per selected bill kind, or a single fallback row when none is selected;
        /// see GetUtilityStatusRegular.
        /// </summary>
        private DataTable dtbUtilityStatusRegular;
        private DataTable dtbReportType;

        //Report Param
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// When checked, PrepareReport adds an extra communication-preference table to the data
        /// sent to the server.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkEmailBills;
        /// <summary>
        /// Chooses which date table is sent (transaction or statement) and the value written to the
        /// prmDate parameter; the designer starts it checked.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtTransactionDate;
        private NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton rbtStatementDate;


        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the controls; the combo data and date defaults come later from PreLoadData
        /// and FormLoad.
        /// </summary>
        public BillRegister()
        {
            // This call is required
            InitializeComponent();
        }

        #endregion

        #region Dispose

        // This method disposes the Form
        protected override void Dispose(bool disposing)
        {
            // components owns the group boxes, check boxes, combos and radio buttons created with
            // it in InitializeComponent, so disposing it releases them with the form.
            if ( disposing && components != null )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Methods

        /// <summary>
        /// Designer layout: adds the form's own group boxes beside the inherited ones, presets
        /// Regular, Final and Bank-draft bills as checked, and links ldpFrom to ldpTo through
        /// CompareWith with opposite compare operators.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillingDate = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpBillsToInclude = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkBankDraft = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkZero = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNegative = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFinalBills = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkRegularBills = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.chkEmailBills = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.rbtTransactionDate = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtStatementDate = new NORDABEX.UMS.FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpBillingDate.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpBillsToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Name = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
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
            // grpCompany
            // 
            this.grpCompany.Name = "grpCompany";
            // 
            // btnSelectRoutes
            // 
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            // 
            // btnClear
            // 
            this.btnClear.Name = "btnClear";
            // 
            // pbrProcess
            // 
            this.pbrProcess.Name = "pbrProcess";
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.Name = "ocgOKCancel";
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            // 
            // grpBillingDate
            // 
            this.grpBillingDate.Controls.Add(this.ldpTo);
            this.grpBillingDate.Controls.Add(this.ldpFrom);
            this.grpBillingDate.Controls.Add(this.rbtStatementDate);
            this.grpBillingDate.Controls.Add(this.rbtTransactionDate);
            this.grpBillingDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillingDate.Location = new System.Drawing.Point(368, 10);
            this.grpBillingDate.Name = "grpBillingDate";
            this.grpBillingDate.Size = new System.Drawing.Size(298, 101);
            this.grpBillingDate.TabIndex = 200;
            this.grpBillingDate.TabStop = false;
            this.grpBillingDate.Tag = "grpBillingDates";
            this.grpBillingDate.Text = "Billing dates";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 20;
            this.ldpTo.Location = new System.Drawing.Point(110, 54);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(10, 54);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 276);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 290;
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
            this.cboSortOrder.TabIndex = 300;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpBillsToInclude
            // 
            this.grpBillsToInclude.Controls.Add(this.chkEmailBills);
            this.grpBillsToInclude.Controls.Add(this.chkBankDraft);
            this.grpBillsToInclude.Controls.Add(this.chkZero);
            this.grpBillsToInclude.Controls.Add(this.chkNegative);
            this.grpBillsToInclude.Controls.Add(this.chkFinalBills);
            this.grpBillsToInclude.Controls.Add(this.chkRegularBills);
            this.grpBillsToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillsToInclude.Location = new System.Drawing.Point(368, 121);
            this.grpBillsToInclude.Name = "grpBillsToInclude";
            this.grpBillsToInclude.Size = new System.Drawing.Size(298, 145);
            this.grpBillsToInclude.TabIndex = 230;
            this.grpBillsToInclude.TabStop = false;
            this.grpBillsToInclude.Tag = "grpBillsToInclude";
            this.grpBillsToInclude.Text = "Bills to include";
            // 
            // chkBankDraft
            // 
            this.chkBankDraft.Checked = true;
            this.chkBankDraft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBankDraft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBankDraft.Location = new System.Drawing.Point(10, 120);
            this.chkBankDraft.Name = "chkBankDraft";
            this.chkBankDraft.Size = new System.Drawing.Size(160, 15);
            this.chkBankDraft.TabIndex = 280;
            this.chkBankDraft.Tag = "chkBillsForBankDraftCustomers";
            this.chkBankDraft.Text = "Bills for bank draft customers";
            // 
            // chkZero
            // 
            this.chkZero.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkZero.Location = new System.Drawing.Point(10, 95);
            this.chkZero.Name = "chkZero";
            this.chkZero.Size = new System.Drawing.Size(146, 15);
            this.chkZero.TabIndex = 270;
            this.chkZero.Tag = "chkBillsWithZeroBalances";
            this.chkZero.Text = "Bills with zero balances";
            // 
            // chkNegative
            // 
            this.chkNegative.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNegative.Location = new System.Drawing.Point(10, 70);
            this.chkNegative.Name = "chkNegative";
            this.chkNegative.Size = new System.Drawing.Size(150, 15);
            this.chkNegative.TabIndex = 260;
            this.chkNegative.Tag = "chkBillsWithNegativeBalances";
            this.chkNegative.Text = "Bills with negative balances";
            // 
            // chkFinalBills
            // 
            this.chkFinalBills.Checked = true;
            this.chkFinalBills.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFinalBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFinalBills.Location = new System.Drawing.Point(10, 45);
            this.chkFinalBills.Name = "chkFinalBills";
            this.chkFinalBills.Size = new System.Drawing.Size(104, 15);
            this.chkFinalBills.TabIndex = 250;
            this.chkFinalBills.Tag = "chkIncludeFinalBill";
            this.chkFinalBills.Text = "Final bills";
            // 
            // chkRegularBills
            // 
            this.chkRegularBills.Checked = true;
            this.chkRegularBills.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRegularBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRegularBills.Location = new System.Drawing.Point(10, 20);
            this.chkRegularBills.Name = "chkRegularBills";
            this.chkRegularBills.Size = new System.Drawing.Size(104, 15);
            this.chkRegularBills.TabIndex = 240;
            this.chkRegularBills.Tag = "chkRegularBills";
            this.chkRegularBills.Text = "Regular bills";
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 337);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 75);
            this.grpReportType.TabIndex = 310;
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
            this.cboReportType.TabIndex = 320;
            this.cboReportType.ViewEnabled = false;
            // 
            // chkEmailBills
            // 
            this.chkEmailBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEmailBills.Location = new System.Drawing.Point(179, 20);
            this.chkEmailBills.Name = "chkEmailBills";
            this.chkEmailBills.Size = new System.Drawing.Size(104, 15);
            this.chkEmailBills.TabIndex = 290;
            this.chkEmailBills.Text = "Email Bills";
            this.chkEmailBills.Tag = "chkEmailBills";
            // 
            // rbtTransactionDate
            // 
            this.rbtTransactionDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtTransactionDate.Location = new System.Drawing.Point(10, 20);
            this.rbtTransactionDate.Name = "rbtTransactionDate";
            this.rbtTransactionDate.Size = new System.Drawing.Size(100, 24);
            this.rbtTransactionDate.TabIndex = 60;
            this.rbtTransactionDate.Tag = "rbtTransactionDate";
            this.rbtTransactionDate.Text = "Transaction date";
            this.rbtTransactionDate.Checked = true;
            // 
            // rbtStatementDate
            // 
            this.rbtStatementDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtStatementDate.Location = new System.Drawing.Point(120, 20);
            this.rbtStatementDate.Name = "rbtStatementDate";
            this.rbtStatementDate.Size = new System.Drawing.Size(100, 24);
            this.rbtStatementDate.TabIndex = 60;
            this.rbtStatementDate.Tag = "rbtStatementDate";
            this.rbtStatementDate.Text = "Statement date";
            // 
            // BillRegister
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpBillsToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpBillingDate);
            this.Name = "BillRegister";
            this.Tag = "BillRegister";
            this.Text = "Bill Register";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpBillingDate, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpBillsToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            this.grpBillingDate.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpBillsToInclude.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Fills the limit options, the report type list and the sort order list from the server,
        /// then sets both dates to today. A FacadeException shows its message and returns false;
        /// any other exception also returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            // Passed to BillRegisterPrepopulate to choose which lists the server returns for this
            // report.
            int RptType = 1; //BillRegister
            bool bSuccessful = true;

            try
            {
                // Limit options are loaded first, for the current company, so the base form's
                // limit controls are ready before the report-specific lists are bound.
                PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // The returned DataSet is expected to hold tables named ReportView and SortOrder;
                // a missing name yields a null DataSource rather than an exception here.
                DataSet objDS = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.BillRegisterPrepopulate(RptType));
                cboReportType.DataSource = objDS.Tables["ReportView"];
                // The member names are upper-cased, so binding only works when the server columns
                // come back as CONST_VAL and CONST_NAME.
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                cboSortOrder.DataSource = objDS.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // Overrides the designer's 1900-01-01 start value, so both pickers open on today's
                // date, a one-day range.
                ldpFrom.DatePickerValue = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;


            }

            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bSuccessful = false;
            }
            catch (Exception ex)
            {
                // Non-facade errors go through CustomMessage with the Silent error type instead of
                // showing the raw exception text.
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Silent), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                bSuccessful = false;
            }
            return bSuccessful;
        }

        /// <summary>
        /// Table and column names matter: they become element names in the XML that PrepareReport
        /// builds with GetXml and sends to the server.
        /// </summary>
        private void CreateTables()
        {
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbStatement = new DataTable("tblStatement");
            dtbStatement.Columns.Add("StmtDateFrom", typeof(DateTime));
            dtbStatement.Columns.Add("StmtDateThrough", typeof(DateTime));


            dtbUtilityStatusRegular = new DataTable("tblUtility");
            dtbUtilityStatusRegular.Columns.Add("UtilityStatusID", typeof(int));
            dtbUtilityStatusRegular.Columns.Add("UtilityStatus", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbReportType = new DataTable("ReportView");
            dtbReportType.Columns.Add("ReportViewID", typeof(string));
            dtbReportType.Columns.Add("ReportView", typeof(string));
        }

        /// <summary>
        /// Rebuilds the bill-kind table from the two check boxes. Example: both checked gives two
        /// rows, the Regular enum value and ID 3 named FinalRead; only Final checked gives one row
        /// with ID 3.
        /// </summary>
        private void GetUtilityStatusRegular()
        {
            dtbUtilityStatusRegular.Clear();

            if(chkRegularBills.Checked)
            {
                DataRow dtRegular = null;
                dtRegular = dtbUtilityStatusRegular.NewRow();
                dtRegular["UtilityStatusID"] = (int)UtilityStatus.Regular;
                dtRegular["UtilityStatus"] = UtilityStatus.Regular.ToString();
                dtbUtilityStatusRegular.Rows.Add(dtRegular);
            }

            if (chkFinalBills.Checked)
            {
                DataRow dtrFinal = null;
                dtrFinal = dtbUtilityStatusRegular.NewRow();
                dtrFinal["UtilityStatusID"] = 3;
                dtrFinal["UtilityStatus"] = UtilityStatus.FinalRead.ToString();
                dtbUtilityStatusRegular.Rows.Add(dtrFinal);
            }

            // With neither box checked the table would otherwise be empty, so one row with ID -1
            // and no status name is added instead.
            if (!chkRegularBills.Checked && !chkFinalBills.Checked)
            {
                DataRow dtrAll = null;
                dtrAll = dtbUtilityStatusRegular.NewRow();
                dtrAll["UtilityStatusID"] = -1;
                dtbUtilityStatusRegular.Rows.Add(dtrAll);
            }
        }

        /// <summary>
        /// Always a single row holding the picker values as they are; the From/To order is left to
        /// the date controls.
        /// </summary>
        private void GetDates()
        {
            dtbTranMaster.Clear();

            DataRow drw = dtbTranMaster.NewRow();
            drw["TranDateFrom"] = ldpFrom.DatePickerValue;
            drw["TranDateThrough"] = ldpTo.DatePickerValue;
            dtbTranMaster.Rows.Add(drw);
        }

        /// <summary>
        /// Same values as GetDates under statement column names; PrepareReport sends only one of
        /// the two tables, chosen by the radio button.
        /// </summary>
        private void GetStmtDates() {
            dtbStatement.Clear();

            DataRow drw = dtbStatement.NewRow();
            drw["StmtDateFrom"] = this.ldpFrom.DatePickerValue;
            drw["StmtDateThrough"] = this.ldpTo.DatePickerValue;
            dtbStatement.Rows.Add(drw);
        }

        /// <summary>
        /// Stores both the combo's value and its displayed text, so the server gets the sort key
        /// and the report can show the caption.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow drw = dtbSortOrder.NewRow();
            drw["OrderBy"] = cboSortOrder.SelectedValue;
            drw["OrderByDisplay"] = cboSortOrder.Text; 
            dtbSortOrder.Rows.Add(drw);
        }

        /// <summary>
        /// Like GetOrderBy, one row with the selected report type value and its display text.
        /// </summary>
        private void GetReportType()
        {
            dtbReportType.Clear();

            DataRow drw = dtbReportType.NewRow();
            drw["ReportViewID"] = cboReportType.SelectedValue;
            drw["ReportView"] = cboReportType.Text;
            dtbReportType.Rows.Add(drw);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds the full input for one report run; it needs FormLoad to have created the tables
        /// and PreLoadData to have bound the report type combo.
        /// </summary>
        protected override bool PrepareReport()
        {

            // The report document is chosen by report ID, company and report type, so the report
            // type combo's value must parse as an integer or int.Parse throws.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            // Each builder clears its table first, so running the report several times never
            // stacks rows from earlier runs.
            GetOrderBy();
            GetDates();
            GetStmtDates();
            GetUtilityStatusRegular();
            GetReportType();

            // Starts from the base form's limit-option tables and appends this form's tables to
            // that DataSet.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            // Only one date table is added; the XML carries either TranDate or StmtDate columns,
            // never both.
            if (rbtTransactionDate.Checked)
            {
                dtsBaseSource.Tables.Add(dtbTranMaster);
            }
            else
            {
                dtsBaseSource.Tables.Add(dtbStatement);
            }
            dtsBaseSource.Tables.Add(dtbReportType);
            // Merge copies the utility rows into the DataSet as a table of the same name rather
            // than attaching the field table itself as Add does.
            dtsBaseSource.Merge(dtbUtilityStatusRegular);

            if (chkEmailBills.Checked)
            {
                // The limit options may already include a table of this name; it is dropped first
                // because Tables.Add throws on a duplicate table name.
                if (dtsBaseSource.Tables.Contains("tblCustomerCommunicationPreference"))
                {
                    dtsBaseSource.Tables.Remove("tblCustomerCommunicationPreference");
                }

                DataColumn dtcActivityID = new DataColumn("CommunicationActivityID", typeof(int));
                DataColumn dtcTypeID = new DataColumn("CommunicationTypeID", typeof(int));

                dtcActivityID.DefaultValue = 1; //Email

                dtcTypeID.DefaultValue = 1; //Outgoing

                DataTable dtbCustomerPreference = new DataTable("tblCustomerCommunicationPreference");
                dtbCustomerPreference.Columns.Add(dtcActivityID);
                dtbCustomerPreference.Columns.Add(dtcTypeID);

                // The new row takes each column's DefaultValue, so the table ends up with exactly
                // one row holding 1 and 1.
                DataRow dtrPreference = dtbCustomerPreference.NewRow();
                dtbCustomerPreference.Rows.Add(dtrPreference);

                dtsBaseSource.Tables.Add(dtbCustomerPreference);
            }


            SetDataSource(dtsBaseSource);

            // The server gets the DataSet XML plus the dates, the negative, zero and bank-draft
            // flags, the shared query ID and the date-mode flag as separate arguments.
            PrepareReportData(r => r.GetReportDataZendeRiaRegister2(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ldpFrom.DatePickerValue, ldpTo.DatePickerValue, chkNegative.Checked, chkZero.Checked, chkBankDraft.Checked, NORDABEX.UMS.Client.Common.Utilities.ReportQueryID, rbtTransactionDate.Checked));
            // Always reports success; failures in the steps above surface as exceptions instead of
            // a false result.
            return true;
        }
     
        /// <summary>
        /// For each named parameter found in the loaded report, replaces its current values with
        /// one discrete value. Dates come from the pickers; each option becomes the string "1" or
        /// "0". A parameter name missing from the report is skipped, not added.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField param = Report.ParameterFields.Find("prmFromDate", null);

            if (param != null)
            {
                // Clearing first keeps a previous run's value from staying next to the new one.
                param.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;
                param.CurrentValues.Add(objDiscerete);
            }

            param = null;
            param = Report.ParameterFields.Find("prmToDate", null);

            if (param != null)
            {
                param.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                param.CurrentValues.Add(objDiscerete);
            }

            // Each option is handled by a pair of opposite conditions, so exactly one of "1" or
            // "0" is written per parameter.
            if(chkRegularBills.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmRegularBills", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    param.CurrentValues.Add(objDiscerete);
                }
                
            }

            if(!chkRegularBills.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmRegularBills", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if(chkFinalBills.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmFinalBills", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if(!chkFinalBills.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmFinalBills", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            // The negative-balance box maps to prmCreditBalance, the zero box below to
            // prmZeroBills and the bank-draft box to prmNoCurrentBill.
            if(chkNegative.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmCreditBalance", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if(!chkNegative.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmCreditBalance", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if(chkZero.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmZeroBills", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if(!chkZero.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmZeroBills", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkBankDraft.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmNoCurrentBill", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if (!chkBankDraft.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmNoCurrentBill", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            // prmDate is "1" for transaction dates and "0" for statement dates, matching the table
            // choice made in PrepareReport.
            if (rbtTransactionDate.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmDate", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    param.CurrentValues.Add(objDiscerete);
                }
            }

            if (!rbtTransactionDate.Checked)
            {
                param = null;
                param = Report.ParameterFields.Find("prmDate", null);

                if (param != null)
                {
                    param.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    param.CurrentValues.Add(objDiscerete);
                }
            }
        }

        #endregion Protected Methods

        #region Form Events

        /// <summary>
        /// Re-applies the three checked defaults and creates the working tables; without
        /// CreateTables the Get* builders would hit null tables on the first run.
        /// </summary>
        public override void FormLoad()
        {
            chkRegularBills.Checked = true;
            chkFinalBills.Checked = true;
            chkBankDraft.Checked = true;
            CreateTables();
        }

        #endregion Form Events
    }
}
