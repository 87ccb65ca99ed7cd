/*
 * Runs a refund-list report filter form that feeds a Crystal Reports document. PreLoadData fills
 * the limit options and binds the sort-order and report-view combos from remote calls, and
 * FormLoad builds two single-row tables and sets both dates to today. PrepareReport picks the
 * report document from the chosen view, copies the dates and sort choice into those tables, and
 * appends them to the base limit-options DataSet. That DataSet is sent as XML to fetch the report
 * data. SetParams copies the dates and two fixed strings into report parameters, and FormLoad must
 * run before PrepareReport because the tables it creates are filled there.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    /// <summary>
    /// The remaining overrides only defer to the base report form.
    /// </summary>
    public class RefundList : NordabexReportBaseForm
    {
        private NordabexGroupBox grpRefundDateRange;
        private NordabexGroupBox grpReportType;
        private NordabexGroupBox grpSortOrder;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexCombo lcgReportType;
        private NordabexCombo cboSortOrder;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Built in CreateTables and refilled on each PrepareReport, so it holds exactly one row
        /// with the from and through dates; the name given at creation is the table name in the
        /// DataSet XML.
        /// </summary>
        private System.Data.DataTable dtbDateRange;
        /// <summary>
        /// Holds one row: the selected sort value and the text the combo shows for it.
        /// </summary>
        private System.Data.DataTable dtbSortOrder;

        /// <summary>
        /// Reassigned to a new instance for every parameter set in SetParams, so no two parameters
        /// share a value object.
        /// </summary>
        private ParameterDiscreteValue objDiscrete;
        public RefundList()
        {
            InitializeComponent();
        }

        #region Overriden Methods

        /// <summary>
        /// Returns false after showing an error box if any remote call or binding step throws.
        /// Facade errors show their own message, and any other exception goes through
        /// CustomMessage.Get.
        /// </summary>
        public override bool PreLoadData()
        {
            bool result = true;
            try
            {
                DataSet dstLimits = RemoteObjects.Invoke<ICommonUtils, DataSet>(x => x.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dstLimits);

                DataSet dstRefundList = RemoteObjects.Invoke<IReport, DataSet>(x => x.RefundListPrePopulate(NORDABEXInit.CompanyID));
                // Both combos bind to named tables of one DataSet; the value and display members
                // resolve to "CONST_VAL" and "CONST_NAME".
                cboSortOrder.DataSource = dstRefundList.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                lcgReportType.DataSource = dstRefundList.Tables["ReportView"];
                lcgReportType.ValueMember = "const_val".ToUpper();
                lcgReportType.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Defines the column layout that GetDateRange and GetOrderBy fill; calling either before
        /// this runs would dereference a null table.
        /// </summary>
        private void CreateTables()
        {
            this.dtbDateRange = new System.Data.DataTable("tblTranMaster");
            this.dtbDateRange.Columns.Add("TranDateFrom", typeof(System.DateTime));
            this.dtbDateRange.Columns.Add("TranDateThrough", typeof(System.DateTime));

            this.dtbSortOrder = new System.Data.DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        protected override void SetParams()
        {
            // Find returns null when the loaded report has no such parameter, and that block is
            // then skipped, so a report lacking any of these four still prints.
            ParameterField field = base.Report.ParameterFields.Find("prmFromDate", null);
            if (field != null)
            {
                field.CurrentValues.Clear();

                this.objDiscrete = null;
                this.objDiscrete = new ParameterDiscreteValue();
                // The picker value is converted to DateTime so the parameter receives a date, not
                // its text.
                this.objDiscrete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                field.CurrentValues.Add(this.objDiscrete);
            }
            field = base.Report.ParameterFields.Find("prmToDate", null);
            if (field != null)
            {
                field.CurrentValues.Clear();

                this.objDiscrete = null;
                this.objDiscrete = new ParameterDiscreteValue();
                this.objDiscrete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                field.CurrentValues.Add(this.objDiscrete);
            }

            field = null;
            field = base.Report.ParameterFields.Find("prmNo", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscrete = null;
                this.objDiscrete = new ParameterDiscreteValue();
                // prmNo and prmYes always receive the literal strings "No" and "Yes", whatever the
                // user selected.
                this.objDiscrete.Value = "No";
                field.CurrentValues.Add(this.objDiscrete);
            }

            field = null;
            field = base.Report.ParameterFields.Find("prmYes", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscrete = null;
                this.objDiscrete = new ParameterDiscreteValue();
                this.objDiscrete.Value = "Yes";
                field.CurrentValues.Add(this.objDiscrete);
            }
        }

        private void GetDateRange()
        {
            // Clearing first keeps the table at one row even when the report is prepared several
            // times.
            this.dtbDateRange.Clear();
            DataRow dr;
            dr = this.dtbDateRange.NewRow();
            dr["TranDateFrom"] = this.ldpFrom.NordabexDatePicker.Value;
            dr["TranDateThrough"] = this.ldpTo.NordabexDatePicker.Value;
            this.dtbDateRange.Rows.Add(dr);
        }
        private void GetOrderBy()
        {
            this.dtbSortOrder.Clear();
            DataRow dr;
            dr = this.dtbSortOrder.NewRow();
            // Stores the bound CONST_VAL of the selection alongside its shown text.
            dr["OrderBy"] = this.cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = this.cboSortOrder.Text;
            this.dtbSortOrder.Rows.Add(dr);
        }
        
        /// <summary>
        /// Overrides the designer's 1900-01-01 start, so a new form opens with a one-day range of
        /// today.
        /// </summary>
        public override void FormLoad()
        {
            this.CreateTables();
            this.ldpFrom.DatePickerValue = System.DateTime.Today;
            this.ldpTo.DatePickerValue = System.DateTime.Today;
        }
        
        protected override void Export()
        {
            base.Export();
        }

        protected override void Print()
        {
            base.Print();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
        }

        protected override void CloseFilter()
        {
            base.CloseFilter();
        }

        protected override bool PrepareReport()
        {
            // Int32.Parse throws FormatException if ReportID or the selected view value is not
            // numeric. The chosen view, for example value 2, selects which report document is
            // loaded.
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(ReportID), NORDABEXInit.CompanyID, Int32.Parse(this.lcgReportType.SelectedValue.ToString())));
            this.GetDateRange();
            this.GetOrderBy();
            DataSet dtsBaseSource = base.GetLimitOptions(true);
            // The date and sort tables join the limit options so one XML document carries every
            // filter.
            dtsBaseSource.Tables.Add(this.dtbDateRange);
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            base.SetDataSource(dtsBaseSource);
            // GetXml serializes every table in the set, including the two just added, for the
            // remote data query.
            base.PrepareReportData(r => r.GetReportDataForRefundListReport(Int32.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));
            return true;
        }
        #endregion
        /// <summary>
        /// Only the designer container is disposed here; base.Dispose handles the inherited
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpRefundDateRange = new NordabexGroupBox(this.components);
            this.grpReportType = new NordabexGroupBox(this.components);
            this.grpSortOrder = new NordabexGroupBox(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.lcgReportType = new NordabexCombo(this.components);
            this.cboSortOrder = new NordabexCombo(this.components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            this.grpRefundDateRange.SuspendLayout();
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
            ((NordabexBaseSetupForm)this).btnClose.Location = new System.Drawing.Point(627, 417);
            // 
            // grpRefundDateRange
            // 
            this.grpRefundDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpRefundDateRange.Controls.Add(this.ldpTo);
            this.grpRefundDateRange.Controls.Add(this.ldpFrom);
            this.grpRefundDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpRefundDateRange.Name = "grpRefundDateRange";
            this.grpRefundDateRange.Size = new System.Drawing.Size(328, 66);
            this.grpRefundDateRange.TabIndex = 200;
            this.grpRefundDateRange.TabStop = false;
            this.grpRefundDateRange.Tag = "grpRefundDateRange";
            this.grpRefundDateRange.Text = "Refund dates";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = System.DateTime.Now;
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanEqual;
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
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.lcgReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 140);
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
            this.grpSortOrder.Location = new System.Drawing.Point(368, 83);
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
            this.cboSortOrder.TabIndex = 340;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // RefundList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(708, 448);
            this.Controls.Add(this.grpRefundDateRange);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Name = "RefundList";
            this.Tag = "RefundList";
            this.Text = "Refund List Report";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.grpRefundDateRange, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(((NordabexBaseSetupForm)this).btnClose, 0);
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
            this.grpRefundDateRange.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
