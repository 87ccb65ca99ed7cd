/*
 * Windows Forms report dialog that gathers a release date and time range, a sort order and a
 * report type, then hands the base report form a data set and a report document to run.
 * PreLoadData fills both combo boxes from a remote prepopulate call and sets default dates and
 * times. FormLoad creates the two filter tables, so it must run before PrepareReport, which would
 * otherwise write into null tables. PrepareReport chooses the report document by report type,
 * fills the filter tables and adds them to the base limit options. It then sends the data set's
 * XML for the report data. SetParams pushes the From and To dates and fixed Yes and No strings
 * into the report's parameters.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class LiensReleasedReport : NordabexReportBaseForm
    {
        #region Windows Controls & Variables

        /// <summary>
        /// Holds the From and To date pickers and their time pickers.
        /// </summary>
        private FWK.UI.GroupBox.NordabexGroupBox grpReleaseDateRange;
        private FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        /// <summary>
        /// Its selected value picks which report document is loaded in PrepareReport.
        /// </summary>
        private FWK.UI.ComboBox.NordabexCombo lcgReportType;

        private System.ComponentModel.IContainer components;  // Required Component Variable

        /// <summary>
        /// One-row table with the combined start and end of the release range; it is built in
        /// CreateTables and refilled by GetDateRange on each PrepareReport.
        /// </summary>
        private DataTable dtbLiensReleasedReport;
        /// <summary>
        /// One-row table with the chosen sort value and its display text, refilled by GetOrderBy.
        /// </summary>
        private DataTable dtbSortOrder;
        // Report Parameter variables
        private ParameterDiscreteValue objDiscrete;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        /// <summary>
        /// Sort order choice copied into dtbSortOrder by GetOrderBy.
        /// </summary>
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
        private FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;

        #endregion
        #region Constructor

        public LiensReleasedReport()
        {
            InitializeComponent();
        }

        #endregion
        #region Prepopulate Data

        /// <summary>
        /// Returns false if either remote call or the binding throws, after showing the error;
        /// otherwise returns true.
        /// </summary>
        public override bool PreLoadData()
        {
            const string COLNAMECONSTVALINT = "CONST_VAL";
            const string COLNAMECONSTNAME = "CONST_NAME";

            bool blnFlag = true;

            try
            {
                // Limit options for the current company, handed to the base form to fill its
                // shared filter controls.
                DataSet dtsSource = RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                PreloadBaseLimitData(dtsSource);

                // This report's own lookup data; the code reads its "SortOrder" and "ReportView"
                // tables by name.
                DataSet dtsReport = RemoteObjects.Invoke((IReport objReport) => objReport.LiensReleasedReportPrepopulate());

                // Setup DropDown menus...
                cboSortOrder.DataSource = dtsReport.Tables["SortOrder"];
                // Both combos use CONST_VAL as value and CONST_NAME as text; the report-type value
                // is later passed through int.Parse, so it must format as an integer.
                cboSortOrder.ValueMember = COLNAMECONSTVALINT;
                cboSortOrder.DisplayMember = COLNAMECONSTNAME;
                lcgReportType.DataSource = dtsReport.Tables["ReportView"];
                lcgReportType.ValueMember = COLNAMECONSTVALINT;
                lcgReportType.DisplayMember = COLNAMECONSTNAME;

                // Increasing the time to make it 11:59:59 PM by default, so that same day releases can also reflect in the report.
                ldpToTime.Value = DateTime.Today;
                ldpToTime.Value = ldpToTime.Value.AddHours(23);
                ldpToTime.Value = ldpToTime.Value.AddMinutes(59);
                ldpToTime.Value = ldpToTime.Value.AddSeconds(59);
                // With the From time at midnight and the To time at 23:59:59, the default range
                // covers all of today.
                ldpFromTime.Value = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
                ldpFrom.DatePickerValue = DateTime.Today;

            }
            catch (FacadeException facadeException)
            {
                // Facade errors show their own message, while any other exception is shown through
                // CustomMessage.Get.
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnFlag = false;
            }
            catch (Exception objEx)
            {
                MessageBox.Show(this, CustomMessage.Get(objEx), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnFlag = false;
            }

            return blnFlag;
        }

        #endregion
        #region Setting Tables

        /// <summary>
        /// The column names must match the ones GetDateRange and GetOrderBy write to. The table
        /// names become element names in the XML that PrepareReport sends.
        /// </summary>
        private void CreateTables()
        {
            const string COLNAMESTATUSDATEFROM = "StatusDateFrom";
            const string COLNAMESTATUSDATETO = "StatusDateThrough";
            const string COLNAMEORDERBY = "OrderBy";
            const string COLNAMEORDERBYDISPLAY = "OrderByDisplay";

            dtbLiensReleasedReport = new DataTable("tblDelqMaster");
            dtbLiensReleasedReport.Columns.Add(COLNAMESTATUSDATEFROM, typeof(System.DateTime));  // 0
            dtbLiensReleasedReport.Columns.Add(COLNAMESTATUSDATETO, typeof(System.DateTime));    // 1

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add(COLNAMEORDERBY, typeof(string));         // 0
            dtbSortOrder.Columns.Add(COLNAMEORDERBYDISPLAY, typeof(string));  // 1
        }

        #endregion
        #region SetReportParameters

        /// <summary>
        /// Sets each of four report parameters only if the report defines it, clearing old values
        /// so each holds one discrete value. The dates here are the date pickers' values as they
        /// stand, without the times that GetDateRange applies.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField objParamField;

            objParamField = Report.ParameterFields.Find("prmFromDate", null);

            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscrete = null;

                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(this.ldpFrom.DatePickerValue);
                objParamField.CurrentValues.Add(objDiscrete);
            }

            objParamField = Report.ParameterFields.Find("prmToDate", null);

            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscrete = null;

                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = Convert.ToDateTime(this.ldpTo.DatePickerValue);
                objParamField.CurrentValues.Add(objDiscrete);
            }

            objParamField = null;
            objParamField = Report.ParameterFields.Find("prmNo", null);

            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscrete = null;

                objDiscrete = new ParameterDiscreteValue();
                // Fixed strings the report receives as parameters rather than literal text.
                objDiscrete.Value = "No";
                objParamField.CurrentValues.Add(objDiscrete);
            }

            objParamField = null;
            objParamField = Report.ParameterFields.Find("prmYes", null);

            if (objParamField != null)
            {
                objParamField.CurrentValues.Clear();
                objDiscrete = null;

                objDiscrete = new ParameterDiscreteValue();
                objDiscrete.Value = "Yes";
                objParamField.CurrentValues.Add(objDiscrete);
            }
        }

        #endregion
        #region Data Functions

        // Get the Delq Date Range...
        private void GetDateRange()
        {
            // Cleared first so a repeated preview or print still sends exactly one range row.
            dtbLiensReleasedReport.Clear();

            // The date pickers supply only the day: their hour, minute and second are subtracted,
            // then the time pickers' hour and minute are added. Seconds are carried over from the
            // To time only, so the default 11:59:59 PM end time stays 23:59:59. For example,
            // a From date of 3/5 14:20:10 with a From time of 08:30 gives 3/5 08:30.
            DateTime ldt = this.ldpFrom.DatePickerValue;
            ldt = ldt.AddHours(-ldt.Hour);
            ldt = ldt.AddMinutes(-ldt.Minute);
            ldt = ldt.AddSeconds(-ldt.Second);
            ldt = ldt.AddHours(ldpFromTime.Value.Hour);
            ldt = ldt.AddMinutes(ldpFromTime.Value.Minute);
            // For example, a To date of 3/7 with the default To time gives 3/7 23:59:59.
            DateTime ldtTo = this.ldpTo.DatePickerValue;
            ldtTo = ldtTo.AddHours(-ldtTo.Hour);
            ldtTo = ldtTo.AddMinutes(-ldtTo.Minute);
            ldtTo = ldtTo.AddSeconds(-ldtTo.Second);
            ldtTo = ldtTo.AddHours(ldpToTime.Value.Hour);
            ldtTo = ldtTo.AddMinutes(ldpToTime.Value.Minute);
            ldtTo = ldtTo.AddSeconds(ldpToTime.Value.Second);
            DataRow dr = dtbLiensReleasedReport.NewRow();
            dr["StatusDateFrom"] = ldt;
            dr["StatusDateThrough"] = ldtTo;
            dtbLiensReleasedReport.Rows.Add(dr);
        }

        // Get SortOrder...
        private void GetOrderBy()
        {
            // Cleared so only the current choice is sent.
            dtbSortOrder.Clear();

            DataRow dr = dtbSortOrder.NewRow();
            // Stores the selected CONST_VAL with its CONST_NAME text, so the report can both sort
            // and show the choice.
            dr["OrderBy"] = cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }
        #endregion
        #region OnLoad Logic
        // OnLoad Logic...
        public override void FormLoad()
        {
            // Set table columns
            CreateTables();

            // Replaces the designer's 1900-01-01 default with today.
            ldpFrom.DatePickerValue = DateTime.Today;
        }

        #endregion
        #region PrepareReport

        protected override bool PrepareReport()
        {
            // The document is looked up from the report ID, the company and the report type.
            // int.Parse throws if ReportID or the selected value is not an integer.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(this.ReportID), NORDABEXInit.CompanyID, int.Parse(this.lcgReportType.SelectedValue.ToString())));

            // Needs the tables from CreateTables and fills them before they are added to the data
            // set below.
            GetDateRange();
            GetOrderBy();

            // The two filter tables join the base limit options, so the report data and the XML
            // below carry every filter.
            DataSet dsSource = GetLimitOptions(true);
            dsSource.Tables.Add(dtbLiensReleasedReport);
            dsSource.Tables.Add(dtbSortOrder);

            SetDataSource(dsSource);

            // Prepare the report...
            PrepareReportData(r => r.GetReportDataForLiensRelease(int.Parse(this.ReportID),
                                                            NORDABEXInit.CompanyID,
                                                            dsSource.GetXml(),
                                                            false,
                                                            Utilities.ReportQueryID));

            // Always true; exceptions from the steps above are not caught here.
            return true;
        }

        #endregion
        #region Form Control Logic

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Boolean</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components only on an explicit dispose, then lets the
            // base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpReleaseDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.ldpToTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.ldpFromTime = new NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpReleaseDateRange.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.Location = new System.Drawing.Point(387, 417);
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(546, 417);
            // 
            // pbrProcess
            // 
            this.pbrProcess.Location = new System.Drawing.Point(228, 417);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(627, 417);
            // 
            // grpReleaseDateRange
            // 
            this.grpReleaseDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReleaseDateRange.Controls.Add(this.ldpToTime);
            this.grpReleaseDateRange.Controls.Add(this.ldpFromTime);
            this.grpReleaseDateRange.Controls.Add(this.ldpTo);
            this.grpReleaseDateRange.Controls.Add(this.ldpFrom);
            this.grpReleaseDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpReleaseDateRange.Name = "grpReleaseDateRange";
            this.grpReleaseDateRange.Size = new System.Drawing.Size(328, 96);
            this.grpReleaseDateRange.TabIndex = 200;
            this.grpReleaseDateRange.TabStop = false;
            this.grpReleaseDateRange.Tag = "grpReleaseDateRange";
            this.grpReleaseDateRange.Text = "Release dates";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2013, 6, 17, 15, 18, 42, 717);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 220;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.CompareWith = this.ldpTo;
            this.ldpFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ldpFrom.LabelText = "From:";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 170);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(328, 54);
            this.grpReportType.TabIndex = 240;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "Report Type";
            // 
            // lcgReportType
            // 
            this.lcgReportType.AddBlankRow = false;
            this.lcgReportType.DescriptionMember = "";
            this.lcgReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgReportType.IsMandatory = false;
            this.lcgReportType.IsValid = true;
            this.lcgReportType.Location = new System.Drawing.Point(10, 22);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(302, 21);
            this.lcgReportType.TabIndex = 0;
            this.lcgReportType.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 113);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(328, 51);
            this.grpSortOrder.TabIndex = 230;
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
            this.cboSortOrder.Size = new System.Drawing.Size(302, 21);
            this.cboSortOrder.TabIndex = 231;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // ldpToTime
            // 
            this.ldpToTime.CustomFormat = "hh:mm tt";
            this.ldpToTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpToTime.IsStateChangeRegisterRequired = true;
            this.ldpToTime.Location = new System.Drawing.Point(110, 67);
            this.ldpToTime.Name = "ldpToTime";
            this.ldpToTime.ShowUpDown = true;
            this.ldpToTime.Size = new System.Drawing.Size(90, 20);
            this.ldpToTime.TabIndex = 221;
            this.ldpToTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 98);
            // 
            // ldpFromTime
            // 
            this.ldpFromTime.CustomFormat = "hh:mm tt";
            this.ldpFromTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ldpFromTime.IsStateChangeRegisterRequired = true;
            this.ldpFromTime.Location = new System.Drawing.Point(10, 67);
            this.ldpFromTime.Name = "ldpFromTime";
            this.ldpFromTime.ShowUpDown = true;
            this.ldpFromTime.Size = new System.Drawing.Size(90, 20);
            this.ldpFromTime.TabIndex = 211;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // LiensReleasedReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(708, 448);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpReleaseDateRange);
            this.Name = "LiensReleasedReport";
            this.Tag = "LiensReleasedReport";
            this.Text = "Liens Released Report";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpReleaseDateRange, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpReleaseDateRange.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
