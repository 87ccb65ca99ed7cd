/*
 * Turns a billing-date range, bill-kind checkboxes, a sort order and a report type into a DataSet
 * and Crystal Reports parameter values for the RUBS register. PreLoadData fills both combos from
 * one remote call and sets both dates to today. FormLoad re-checks the default boxes and builds
 * the working tables with CreateTables, which has to happen before PrepareReport runs.
 * PrepareReport copies the controls into one-row tables, combines them with the base form's limit
 * options and sends the DataSet's XML plus several flags to the remote report-data call. SetParams
 * writes the dates and a "1" or "0" for each checkbox into the report parameters that the loaded
 * report declares.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.ComponentModel;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Builds on the base report form, which supplies the report bar, the limit and search groups,
    /// ReportID, Report and the PrepareReportDocumentName, PrepareReportData and SetDataSource
    /// helpers used below.
    /// </summary>
    public class RUBSRegister: NordabexReportBaseForm
    {
        NordabexGroupBox grpBillingDate;
        NordabexLblDatePickerControl ldpFrom;
        NordabexLblDatePickerControl ldpTo;
        NordabexGroupBox grpSortOrder;
        NordabexGroupBox grpBillsToInclude;
        NordabexCheckBox chkRegularBills;
        NordabexCheckBox chkFinalBills;
        NordabexCheckBox chkNegative;
        NordabexCheckBox chkZero;
        NordabexCheckBox chkBankDraft;
        NordabexGroupBox grpReportType;
        NordabexCombo cboReportType;
        NordabexCombo cboSortOrder;
        private IContainer components;

        /// <summary>
        /// These working tables are created once by CreateTables and reused on every run. Each Get
        /// method clears its table and refills it from the current control values.
        /// </summary>
        DataTable dtbSortOrder;
        /// <summary>
        /// dtbTranMaster and dtbStatement hold the same From and To dates under different table and
        /// column names.
        /// </summary>
        DataTable dtbTranMaster;
        DataTable dtbStatement;
        DataTable dtbUtilityStatusRegular;
        DataTable dtbReportType;
        /// <summary>
        /// Scratch holder for the single value being written to a report parameter. SetParams
        /// replaces it before each parameter.
        /// </summary>
        ParameterDiscreteValue objDiscerete;
        NordabexCheckBox chkEmailBills;

        public RUBSRegister()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The base form's groups are suspended before this form's controls are
        /// added and resumed after, so layout runs once. ldpFrom is linked to ldpTo through
        /// CompareWith. The design-time date values are replaced by PreLoadData, and the three
        /// boxes checked here are checked again in FormLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillingDate = new NordabexGroupBox(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.cboSortOrder = new NordabexCombo(this.components);
            this.grpBillsToInclude = new NordabexGroupBox(this.components);
            this.chkEmailBills = new NordabexCheckBox(this.components);
            this.chkBankDraft = new NordabexCheckBox(this.components);
            this.chkZero = new NordabexCheckBox(this.components);
            this.chkNegative = new NordabexCheckBox(this.components);
            this.chkFinalBills = new NordabexCheckBox(this.components);
            this.chkRegularBills = new NordabexCheckBox(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.cboReportType = new NordabexCombo(this.components);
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
            ((System.ComponentModel.ISupportInitialize)(this.grpSearchBillGroup)).BeginInit();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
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
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            //
            // grpBillingDate
            //
            this.grpBillingDate.Controls.Add(this.ldpTo);
            this.grpBillingDate.Controls.Add(this.ldpFrom);
            this.grpBillingDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpBillingDate.Location = new System.Drawing.Point(368, 10);
            this.grpBillingDate.Name = "grpBillingDate";
            this.grpBillingDate.Size = new System.Drawing.Size(298, 70);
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
            this.ldpTo.DatePickerValue = new System.DateTime(2009, 2, 3, 6, 45, 4, 793);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 23;
            this.ldpTo.Location = new System.Drawing.Point(106, 21);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessOrEqual;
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
            this.ldpFrom.Location = new System.Drawing.Point(10, 21);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterOrEqual;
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
            this.grpSortOrder.Location = new System.Drawing.Point(368, 255);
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
            this.grpBillsToInclude.Location = new System.Drawing.Point(368, 90);
            this.grpBillsToInclude.Name = "grpBillsToInclude";
            this.grpBillsToInclude.Size = new System.Drawing.Size(298, 155);
            this.grpBillsToInclude.TabIndex = 230;
            this.grpBillsToInclude.TabStop = false;
            this.grpBillsToInclude.Tag = "grpBillsToInclude";
            this.grpBillsToInclude.Text = "Bills to include";
            //
            // chkEmailBills
            //
            this.chkEmailBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkEmailBills.Location = new System.Drawing.Point(179, 20);
            this.chkEmailBills.Name = "chkEmailBills";
            this.chkEmailBills.Size = new System.Drawing.Size(104, 15);
            this.chkEmailBills.TabIndex = 290;
            this.chkEmailBills.Tag = "chkEmailBills";
            this.chkEmailBills.Text = "Email Bills";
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
            this.grpReportType.Location = new System.Drawing.Point(368, 312);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 92);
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
            // RUBSRegister
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpBillingDate);
            this.Controls.Add(this.grpBillsToInclude);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "RUBSRegister";
            this.Tag = "RUBSRegister";
            this.Text = "RUBS Register";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpBillsToInclude, 0);
            this.Controls.SetChildIndex(this.grpBillingDate, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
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
            ((System.ComponentModel.ISupportInitialize)(this.grpSearchBillGroup)).EndInit();
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpBillingDate.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpBillsToInclude.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns false after showing a message box if any step fails, so the caller can tell
        /// whether the combos were loaded.
        /// </summary>
        public override bool PreLoadData()
        {
            // Set to false only by the two catch blocks.
            var bSuccess = true;
            try
            {
                //Populate Limit Option Values
                PreloadBaseLimitData(Utils.RemoteObjects.Invoke<ICommonUtils, DataSet>
                    (objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                // One remote call returns both lookup tables, "ReportView" and "SortOrder", in a
                // single DataSet.
                var dtsDataSource = Utils.RemoteObjects.Invoke<IReport, DataSet>
                    (objReportUtils => objReportUtils.RUBSRegisterPrepopulate());
                // The report type value chosen here is later parsed as an integer to pick the
                // report document. Its values therefore have to be numeric.
                cboReportType.DataSource = dtsDataSource.Tables["ReportView"];
                // The value and display members are the upper-case names "CONST_VAL" and
                // "CONST_NAME", used for both combos.
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                cboSortOrder.DataSource = dtsDataSource.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                // Overrides the designer dates. Both pickers start on today, so the default range
                // covers a single day.
                ldpFrom.DatePickerValue = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException ufcEx)
            {
                // A FacadeException's own message is shown unchanged. Any other exception goes
                // through CustomMessage.Get at the next catch.
                MessageBox.Show(this, ufcEx.Message, Text, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
                bSuccess = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// The table and column names set here become element names in the XML that PrepareReport
        /// sends to the server.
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

            // The table and one of its columns share the name "ReportView".
            dtbReportType = new DataTable("ReportView");
            dtbReportType.Columns.Add("ReportViewID", typeof(string));
            dtbReportType.Columns.Add("ReportView", typeof(string));
        }

        /// <summary>
        /// Maps the two bill-kind boxes to status rows: Regular has ID 1 and Final has ID 3. For
        /// example, if only Final bills is checked, the table holds one row (3, "Final"). If both
        /// are checked, it holds two rows.
        /// </summary>
        private void GetUtilityStatusRegular()
        {
            // Clearing first keeps rows from a previous run out of this run.
            this.dtbUtilityStatusRegular.Clear();
            if (this.chkRegularBills.Checked == true)
            {
                var dtrDaTableRow = this.dtbUtilityStatusRegular.NewRow();
                dtrDaTableRow["UtilityStatusID"] = 1;    //Regular
                dtrDaTableRow["UtilityStatus"] = Utils.Enumerations.UtilityStatus.Regular.ToString();
                this.dtbUtilityStatusRegular.Rows.Add(dtrDaTableRow);
            }
					
            if (this.chkFinalBills.Checked == true)
            {						
                var dtrDaTableRow = this.dtbUtilityStatusRegular.NewRow();
                dtrDaTableRow["UtilityStatusID"] = 3;    //Final
                dtrDaTableRow["UtilityStatus"] = Utils.Enumerations.UtilityStatus.Final.ToString();
                this.dtbUtilityStatusRegular.Rows.Add(dtrDaTableRow);					        
            }
					
            // With both boxes unchecked, one row with ID -1 and no status text is added, so the
            // table is never sent empty. Both operands are plain bool reads, so the
            // non-short-circuit & gives the same result as &&.
            if ((this.chkRegularBills.Checked == false & this.chkFinalBills.Checked == false))
            {
                var dtrDataTableRow = this.dtbUtilityStatusRegular.NewRow();
                dtrDataTableRow["UtilityStatusID"] = -1;
                this.dtbUtilityStatusRegular.Rows.Add(dtrDataTableRow);
            }
        }

        /// <summary>
        /// Stores the picker values as one From/Through row. Times stay as the pickers hold them.
        /// </summary>
        private void GetDates()
        {
            this.dtbTranMaster.Clear();
            var objRow = this.dtbTranMaster.NewRow();
            objRow["TranDateFrom"] = this.ldpFrom.DatePickerValue;
            objRow["TranDateThrough"] = this.ldpTo.DatePickerValue;
            this.dtbTranMaster.Rows.Add(objRow);
        }

        /// <summary>
        /// Same dates as GetDates, stored under the statement column names.
        /// </summary>
        private void GetStmtDates()
        {
            this.dtbStatement.Clear();
            var objRow = this.dtbStatement.NewRow();
            objRow["StmtDateFrom"] = this.ldpFrom.DatePickerValue;
            objRow["StmtDateThrough"] = this.ldpTo.DatePickerValue;
            this.dtbStatement.Rows.Add(objRow);
        }

        /// <summary>
        /// Stores both the selected key and the visible text, so the report data carries the sort
        /// code and its label.
        /// </summary>
        private void GetOrderBy()
        {
            this.dtbSortOrder.Clear();
            var objRow = this.dtbSortOrder.NewRow();
            objRow["OrderBy"] = this.cboSortOrder.SelectedValue;
            objRow["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(objRow);
        }

        /// <summary>
        /// Same pattern as GetOrderBy, applied to the report type combo.
        /// </summary>
        private void GetReportType()
        {
            this.dtbReportType.Clear();
            var objRow = this.dtbReportType.NewRow();
            objRow["ReportViewID"] = this.cboReportType.SelectedValue;
            objRow["ReportView"] = this.cboReportType.Text;
            this.dtbReportType.Rows.Add(objRow);
        }

        /// <summary>
        /// Precondition: CreateTables has already run, and cboReportType has a selection whose
        /// value parses as an integer. int.Parse throws on anything else. Returns true once the
        /// data request has been handed to the base helpers.
        /// </summary>
        protected override bool PrepareReport()
        {
            // Chooses the report document from the report ID, company and selected report type
            // before any data is gathered.
            PrepareReportDocumentName(r => r.GetReportDocumentName(
                int.Parse(this.ReportID), NORDABEXInit.CompanyID,
                int.Parse(this.cboReportType.SelectedValue.ToString())));

            // Each Get call fills only its own table, so their order among themselves does not
            // matter. All of them must finish before the tables are added below.
            GetOrderBy();
            GetDates();
            GetStmtDates();
            GetUtilityStatusRegular();
            GetReportType();
            // The limit options collected by the base form form the starting DataSet, and the
            // working tables are attached to it.
            var dataSource = GetLimitOptions(true);
            dataSource.Tables.Add(this.dtbSortOrder);
            dataSource.Tables.Add(this.dtbTranMaster);
            dataSource.Tables.Add(this.dtbReportType);
            // Merge copies the status table's schema and rows into the set under the name
            // tblUtility instead of attaching the table itself.
            dataSource.Merge(this.dtbUtilityStatusRegular);
            if (this.chkEmailBills.Checked)
            {
                // The column's DefaultValue "1" fills the flag into every row of the customer
                // table, including rows that existed before the column was added.
                var willEmailBill = new DataColumn("WillEmailBill", typeof(string)) {DefaultValue = "1"};
                if (dataSource.Tables.Contains("tblCustomer"))
                {
                    dataSource.Tables["tblCustomer"].Columns.Add(willEmailBill);
                }
                else
                {
                    // If the limit options produced no customer table, a single-row table is
                    // created so that the flag still appears in the XML.
                    var customer = new DataTable("tblCustomer");
                    customer.Columns.Add(willEmailBill);
                    var row = customer.NewRow();
                    customer.Rows.Add(row);
                    dataSource.Tables.Add(customer);
                }
            }
            SetDataSource(dataSource);

            // The regular and final choices reach the server only through tblUtility inside the
            // XML. The negative, zero and bank-draft choices are also passed as separate booleans.
            PrepareReportData(r => r.GetReportDataForRUBSRegister(
                int.Parse(this.ReportID), NORDABEXInit.CompanyID, dataSource.GetXml(), this.ldpFrom.DatePickerValue,
                this.ldpTo.DatePickerValue, this.chkNegative.Checked, this.chkZero.Checked, 
                this.chkBankDraft.Checked, Utilities.ReportQueryID));
            return true;
        }

        /// <summary>
        /// For each parameter name found in the loaded report, clears its current values and adds
        /// exactly one discrete value. A name the report does not declare is skipped without error.
        /// Checkbox parameters receive the strings "1" or "0", not booleans.
        /// </summary>
        protected override void SetParams()
        {
            var fldFrom = Report.ParameterFields.Find("prmFromDate", null);
            if (fldFrom != null)
            {
                ((ArrayList)fldFrom.CurrentValues).Clear();

                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpFrom.DatePickerValue;
                fldFrom.CurrentValues.Add(objDiscerete);
            }

            fldFrom = null;
            fldFrom = Report.ParameterFields.Find("prmToDate", null);
            if (fldFrom != null)
            {
                ((ArrayList) fldFrom.CurrentValues).Clear();

                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpTo.DatePickerValue;
                fldFrom.CurrentValues.Add(objDiscerete);
            }

            // Each checkbox has a pair of complementary if blocks, so exactly one of them sets the
            // parameter. Checked sends "1" and unchecked sends "0".
            if (this.chkRegularBills.Checked == true)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmRegularBills", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkRegularBills.Checked == false)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmRegularBills", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkFinalBills.Checked == true)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmFinalBills", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkFinalBills.Checked == false)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmFinalBills", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            // The Negative box feeds prmCreditBalance, and the blocks below map Zero to
            // prmZeroBills and Bank draft to prmNoCurrentBill. The names do not match one to one,
            // so check the report's parameter list before renaming anything.
            if (this.chkNegative.Checked == true)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmCreditBalance", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkNegative.Checked == false)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmCreditBalance", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkZero.Checked == true)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmZeroBills", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkZero.Checked == false)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmZeroBills", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            if (this.chkBankDraft.Checked == true)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmNoCurrentBill", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }
            if (this.chkBankDraft.Checked == false)
            {
                fldFrom = null;
                fldFrom = Report.ParameterFields.Find("prmNoCurrentBill", null);
                if (fldFrom != null)
                {
                    ((ArrayList) fldFrom.CurrentValues).Clear();

                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    fldFrom.CurrentValues.Add(objDiscerete);
                }
            }

            // prmDate does not depend on any control. It is set to "1" whenever the report
            // declares it.
            fldFrom = null;
            fldFrom = Report.ParameterFields.Find("prmDate", null);
            if (fldFrom != null)
            {
                ((ArrayList) fldFrom.CurrentValues).Clear();

                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "1";
                fldFrom.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Re-applies the default checks and builds the working tables. The tables must exist
        /// before PrepareReport runs, because the Get methods clear and fill them without creating
        /// them.
        /// </summary>
        public override void FormLoad()
        {
            this.chkRegularBills.Checked = true;
            this.chkFinalBills.Checked = true;
            this.chkBankDraft.Checked = true;
            CreateTables();
        }
    }
}
