/*
 * Builds the yearly usage report from a date range, a sort order and a report type chosen on the
 * form, on top of the limit options it inherits. PreLoadData fills both combo boxes from one
 * remote prepopulate DataSet and sets both dates to today. FormLoad must run CreateTables before
 * PrepareReport, because GetOrderBy and GetReportView clear and refill those tables. PrepareReport
 * copies the current selections into one-row tables, appends them to the base limit-options
 * DataSet, binds that DataSet and sends its XML with the two dates to the remote report-data call.
 * SetParams maps the report type onto the prmDetailed parameter.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.FWK.UI.TextBox;
using NORDABEX.UMS.SDK;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.Common.Cityworks;
using NORDABEX.UMS.Client.ExternalInterfaces;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class YearlyUsageSummary : FWK.UI.NordabexReportBaseForm
    {
        #region Private Variables
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds at most one row, with the chosen sort value and its display text; filled by
        /// GetOrderBy.
        /// </summary>
        private System.Data.DataTable dtbSortOrder;
        /// <summary>
        /// Holds at most one row, with the chosen report type value and its display text; filled by
        /// GetReportView.
        /// </summary>
        private System.Data.DataTable dtbReportView;
        private System.Data.DataSet dtsTemp;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.TextBox.StringTextBox NordabexTextBox;
        private NORDABEX.UMS.FWK.UI.Label.NordabexLabel lblMandatory;
        /// <summary>
        /// Rebuilt on each SetParams call and added as the single current value of prmDetailed.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        #endregion

        #region Constructor
        public YearlyUsageSummary()
        {
            InitializeComponent();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IBaseFormMethods
        /// <summary>
        /// Prepopulates the fielfs and datasource on the form
        /// </summary>
        /// <returns>Return true/false after processing</returns>
        public override bool PreLoadData()
        {
            bool result = true;
            try
            {
                // Both pickers start at today, replacing the values set in InitializeComponent.
                ldpFrom.DatePickerValue = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
                // Base prepopulate
                this.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                // The returned DataSet must contain tables named "SortOrder" and "ReportView",
                // which feed the two combo boxes below.
                dtsTemp = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.RUBSUsagePrepopulate());
               
                cboSortOrder.DataSource = dtsTemp.Tables["SortOrder"];
                // The names are upper-cased to "CONST_VAL" and "CONST_NAME" so they match the
                // column names in the returned tables.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dtsTemp.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();
            }

            catch (NORDABEX.UMS.ExceptionManager.FacadeException cex)
            {
                MessageBox.Show(this,
                                cex.Message,
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // A general exception shows a generic message and makes the method return false; a
                // FacadeException shows its own message and leaves result true.
                MessageBox.Show(this,
                                CustomMessage.Get(ex, Enumerations.ErrorType.General),
                                this.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Creates the table for the foem
        /// </summary>
        private void CreateTables()
        {
           dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

           dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));
        }

        /// <summary>
        /// Get Order by string
        /// </summary>
        private void GetOrderBy()
        {
            // Clearing first keeps the table at one row however often the report is prepared.
            dtbSortOrder.Clear();
            DataRow dtrSortOrder = dtbSortOrder.NewRow();

            dtrSortOrder["OrderBy"] = cboSortOrder.SelectedValue;
            dtrSortOrder["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dtrSortOrder);
        }

       /// <summary>
        /// Get Report view
        /// </summary>
        private void GetReportView()
        {
            dtbReportView.Clear();
            DataRow dtrReportView = dtbReportView.NewRow();

            dtrReportView["ReportViewID"] = cboReportType.SelectedValue;
            dtrReportView["ReportView"] = cboReportType.Text;
            dtbReportView.Rows.Add(dtrReportView);
        }

        /// <summary>
        /// Sets the Parameters
        /// </summary>
        protected override void SetParams()
        {
            // If the loaded report has no prmDetailed parameter, Find gives null and no parameter
            // is set.
            ParameterField objPFTemp = base.Report.ParameterFields.Find("prmDetailed", null);
            if (objPFTemp != null)
            {
                objPFTemp.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();

                // Type value "3" maps to "Detailed"; any other value, for example "1", maps to
                // "Summary".
                if (cboReportType.SelectedValue.ToString() == "3")
                {
                    objDiscerete.Value = "Detailed";
                }
                else
                {
                    objDiscerete.Value = "Summary";
                }
                                 
                objPFTemp.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// Actions to be performed when the form is loaded
        /// </summary>
        public override void FormLoad()
        {          
            this.CreateTables();
        }

        /// <summary>
        /// Prepare Crystal report
        /// </summary>
        /// <returns>Return True/False after completion</returns>
        protected override bool PrepareReport()
        {
            if (!this.IsValidData())
            {
                return false;
            }

            // The report document is chosen by report ID, company and the selected report type as
            // an integer, so that value must parse as an int.
            this.PrepareReportDocumentName((r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString()))));
            GetReportView();
            GetOrderBy();

            // The sort and view tables are added to this DataSet so they travel to the report data
            // source and, through GetXml, to the data call.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbReportView);

            SetDataSource(dtsBaseSource);

            // The XML carries the limit options plus the one-row sort and view tables, and the
            // dates go as separate arguments.
            this.PrepareReportData((r =>
                r.GetReportDataForRUBSYearlyUsage(int.Parse(ReportID),
                NORDABEXInit.CompanyID,
                dtsBaseSource.GetXml(),
                ldpFrom.DatePickerValue,
                ldpTo.DatePickerValue,
                Utilities.ReportQueryID)));

            return true;
        }

        /// <summary>
        /// Function to check validity of the form
        /// </summary>
        /// <returns>Return True/False</returns>
        public override bool IsValidData()
        {
            // No check here sets result to false, so this method always lets PrepareReport
            // continue.
            bool result = true;

            // Clears any error marks left on the two date pickers from an earlier validation.
            this.ClearError(ldpFrom);
            this.ClearError(ldpTo);

            return result;
        }
        #endregion

        /// <summary>
        /// Lays out the date range, sort order and report type groups next to the inherited limit
        /// controls, and pairs ldpFrom with ldpTo through CompareWith, using LesserThan on ldpFrom
        /// and GreaterThan on ldpTo. The fixed picker dates given here are replaced by today in
        /// PreLoadData.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.NordabexTextBox = new NORDABEX.UMS.FWK.UI.TextBox.StringTextBox(this.components);
            this.lblMandatory = new NORDABEX.UMS.FWK.UI.Label.NordabexLabel(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpSortOrder.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.grpDateRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbgReportBar
            // 
            this.rbgReportBar.CloseBtnVisible = true;
            this.rbgReportBar.ExportBtnVisible = true;
            this.rbgReportBar.PreviewBtnVisible = true;
            this.rbgReportBar.PrintBtnVisible = true;
            // 
            // grpLimitDetails
            // 
            this.grpLimitDetails.Location = new System.Drawing.Point(10, 12);
            // 
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(373, 74);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(298, 51);
            this.grpSortOrder.TabIndex = 260;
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
            this.cboSortOrder.TabIndex = 270;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(372, 131);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(298, 51);
            this.grpReportType.TabIndex = 280;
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
            this.cboReportType.TabIndex = 290;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(372, 12);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 57);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpOption";
            this.grpDateRange.Text = "Date Range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2009, 2, 3, 6, 45, 4, 793);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(106, 13);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThan;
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
            this.ldpFrom.Location = new System.Drawing.Point(10, 13);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LesserThan;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // NordabexTextBox
            // 
            this.NordabexTextBox.Location = new System.Drawing.Point(0, 0);
            this.NordabexTextBox.Name = "NordabexTextBox";
            this.NordabexTextBox.Size = new System.Drawing.Size(100, 20);
            this.NordabexTextBox.TabIndex = 0;
            // 
            // lblMandatory
            // 
            this.lblMandatory.IsLabelFromResource = true;
            this.lblMandatory.Location = new System.Drawing.Point(0, 0);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(0, 16);
            this.lblMandatory.TabIndex = 0;
            // 
            // YearlyUsageSummary
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpDateRange);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "YearlyUsageSummary";
            this.Tag = "YearlyUsageSummarying";
            this.Text = "Yearly Usage Summary";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);            
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpDateRange.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
