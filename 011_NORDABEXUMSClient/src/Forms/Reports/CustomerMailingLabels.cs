/*
 * Builds the Mailing Labels report form. Its checkboxes, a New-customer date range and a
 * sort-order list become small DataTables that describe which customers to include. FormLoad
 * creates those tables once, and PreLoadData fills the sort-order and report-type lists from the
 * remote report service. PrepareReport clears the tables, refills them from the current checkbox
 * states, adds them to the limit-options DataSet from the base form and sends that DataSet as XML
 * to the remote report query. SetParams then copies the From and To dates into the Crystal report
 * parameters.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;
using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Summary description for CustomerMailingLabels.
    /// </summary>
    public class CustomerMailingLabels : NordabexReportBaseForm
    {
        #region Local Declaration

        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpNewCustomersDuring;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox2;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox3;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox nordabexCheckBox1;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox nordabexCheckBox2;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox nordabexCheckBox3;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox nordabexCheckBox4;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox4;
        
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNoPayments;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkNoChecks;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWithoutEmail;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox chkWithEmail;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo nordabexComboBox1;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpDateRangeTo;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl From;
        /// <summary>
        /// Only checkbox with a handler; it switches the From and To date pickers on or off.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox NewCustomer;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo nordabexComboBox2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filter tables are shared by the Get methods and PrepareReport. They are created once in
        /// CreateTables, cleared at the start of each PrepareReport and added to the outgoing
        /// DataSet, so their TableName values become element names in the XML sent to the query.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbCustomers;
        private DataTable dtbUtilityStatus;
        private DataTable dtbDateServiceOn;
        private DataTable dtbCustomerInActive;
        private DataTable dtbCustomerAll;
        private DataTable dtbCustomerNew;
        private DataTable dtbCustomerIsActive;
        private DataTable dtbUtilityStatusID;
        private DataTable dtbCustomerEmailLimit;
        /// <summary>
        /// Holder for the parameter value SetParams is building; each parameter gets a fresh
        /// instance.
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;

        #endregion

        #region Constructors
        public CustomerMailingLabels()
        {
            InitializeComponent();
            // The report-type group stays hidden, so nordabexComboBox1 is filled by PreLoadData
            // but not shown, and PrepareReport asks for the Detail view document name either way.
            this.nordabexGroupBox4.Visible = false;
        }
        #endregion

        #region Component Inits
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// From is set to compare against ldpDateRangeTo with LessThanEquals, and both pickers
        /// start disabled, so the dates are only editable once New is checked. The All box starts
        /// checked, and To defaults to the moment of construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpNewCustomersDuring = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpDateRangeTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.From = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.nordabexGroupBox2 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.nordabexComboBox2 = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.nordabexGroupBox3 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.NewCustomer = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.nordabexCheckBox4 = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.nordabexCheckBox3 = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.nordabexCheckBox2 = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWithoutEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkWithEmail = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoPayments = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNoChecks = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.nordabexCheckBox1 = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.nordabexGroupBox4 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.nordabexComboBox1 = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpNewCustomersDuring.SuspendLayout();
            this.nordabexGroupBox2.SuspendLayout();
            this.nordabexGroupBox3.SuspendLayout();
            this.nordabexGroupBox4.SuspendLayout();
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
            // grpNewCustomersDuring
            // 
            this.grpNewCustomersDuring.Controls.Add(this.ldpDateRangeTo);
            this.grpNewCustomersDuring.Controls.Add(this.From);
            this.grpNewCustomersDuring.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpNewCustomersDuring.Location = new System.Drawing.Point(368, 165);
            this.grpNewCustomersDuring.Name = "grpNewCustomersDuring";
            this.grpNewCustomersDuring.Size = new System.Drawing.Size(298, 66);
            this.grpNewCustomersDuring.TabIndex = 260;
            this.grpNewCustomersDuring.TabStop = false;
            this.grpNewCustomersDuring.Tag = "grpNewCustomersDuring";
            this.grpNewCustomersDuring.Text = "New customers during";
            // 
            // ldpDateRangeTo
            // 
            this.ldpDateRangeTo.CompareWith = null;
            this.ldpDateRangeTo.DatePickerCausesValidation = true;
            this.ldpDateRangeTo.DatePickerEnabled = false;
            this.ldpDateRangeTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpDateRangeTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpDateRangeTo.DatePickerValue = System.DateTime.Now;
            this.ldpDateRangeTo.DatePickerWidth = 90;
            this.ldpDateRangeTo.IsMandatory = false;
            this.ldpDateRangeTo.IsRequired = false;
            this.ldpDateRangeTo.LabelText = "To:";
            this.ldpDateRangeTo.LabelWidth = 20;
            this.ldpDateRangeTo.Location = new System.Drawing.Point(110, 20);
            this.ldpDateRangeTo.Name = "To";
            this.ldpDateRangeTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEquals;
            this.ldpDateRangeTo.ShowUpDown = false;
            this.ldpDateRangeTo.Size = new System.Drawing.Size(90, 36);
            this.ldpDateRangeTo.TabIndex = 280;
            this.ldpDateRangeTo.TabStop = false;
            this.ldpDateRangeTo.Tag = "ldpDateRangeTo";
            this.ldpDateRangeTo.ValueToCompare = null;
            // 
            // From
            // 
            this.From.CompareWith = this.ldpDateRangeTo;
            this.From.DatePickerCausesValidation = true;
            this.From.DatePickerEnabled = false;
            this.From.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.From.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.From.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.From.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.From.DatePickerWidth = 90;
            this.From.IsMandatory = false;
            this.From.IsRequired = false;
            this.From.LabelText = "From:";
            this.From.LabelWidth = 33;
            this.From.Location = new System.Drawing.Point(10, 20);
            this.From.Name = "From";
            this.From.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEquals;
            this.From.ShowUpDown = false;
            this.From.Size = new System.Drawing.Size(90, 36);
            this.From.TabIndex = 270;
            this.From.TabStop = false;
            this.From.Tag = "ldpDateRangeInitial";
            this.From.ValueToCompare = null;
            // 
            // nordabexGroupBox2
            // 
            this.nordabexGroupBox2.Controls.Add(this.nordabexComboBox2);
            this.nordabexGroupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox2.Location = new System.Drawing.Point(368, 241);
            this.nordabexGroupBox2.Name = "nordabexGroupBox2";
            this.nordabexGroupBox2.Size = new System.Drawing.Size(298, 51);
            this.nordabexGroupBox2.TabIndex = 290;
            this.nordabexGroupBox2.TabStop = false;
            this.nordabexGroupBox2.Tag = "grpSortOrder";
            this.nordabexGroupBox2.Text = "Sort order";
            // 
            // nordabexComboBox2
            // 
            this.nordabexComboBox2.AddBlankRow = false;
            this.nordabexComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nordabexComboBox2.IsMandatory = false;
            this.nordabexComboBox2.IsValid = true;
            this.nordabexComboBox2.Location = new System.Drawing.Point(10, 20);
            this.nordabexComboBox2.MessageKey = null;
            this.nordabexComboBox2.Name = "nordabexComboBox2";
            this.nordabexComboBox2.Size = new System.Drawing.Size(278, 21);
            this.nordabexComboBox2.TabIndex = 300;
            this.nordabexComboBox2.ViewEnabled = false;
            // 
            // nordabexGroupBox3
            // 
            this.nordabexGroupBox3.Controls.Add(this.NewCustomer);
            this.nordabexGroupBox3.Controls.Add(this.nordabexCheckBox4);
            this.nordabexGroupBox3.Controls.Add(this.nordabexCheckBox3);
            this.nordabexGroupBox3.Controls.Add(this.nordabexCheckBox2);
            this.nordabexGroupBox3.Controls.Add(this.nordabexCheckBox1);
            this.nordabexGroupBox3.Controls.Add(this.chkNoChecks);
            this.nordabexGroupBox3.Controls.Add(this.chkNoPayments);
            this.nordabexGroupBox3.Controls.Add(this.chkWithoutEmail);
            this.nordabexGroupBox3.Controls.Add(this.chkWithEmail);
            this.nordabexGroupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox3.Location = new System.Drawing.Point(368, 10);
            this.nordabexGroupBox3.Name = "nordabexGroupBox3";
            this.nordabexGroupBox3.Size = new System.Drawing.Size(298, 145);
            this.nordabexGroupBox3.TabIndex = 200;
            this.nordabexGroupBox3.TabStop = false;
            this.nordabexGroupBox3.Tag = "grpCustomersToInclude";
            this.nordabexGroupBox3.Text = "Customers to include";
            // 
            // NewCustomer
            // 
            this.NewCustomer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NewCustomer.Location = new System.Drawing.Point(10, 70);
            this.NewCustomer.Name = "NewCustomer";
            this.NewCustomer.Size = new System.Drawing.Size(70, 15);
            this.NewCustomer.TabIndex = 250;
            this.NewCustomer.Tag = "mnuFileNew";
            this.NewCustomer.Text = "New";
            this.NewCustomer.CheckedChanged += new System.EventHandler(this.NewCustomer_CheckedChanged);
            // 
            // nordabexCheckBox4
            // 
            this.nordabexCheckBox4.Checked = true;
            this.nordabexCheckBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nordabexCheckBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexCheckBox4.Location = new System.Drawing.Point(10, 20);
            this.nordabexCheckBox4.Name = "nordabexCheckBox4";
            this.nordabexCheckBox4.Size = new System.Drawing.Size(70, 15);
            this.nordabexCheckBox4.TabIndex = 240;
            this.nordabexCheckBox4.Tag = "chkAll1";
            this.nordabexCheckBox4.Text = "All";
            // 
            // nordabexCheckBox3
            // 
            this.nordabexCheckBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexCheckBox3.Location = new System.Drawing.Point(135, 70);
            this.nordabexCheckBox3.Name = "nordabexCheckBox3";
            this.nordabexCheckBox3.Size = new System.Drawing.Size(70, 15);
            this.nordabexCheckBox3.TabIndex = 230;
            this.nordabexCheckBox3.Tag = "chkWaiting";
            this.nordabexCheckBox3.Text = "Waiting";
            // 
            // nordabexCheckBox2
            // 
            this.nordabexCheckBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexCheckBox2.Location = new System.Drawing.Point(135, 45);
            this.nordabexCheckBox2.Name = "nordabexCheckBox2";
            this.nordabexCheckBox2.Size = new System.Drawing.Size(130, 15);
            this.nordabexCheckBox2.TabIndex = 220;
            this.nordabexCheckBox2.Tag = "chkInactive";
            this.nordabexCheckBox2.Text = "Inactive";
            // 
            // nordabexCheckBox1
            // 
            this.nordabexCheckBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexCheckBox1.Location = new System.Drawing.Point(10, 45);
            this.nordabexCheckBox1.Name = "nordabexCheckBox1";
            this.nordabexCheckBox1.Size = new System.Drawing.Size(70, 15);
            this.nordabexCheckBox1.TabIndex = 210;
            this.nordabexCheckBox1.Tag = "chkIsActive";
            this.nordabexCheckBox1.Text = "Active";
            // 
            // chkNoPayments
            // 
            this.chkNoPayments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoPayments.Location = new System.Drawing.Point(135, 95);
            this.chkNoPayments.Name = "chNoPayments";
            this.chkNoPayments.Size = new System.Drawing.Size(80, 15);
            this.chkNoPayments.TabIndex = 210;
            this.chkNoPayments.Tag = "chNoPayments";
            this.chkNoPayments.Text = "No payments";
            // 
            // chkNoChecks
            // 
            this.chkNoChecks.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNoChecks.Location = new System.Drawing.Point(10, 95);
            this.chkNoChecks.Name = "chkNoChecks";
            this.chkNoChecks.Size = new System.Drawing.Size(70, 15);
            this.chkNoChecks.TabIndex = 210;
            this.chkNoChecks.Tag = "chkNoChecks";
            this.chkNoChecks.Text = "No checks";
            // 
            // chkWithoutEmail
            // 
            this.chkWithoutEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWithoutEmail.Location = new System.Drawing.Point(135, 120);
            this.chkWithoutEmail.Name = "chkWithoutEmail";
            this.chkWithoutEmail.Size = new System.Drawing.Size(125, 15);
            this.chkWithoutEmail.TabIndex = 210;
            this.chkWithoutEmail.Tag = "chkWithoutEmail";
            this.chkWithoutEmail.Text = "Without email address";
            // 
            // chkWithEmail
            // 
            this.chkWithEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWithEmail.Location = new System.Drawing.Point(10, 120);
            this.chkWithEmail.Name = "chkWithEmail";
            this.chkWithEmail.Size = new System.Drawing.Size(105, 15);
            this.chkWithEmail.TabIndex = 210;
            this.chkWithEmail.Tag = "chkWithEmail";
            this.chkWithEmail.Text = "With email address";
            // 
            // nordabexGroupBox4
            // 
            this.nordabexGroupBox4.Controls.Add(this.nordabexComboBox1);
            this.nordabexGroupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox4.Location = new System.Drawing.Point(368, 302);
            this.nordabexGroupBox4.Name = "nordabexGroupBox4";
            this.nordabexGroupBox4.Size = new System.Drawing.Size(298, 111);
            this.nordabexGroupBox4.TabIndex = 310;
            this.nordabexGroupBox4.TabStop = false;
            this.nordabexGroupBox4.Tag = "cboReportType";
            this.nordabexGroupBox4.Text = "Report type";
            // 
            // nordabexComboBox1
            // 
            this.nordabexComboBox1.AddBlankRow = false;
            this.nordabexComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nordabexComboBox1.IsMandatory = false;
            this.nordabexComboBox1.IsValid = true;
            this.nordabexComboBox1.Location = new System.Drawing.Point(10, 20);
            this.nordabexComboBox1.MessageKey = null;
            this.nordabexComboBox1.Name = "nordabexComboBox1";
            this.nordabexComboBox1.Size = new System.Drawing.Size(278, 21);
            this.nordabexComboBox1.TabIndex = 320;
            this.nordabexComboBox1.ViewEnabled = false;
            // 
            // CustomerMailingLabels
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.nordabexGroupBox4);
            this.Controls.Add(this.nordabexGroupBox3);
            this.Controls.Add(this.nordabexGroupBox2);
            this.Controls.Add(this.grpNewCustomersDuring);
            this.Name = "CustomerMailingLabels";
            this.Tag = "CustomerMailingLabels";
            this.Text = "Mailing Labels";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpNewCustomersDuring, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox2, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox3, 0);
            this.Controls.SetChildIndex(this.nordabexGroupBox4, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpNewCustomersDuring.ResumeLayout(false);
            this.nordabexGroupBox2.ResumeLayout(false);
            this.nordabexGroupBox3.ResumeLayout(false);
            this.nordabexGroupBox4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Events

        private void NewCustomer_CheckedChanged(object sender, EventArgs e)
        {
            this.EnableDisableControls();
        }
        /// <summary>
        /// Keeps both date pickers' enabled state equal to the New checkbox; it runs from the
        /// CheckedChanged handler and again after each export, print and preview.
        /// </summary>
        private void EnableDisableControls()
        {
            if (this.NewCustomer.Checked)
            {
                this.From.DatePickerEnabled = true;
                this.ldpDateRangeTo.DatePickerEnabled = true;

            }
            else
            {
                From.DatePickerEnabled = false;
                ldpDateRangeTo.DatePickerEnabled = false;
            }
        }

        #endregion

        #region Form Events Implementation

        public override void FormLoad()
        {
            //This method is for loading tables

            this.CreateTables();
            // Overrides the designer's 1900-01-01 start, so From and To both default to today.
            From.DatePickerValue = DateTime.Today;
           
        }

        public override bool PreLoadData()
        {
            //This method is for pre load data

            bool Success = true;
            try
            {
                // Limit options for the current company go to the base form first, then the
                // SortOrder and ReportView tables are fetched in one further remote call.
                this.PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                DataSet dst = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.CustomerMailingLabelsPrepopulate());
                this.nordabexComboBox2.DataSource = dst.Tables["SortOrder"];
                // Binds to the uppercase column names CONST_NAME and CONST_VAL in the returned
                // tables.
                this.nordabexComboBox2.DisplayMember = ("const_name".ToUpper());
                this.nordabexComboBox2.ValueMember = ("const_val".ToUpper());
                this.nordabexComboBox1.DataSource = dst.Tables["ReportView"];
                this.nordabexComboBox1.DisplayMember = ("const_name".ToUpper());
                this.nordabexComboBox1.ValueMember = ("const_val".ToUpper());
            }
            catch (FacadeException fe)
            {
                // A facade error is shown to the user and makes the preload report failure.
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Success = false;

            }
            catch (System.Exception Ex)
            {
                // Any other error becomes a UI message; in both cases the method returns false
                // rather than rethrowing.
                MessageBox.Show(this, CustomMessage.Get(Ex, Enumerations.ErrorType.UI), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                Success = false;
            }
            return Success;
        }

        /// <summary>
        /// Creates the tables.
        /// </summary>
        private void CreateTables()
        {
            //Create all needed DataTables, columns, and arrays

            #region Creation of tables
            dtbSortOrder = new DataTable("SortBy");
            // Holds one row, written by GetOrderBy, with the chosen sort value and its display
            // text.
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            // Utility statuses to include. GetUtilityStatus and GetIsActive both append and
            // neither clears it, so with Waiting and Active checked it holds three rows.
            dtbUtilityStatus = new DataTable("UtilityStatusWaiting");
            dtbUtilityStatus.Columns.Add("UtilityStatusID", typeof(int));
            dtbUtilityStatus.Columns.Add("UtilityStatus", typeof(string));

            // Each xyz table gets exactly one flag row per PrepareReport: 1 when its option is
            // checked, otherwise 0, except xyzUtilityStatusID, which uses "1" or a single space.
            dtbCustomerInActive = new DataTable("xyzInActive");
            dtbCustomerInActive.Columns.Add("InActive", typeof(int));

            dtbCustomerAll = new DataTable("xyzAll");
            dtbCustomerAll.Columns.Add("All", typeof(int));

            dtbCustomerNew = new DataTable("xyzNew");
            dtbCustomerNew.Columns.Add("New", typeof(int));

            // tblCustomer holds one row per checked Active, Inactive, No payments and No checks
            // box. Each row sets only its own column and leaves the others null, and the string
            // columns store the int flags as text.
            dtbCustomers = new DataTable("tblCustomer");
            dtbCustomers.Columns.Add("IsActive", typeof(string));
            dtbCustomers.Columns.Add("NoPayments", typeof(string));
            dtbCustomers.Columns.Add("NoChecks", typeof(string));

            // Zero, one or two rows: HasEmail 0 for Without email, 1 for With email.
            dtbCustomerEmailLimit = new DataTable("tblCustomerEmailLimit");
            dtbCustomerEmailLimit.Columns.Add("HasEmail", typeof(int));

            dtbCustomerIsActive = new DataTable("xyzIsActive");
            dtbCustomerIsActive.Columns.Add("IsActive", typeof(int));

            dtbUtilityStatusID = new DataTable("xyzUtilityStatusID");
            dtbUtilityStatusID.Columns.Add("UtilityStatusID", typeof(string));

            // Gets a row only when New is checked, holding the From and To dates.
            dtbDateServiceOn = new DataTable("tblUtility");
            dtbDateServiceOn.Columns.Add("DateServiceOnFrom", typeof(DateTime));
            dtbDateServiceOn.Columns.Add("DateServiceOnThrough", typeof(DateTime));
            #endregion
        }

        /// <summary>
        /// Waiting adds its status to the status list and sets the xyzUtilityStatusID flag to "1".
        /// </summary>
        private void GetUtilityStatus()
        {
            //Values for selected utility status

            DataRow drow = dtbUtilityStatus.NewRow();
            drow["UtilityStatusID"] = Enumerations.UtilityStatus.Waiting;
            drow["UtilityStatus"] = Enumerations.UtilityStatus.Waiting.ToString();
            dtbUtilityStatus.Rows.Add(drow);

            // The clear keeps the flag table at a single row.
            dtbUtilityStatusID.Clear();
            drow = null;

            drow = dtbUtilityStatusID.NewRow();
            drow["UtilityStatusID"] = "1";
            dtbUtilityStatusID.Rows.Add(drow);
        }

        /// <summary>
        /// Active adds both the Active and Service statuses, then makes tblCustomer a single
        /// IsActive=1 row and sets the xyzIsActive flag to "1".
        /// </summary>
        private void GetIsActive()
        {
            //value for Active check box

            DataRow drow = dtbUtilityStatus.NewRow();
            drow["UtilityStatusID"] = Enumerations.UtilityStatus.Active;
            drow["UtilityStatus"] = Enumerations.UtilityStatus.Active.ToString();
            dtbUtilityStatus.Rows.Add(drow);

            drow = dtbUtilityStatus.NewRow();
            drow["UtilityStatusID"] = Enumerations.UtilityStatus.Service;
            drow["UtilityStatus"] = Enumerations.UtilityStatus.Service.ToString();
            dtbUtilityStatus.Rows.Add(drow);

            // Clearing tblCustomer drops nothing when called from PrepareReport, since this runs
            // before any other step adds to that table.
            dtbCustomers.Clear();
            DataRow drow2 = dtbCustomers.NewRow();
            drow2["IsActive"] = 1;
            dtbCustomers.Rows.Add(drow2);

            dtbCustomerIsActive.Clear();
            drow2 = null;

            drow2 = dtbCustomerIsActive.NewRow();
            drow2["IsActive"] = "1";
            dtbCustomerIsActive.Rows.Add(drow2);
        }

        /// <summary>
        /// Appends an IsActive=0 row beside any IsActive=1 row, so with both boxes checked
        /// tblCustomer holds IsActive rows 1 and 0; the xyzInActive flag becomes "1".
        /// </summary>
        private void GetInActive()
        {
            //value for inActive check box

            DataRow drow = dtbCustomers.NewRow();
            drow["IsActive"] = 0;
            dtbCustomers.Rows.Add(drow);

            dtbCustomerInActive.Clear();
            drow = null;

            drow = dtbCustomerInActive.NewRow();
            drow["InActive"] = "1";
            dtbCustomerInActive.Rows.Add(drow);
        }

        /// <summary>
        /// Adds a separate tblCustomer row whose only set column is NoPayments.
        /// </summary>
        private void GetNoPayments()
        {
            //value for no payments check box

            DataRow drow = dtbCustomers.NewRow();
            drow["NoPayments"] = "1";
            dtbCustomers.Rows.Add(drow);
        }

        /// <summary>
        /// Adds a separate tblCustomer row whose only set column is NoChecks.
        /// </summary>
        private void GetNoChecks()
        {
            //value for no checks check box

            DataRow drow = dtbCustomers.NewRow();
            drow["NoChecks"] = "1";
            dtbCustomers.Rows.Add(drow);
        }

         /// <summary>
         /// Appends a HasEmail=0 row; With email can add a second row beside it.
         /// </summary>
         private void GetWithoutEmail()
         {
             //value for without email check box
 
             DataRow drow = dtbCustomerEmailLimit.NewRow();
             drow["HasEmail"] = 0;
             dtbCustomerEmailLimit.Rows.Add(drow);
         }

         private void GetWithEmail()
         {
             //value for with email check box
 
             DataRow drow = dtbCustomerEmailLimit.NewRow();
             drow["HasEmail"] = 1;
             dtbCustomerEmailLimit.Rows.Add(drow);

         }

        /// <summary>
        /// Example: From 3/1 and To 3/31 give one tblUtility row holding those two dates and an
        /// xyzNew flag of 1. tblUtility itself is cleared only in PrepareReport.
        /// </summary>
        private void GetDates()
        {
            //values for date ranges
            dtbCustomerNew.Clear();

            DataRow drow = dtbDateServiceOn.NewRow();
            drow["DateServiceOnFrom"] = this.From.DatePickerValue;
            drow["DateServiceOnThrough"] = this.ldpDateRangeTo.DatePickerValue;
            dtbDateServiceOn.Rows.Add(drow);

            DataRow drow2 = dtbCustomerNew.NewRow();
            drow2["New"] = 1;
            dtbCustomerNew.Rows.Add(drow2);
        }

        /// <summary>
        /// Replaces the single sort row with the current choice, keeping both the value sent to the
        /// query and the text shown.
        /// </summary>
        private void GetOrderBy()
        {
            //values for order by

            dtbSortOrder.Clear();
            DataRow drow = dtbSortOrder.NewRow();
            drow["OrderBy"] = this.nordabexComboBox2.SelectedValue;
            drow["OrderByDisplay"] = this.nordabexComboBox2.Text;
            dtbSortOrder.Rows.Add(drow);
        }

        /// <summary>
        /// After each base action the date pickers are set again from the New checkbox.
        /// </summary>
        protected override void Export()
        {
            base.Export();
           this.EnableDisableControls();
        }

        protected override void Print()
        {
            base.Print();
            this.EnableDisableControls();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
            this.EnableDisableControls();
        }

        /// <summary>
        /// Clearing every filter table first means each run starts from empty tables; dtbSortOrder
        /// is cleared inside GetOrderBy instead.
        /// </summary>
        protected override bool PrepareReport()
        {
            //Prepare report to be displayed

            #region Clear Tables
            dtbCustomers.Clear();
            dtbCustomerInActive.Clear();
            dtbCustomerNew.Clear();
            dtbCustomerAll.Clear();
            dtbDateServiceOn.Clear();
            dtbUtilityStatus.Clear();
            dtbCustomerIsActive.Clear();
            dtbUtilityStatusID.Clear();
            dtbCustomerEmailLimit.Clear();
            #endregion

            // Always requests the Detail view's document name. ReportID must parse as an int, or
            // int.Parse throws FormatException.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, (int)NORDABEX.UMS.Shared.Models.Reports.ReportView.Detail));

            GetOrderBy();
            //Utility Status
            if (this.nordabexCheckBox3.Checked)
            {
                this.GetUtilityStatus();
            }
            else
            {
                // An unchecked Waiting box still leaves one row, holding a single space rather
                // than "0".
                DataRow drow = dtbUtilityStatusID.NewRow();
                drow["UtilityStatusID"] = " ";
                dtbUtilityStatusID.Rows.Add(drow);
            }

            //Active
            if (this.nordabexCheckBox1.Checked)
            {
                // Called before the Inactive, No payments and No checks steps; GetIsActive clears
                // tblCustomer, so this order keeps their rows.
                this.GetIsActive();
            }
            else
            {
                DataRow drow = dtbCustomerIsActive.NewRow();
                drow["IsActive"] = "0";
                dtbCustomerIsActive.Rows.Add(drow);
            }

            //InActive
            if (this.nordabexCheckBox2.Checked)
            {
                this.GetInActive();
            }
            else
            {
                DataRow drow = dtbCustomerInActive.NewRow();
                drow["InActive"] = "0";
                dtbCustomerInActive.Rows.Add(drow);
            }

            //Date Service on
            if (this.NewCustomer.Checked)
            {
                this.GetDates();
            }
            else
            {
                DataRow drow = dtbCustomerNew.NewRow();
                drow["New"] = 0;
                dtbCustomerNew.Rows.Add(drow);
            }

            //No Payments
            if (this.chkNoPayments.Checked)
            {
                // No payments, No checks and the two email boxes have no else branch: unchecked
                // means no row rather than a 0 row.
                this.GetNoPayments();
            }

            //No Checks
            if (this.chkNoChecks.Checked)
            {
                this.GetNoChecks();
            }

            //Without Email Address
            if (this.chkWithoutEmail.Checked)
            {
                this.GetWithoutEmail();
            }

            //With Email Address
            if (this.chkWithEmail.Checked)
            {
                this.GetWithEmail();
            }

            //All Customers
            if (this.nordabexCheckBox4.Checked)
            {
                // xyzAll always gets one row: 1 when All is checked, else 0.
                DataRow drow = dtbCustomerAll.NewRow();
                drow["All"] = 1;
                dtbCustomerAll.Rows.Add(drow);
            }
            else
            {
                DataRow drow = dtbCustomerAll.NewRow();
                drow["All"] = 0;
                dtbCustomerAll.Rows.Add(drow);
            }

            //Put all records to dtsBaseSource
            DataSet dtsBaseSource = GetLimitOptions(true);
            // The base form's limit-options DataSet is the container, so one XML document carries
            // every choice.
            dtsBaseSource.Tables.Add(this.dtbSortOrder);


            // The limit options may already contain a table named tblCustomer. DataSet table names
            // must be unique, so its rows are merged into that table instead of a second table of
            // that name being added.
            if (dtsBaseSource.Tables.Contains(this.dtbCustomers.TableName))
            {
                dtsBaseSource.Merge(this.dtbCustomers);
            }
            else
            {
                dtsBaseSource.Tables.Add(this.dtbCustomers);
            }
            dtsBaseSource.Tables.Add(this.dtbUtilityStatus);
            dtsBaseSource.Tables.Add(this.dtbDateServiceOn);
            dtsBaseSource.Tables.Add(this.dtbCustomerAll);
            dtsBaseSource.Tables.Add(this.dtbCustomerNew);
            dtsBaseSource.Tables.Add(this.dtbCustomerInActive);
            dtsBaseSource.Tables.Add(this.dtbCustomerIsActive);
            dtsBaseSource.Tables.Add(this.dtbUtilityStatusID);
            dtsBaseSource.Tables.Add(this.dtbCustomerEmailLimit);

            // The same DataSet goes to the base form, then its XML is sent with the report and
            // company IDs to build the report data.
            SetDataSource(dtsBaseSource);

            //Generate Report Data

            this.PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            // Returns true once the calls complete; exceptions from them are not caught here.
            return true;
        }

        protected override void SetParams()
        {
            //Set all parameters before displaying

            ParameterField objPF = this.Report.ParameterFields.Find("prmDateServiceOnThrough", null);
            // A parameter missing from the report makes Find return null and is skipped; one that
            // exists has its current values cleared so it ends with exactly one value.
            if (objPF != null)
            {
                objPF.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // The dates are passed even when New is unchecked; then they are the pickers'
                // unchanged values.
                this.objDiscerete.Value = ldpDateRangeTo.DatePickerValue;
                objPF.CurrentValues.Add(this.objDiscerete);
            }

            objPF = null;
            objPF = this.Report.ParameterFields.Find("prmDateServiceOnFrom", null);
            if (objPF != null)
            {
                objPF.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = From.DatePickerValue;
                objPF.CurrentValues.Add(this.objDiscerete);
            }
        }

        #endregion


    }
}
