/*
 * Builds the Account History report form, which adds a transaction date range, a sort order and a
 * report type to the limit options inherited from the base report form. PreLoadData loads the
 * limit rows and fills both combos through remote calls. FormLoad creates three parameter tables,
 * so it must run before PrepareReport uses them. PrepareReport chooses the report document from
 * the selected report type and refreshes each table with one row from the controls. It then
 * appends the tables to the limit-option DataSet, sets that as the data source and sends its XML
 * to fetch the report data. SetParams passes the two picker dates straight into the Crystal
 * parameters.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;

    /// <summary>
    /// Defines the <see cref="AccountHistory" />.
    /// </summary>
    public class AccountHistory : NordabexReportBaseForm
    {
        #region Private Class Variables

        /// <summary>
        /// The group box for "Transaction Date Range"
        /// </summary>
        private NordabexGroupBox grpTranDate;

        /// <summary>
        /// The date picker for "From" date
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;

        /// <summary>
        /// The date picker for "To" date
        /// </summary>
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;

        /// <summary>
        /// The group box for "Sort Order"
        /// </summary>
        private NordabexGroupBox grpSortOrder;

        /// <summary>
        /// The combo box for "Sort order"
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;

        /// <summary>
        /// The group box for "Report Type"
        /// </summary>
        private NordabexGroupBox grpReportType;

        /// <summary>
        /// The combo box for "Report type"
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;

        /// <summary>
        /// The container for all the controls on form
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The sort order datatable
        /// </summary>
        private DataTable dtbSortOrder;

        /// <summary>
        /// The transaction date range datatable
        /// </summary>
        private DataTable dtbTranMaster;

        /// <summary>
        /// The report view datatable
        /// </summary>
        private DataTable dtbReportView;

        /// <summary>
        /// The discrete value used for the report date parameters
        /// </summary>
        private CrystalDecisions.Shared.ParameterDiscreteValue objDiscerete;

        #endregion Private Class Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountHistory"/> class.
        /// </summary>
        public AccountHistory()
        {
            // The designer sets From to 1900-01-01 and To to the current time, so this line makes
            // both pickers start on today.
            InitializeComponent();

            //Set the from date to today
            ldpFrom.DatePickerValue = DateTime.Now;
        }

        #endregion Constructor

        #region Disposer

        /// <summary>
        /// Dispose form objects
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path disposes the container, which owns the group boxes and combos
            // created with it; the base form always gets its own Dispose call.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Disposer

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpTranDate = new NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpTranDate.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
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
            ((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose.Name = "btnClose";
            // 
            // grpTranDate
            // 
            this.grpTranDate.Controls.Add(this.ldpTo);
            this.grpTranDate.Controls.Add(this.ldpFrom);
            this.grpTranDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTranDate.Location = new System.Drawing.Point(368, 10);
            this.grpTranDate.Name = "grpTranDate";
            this.grpTranDate.Size = new System.Drawing.Size(298, 66);
            this.grpTranDate.TabIndex = 200;
            this.grpTranDate.TabStop = false;
            this.grpTranDate.Tag = "grpTransactionDateRange";
            this.grpTranDate.Text = "Transaction date range";
            // 
            // ldpTo
            // 
            this.ldpTo.CompareWith = null;
            this.ldpTo.DatePickerCausesValidation = true;
            this.ldpTo.DatePickerEnabled = true;
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpTo.DatePickerValue = System.DateTime.Now;
            this.ldpTo.DatePickerWidth = 90;
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsRequired = false;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.LabelWidth = 20;
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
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
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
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
            this.grpSortOrder.Location = new System.Drawing.Point(368, 86);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 230;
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
            this.cboSortOrder.TabIndex = 240;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 147);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 250;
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
            this.cboReportType.TabIndex = 260;
            this.cboReportType.ViewEnabled = false;
            // 
            // AccountHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpTranDate);
            this.Name = "AccountHistory";
            this.Tag = "AccountHistory";
            this.Text = "Account History";

            this.Controls.SetChildIndex(((NORDABEX.UMS.FWK.UI.NordabexForms.NordabexBaseSetupForm)this).btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpTranDate, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpTranDate.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Designer generated code

        #region Form eventhandling

        /// <summary>
        /// To perform prepopulate steps for form
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Stays true unless one of the catch blocks records a failure, so callers get one bool
            // instead of an exception.
            var success = true;

            try
            {
                //Initlize Limit table's rows
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                //For SortOrder
                var retDataSet = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AccountHistoryPrepopulate());

                // The two combos share one DataSet from a single AccountHistoryPrepopulate call,
                // one table each.
                this.cboSortOrder.DataSource = retDataSet.Tables["SortOrder"];
                // Each bound table must have CONST_VAL and CONST_NAME columns; SelectedValue later
                // returns the CONST_VAL of the chosen row.
                this.cboSortOrder.ValueMember = "CONST_VAL";
                this.cboSortOrder.DisplayMember = "CONST_NAME";

                // PrepareReport parses this combo's CONST_VAL as an int, so the ReportView values
                // must be integer text.
                this.cboReportType.DataSource = retDataSet.Tables["ReportView"];
                this.cboReportType.ValueMember = "CONST_VAL";
                this.cboReportType.DisplayMember = "CONST_NAME";
            }
            catch (FacadeException fex)
            {
                // A FacadeException already carries a message meant for display, so it is shown
                // unchanged.
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                // Other errors also mark the preload as failed so the caller can react to a false
                // result.
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Create the tables 
        /// </summary>
        private void CreateTables()
        {
            // Table and column names here become element names in the XML built in PrepareReport,
            // so renaming them changes what the server receives.
            this.dtbReportView = new DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportViewID", typeof(string));  //Report type
            this.dtbReportView.Columns.Add("ReportView", typeof(string));

            // Holds the From and To dates as typed DateTime columns rather than as text.
            this.dtbTranMaster = new DataTable("tblTranMaster");
            this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            // Each table keeps both the selected code and its display text.
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Get the selected date values for report params
        /// </summary>
        private void GetDates()
        {
            // Clearing first keeps exactly one row in the table, however many times the report is
            // prepared.
            this.dtbTranMaster.Clear();

            var dtrow = this.dtbTranMaster.NewRow();
            // For example, From set to the first of a month and To set to its last day gives one
            // row holding those two values.
            dtrow["TranDateFrom"] = this.ldpFrom.DatePickerValue;
            dtrow["TranDateThrough"] = this.ldpTo.DatePickerValue;
            this.dtbTranMaster.Rows.Add(dtrow);
        }


        /// <summary>
        /// Get the sort order params 
        /// </summary>
        private void GetOrderBy()
        {
            // Same single-row pattern as GetDates, for the sort order.
            this.dtbSortOrder.Clear();

            var dtrow = this.dtbSortOrder.NewRow();
            // SelectedValue is the chosen row's CONST_VAL and Text is its CONST_NAME, so the code
            // and its label both reach the XML.
            dtrow["OrderBy"] = this.cboSortOrder.SelectedValue;
            dtrow["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(dtrow);
        }


        /// <summary>
        /// Get the Report view params 
        /// </summary>
        private void GetReportView()
        {
            // Same single-row pattern, for the report type chosen in cboReportType.
            this.dtbReportView.Clear();

            var dtrow = this.dtbReportView.NewRow();
            dtrow["ReportViewID"] = this.cboReportType.SelectedValue;
            dtrow["ReportView"] = this.cboReportType.Text;
            this.dtbReportView.Rows.Add(dtrow);
        }

        /// <summary>
        /// Executes actions for FormLoad event
        /// </summary>
        public override void FormLoad()
        {
            // The tables are created only here; GetOrderBy, GetDates and GetReportView would hit
            // null fields if PrepareReport ran before FormLoad.
            CreateTables();
        }

        /// <summary>
        /// Prepare the report and report data
        /// </summary>
        /// <returns>true if success else false</returns>
        protected override bool PrepareReport()
        {
            // ReportID and the selected report type must both parse as integers, and a report type
            // must be selected, or this line throws.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(this.cboReportType.SelectedValue.ToString())));

            //Set parameters
            GetOrderBy();
            // The three refresh calls must finish before their tables are added and serialized
            // below.
            GetDates();
            GetReportView();

            //Set data source
            var dtsBaseSource = base.GetLimitOptions(true);

            // The tables are appended after the limit-option tables, so one DataSet carries all
            // criteria.
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            dtsBaseSource.Tables.Add(this.dtbTranMaster);
            dtsBaseSource.Tables.Add(this.dtbReportView);

            // The same DataSet serves as the data source and, through GetXml, as the query input
            // below.
            base.SetDataSource(dtsBaseSource);

            //Prepare Report Data
            base.PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            // Exceptions thrown above are not caught here.
            return true;
        }

        /// <summary>
        /// Set the parameters for Crystal Report
        /// </summary>
        protected override void SetParams()
        {
            //Transaction From date
            CrystalDecisions.Shared.ParameterField fld = Report.ParameterFields.Find("prmFromDate", null);
            // Find returns null when the loaded report has no field by that name, so each
            // parameter is skipped when absent.
            if (fld != null)
            {
                // Clearing stops values from earlier previews or prints from piling up on the
                // field.
                fld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // The value comes from the picker, not from dtbTranMaster, so it matches the table
                // only if the picker hasn't changed since PrepareReport.
                objDiscerete.Value = this.ldpFrom.DatePickerValue;
                fld.CurrentValues.Add(objDiscerete);
            }

            //Transaction To date
            fld = null;
            // The field variable is reused for the second lookup.
            fld = Report.ParameterFields.Find("prmToDate", null);
            if (fld != null)
            {
                fld.CurrentValues.Clear();
                objDiscerete = null;
                // Each field gets a new discrete value object rather than sharing the one added to
                // prmFromDate.
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = this.ldpTo.DatePickerValue;
                fld.CurrentValues.Add(objDiscerete);
            }
        }

        #endregion Form eventhandling
    }
}
