/*
 * Builds and runs a meter reading history report from a read-date range and a sort order, on top
 * of the limit options that the base report form supplies. FormLoad creates two DataTables, and
 * PreLoadData loads the base limit data and the sort-order list through two remote calls.
 * PrepareReport fills those tables from the controls, adds them to the base limit-options DataSet,
 * and uses that DataSet both as the report data source and, as XML, as the input for the report
 * data. SetParams then copies the same two dates into report parameters. CreateTables must run
 * before PrepareReport, because GetDates and GetOrderBy write into the tables it creates.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Common = NORDABEX.UMS.Client.Common;
    #region ' Imports '
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
    using NORDABEX.UMS.FWK.UI.ComboBox;
    using NORDABEX.UMS.FWK.UI.GroupBox;

    using NORDABEX.UMS.Client.Utils;

    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Client.Forms;
    #endregion
    
    /// <summary>
    /// '' Meter Reading History report form
    /// </summary>
    public class MeterReadingHistory : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        #region " Class attributes "

        private NordabexGroupBox   grpDateRange;
        /// <summary>
        /// InitializeComponent links ldpFrom to ldpTo through CompareWith, using the
        /// LessThanOrEqual operator.
        /// </summary>
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo cboSortOrder;

        /// <summary>
        /// temporary container
        /// </summary>
       private IContainer components = null;

        /// <summary>
        /// These tables are created once in CreateTables and refilled with a single row each time
        /// PrepareReport runs.
        /// </summary>
        private DataTable dtbSortOrder;
        private DataTable dtbRegisterRead;
        
        /// <summary>
        /// This field is reused by SetParams, which assigns a new instance for each parameter it
        /// fills.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        #endregion


        /// <summary>
        /// Meter Reading History contructor.
        /// </summary>
        public MeterReadingHistory()
        {
            // Windows forms variabled
            this.InitializeComponent();
            
            // set initial values
            this.ldpFrom.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Dispose form.
        /// </summary>
        /// <param name="disposing">The objecte disposition flag.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the group boxes and the combo created with it in
            // InitializeComponent, so disposing it releases them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // call base class.
            base.Dispose(disposing);
        }


        /// <summary>
        /// The component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpDateRange.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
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
            this.grpLimitDetails.Tag = "grpLimitDetails";
            // 
            // lcgLimitOptions
            // 
            this.lcgLimitOptions.Name = "lcgLimitOptions";
            this.lcgLimitOptions.Tag = "lcgLimitOptions";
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
            this.grpCodeFilters.Tag = "grpCodeFilters";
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
            // grpDateRange
            // 
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 66);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpDateRange";
            this.grpDateRange.Text = "Date range";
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
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Equal;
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
            // MeterReadingHistory
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Name = "MeterReadingHistory";
            this.Tag = "MeterReadingHistory";
            this.Text = "Meter Reading History";
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region " Class methods and properties "

        /// <summary>
        /// FormLoad members and code.
        /// </summary>
        public override void FormLoad()
        {
            // The tables are created here, so they exist before PrepareReport fills them.
            this.CreateTables();
        }

        /// <summary>
        /// the prepopulate data.
        /// </summary>
        /// <returns>
        /// returns a bool.
        /// </returns>
        public override bool PreLoadData()
        {
            // The method returns false if either remote call throws, after showing an error box,
            // and returns true otherwise.
            bool blnReturn = true;
            try
            {
                // get the information from the appropriate source
                DataSet dtsData = Utils.RemoteObjects.Invoke<ICommonUtils, DataSet>(
                    delegate(ICommonUtils objCommonUtils)
                    {
                        // get data
                        return objCommonUtils.PrePopulateLimitOptions(Common.NORDABEXInit.CompanyID);
                    });

                 // Prepopulate information for baseformreport
                base.PreloadBaseLimitData(dtsData);

                // The DataSet from this second remote call is expected to hold a "SortOrder" table
                // that feeds the sort combo.
                DataSet dtsData1 = Utils.RemoteObjects.Invoke<IReport, DataSet>(
                    delegate(IReport objReport)
                         {
                             return objReport.MeterReadingHistoryPrepopulate();
                         });
                // prepopulate sort order
                cboSortOrder.DataSource = dtsData1.Tables["SortOrder"];
                // The binding member names are upper-cased, to CONST_NAME and CONST_VAL, to match
                // the columns of the returned table.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException eE)
            {
                // The message of a FacadeException is shown as it is, while any other exception
                // goes through CustomMessage.Get.
                System.Windows.Forms.MessageBox.Show(this, eE.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturn = false;
            }
            catch (Exception eE)
            {
                System.Windows.Forms.MessageBox.Show(this, Common.CustomMessage.Get(eE, Utils.Enumerations.ErrorType.General),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnReturn = false;
            }

            // return values
            return blnReturn;
        }

        /// <summary>
        /// Create datatables.
        /// </summary>
        private void CreateTables()
        {
            // The table names "SortBy" and "tblRegisterRead" become element names in the XML that
            // PrepareReport sends for the report data.
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            this.dtbRegisterRead = new DataTable("tblRegisterRead");
            this.dtbRegisterRead.Columns.Add("ReadDateFrom", typeof(DateTime));
            this.dtbRegisterRead.Columns.Add("ReadDateThrough", typeof(DateTime));


        }

        /// <summary>
        /// Get dates.
        /// </summary>
        private void GetDates()
        {
            // Clearing the table first keeps exactly one row, so a second preview does not send
            // two date ranges.
            this.dtbRegisterRead.Clear();

            DataRow drw = this.dtbRegisterRead.NewRow();
            drw["ReadDateFrom"] = this.ldpFrom.DatePickerValue;
            drw["ReadDateThrough"] = this.ldpTo.DatePickerValue;
            this.dtbRegisterRead.Rows.Add(drw);
        }

        /// <summary>
        /// Get order by.
        /// </summary>
        private void GetOrderBy()
        {
            // SelectedValue holds the CONST_VAL of the chosen item and Text holds its displayed
            // name; Clear keeps the table to one row.
            this.dtbSortOrder.Clear();

            DataRow drw = this.dtbSortOrder.NewRow();
            drw["OrderBy"] = this.cboSortOrder.SelectedValue;
            drw["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(drw);
        }

        /// <summary>
        /// Prepare report.
        /// </summary>
        /// <returns>returns a bool</returns>
        protected override bool PrepareReport()
        {
            // ReportID is parsed with int.Parse, so a value that is not numeric throws a
            // FormatException here.
            this.PrepareReportDocumentName(
               r => r.GetReportDocumentName(int.Parse(this.ReportID), Common.NORDABEXInit.CompanyID, 0));
            //// get order way and dates
            this.GetOrderBy();
            // Both tables are filled before they are added below, so the data source and the XML
            // carry the current selections.
            this.GetDates();

            //// contruct xml with the base limit options
            ////    and add information of the current reports
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            // The report tables are added to the DataSet from GetLimitOptions, so the same DataSet
            // serves as data source and, through GetXml, as the query input.
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            dtsBaseSource.Tables.Add(this.dtbRegisterRead);

            //// set datasource to report
            this.SetDataSource(dtsBaseSource);

            //// prepare data
            this.PrepareReportData(
                r => r.GetReportData(int.Parse(this.ReportID), Common.NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Common.Utilities.ReportQueryID));

            // return value
            return true;
        }

        /// <summary>
        /// Set params.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField pfdParameters;
            // Each block runs only when Find returns the parameter field, so a report without
            // these parameters is left unchanged.
            pfdParameters = this.Report.ParameterFields.Find("prmFromDate", null);
            if (pfdParameters != null)
            {
                // Clearing the current values first leaves the single date just chosen as the only
                // value.
                pfdParameters.CurrentValues.Clear();
                objDiscerete = null;

                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpFrom.DatePickerValue;
                pfdParameters.CurrentValues.Add(objDiscerete);
            }

            pfdParameters = null;
            // The same steps are repeated for the end of the range, using the value of ldpTo.
            pfdParameters = this.Report.ParameterFields.Find("prmToDate", null);
            if (pfdParameters != null)
            {
                pfdParameters.CurrentValues.Clear();
                objDiscerete = null;

                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.ldpTo.DatePickerValue;
                pfdParameters.CurrentValues.Add(objDiscerete);
            }
        }
        #endregion

    }
}
