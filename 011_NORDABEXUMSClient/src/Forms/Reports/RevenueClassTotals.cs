/*
 * Windows Forms report screen that gathers a billing date range, bill-type check boxes, a sort
 * order and a report type, and turns them into one DataSet for a report. PreLoadData binds the
 * limit options and both combo boxes from remote services. FormLoad sets defaults and builds the
 * four empty tables through CreateTables. PrepareReport refills those tables from the controls,
 * adds them to the limit-options DataSet, and requests report data with that DataSet as XML.
 * SetParams then pushes the dates and 1/0 check-box flags into named report parameters. The Get*
 * helpers call Clear on the table fields, so CreateTables must have run before PrepareReport.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using static NORDABEX.UMS.Client.Utils.RemoteObjects;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    /// <summary>
    /// Report form built on NordabexReportBaseForm, which supplies the report bar, limit and filter
    /// groups, Report, ReportID and the data helpers used here.
    /// </summary>
    public class RevenueClassTotals : NordabexReportBaseForm
    {
        private FWK.UI.GroupBox.NordabexGroupBox grpBillingDate;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.GroupBox.NordabexGroupBox grpBillsToInclude;
        private FWK.UI.CheckBox.NordabexCheckBox chkRegularBills;
        private FWK.UI.CheckBox.NordabexCheckBox chkFinalBills;
        private FWK.UI.CheckBox.NordabexCheckBox chkNegative;
        private FWK.UI.CheckBox.NordabexCheckBox chkZero;
        private FWK.UI.CheckBox.NordabexCheckBox chkBankDraft;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.ComboBox.NordabexCombo cboReportType;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;

        /// <summary>
        /// Each table holds one set of selections. They are created once in CreateTables, then
        /// cleared and refilled on every PrepareReport before going into the report DataSet.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbTranMaster;
        private DataTable dtbUtilityStatusRegular;
        private DataTable dtbReportType;
        /// <summary>
        /// Reused holder for parameter values in SetParams; each parameter gets a fresh instance
        /// before it is added.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        public RevenueClassTotals()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The report type group is hidden, but cboReportType is still bound in PreLoadData and
            // its selection is still written out by GetReportType.
            grpReportType.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code "

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private global::System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Creates this form's own group boxes. Controls that come from the base form are only
        /// given names here. ldpFrom is linked to ldpTo through CompareWith, and both pickers are
        /// limited to 1900–2079. Regular, final and bank draft bills start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpBillingDate = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpBillsToInclude = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkBankDraft = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkZero = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkNegative = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkFinalBills = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.chkRegularBills = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.grpReportType = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpBillingDate.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.grpBillsToInclude.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.SuspendLayout();
            //
            //rbgReportBar
            //
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Name = "rbgReportBar";
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            //
            //grpLimitDetails
            //
            this.grpLimitDetails.Name = "grpLimitDetails";
            //
            //lcgLimitOptions
            //
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            //
            //grpSearchLocationCustomer
            //
            this.grpSearchLocationCustomer.Name = "grpSearchLocationCustomer";
            //
            //ltgLocation
            //
            this.ltgLocation.Name = "ltgLocation";
            //
            //ltgCustomer
            //
            this.ltgCustomer.Name = "ltgCustomer";
            //
            //btnSearchLocation
            //
            this.btnSearchLocation.Name = "btnSearchLocation";
            //
            //btnSearchCustomer
            //
            this.btnSearchCustomer.Name = "btnSearchCustomer";
            //
            //grpCodeFilters
            //
            this.grpCodeFilters.Name = "grpCodeFilters";
            //
            //lstCodeFilters
            //
            this.lstCodeFilters.Name = "lstCodeFilters";
            //
            //grpSearchRoutes
            //
            this.grpSearchRoutes.Name = "grpSearchRoutes";
            //
            //lstSearchRoutes
            //
            this.lstSearchRoutes.Name = "lstSearchRoutes";
            //
            //grpSearchCycles
            //
            this.grpSearchCycles.Name = "grpSearchCycles";
            //
            //lstSearchCycles
            //
            this.lstSearchCycles.Name = "lstSearchCycles";
            //
            //btnSelectCycles
            //
            this.btnSelectCycles.Name = "btnSelectCycles";
            //
            //grpSearchBillGroup
            //
            this.grpSearchBillGroup.Name = "grpSearchBillGroup";
            //
            //btnSearchBillGroup
            //
            this.btnSearchBillGroup.Name = "btnSearchBillGroup";
            //
            //ltgBillGroup
            //
            this.ltgBillGroup.Name = "ltgBillGroup";
            //
            //grpCompany
            //
            this.grpCompany.Name = "grpCompany";
            //
            //btnSelectRoutes
            //
            this.btnSelectRoutes.Name = "btnSelectRoutes";
            //
            //pbrProcess
            //
            this.pbrProcess.Name = "pbrProcess";
            //
            //ocgOKCancel
            //
            this.ocgOKCancel.Name = "ocgOKCancel";
            //
            //btnClose
            //
            this.btnClose.Name = "btnClose";
            //
            //grpBillingDate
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
            //ldpTo
            //
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 20;
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = ValidationCompareOperator.LessThanEqualTo;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            this.ldpTo.ValueToCompare = null;
            //
            //ldpFrom
            //
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerCausesValidation = true;
            this.ldpFrom.DatePickerEnabled = true;
            this.ldpFrom.DatePickerFormat = DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerMaxDate = new DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerMinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerValue = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.DatePickerWidth = 90;
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsRequired = false;
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.LabelWidth = 33;
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = ValidationCompareOperator.GreaterThanEqualTo;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            //
            //grpSortOrder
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
            //cboSortOrder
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
            //grpBillsToInclude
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
            //chkBankDraft
            //
            this.chkBankDraft.Checked = true;
            this.chkBankDraft.CheckState = CheckState.Checked;
            this.chkBankDraft.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkBankDraft.Location = new System.Drawing.Point(10, 120);
            this.chkBankDraft.Name = "chkBankDraft";
            this.chkBankDraft.Size = new System.Drawing.Size(160, 15);
            this.chkBankDraft.TabIndex = 280;
            this.chkBankDraft.Tag = "chkBillsForBankDraftCustomers";
            this.chkBankDraft.Text = "Bills for bank draft customers";
            //
            //chkZero
            //
            this.chkZero.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkZero.Location = new System.Drawing.Point(10, 95);
            this.chkZero.Name = "chkZero";
            this.chkZero.Size = new System.Drawing.Size(158, 15);
            this.chkZero.TabIndex = 270;
            this.chkZero.Tag = "chkBillsWithZeroBalances";
            this.chkZero.Text = "Bills with zero balances";
            //
            //chkNegative
            //
            this.chkNegative.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNegative.Location = new System.Drawing.Point(10, 70);
            this.chkNegative.Name = "chkNegative";
            this.chkNegative.Size = new System.Drawing.Size(150, 15);
            this.chkNegative.TabIndex = 260;
            this.chkNegative.Tag = "chkBillsWithNegativeBalances";
            this.chkNegative.Text = "Bills with negative balances";
            //
            //chkFinalBills
            //
            this.chkFinalBills.Checked = true;
            this.chkFinalBills.CheckState = CheckState.Checked;
            this.chkFinalBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkFinalBills.Location = new System.Drawing.Point(10, 45);
            this.chkFinalBills.Name = "chkFinalBills";
            this.chkFinalBills.Size = new System.Drawing.Size(104, 15);
            this.chkFinalBills.TabIndex = 250;
            this.chkFinalBills.Tag = "chkIncludeFinalBill";
            this.chkFinalBills.Text = "Final bills";
            //
            //chkRegularBills
            //
            this.chkRegularBills.Checked = true;
            this.chkRegularBills.CheckState = CheckState.Checked;
            this.chkRegularBills.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkRegularBills.Location = new System.Drawing.Point(10, 20);
            this.chkRegularBills.Name = "chkRegularBills";
            this.chkRegularBills.Size = new System.Drawing.Size(104, 15);
            this.chkRegularBills.TabIndex = 240;
            this.chkRegularBills.Tag = "chkRegularBills";
            this.chkRegularBills.Text = "Regular bills";
            //
            //grpReportType
            //
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 302);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 111);
            this.grpReportType.TabIndex = 310;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "cboReportType";
            this.grpReportType.Text = "Report type";
            //
            //cboReportType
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
            //RevenueClassTotals
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpBillsToInclude);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpBillingDate);
            this.Name = "RevenueClassTotals";
            this.Tag = "RevenueClassTotals";
            this.Text = "Revenue Class Totals";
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

        /// <summary>
        /// Binds the limit options, the report type list and the sort order list. A FacadeException
        /// shows its message and returns false. Any other exception also returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            // Passed unchanged to BillRegisterPrepopulate. The DataSet it returns must contain
            // "ReportView" and "SortOrder" tables with CONST_VAL and CONST_NAME columns, because
            // the bindings below use those names.
            int RptType = 2;
            bool blnRetVal = true;
            
            try
            {
                // Limit options are loaded first. If this call throws, neither combo box is bound
                // and the method returns false.
                PreloadBaseLimitData(Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                DataSet dtsMiscCustomer = Invoke<IReport, DataSet>(objReportUtils => objReportUtils.BillRegisterPrepopulate(RptType));

                // The indexer by name returns null when the table is absent, which would leave the
                // combo with no items.
                cboReportType.DataSource = dtsMiscCustomer.Tables["ReportView"];
                cboReportType.ValueMember = "CONST_VAL";
                cboReportType.DisplayMember = "CONST_NAME";

                cboSortOrder.DataSource = dtsMiscCustomer.Tables["SortOrder"];
                cboSortOrder.ValueMember = "CONST_VAL";
                cboSortOrder.DisplayMember = "CONST_NAME";
            }
            catch (FacadeException ex)
            {
                // Any failure stops the remaining bindings, so a later combo may be left unbound.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }
            catch (Exception ex)
            {
                // Non-facade errors are turned into a UI-type message by CustomMessage rather than
                // showing the raw exception text.
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.UI), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnRetVal = false;
            }
            return blnRetVal;
        }

        /// <summary>
        /// Table and column names matter because they travel in the DataSet XML and the report data
        /// source. "ReportView" here is a separate table from the one of the same name returned in
        /// PreLoadData.
        /// </summary>
        private void CreateTables()
        {
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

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
        /// Turns the two bill-type check boxes into status rows. Regular checked gives row (1,
        /// Regular), Final checked gives row (3, Final), and both give two rows. With neither
        /// checked, a single row with ID -1 and no status text is written, so the table is never
        /// left empty.
        /// </summary>
        private void GetUtilityStatusRegular()
        {
            dtbUtilityStatusRegular.Clear();

            if (chkRegularBills.Checked)
            {
                DataRow drwUtinlityStatusRegular = null;
                drwUtinlityStatusRegular = dtbUtilityStatusRegular.NewRow();
                drwUtinlityStatusRegular["UtilityStatusID"] = 1;
                drwUtinlityStatusRegular["UtilityStatus"] = Enumerations.UtilityStatus.Regular.ToString();
                dtbUtilityStatusRegular.Rows.Add(drwUtinlityStatusRegular);
            }

            if (chkFinalBills.Checked)
            {
                DataRow drwUtinlityStatus = null;
                drwUtinlityStatus = dtbUtilityStatusRegular.NewRow();
                drwUtinlityStatus["UtilityStatusID"] = 3;
                drwUtinlityStatus["UtilityStatus"] = Enumerations.UtilityStatus.Final.ToString();
                dtbUtilityStatusRegular.Rows.Add(drwUtinlityStatus);
            }

            if (!chkRegularBills.Checked && !chkFinalBills.Checked)
            {
                DataRow drwUtinlityStatusRegular = null;
                drwUtinlityStatusRegular = dtbUtilityStatusRegular.NewRow();
                drwUtinlityStatusRegular["UtilityStatusID"] = -1;
                dtbUtilityStatusRegular.Rows.Add(drwUtinlityStatusRegular);
            }
        }

        /// <summary>
        /// Always writes exactly one row. ldpFrom defaults to today through FormLoad; ldpTo keeps
        /// whatever value the picker holds.
        /// </summary>
        private void GetDates()
        {
            dtbTranMaster.Clear();

            DataRow drwTranMaster = dtbTranMaster.NewRow();
            drwTranMaster["TranDateFrom"] = ldpFrom.DatePickerValue;
            drwTranMaster["TranDateThrough"] = ldpTo.DatePickerValue;
            dtbTranMaster.Rows.Add(drwTranMaster);
        }

        /// <summary>
        /// Stores both the selected value and the visible text, so the report can use the key and
        /// show the label.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();

            DataRow drwOrderBy = dtbSortOrder.NewRow();
            drwOrderBy["OrderBy"] = cboSortOrder.SelectedValue;
            drwOrderBy["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drwOrderBy);
        }

        /// <summary>
        /// Same single-row pattern as GetOrderBy, even though the report type group is hidden.
        /// </summary>
        private void GetReportType()
        {
            dtbReportType.Clear();

            DataRow drwReportType = dtbReportType.NewRow();
            drwReportType["ReportViewID"] = cboReportType.SelectedValue;
            drwReportType["ReportView"] = cboReportType.Text;
            dtbReportType.Rows.Add(drwReportType);
        }

        protected override bool PrepareReport()
        {
            // ReportID is parsed with int.Parse, so a non-numeric ID throws FormatException before
            // any table is filled.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            // Each helper clears and refills its table from the current control state, so a second
            // preview reflects any changed selections.
            GetOrderBy();
            GetDates();
            GetUtilityStatusRegular();
            GetReportType();
            var dtsBaseSource = GetLimitOptions(true);

            // Tables.Add attaches these exact table objects to the DataSet. Merge below instead
            // copies the rows of tblUtility into a table of that name inside the DataSet.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbTranMaster);
            dtsBaseSource.Tables.Add(dtbReportType);
            dtsBaseSource.Merge(dtbUtilityStatusRegular);
            SetDataSource(dtsBaseSource);

            // GetXml serializes the whole DataSet, including the tables added above. The dates and
            // the negative, zero and bank draft flags are also passed as separate arguments
            // alongside Common.Utilities.ReportQueryID.
            PrepareReportData(r => r.GetReportDataZendeRiaRegister(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(),
                ldpFrom.DatePickerValue, ldpTo.DatePickerValue, chkNegative.Checked, chkZero.Checked, chkBankDraft.Checked, Common.Utilities.ReportQueryID));

            // Always returns true, so any failure here can only surface as an exception.
            return true;
        }

        /// <summary>
        /// Looks up each report parameter by name and skips any the report does not define.
        /// Clearing before Add leaves one current value per parameter. Dates are passed as picker
        /// values, and check boxes as the strings "1" or "0". Negative maps to prmCreditBalance,
        /// zero to prmZeroBills and bank draft to prmNoCurrentBill.
        /// </summary>
        protected override void SetParams()
        {
            var objParameter = Report.ParameterFields.Find("prmFromDate", null);

            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                objDiscerete = null;

                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpFrom.DatePickerValue;

                objParameter.CurrentValues.Add(objDiscerete);
            }

            objParameter = null;
            objParameter = Report.ParameterFields.Find("prmToDate", null);

            if (objParameter != null)
            {
                objParameter.CurrentValues.Clear();
                objDiscerete = null;

                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;

                objParameter.CurrentValues.Add(objDiscerete);
            }

            // Each check box is handled by a checked/unchecked pair of blocks, so exactly one of
            // the two runs. Regular unchecked, for example, sets prmRegularBills to "0".
            if (chkRegularBills.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmRegularBills", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!chkRegularBills.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmRegularBills", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            // Same pairing for final bills, written to prmFinalBills.
            if (chkFinalBills.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmFinalBills", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!chkFinalBills.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmFinalBills", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            // Negative-balance bills are reported through the parameter named prmCreditBalance.
            if (chkNegative.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmCreditBalance", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!chkNegative.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmCreditBalance", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkZero.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmZeroBills", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!chkZero.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmZeroBills", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            // The bank draft check box drives the parameter named prmNoCurrentBill.
            if (chkBankDraft.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmNoCurrentBill", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }

            if (!chkBankDraft.Checked)
            {
                objParameter = null;
                objParameter = Report.ParameterFields.Find("prmNoCurrentBill", null);

                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;

                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";

                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }
        }

        /// <summary>
        /// Re-applies the designer's checked defaults and builds the empty tables that
        /// PrepareReport later fills.
        /// </summary>
        public override void FormLoad()
        {
            chkRegularBills.Checked = true;
            chkFinalBills.Checked = true;
            chkBankDraft.Checked = true;

            CreateTables();

            // Replaces the designer's 1900-01-01 start date with today. ldpTo is not set here.
            ldpFrom.DatePickerValue = DateTime.Today;
        }
    }
}
