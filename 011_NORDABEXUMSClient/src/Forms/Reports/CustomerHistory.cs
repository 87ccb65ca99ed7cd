/*
 * Builds a customer history report form in which a history type is chosen from a list loaded from
 * the report service, optionally narrowed by a date range or an as-of date, and for some histories
 * by a report view. PreLoadData fills the lists and then runs the selection handler, which shows
 * or hides the date groups and rebinds the view list for the chosen history. On preview, history
 * value 0 opens a separate location history dialog; every other history goes through the base
 * report flow. In that flow PrepareReport derives ReportID and the view, builds the customer,
 * location and company filter tables, adds per-report date tables and fetches data, and SetParams
 * copies the dates into the report's prmFromDate and prmToDate parameters.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// Report form that uses the base report bar for preview, print and export and overrides its
    /// load, prepare and parameter hooks.
    /// </summary>
    public class CustomerHistory : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        /// <summary>
        /// Outer group box holding the history list, the limit-dates box and the date and report
        /// type groups.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox1;
        private NordabexLblComboGrp nordabexLblComboGrp1;
        private NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox nordabexCheckBox1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Customer key set by the caller through CustomerID; it goes into tblCustomer for reports
        /// and is handed to the location history dialog.
        /// </summary>
        private int intCustomerID;
        /// <summary>
        /// Location key set through LocationID; it is used the same way as the customer key.
        /// </summary>
        private int intLocationID;
        /// <summary>
        /// Tran date range table, built only while dates are limited, for the transaction based
        /// histories.
        /// </summary>
        private DataTable dtbTranMaster;
        private DataTable dtbBackflowTesting;
        private DataTable dtbPayTran;
        private DataTable dtbMeterRead;
        private DataTable dtbWorkOrder;
        /// <summary>
        /// Fixed one-row sort order table that is sent only with report 67.
        /// </summary>
        private DataTable dtbSortOrder;

        /// <summary>
        /// View lists copied from the history dataset at load, so cboReportType can be rebound each
        /// time the history changes without another remote call.
        /// </summary>
        private DataTable dtbAccountTranRptVew;
        private DataTable dtbConsumptionRptVew;
        private DataTable dtbContractPayRptVew;
        private DataTable dtbWorkOrderHistoryRptVew;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl nordabexLblDatePickerControl2;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl nordabexLblDatePickerControl1;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox2;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox3;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl nordabexLblDatePickerControl3;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox nordabexGroupBox4;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        /// <summary>
        /// Crystal discrete value that SetParams reuses, replacing it for each parameter it fills.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;

        #region constructor

        /// <summary>
        /// Sets the form to its starting state: the base limit and code filter groups are hidden,
        /// and both range pickers stay disabled until the limit-dates box is checked.
        /// </summary>
        public CustomerHistory()
        {
            InitializeComponent();
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
            nordabexLblDatePickerControl1.EnableControl(false);
            nordabexLblDatePickerControl2.EnableControl(false);
        }

        #endregion constructor

        #region Dispose

        /// <summary>
        /// Disposes the designer component container, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            nordabexGroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            nordabexCheckBox1 = new NORDABEX.UMS.FWK.UI.CheckBox.NordabexCheckBox(components);
            nordabexLblComboGrp1 = new NordabexLblComboGrp();
            nordabexGroupBox2 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            nordabexLblDatePickerControl2 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            nordabexLblDatePickerControl1 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            nordabexGroupBox3 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            nordabexLblDatePickerControl3 = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            nordabexGroupBox4 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(components);
            cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(components);
            nordabexGroupBox1.SuspendLayout();
            nordabexGroupBox2.SuspendLayout();
            nordabexLblDatePickerControl2.SuspendLayout();
            nordabexLblDatePickerControl1.SuspendLayout();
            nordabexGroupBox3.SuspendLayout();
            nordabexLblDatePickerControl3.SuspendLayout();
            nordabexGroupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // rbgReportBar
            // 
            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.Location = new System.Drawing.Point(81, 234);
            rbgReportBar.Name = "rbgReportBar";
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            // 
            // nordabexGroupBox1
            // 
            nordabexGroupBox1.Controls.Add(nordabexCheckBox1);
            nordabexGroupBox1.Controls.Add(nordabexLblComboGrp1);
            nordabexGroupBox1.Controls.Add(nordabexGroupBox2);
            nordabexGroupBox1.Controls.Add(nordabexGroupBox3);
            nordabexGroupBox1.Controls.Add(nordabexGroupBox4);
            nordabexGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            nordabexGroupBox1.Location = new System.Drawing.Point(10, 10);
            nordabexGroupBox1.Name = "nordabexGroupBox1";
            nordabexGroupBox1.Size = new System.Drawing.Size(386, 219);
            nordabexGroupBox1.TabIndex = 1;
            nordabexGroupBox1.TabStop = false;
            nordabexGroupBox1.Text = "Customer history";
            // 
            // nordabexCheckBox1
            // 
            nordabexCheckBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            nordabexCheckBox1.Location = new System.Drawing.Point(298, 38);
            nordabexCheckBox1.Name = "nordabexCheckBox1";
            nordabexCheckBox1.Size = new System.Drawing.Size(78, 15);
            nordabexCheckBox1.TabIndex = 20;
            nordabexCheckBox1.Tag = "chkLimitDates";
            nordabexCheckBox1.Text = "Limit dates";
            nordabexCheckBox1.Click += new System.EventHandler(LimitDates);
            // 
            // nordabexLblComboGrp1
            // 
            nordabexLblComboGrp1.AddBlankRow = false;
            nordabexLblComboGrp1.ComboBoxCausesValidation = true;
            nordabexLblComboGrp1.ComboBoxDataSource = null;
            nordabexLblComboGrp1.ComboBoxDisplayMember = "";
            nordabexLblComboGrp1.ComboBoxEnabled = true;
            nordabexLblComboGrp1.ComboBoxItemHeight = 13;
            nordabexLblComboGrp1.ComboBoxMaxDropDownItems = 8;
            nordabexLblComboGrp1.ComboBoxMaxLength = 0;
            nordabexLblComboGrp1.ComboBoxSelectedIndex = -1;
            nordabexLblComboGrp1.ComboBoxSelectedItem = null;
            nordabexLblComboGrp1.ComboBoxSelectedText = "";
            nordabexLblComboGrp1.ComboBoxSelectedValue = null;
            nordabexLblComboGrp1.ComboBoxSorted = false;
            nordabexLblComboGrp1.ComboBoxTabIndex = 2;
            nordabexLblComboGrp1.ComboBoxText = "";
            nordabexLblComboGrp1.ComboBoxValueMember = "";
            nordabexLblComboGrp1.ComboBoxWidth = 278;
            nordabexLblComboGrp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            nordabexLblComboGrp1.IsMandatory = false;
            nordabexLblComboGrp1.IsRequired = false;
            nordabexLblComboGrp1.LabelTabIndex = 0;
            nordabexLblComboGrp1.LabelText = "Select history:";
            nordabexLblComboGrp1.LabelWidth = 73;
            nordabexLblComboGrp1.Location = new System.Drawing.Point(10, 20);
            nordabexLblComboGrp1.Name = "nordabexLblComboGrp1";
            nordabexLblComboGrp1.Size = new System.Drawing.Size(278, 37);
            nordabexLblComboGrp1.TabIndex = 10;
            nordabexLblComboGrp1.ViewEnabled = false;
            nordabexLblComboGrp1.ComboBoxSelectedIndexChanged += new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.ComboBoxSelectedIndexChangedHandler(this.nordabexLblComboGrp1_ComboBoxSelectedIndexChanged);
            // 
            // nordabexGroupBox2
            // 
            nordabexGroupBox2.Controls.Add(nordabexLblDatePickerControl2);
            nordabexGroupBox2.Controls.Add(nordabexLblDatePickerControl1);
            nordabexGroupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            nordabexGroupBox2.Location = new System.Drawing.Point(10, 67);
            nordabexGroupBox2.Name = "nordabexGroupBox2";
            nordabexGroupBox2.Size = new System.Drawing.Size(366, 66);
            nordabexGroupBox2.TabIndex = 21;
            nordabexGroupBox2.TabStop = false;
            nordabexGroupBox2.Text = "Date";
            // 
            // nordabexLblDatePickerControl2
            // 
            nordabexLblDatePickerControl2.CompareWith = null;
            nordabexLblDatePickerControl2.DatePickerCausesValidation = true;
            nordabexLblDatePickerControl2.DatePickerEnabled = true;
            nordabexLblDatePickerControl2.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            nordabexLblDatePickerControl2.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl2.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl2.DatePickerValue = System.DateTime.Now;
            nordabexLblDatePickerControl2.DatePickerWidth = 90;
            nordabexLblDatePickerControl2.IsMandatory = false;
            nordabexLblDatePickerControl2.IsRequired = false;
            nordabexLblDatePickerControl2.LabelText = "To date:";
            nordabexLblDatePickerControl2.LabelWidth = 45;
            nordabexLblDatePickerControl2.Location = new System.Drawing.Point(110, 20);
            nordabexLblDatePickerControl2.Name = "nordabexLblDatePickerControl2";
            nordabexLblDatePickerControl2.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            nordabexLblDatePickerControl2.ShowUpDown = false;
            nordabexLblDatePickerControl2.Size = new System.Drawing.Size(90, 36);
            nordabexLblDatePickerControl2.TabIndex = 42;
            nordabexLblDatePickerControl2.Tag = "ldpThroughDate";
            nordabexLblDatePickerControl2.ValueToCompare = null;
            // 
            // nordabexLblDatePickerControl1
            // 
            nordabexLblDatePickerControl1.CompareWith = nordabexLblDatePickerControl2;
            nordabexLblDatePickerControl1.DatePickerCausesValidation = true;
            nordabexLblDatePickerControl1.DatePickerEnabled = true;
            nordabexLblDatePickerControl1.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            nordabexLblDatePickerControl1.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl1.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl1.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl1.DatePickerWidth = 90;
            nordabexLblDatePickerControl1.IsMandatory = false;
            nordabexLblDatePickerControl1.IsRequired = false;
            nordabexLblDatePickerControl1.LabelText = "From date:";
            nordabexLblDatePickerControl1.LabelWidth = 58;
            nordabexLblDatePickerControl1.Location = new System.Drawing.Point(10, 20);
            nordabexLblDatePickerControl1.Name = "nordabexLblDatePickerControl1";
            nordabexLblDatePickerControl1.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            nordabexLblDatePickerControl1.ShowUpDown = false;
            nordabexLblDatePickerControl1.Size = new System.Drawing.Size(90, 36);
            nordabexLblDatePickerControl1.TabIndex = 41;
            nordabexLblDatePickerControl1.ValueToCompare = null;
            // 
            // nordabexGroupBox3
            // 
            nordabexGroupBox3.Controls.Add(nordabexLblDatePickerControl3);
            nordabexGroupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            nordabexGroupBox3.Location = new System.Drawing.Point(10, 67);
            nordabexGroupBox3.Name = "nordabexGroupBox3";
            nordabexGroupBox3.Size = new System.Drawing.Size(366, 66);
            nordabexGroupBox3.TabIndex = 22;
            nordabexGroupBox3.TabStop = false;
            nordabexGroupBox3.Text = "Date";
            // 
            // nordabexLblDatePickerControl3
            // 
            nordabexLblDatePickerControl3.CompareWith = null;
            nordabexLblDatePickerControl3.DatePickerCausesValidation = true;
            nordabexLblDatePickerControl3.DatePickerEnabled = true;
            nordabexLblDatePickerControl3.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            nordabexLblDatePickerControl3.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl3.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            nordabexLblDatePickerControl3.DatePickerValue = System.DateTime.Now;
            nordabexLblDatePickerControl3.DatePickerWidth = 90;
            nordabexLblDatePickerControl3.IsMandatory = false;
            nordabexLblDatePickerControl3.IsRequired = false;
            nordabexLblDatePickerControl3.LabelText = "As of:";
            nordabexLblDatePickerControl3.LabelWidth = 32;
            nordabexLblDatePickerControl3.Location = new System.Drawing.Point(10, 20);
            nordabexLblDatePickerControl3.Name = "nordabexLblDatePickerControl3";
            nordabexLblDatePickerControl3.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
            nordabexLblDatePickerControl3.ShowUpDown = false;
            nordabexLblDatePickerControl3.Size = new System.Drawing.Size(90, 36);
            nordabexLblDatePickerControl3.TabIndex = 42;
            nordabexLblDatePickerControl3.ValueToCompare = null;
            // 
            // nordabexGroupBox4
            // 
            nordabexGroupBox4.Controls.Add(cboReportType);
            nordabexGroupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            nordabexGroupBox4.Location = new System.Drawing.Point(10, 143);
            nordabexGroupBox4.Name = "nordabexGroupBox4";
            nordabexGroupBox4.Size = new System.Drawing.Size(366, 66);
            nordabexGroupBox4.TabIndex = 351;
            nordabexGroupBox4.TabStop = false;
            nordabexGroupBox4.Tag = "cboReportType";
            nordabexGroupBox4.Text = "Report type";
            // 
            // cboReportType
            // 
            cboReportType.AddBlankRow = false;
            cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReportType.IsMandatory = false;
            cboReportType.IsValid = true;
            cboReportType.Location = new System.Drawing.Point(10, 20);
            cboReportType.MessageKey = null;
            cboReportType.Name = "cboReportType";
            cboReportType.Size = new System.Drawing.Size(346, 21);
            cboReportType.TabIndex = 360;
            cboReportType.ViewEnabled = false;
            // 
            // CustomerHistory
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(406, 279);
            Controls.Add(nordabexGroupBox1);
            Name = "CustomerHistory";
            Tag = "CustomerHistory";
            Text = "Customer History";
            Controls.SetChildIndex(rbgReportBar, 0);
            nordabexGroupBox1.ResumeLayout(false);
            nordabexGroupBox2.ResumeLayout(false);
            nordabexLblDatePickerControl2.ResumeLayout(false);
            nordabexLblDatePickerControl1.ResumeLayout(false);
            nordabexGroupBox3.ResumeLayout(false);
            nordabexLblDatePickerControl3.ResumeLayout(false);
            nordabexGroupBox4.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region - properties -

        /// <summary>
        /// Customer key read by PrepareDataSet and PreviewReport; it should be set before the form
        /// loads its reports.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return this.intCustomerID;
            }
            set
            {
                this.intCustomerID = value;
            }
        }

        /// <summary>
        /// Location key, used the same way as CustomerID.
        /// </summary>
        public int LocationID
        {
            get
            {
                return this.intLocationID;
            }
            set
            {
                this.intLocationID = value;
            }
        }

        #endregion properties

        #region - base implementations -

        /// <summary>
        /// PreLoadData, will be called by the base when this form load for the first time.
        /// </summary>
        /// <returns></returns>
        public override bool PreLoadData()
        {
            // Any failure here shows a message and returns false, and the form is not set up.
            try
            {
                // Resets the base filters; the limit options are then reloaded for the current
                // company and kept disabled.
                base.ClearCodeFilter();
                base.ClearLimitOption();
                lcgLimitOptions.Enabled = false;
                // Fetches the company's limit options remotely and hands them to the base so it
                // can fill its own limit controls.
                DataSet dtlOption = RemoteObjects.Invoke<ICommonUtils, DataSet>(
                    objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                base.PreloadBaseLimitData(dtlOption);
                // One remote call returns the history list as its first table, plus four named
                // tables of report views.
                DataSet dtsCustomerHistory = RemoteObjects.Invoke<IReport, DataSet>(
                    objReportUtils => objReportUtils.PopulateCustomerHistoryReportList());

                // Copies keep the view lists apart from the dataset that backs the history combo.
                dtbAccountTranRptVew = dtsCustomerHistory.Tables["AccountTran"].Copy();
                dtbConsumptionRptVew = dtsCustomerHistory.Tables["Consumption"].Copy();
                dtbContractPayRptVew = dtsCustomerHistory.Tables["ContractPayment"].Copy();
                dtbWorkOrderHistoryRptVew = dtsCustomerHistory.Tables["WorkOrderHistory"].Copy();

                // Column names are upper-cased to match the names used in the returned tables.
                nordabexLblComboGrp1.ComboBoxDisplayMember = "const_name".ToUpper();
                nordabexLblComboGrp1.ComboBoxValueMember = "const_val".ToUpper();
                // Setting the data source may select the first row, so the display and value
                // members must be set before it.
                nordabexLblComboGrp1.ComboBoxDataSource = dtsCustomerHistory.Tables[0];

                nordabexGroupBox4.Enabled = true;
                // The Account Tran views are bound first as the default. The handler below then
                // binds the view list for the first row where one applies.
                cboReportType.DataSource = dtbAccountTranRptVew;
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

                // Calls the handler once by hand so the buttons, date groups and view list fit the
                // history selected at first.
                nordabexLblComboGrp1_ComboBoxSelectedIndexChanged();

                return true;
            }
            catch (FacadeException fEx)
            {
                // Service errors show their own message text; any other exception goes through
                // CustomMessage for a default text.
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception ex)
            {
                //Default error message
                var message = CustomMessage.Get(ex);
                MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// PreviewReport, will be called by the base when the Preview button click.
        /// </summary>
        protected override void PreviewReport()
        {
            // History value 0 has no Crystal report: it opens the location history dialog modally
            // and skips the base preview.
            if (SelectedHistoryValue() == 0)
            {
                using (CustomerLocationHistory objCustomerLocationHistory = new CustomerLocationHistory())
                {
                    objCustomerLocationHistory.CustomerID = this.CustomerID;
                    objCustomerLocationHistory.LocationID = this.LocationID;

                    // With dates limited the dialog gets the picker range; otherwise it gets a
                    // wide default range from 1900-01-01 to 2072-12-31.
                    if (nordabexCheckBox1.Checked)
                    {
                        objCustomerLocationHistory.FromDate = nordabexLblDatePickerControl1.DatePickerValue;
                        objCustomerLocationHistory.ToDate = nordabexLblDatePickerControl2.DatePickerValue;
                    }
                    else
                    {
                        objCustomerLocationHistory.FromDate = new DateTime(1900, 1, 1);
                        objCustomerLocationHistory.ToDate = new DateTime(2072, 12, 31);
                    }

                    // Sets this form as the dialog's parent, and the using block disposes the
                    // dialog after it closes.
                    objCustomerLocationHistory.FormParent = this;
                    objCustomerLocationHistory.ShowDialog(this);
                }
            }
            else if (Int32.Parse(this.ReportID) != 0)
            {
                base.PreviewReport();
            }
        }

        /// <summary>
        /// No filter state needs resetting when the base closes the filter.
        /// </summary>
        protected override void CloseFilter()
        {
            //Nothing to do
        }

        /// <summary>
        /// PrepareDataSet, populate the DataSet with necessary parameters.
        /// </summary>
        private void PrepareDataSet()
        {
            // Builds three single-row key tables, tblCustomer, tblLocation and tblCompany, and
            // passes them to the base as the report's data source.
            DataSet objDataSet = new DataSet();
            DataTable dtbCustomer = new DataTable("tblCustomer");
            DataTable dtbLocation = new DataTable("tblLocation");
            DataTable dtbCompany = new DataTable("tblCompany");
            try
            {
                #region Customer Datatable

                dtbCustomer.Columns.Add("CustomerID", typeof(Int32));
                DataRow dr = dtbCustomer.NewRow();
                dr["CustomerID"] = intCustomerID;
                dtbCustomer.Rows.Add(dr);
                dr = null;

                #endregion Customer Datatable

                #region Location Datatable

                dtbLocation.Columns.Add("LocationID", typeof(Int32));
                dr = dtbLocation.NewRow();
                dr["LocationID"] = intLocationID;
                dtbLocation.Rows.Add(dr);
                dr = null;

                #endregion Location Datatable

                #region Company Datatable

                dtbCompany.Columns.Add("CompanyID", typeof(Int32));
                // create a new data row
                dr = dtbCompany.NewRow();
                dr["CompanyID"] = NORDABEXInit.CompanyID;
                dtbCompany.Rows.Add(dr);

                #endregion Company Datatable

                objDataSet.Tables.Add(dtbCustomer);
                objDataSet.Tables.Add(dtbLocation);
                objDataSet.Tables.Add(dtbCompany);

                // The tables are handed over through SetDataSource before the finally block
                // disposes them here; PrepareReport then reads and extends the result through
                // DataSource.
                SetDataSource(objDataSet);
            }
            finally
            {
                dtbCustomer.Dispose();
                dtbLocation.Dispose();
                objDataSet.Dispose();
            }
        }

        protected override bool PrepareReport()
        {
            // -1 means no view was chosen; it is the value sent when the selected value has no
            // view part and the view combo is disabled.
            int intReportView = -1;

            // Selected values can take the form "ReportID-View". For example "64-2" gives intLen
            // 2, ReportID "64" and view 2, while a plain "97" becomes the ReportID.
            if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() != string.Empty)
            {
                int intLen = nordabexLblComboGrp1.ComboBoxSelectedValue.ToString().IndexOf("-");
                // A dash at index 0 or no dash at all drops to the else branch, which takes the
                // whole value as the ReportID.
                if (intLen > 0)
                {
                    if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString().Substring(intLen + 1) != string.Empty)
                    {
                        intReportView = int.Parse(nordabexLblComboGrp1.ComboBoxSelectedValue.ToString().Substring(intLen + 1));
                    }
                    if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString().Substring(0, intLen) != string.Empty)
                    {
                        this.ReportID = nordabexLblComboGrp1.ComboBoxSelectedValue.ToString().Substring(0, intLen);
                    }
                }
                else
                {
                    this.ReportID = nordabexLblComboGrp1.ComboBoxSelectedValue.ToString();
                }
            }

            // When a view list applies, its selection replaces any view parsed from the history
            // value.
            if (cboReportType.Enabled == true)
            {
                intReportView = int.Parse(cboReportType.SelectedValue.ToString());
            }

            // The key tables must exist before the per-report cases below add their filter tables
            // to DataSource.
            PrepareDataSet();

            // Report 0 has no document, so the document name lookup is skipped; it is handled by
            // case 0 below.
            if (Int32.Parse(this.ReportID) != 0)
            {
                base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, intReportView));
            }

            // Each case adds the filter tables its report needs. Cases that return early fetch
            // data through a dedicated service method, and the rest fall through to the generic
            // GetReportData call at the end.
            switch (Int32.Parse(this.ReportID))
            {
                case 64:
                    this.CreateTranTable();
                    break;
                case 91:
                    this.CreateTranTable();
                    break;
                case 72:
                    this.CreateTranTable();
                    // Registers fetch through the top-N data method with the chosen view and
                    // return at once, without the generic call below.
                    base.PrepareReportData(r => r.GetReportDataForTopN(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), 0, Utilities.ReportQueryID, intReportView, true, 0));
                    return true;
                case 22:
                    // Backflow testing stores its range as string columns, where the other date
                    // filter tables use DateTime columns.
                    if (nordabexCheckBox1.Checked)
                    {
                        dtbBackflowTesting = new DataTable("tblBackflowTesting");
                        dtbBackflowTesting.Columns.Add("DateTestingFrom", typeof(string));
                        dtbBackflowTesting.Columns.Add("DateTestingThrough", typeof(string));
                        dtbBackflowTesting.Clear();

                        DataRow objDataRow = dtbBackflowTesting.NewRow();
                        objDataRow["DateTestingFrom"] = this.nordabexLblDatePickerControl1.DatePickerValue;
                        objDataRow["DateTestingThrough"] = nordabexLblDatePickerControl2.DatePickerValue;

                        dtbBackflowTesting.Rows.Add(objDataRow);

                        this.DataSource.Tables.Add(this.dtbBackflowTesting);
                    }
                    break;
                case 15:
                    // Payment transactions send their range as DateCreatedFrom and
                    // DateCreatedThrough in tblPayTran, but only when dates are limited.
                    if (nordabexCheckBox1.Checked)
                    {
                        dtbPayTran = new DataTable("tblPayTran");
                        dtbPayTran.Columns.Add("DateCreatedFrom", typeof(DateTime));
                        dtbPayTran.Columns.Add("DateCreatedThrough", typeof(DateTime));
                        dtbPayTran.Clear();

                        DataRow dtrPayTran = dtbPayTran.NewRow();
                        dtrPayTran["DateCreatedFrom"] = nordabexLblDatePickerControl1.DatePickerValue;
                        dtrPayTran["DateCreatedThrough"] = nordabexLblDatePickerControl2.DatePickerValue;

                        dtbPayTran.Rows.Add(dtrPayTran);

                        this.DataSource.Tables.Add(dtbPayTran);
                    }
                    break;
                case 71:
                    // Register reads send their range in a table named tblRegisterRead.
                    if (nordabexCheckBox1.Checked)
                    {
                        dtbMeterRead = new DataTable("tblRegisterRead");
                        dtbMeterRead.Columns.Add("ReadDateFrom", typeof(DateTime));
                        dtbMeterRead.Columns.Add("ReadDateThrough", typeof(DateTime));
                        dtbMeterRead.Clear();

                        DataRow dtrRegisterRead = dtbMeterRead.NewRow();
                        dtrRegisterRead["ReadDateFrom"] = this.nordabexLblDatePickerControl1.DatePickerValue;
                        dtrRegisterRead["ReadDateThrough"] = nordabexLblDatePickerControl2.DatePickerValue;
                        dtbMeterRead.Rows.Add(dtrRegisterRead);

                        this.DataSource.Tables.Add(dtbMeterRead);
                    }
                    break;
                case 0:
                    // History 0 reaching this method only shows a message, and it still returns
                    // true.
                    MessageBox.Show(this, "Not Implemented", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return true;
                // Contract balances pass the dates as arguments as well; without limits both dates
                // are 1900-01-01.
                case 69:
                    this.CreateTranTable();
                    if (nordabexCheckBox1.Checked)
                    {
                        base.PrepareReportData(r => r.GetContractBalanceReportReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), this.nordabexLblDatePickerControl1.DatePickerValue, nordabexLblDatePickerControl2.DatePickerValue, Utilities.ReportQueryID));
                    }
                    else
                    {
                        base.PrepareReportData(r => r.GetContractBalanceReportReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), Utilities.ReportQueryID));
                    }
                    return true;
                // Deposit history follows the same date rule as contract balances but does not
                // build tblTranMaster.
                case 96:
                    if (nordabexCheckBox1.Checked)
                    {
                        base.PrepareReportData(r => r.GetDepositTransactionHistoryReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), this.nordabexLblDatePickerControl1.DatePickerValue, nordabexLblDatePickerControl2.DatePickerValue, Utilities.ReportQueryID));
                    }
                    else
                    {
                        base.PrepareReportData(r => r.GetDepositTransactionHistoryReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), Utilities.ReportQueryID));
                    }
                    return true;
                case 90:
                    this.CreateTranTable();
                    break;
                // Balances take only the as-of date from the third picker; the limit-dates box has
                // no effect here.
                case 97:
                    //Balances
                    base.PrepareReportData(r => r.GetBalancesReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), this.nordabexLblDatePickerControl3.DatePickerValue, Utilities.ReportQueryID));
                    return true;
                case 67:
                    // Work orders use string date columns, and a sort order table is added in
                    // every case.
                    if (nordabexCheckBox1.Checked)
                    {
                        dtbWorkOrder = new DataTable("tblWorkOrder");
                        dtbWorkOrder.Columns.Add("DateIssuedFrom", typeof(string));
                        dtbWorkOrder.Columns.Add("DateIssuedThrough", typeof(string));
                        dtbWorkOrder.Clear();

                        DataRow dr = dtbWorkOrder.NewRow();
                        dr["DateIssuedFrom"] = this.nordabexLblDatePickerControl1.DatePickerValue;
                        dr["DateIssuedThrough"] = nordabexLblDatePickerControl2.DatePickerValue;

                        dtbWorkOrder.Rows.Add(dr);

                        this.DataSource.Tables.Add(dtbWorkOrder);
                    }
                    //pass 'Account' as the default sort order
                    dtbSortOrder = new DataTable("SortBy");
                    dtbSortOrder.Columns.Add("OrderBy", typeof(string));
                    dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
                    dtbSortOrder.Clear();

                    DataRow dtr = dtbSortOrder.NewRow();
                    // Sort key "1", shown as "Account #", is the fixed default.
                    dtr["OrderBy"] = "1";
                    dtr["OrderByDisplay"] = "Account #";
                    dtbSortOrder.Rows.Add(dtr);

                    this.DataSource.Tables.Add(dtbSortOrder);

                    break;
                case 92:
                    this.CreateTranTable();
                    break;
            }
            // This generic fetch runs for every report whose case used break, and for any ReportID
            // that no case matches.
            base.PrepareReportData(r => r.GetReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// Fills the Crystal date parameters. A parameter the report does not define is skipped
        /// because Find returns null.
        /// </summary>
        protected override void SetParams()
        {
            //The balance report (97) always takes the as-of date, even when dates are not limited
            if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 97.ToString())
            {
                ParameterField objParameter = base.Report.ParameterFields.Find("prmFromDate", null);
                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = nordabexLblDatePickerControl3.DatePickerValue;
                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }
            // For the other histories, a checked box makes prmFromDate hold the range start.
            else if (nordabexCheckBox1.Checked)
            {
                ParameterField objParameter = base.Report.ParameterFields.Find("prmFromDate", null);
                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = nordabexLblDatePickerControl1.DatePickerValue;
                    objParameter.CurrentValues.Add(objDiscerete);
                }

                // The same variable is reused to look up and fill prmToDate from the second
                // picker.
                objParameter = null;

                objParameter = base.Report.ParameterFields.Find("prmToDate", null);
                if (objParameter != null)
                {
                    objParameter.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = nordabexLblDatePickerControl2.DatePickerValue;
                    objParameter.CurrentValues.Add(objDiscerete);
                }
            }
        }

        #endregion - base implementation -

        #region - form's method -

        /// <summary>
        /// Shared by reports 64, 91, 72, 69, 90 and 92; it adds tblTranMaster only while dates are
        /// limited, and its columns are filled by position.
        /// </summary>
        private void CreateTranTable()
        {
            if (nordabexCheckBox1.Checked)
            {
                dtbTranMaster = new DataTable("tblTranMaster");
                dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
                dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));
                dtbTranMaster.Clear();

                DataRow dr = dtbTranMaster.NewRow();
                dr[0] = nordabexLblDatePickerControl1.DatePickerValue;
                dr[1] = nordabexLblDatePickerControl2.DatePickerValue;

                dtbTranMaster.Rows.Add(dr);

                this.DataSource.Tables.Add(dtbTranMaster);
            }
        }

        /// <summary>
        /// Returns the numeric history part of the selection. For example "64-2" gives 64. A value
        /// that is not a string is converted whole, and null gives 0.
        /// </summary>
        private int SelectedHistoryValue()
        {
            object objValue = nordabexLblComboGrp1.ComboBoxSelectedValue;
            string strValue = objValue as string;
            return Convert.ToInt32(strValue != null ? strValue.Split('-')[0] : objValue);
        }

        /// <summary>
        /// Click handler for the limit-dates box: the range pickers are enabled only while it is
        /// checked.
        /// </summary>
        private void LimitDates(object sender, System.EventArgs e)
        {
            nordabexLblDatePickerControl1.EnableControl(nordabexCheckBox1.Checked);
            nordabexLblDatePickerControl2.EnableControl(nordabexCheckBox1.Checked);
        }

        /// <summary>
        /// Syncs the form to the chosen history. Print and export are hidden for history 0, and the
        /// date groups are swapped for 97. The view list is rebound for 64, 72, 69, 15 and 67, and
        /// disabled otherwise.
        /// </summary>
        private void
        nordabexLblComboGrp1_ComboBoxSelectedIndexChanged()
        {
            try
            {
                // History 0 opens a dialog rather than a report, so only preview is left
                // available.
                if (SelectedHistoryValue() == 0)
                {
                    rbgReportBar.PrintBtnVisible = false;
                    rbgReportBar.ExportBtnVisible = false;
                }
                else
                {
                    rbgReportBar.PrintBtnVisible = true;
                    rbgReportBar.ExportBtnVisible = true;
                }

                // Group boxes 2 and 3 share one position, so balances show only the as-of picker;
                // the limit box is disabled because the range is not used.
                if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 97.ToString())
                {
                    this.nordabexCheckBox1.Enabled = false;
                    this.nordabexGroupBox2.Visible = false;
                    this.nordabexGroupBox3.Visible = true;
                }
                else
                {
                    this.nordabexCheckBox1.Enabled = true;
                    this.nordabexGroupBox2.Visible = true;
                    this.nordabexGroupBox3.Visible = false;
                }

                // These matches also compare the whole value as a string, like the balance check.
                if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 64.ToString()) //Tran History
                {
                    cboReportType.EnableControl(true);
                    cboReportType.DataSource = dtbAccountTranRptVew;
                    cboReportType.DisplayMember = "const_name".ToUpper();
                    cboReportType.ValueMember = "const_val".ToUpper();
                }
                else if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 72.ToString()) //Registers
                {
                    cboReportType.EnableControl(true);
                    cboReportType.DataSource = dtbConsumptionRptVew;
                    cboReportType.DisplayMember = "const_name".ToUpper();
                    cboReportType.ValueMember = "const_val".ToUpper();
                }
                else if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 69.ToString()) //Contracts
                {
                    cboReportType.EnableControl(true);
                    cboReportType.DataSource = dtbContractPayRptVew;
                    cboReportType.DisplayMember = "const_name".ToUpper();
                    cboReportType.ValueMember = "const_val".ToUpper();
                }
                else if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 15.ToString())
                {
                    cboReportType.EnableControl(true);
                    cboReportType.DataSource = dtbWorkOrderHistoryRptVew;
                    cboReportType.DisplayMember = "const_name".ToUpper();
                    cboReportType.ValueMember = "const_val".ToUpper();
                }
                else if (nordabexLblComboGrp1.ComboBoxSelectedValue.ToString() == 67.ToString())
                {
                    cboReportType.EnableControl(true);
                    cboReportType.DataSource = dtbWorkOrderHistoryRptVew;
                    cboReportType.DisplayMember = "const_name".ToUpper();
                    cboReportType.ValueMember = "const_val".ToUpper();
                }
                else
                {
                    // A disabled view combo makes PrepareReport keep the view parsed from the
                    // history value, or -1 if there is none.
                    cboReportType.EnableControl(false);
                }
            }
            catch (Exception caughtEx)
            {
                //Error Handling
                string strMessage = CustomMessage.Get(caughtEx);
                // Errors while switching the selection are shown to the user and are not passed
                // on.
                MessageBox.Show(this, strMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion - form's method -
    }
}
