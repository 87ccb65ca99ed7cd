/*
 * Builds the parameters for a charge register report and hands them to the report framework of the
 * base form. PreLoadData fetches limit options and the report-type and sort-order lookups through
 * remote calls, and binds the two combos to them. FormLoad sets the default checkboxes and creates
 * the parameter tables, so it must run before PrepareReport. PrepareReport refills those tables
 * from the controls, adds them to the base form's limit-options DataSet, sends that set as XML
 * with the dates and three balance flags to the remote data call, and picks the report document.
 * SetParams then copies the same choices into the report's named parameter fields.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Orchestrates the report selection, query parameter gathering and printing for charge register report
    /// </summary>
    public class ChargeRegister : NordabexReportBaseForm
    {
        private NordabexGroupBox grpBillingDate;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexGroupBox grpSortOrder;
        private NordabexGroupBox grpBillsToInclude;
        private NordabexCheckBox chkRegularBills;
        private NordabexCheckBox chkFinalBills;
        private NordabexCheckBox chkNegative;
        private NordabexCheckBox chkZero;
        private NordabexCheckBox chkBankDraft;
        private NordabexGroupBox grpReportType;
        private NordabexCombo cboReportType;
        private NordabexCombo cboSortOrder;
        private System.ComponentModel.IContainer components;

        #region Private Declares

        /// <summary>
        /// Parameter tables created once by CreateTables and refilled on each PrepareReport. Each
        /// Get/Set method clears its table first, so every print sends only the current choices.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbTranMaster;
        private DataTable dtbBillingStatus;
        private DataTable dtbReportType;
        /// <summary>
        /// Shared holder for the discrete value built in SetParams. Each use replaces it with a new
        /// instance, so no value carries over from one parameter to the next.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        #endregion

        #region Contructor

        /// <summary>
        /// Default Contructor
        /// </summary>
        public ChargeRegister()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }
        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is true, only the designer container is freed here. Everything else
            // is left to the base form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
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
            this.grpBillingDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillingDate.Location = new System.Drawing.Point(368, 10);
            this.grpBillingDate.Name = "grpBillingDate";
            this.grpBillingDate.Size = new System.Drawing.Size(298, 66);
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
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqualTo;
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
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqualTo;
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
            this.grpSortOrder.Location = new System.Drawing.Point(368, 241);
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
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 300;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpBillsToInclude
            // 
            this.grpBillsToInclude.Controls.Add(this.chkBankDraft);
            this.grpBillsToInclude.Controls.Add(this.chkZero);
            this.grpBillsToInclude.Controls.Add(this.chkNegative);
            this.grpBillsToInclude.Controls.Add(this.chkFinalBills);
            this.grpBillsToInclude.Controls.Add(this.chkRegularBills);
            this.grpBillsToInclude.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillsToInclude.Location = new System.Drawing.Point(368, 86);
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
            this.grpReportType.Location = new System.Drawing.Point(368, 302);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 111);
            this.grpReportType.TabIndex = 310;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 320;
            this.cboReportType.ViewEnabled = false;
            // 
            // ChargeRegister
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpBillsToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpBillingDate);
            this.Name = "ChargeRegister";
            this.Tag = "ChargeRegister";
            this.Text = "Charge Register";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpBillingDate, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpBillsToInclude, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpBillingDate.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpBillsToInclude.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Preload

        /// <summary>
        /// This is a base form function overriden inorder to load specific data.
        /// This is called during the form load and are executed inSequence.
        /// </summary>
        public override bool PreLoadData()
        {
            // Passed unchanged to BillRegisterPrepopulate to choose which lookup set comes back.
            int RptType = 1;
            // Stays true unless one of the catch blocks runs. The returned value is how the base
            // form learns whether loading worked.
            bool IsLoad = true;
            //Get all Lookups from DB
            try
            {
                // Limit options for the current company go to the base form first. If this call
                // throws, the combo binding below is skipped, and the catch blocks report the
                // failure.
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(
                                        (objCommonUtils) =>
                                          objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)
                                    ));
                // A single remote call returns the lookups for both combos, as the tables
                // "ReportView" and "SortOrder".
                DataSet dtsComboBoxSource = RemoteObjects.Invoke<IReport, DataSet>(
                                                objReportUtils =>
                                                    objReportUtils.BillRegisterPrepopulate(RptType));

                // report type and sort order data-binding
                cboReportType.DataSource = dtsComboBoxSource.Tables["ReportView"];
                // The ToUpper calls make the members "CONST_VAL" and "CONST_NAME", which are the
                // column names looked up in the returned table.
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                // Bound the same way as the report type: the value member feeds the sort order
                // sent by GetOrderBy, and the display text goes out as OrderByDisplay.
                cboSortOrder.DataSource = dtsComboBoxSource.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // set defaults
                ldpFrom.DatePickerValue = System.DateTime.Today;
            }
            catch (FacadeException fex)
            {
                // A facade exception shows its own message. Other exceptions are turned into text
                // by CustomMessage. Either kind marks the load as failed.
                System.Windows.Forms.MessageBox.Show(this, fex.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                IsLoad = false;
            }
            catch (Exception ex)
            {

                // Unexpected exceptions also make the load fail.
                System.Windows.Forms.MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.SYSTEM), this.Text,
                                  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                IsLoad = false;
            }
            // True only when both remote calls and the binding finished without an exception.
            return IsLoad;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the datatables for query parameters
        /// </summary>
        private void CreateTables()
        {
            // Add tables
            dtbTranMaster = new DataTable("tblTranMaster");
            // Holds one row with the billing date range, filled by GetDates.
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            // DataSet.GetXml uses table and column names as element names. Renaming this table or
            // its columns changes the XML that the remote report call receives.
            dtbBillingStatus = new DataTable("tblServicePeriodDayHistory");
            dtbBillingStatus.Columns.Add("BillStatusID", typeof(int));
            dtbBillingStatus.Columns.Add("BillStatus", typeof(string));

            // Holds the chosen sort value, with its display text alongside it.
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            // Holds the chosen report view id and its text. This table's name is the same as the
            // lookup table bound to cboReportType, but it is a separate table.
            dtbReportType = new DataTable("ReportView");
            dtbReportType.Columns.Add("ReportViewID", typeof(string));
            dtbReportType.Columns.Add("ReportView", typeof(string));
        }

        /// <summary>
        /// Turns the two bill-type checkboxes into rows of status ids for the query. Regular bills
        /// add Active and Printed, and final bills add Final. For example, with both boxes checked
        /// the table holds three rows: Active, Printed, Final.
        /// </summary>
        private void SetBillingStatusForFilter()
        {
            DataRow dtrBillingStatus;
            // Clearing first keeps rows from an earlier print from being sent again.
            dtbBillingStatus.Clear();

            if (this.chkRegularBills.Checked)
            {
                dtrBillingStatus = dtbBillingStatus.NewRow();
                dtrBillingStatus["BillStatusID"] = (int)Enumerations.BillStatus.Active;
                dtrBillingStatus["BillStatus"] = Enumerations.BillStatus.Active.ToString();
                dtbBillingStatus.Rows.Add(dtrBillingStatus);

                dtrBillingStatus = dtbBillingStatus.NewRow();
                dtrBillingStatus["BillStatusID"] = (int)Enumerations.BillStatus.Printed;
                dtrBillingStatus["BillStatus"] = Enumerations.BillStatus.Printed.ToString();
                dtbBillingStatus.Rows.Add(dtrBillingStatus);
            }

            if (this.chkFinalBills.Checked)
            {
                dtrBillingStatus = dtbBillingStatus.NewRow();
                dtrBillingStatus["BillStatusID"] = (int)Enumerations.BillStatus.Final;
                dtrBillingStatus["BillStatus"] = Enumerations.BillStatus.Final.ToString();
                dtbBillingStatus.Rows.Add(dtrBillingStatus);
            }

            // With neither box checked, a single Undefined row is added and its BillStatus text is
            // left unset. This means the table is never empty.
            if (!this.chkRegularBills.Checked && !this.chkFinalBills.Checked)
            {
                DataRow dtr = dtbBillingStatus.NewRow();
                dtr["BillStatusID"] = (int) Enumerations.BillStatus.Undefined;
                dtbBillingStatus.Rows.Add(dtr);
            }
        }

        /// <summary>
        /// Writes a single row with the From and To values as they stand when the report is
        /// prepared.
        /// </summary>
        private void GetDates()
        {
            DataRow dtrTranMaster;
            dtbTranMaster.Clear();

            dtrTranMaster = dtbTranMaster.NewRow();
            dtrTranMaster["TranDateFrom"] = ldpFrom.DatePickerValue;
            dtrTranMaster["TranDateThrough"] = ldpTo.DatePickerValue;
            dtbTranMaster.Rows.Add(dtrTranMaster);
        }

        /// <summary>
        /// Stores the combo's value member for the query and its visible text for display.
        /// </summary>
        private void GetOrderBy()
        {
            DataRow dtrSortOrder;
            dtbSortOrder.Clear();

            dtrSortOrder = dtbSortOrder.NewRow();
            dtrSortOrder["OrderBy"] = cboSortOrder.SelectedValue;
            dtrSortOrder["OrderByDisplay"] = this.cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dtrSortOrder);
        }

        /// <summary>
        /// Records the report view the same way. The group holding this combo is hidden in
        /// FormLoad, so the value sent is whatever the binding selected.
        /// </summary>
        private void GetReportType()
        {
            DataRow dtrReportType;
            dtbReportType.Clear();

            dtrReportType = dtbReportType.NewRow();
            dtrReportType["ReportViewID"] = cboReportType.SelectedValue;
            dtrReportType["ReportView"] = cboReportType.Text;
            dtbReportType.Rows.Add(dtrReportType);
        }

        #endregion

        #region Required Base Methods

        /// <summary>
        /// Picks the report document for this report id, company and report type. int.Parse needs
        /// the report type's value member to be integer text, otherwise this throws before any
        /// parameters are built.
        /// </summary>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(
              int.Parse(ReportID), NORDABEXInit.CompanyID , int.Parse(cboReportType.SelectedValue.ToString()))); ;

            //Get the parameteres ready
            GetOrderBy();
            // All four tables are filled before they are added to the DataSet below.
            GetDates();
            SetBillingStatusForFilter();
            GetReportType();

            //Setup the Query base data set
            DataSet dtsBaseSource = this.GetLimitOptions(true);

            // The limit options from the base form come first, and these four tables are appended
            // to them. The whole set travels to the server as one XML string.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbTranMaster);
            dtsBaseSource.Tables.Add(dtbReportType);
            dtsBaseSource.Tables.Add(dtbBillingStatus);

            //Set the prepare report Datatable
            SetDataSource(dtsBaseSource);

            // Regular and final bills reach the query through the bill status table in the XML.
            // The negative, zero and bank-draft choices do not: they are passed only as separate
            // boolean arguments, together with the two dates.
            PrepareReportData(r => r.GetReportDataZendeRiaRegister(
                                                int.Parse(ReportID),
                                                NORDABEXInit.CompanyID,
                                                dtsBaseSource.GetXml(),
                                                this.ldpFrom.DatePickerValue,
                                                this.ldpTo.DatePickerValue,
                                                this.chkNegative.Checked,
                                                this.chkZero.Checked,
                                                this.chkBankDraft.Checked,
                                                Utilities.ReportQueryID
                                            ));

            // Always returns true. A failure inside the calls above surfaces as an exception, not
            // as a false result.
            return true;
        }

        /// <summary>
        /// Set the Parameters
        /// </summary>
        protected override void SetParams()
        {
            //Set Report Parameters
            ParameterField objFieldPareter = Report.ParameterFields.Find("prmFromDate", null);
            // A parameter the report does not define is skipped without error. Where it does
            // exist, its current values are cleared first so that only one value is set.
            if (objFieldPareter != null)
            {
                objFieldPareter.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpFrom.DatePickerValue;
                objFieldPareter.CurrentValues.Add(objDiscerete);
            }

            objFieldPareter = null;
            objFieldPareter = Report.ParameterFields.Find("prmToDate", null);
            if (objFieldPareter != null)
            {
                objFieldPareter.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpTo.DatePickerValue;
                objFieldPareter.CurrentValues.Add(objDiscerete);
            }

            // Each checkbox is handled by a pair of opposite conditions, so each parameter that
            // exists gets exactly one value: the string "1" when the box is checked, and "0" when
            // it is not.
            if (this.chkRegularBills.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmRegularBills", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!this.chkRegularBills.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmRegularBills", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkFinalBills.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmFinalBills", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!this.chkFinalBills.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmFinalBills", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            // The negative-balance checkbox drives the parameter prmCreditBalance.
            if (this.chkNegative.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmCreditBalance", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!this.chkNegative.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmCreditBalance", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            // The zero-balance checkbox drives prmZeroBills, using the same "1"/"0" scheme.
            if (this.chkZero.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmZeroBills", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!this.chkZero.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmZeroBills", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            // The bank-draft checkbox drives the parameter prmNoCurrentBill.
            if (this.chkBankDraft.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmNoCurrentBill", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!this.chkBankDraft.Checked)
            {
                objFieldPareter = null;
                objFieldPareter = Report.ParameterFields.Find("prmNoCurrentBill", null);
                if (objFieldPareter != null)
                {
                    objFieldPareter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    objFieldPareter.CurrentValues.Add(objDiscerete);
                }
            }
        }

        /// <summary>
        /// Form Load
        /// </summary>
        public override void FormLoad()
        {
            // Regular, final and bank-draft bills start checked, matching the designer. Negative
            // and zero balances keep the unchecked state the designer gave them.
            chkRegularBills.Checked = true;
            chkFinalBills.Checked = true;
            chkBankDraft.Checked = true;
            // Must run before PrepareReport. The fill methods call Clear on these fields and would
            // fail on null tables.
            CreateTables();
            // The report type cannot be changed by the user. PrepareReport still reads the combo's
            // bound selection.
            grpReportType.Visible = false;
        }

        #endregion
    }
}
