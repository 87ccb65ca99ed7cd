/*
 * A Crystal report form for meter change-out data, built on the shared report base form.
 * PreLoadData fills the limit options and binds the sort-order and report-type combos from two
 * remote calls. FormLoad creates the in-memory tables. PrepareReport normalises the date range,
 * chooses the report document by report type, puts a one-row sort table into the base limit
 * dataset and sends that dataset's XML with the dates to fetch the data. SetParams then copies the
 * dates and the sort text into report parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using System.Linq;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class MeterChangeOutReport : NordabexReportBaseForm
    {
        private DataTable dtbTranMaster = null;
        /// <summary>
        /// Holds exactly one row per run: the selected sort value and its display text, so the sort
        /// choice travels inside the limit dataset's XML.
        /// </summary>
        private DataTable dtbSortOrder = null;
        /// <summary>
        /// Shared by all three parameter blocks in SetParams; a new instance is made before each
        /// Add so no two parameters share one value object.
        /// </summary>
        private ParameterDiscreteValue objDiscerete = null;

        private IContainer components = null;
        private NordabexGroupBox nordabexGroupBox1;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo lcgSort;
        private NordabexGroupBox grpReportType;
        private NordabexCombo lcgReportType;
        private NordabexLblDatePickerControl dtpFromDate;
        private NordabexLblDatePickerControl dtpToDate;

        /// <summary>
        /// Constructor
        /// </summary>
        public MeterChangeOutReport()
        {
            InitializeComponent();         
        }

        #region Overrided Methods
        /// <summary>
        /// Populates data from the database
        /// </summary>
        public override bool PreLoadData()
        {
            // Becomes false after either kind of exception, once the error has been shown, so the
            // caller learns that loading failed.
            bool success = true;
            try
            {
                DataSet dataSet = RemoteObjects.Invoke<ICommonUtils, DataSet>
                    (objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                // The base limit controls are loaded first, so a failure in the report-specific
                // call below still leaves them populated.
                base.PreloadBaseLimitData(dataSet);

                DataSet responseData = RemoteObjects.Invoke<IReport, DataSet>
                    (objReport => objReport.MeterChangeOutPrepopulate(NORDABEXInit.CompanyID));

                lcgSort.DataSource = responseData.Tables["SortOrder"];
                // The combos bind by the upper-cased column names CONST_NAME and CONST_VAL.
                lcgSort.DisplayMember = "const_name".ToUpper();
                lcgSort.ValueMember = "const_val".ToUpper();

                lcgReportType.DataSource = responseData.Tables["ReportView"];
                lcgReportType.DisplayMember = "const_name".ToUpper();
                lcgReportType.ValueMember = "const_val".ToUpper();
            }
            catch (FacadeException fEx)
            {
                MessageBox.Show(this, fEx.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                success = false;
            }

            return success;
        }

        public override void FormLoad()
        {
            // Must run before PrepareReport, which clears both tables and would throw on a null
            // table.
            CreateTables();
        }

        /// <summary>
        /// Creates the tables to be used by Crystal Reports.
        /// </summary>
        private void CreateTables()
        {
            // Tran Master Table
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            // Sorting field
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Prepares report values for view.
        /// </summary>
        protected override bool PrepareReport()
        {
            // Format Date for reporting purposes
            dtpFromDate.DatePickerValue = dtpFromDate.DatePickerValue.Date;
            // Both pickers are written back, so the range covers whole days: a To date of the 5th
            // becomes 23:59:59 on the 5th. Because .Date drops the time first, running the report
            // again gives the same value.
            dtpToDate.DatePickerValue = dtpToDate.DatePickerValue.Date.AddDays(1).AddSeconds(-1);

            dtbSortOrder.Clear();
            dtbTranMaster.Clear();

            // The report-type SelectedValue must be non-null and parse as an integer, as must
            // ReportID, or Int32.Parse throws here.
            PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(ReportID),
             NORDABEXInit.CompanyID,
             Int32.Parse(lcgReportType.SelectedValue.ToString())));

            // Set sort order
            GetOrderBy();

            // Get limit options from base class
            DataSet dataSet = GetLimitOptions(true);

            // Add sort order table to dataset
            dataSet.Tables.Add(dtbSortOrder);
            // Bound only after the sort table has been added, so the report's data source includes
            // it.
            SetDataSource(dataSet);

            // The XML carries the limit selections and the sort row, and the dates sent are the
            // adjusted day bounds.
            PrepareReportData(r => r.GetMeterChangeOutReportData(
                                    Int32.Parse(ReportID),
                                    NORDABEXInit.CompanyID,
                                    dataSet.GetXml(),
                                    dtpFromDate.DatePickerValue,
                                    dtpToDate.DatePickerValue,
                                    Utilities.ReportQueryID));

            // Always true; failures in this method surface as exceptions instead of a false
            // result.
            return true;
        }
      
        /// <summary>        
        /// Get Sort Order by. 
        /// </summary>       
        private void GetOrderBy()
        {
            // Cleared again here so the table never holds more than one row, even if this is
            // called apart from PrepareReport.
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();
            // Column 0 (OrderBy) takes the bound value and column 1 (OrderByDisplay) the visible
            // text.
            dr[0] = lcgSort.SelectedValue;
            dr[1] = lcgSort.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// Sets the values for the crystal report parameters.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField paramField;
            paramField = Report.ParameterFields.Find("prmFromDate", null);
            // Each parameter is set only when the loaded report defines it, so a report document
            // lacking one is skipped without error.
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = dtpFromDate.DatePickerValue;
                paramField.CurrentValues.Add(objDiscerete);
            }

            paramField = null;
            paramField = Report.ParameterFields.Find("prmToDate", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = dtpToDate.DatePickerValue;
                paramField.CurrentValues.Add(objDiscerete);
            }

            paramField = null;
            paramField = Report.ParameterFields.Find("prmGroupItem", null);
            if (paramField != null)
            {
                paramField.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // Unlike the sort table's OrderBy column, this parameter gets the combo's display
                // text, not its value.
                objDiscerete.Value = lcgSort.Text;
                paramField.CurrentValues.Add(objDiscerete);
            }
                    }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container exists only once InitializeComponent has run, hence the
            // null check.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.nordabexGroupBox1 = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.dtpToDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.dtpFromDate = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgSort = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.lcgReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.nordabexGroupBox1.SuspendLayout();
            this.dtpToDate.SuspendLayout();
            this.dtpFromDate.SuspendLayout();
            this.grpSortOrder.SuspendLayout();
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
            // nordabexGroupBox1
            // 
            this.nordabexGroupBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.nordabexGroupBox1.Controls.Add(this.dtpToDate);
            this.nordabexGroupBox1.Controls.Add(this.dtpFromDate);
            this.nordabexGroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nordabexGroupBox1.Location = new System.Drawing.Point(368, 10);
            this.nordabexGroupBox1.Name = "nordabexGroupBox1";
            this.nordabexGroupBox1.Size = new System.Drawing.Size(312, 85);
            this.nordabexGroupBox1.TabIndex = 200;
            this.nordabexGroupBox1.TabStop = false;
            this.nordabexGroupBox1.Text = "Date Range";
            // 
            // dtpToDate
            // 
            this.dtpToDate.CompareWith = null;
            this.dtpToDate.DatePickerCausesValidation = true;
            this.dtpToDate.DatePickerEnabled = true;
            this.dtpToDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpToDate.DatePickerWidth = 90;
            this.dtpToDate.IsMandatory = false;
            this.dtpToDate.IsRequired = false;
            this.dtpToDate.LabelText = "To:";
            this.dtpToDate.LabelWidth = 23;
            this.dtpToDate.Location = new System.Drawing.Point(120, 20);
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.Before;
            this.dtpToDate.ShowUpDown = false;
            this.dtpToDate.Size = new System.Drawing.Size(90, 36);
            this.dtpToDate.TabIndex = 221;
            this.dtpToDate.Tag = "ldpDateRangeTo";
            this.dtpToDate.ValueToCompare = null;
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.CompareWith = null;
            this.dtpFromDate.DatePickerCausesValidation = true;
            this.dtpFromDate.DatePickerEnabled = true;
            this.dtpFromDate.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFromDate.DatePickerWidth = 90;
            this.dtpFromDate.IsMandatory = false;
            this.dtpFromDate.IsRequired = false;
            this.dtpFromDate.LabelText = "From:";
            this.dtpFromDate.LabelWidth = 33;
            this.dtpFromDate.Location = new System.Drawing.Point(9, 20);
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.After;
            this.dtpFromDate.ShowUpDown = false;
            this.dtpFromDate.Size = new System.Drawing.Size(90, 36);
            this.dtpFromDate.TabIndex = 211;
            this.dtpFromDate.Tag = "ldpDateRangeFrom";
            this.dtpFromDate.ValueToCompare = null;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.lcgSort);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 109);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(311, 51);
            this.grpSortOrder.TabIndex = 230;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "Sort Order";
            // 
            // lcgSort
            // 
            this.lcgSort.AddBlankRow = false;
            this.lcgSort.DescriptionMember = "";
            this.lcgSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lcgSort.IsMandatory = false;
            this.lcgSort.IsValid = true;
            this.lcgSort.Items.AddRange(new object[] {
            "Account",
            "Location",
            "Route",
            "Change Out Date"});
            this.lcgSort.Location = new System.Drawing.Point(10, 20);
            this.lcgSort.MessageKey = null;
            this.lcgSort.Name = "lcgSort";
            this.lcgSort.ShowDescription = false;
            this.lcgSort.Size = new System.Drawing.Size(278, 21);
            this.lcgSort.TabIndex = 240;
            this.lcgSort.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpReportType.Location = new System.Drawing.Point(368, 171);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(312, 54);
            this.grpReportType.TabIndex = 260;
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
            this.lcgReportType.Items.AddRange(new object[] {
            "Detailed",
            "Condensed",
            "Summary"});
            this.lcgReportType.Location = new System.Drawing.Point(10, 20);
            this.lcgReportType.MessageKey = null;
            this.lcgReportType.Name = "lcgReportType";
            this.lcgReportType.ShowDescription = false;
            this.lcgReportType.Size = new System.Drawing.Size(278, 21);
            this.lcgReportType.TabIndex = 240;
            this.lcgReportType.ViewEnabled = false;
            // 
            // MeterChangeOutReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.nordabexGroupBox1);
            this.Name = "MeterChangeOutReport";
            this.Tag = "MeterChangeOutReport";
            this.Text = "Meter Change Out Report";
            this.Controls.SetChildIndex(this.nordabexGroupBox1, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.nordabexGroupBox1.ResumeLayout(false);
            this.dtpToDate.ResumeLayout(false);
            this.dtpToDate.PerformLayout();
            this.dtpFromDate.ResumeLayout(false);
            this.dtpFromDate.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
