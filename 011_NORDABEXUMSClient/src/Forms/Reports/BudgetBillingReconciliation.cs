/*
 * Budget billing reconciliation report form that gathers a transaction date and time range, a sort
 * order and a report type, then sends them with the base limit filters to fetch report data.
 * PreLoadData fills both combos from one remote call and defaults the range to today, from
 * midnight to 23:59:59. FormLoad builds the two local tables, and PrepareReport fills each with a
 * single row before adding them to the base limit DataSet, whose XML requests the data. SetParams
 * then pushes the date-only picker values into the report parameters. CreateTables must run before
 * PrepareReport, since GetDates and GetOrderBy clear tables that are null until then.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    #region Class Specifications
    /*----------------------------------------------------------------------------------
    Description :   This is the BudgetBillingReconciliation form to display report.
    * --------------------------------------------------------------------------------*/
    #endregion
    public class BudgetBillingReconciliation : NordabexReportBaseForm
    {
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpDateRange;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpFrom;
        private NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl ldpTo;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        private NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox grpReportType;
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cboReportType;
        private System.ComponentModel.IContainer components;

        #region Global Declarations
        /// <summary>
        /// Table named "SortBy", filled by GetOrderBy with one row holding the sort combo's value
        /// and display text.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// Table named "tblTranMaster", filled by GetDates with one row holding the combined start
        /// and end date-times.
        /// </summary>
        private DataTable dtbTranMaster;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpToTime;
        private NORDABEX.UMS.FWK.UI.DateTimePicker.NordabexDateTimePicker ldpFromTime;
        /// <summary>
        /// Reused for both report parameters, with a new instance made each time so each parameter
        /// holds its own value object.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        #endregion

        #region Constructor
        public BudgetBillingReconciliation()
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

        #region Component Designer generated code

        /*VS2005 designer doesn't follow code conding guidlines . 
         * please make sure any changes done here still  follows code conding guidlines.*/
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpDateRange = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.ldpTo = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.ldpFrom = new NORDABEX.UMS.FWK.UI.NordabexBtnGrp.NordabexLblDatePickerControl();
            this.grpSortOrder = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpReportType = new NORDABEX.UMS.FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboReportType = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo(this.components);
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
            this.grpDateRange.SuspendLayout();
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
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpDateRange
            // 
            this.grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpDateRange.Controls.Add(this.ldpToTime);
            this.grpDateRange.Controls.Add(this.ldpFromTime);
            this.grpDateRange.Controls.Add(this.ldpTo);
            this.grpDateRange.Controls.Add(this.ldpFrom);
            this.grpDateRange.Location = new System.Drawing.Point(368, 10);
            this.grpDateRange.Name = "grpDateRange";
            this.grpDateRange.Size = new System.Drawing.Size(298, 96);
            this.grpDateRange.TabIndex = 200;
            this.grpDateRange.TabStop = false;
            this.grpDateRange.Tag = "grpTransactionDateRange";
            this.grpDateRange.Text = "Transaction date range";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ldpTo.DatePickerValue = new System.DateTime(2013, 6, 17, 10, 55, 4, 607);
            this.ldpTo.LabelText = "To:";
            this.ldpTo.Location = new System.Drawing.Point(110, 20);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanAndEqual;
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
            this.ldpFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanAndEqual;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 210;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(368, 113);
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
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Items.AddRange(new object[] {
            "Account #",
            "Customer Name",
            "Location #",
            "Reading Sequence",
            "Route ",
            "Service Address",
            "Zip Code"});
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 240;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(368, 174);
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
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Items.AddRange(new object[] {
            "Detailed",
            "Summary"});
            this.cboReportType.Location = new System.Drawing.Point(10, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(278, 21);
            this.cboReportType.TabIndex = 260;
            this.cboReportType.ViewEnabled = false;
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
            this.ldpToTime.TabIndex = 230;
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
            this.ldpFromTime.TabIndex = 229;
            this.ldpFromTime.Value = new System.DateTime(2013, 6, 17, 10, 41, 23, 99);
            // 
            // BudgetBillingReconciliation
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpDateRange);
            this.Name = "BudgetBillingReconciliation";
            this.Tag = "BudgetBillingReconciliation";
            this.Text = "Budget Billing Reconciliation";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);            
            this.Controls.SetChildIndex(this.grpDateRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpReportType, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpLimitDetails.ResumeLayout(false);
            this.grpSearchLocationCustomer.ResumeLayout(false);
            this.grpCodeFilters.ResumeLayout(false);
            this.grpSearchRoutes.ResumeLayout(false);
            this.grpSearchCycles.ResumeLayout(false);
            this.grpSearchCommunities.ResumeLayout(false);
            this.grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            this.grpDateRange.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Overridden methods
        /// <summary>
        /// Loads the base limit options first, then the combo lists, then the default range; any
        /// failure shows a message and returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnPreLoad = true;
            try
            {
                base.PreloadBaseLimitData(RemoteObjects.
                    Invoke<ICommonUtils, DataSet>(
                    objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                DataSet dtsResult =
                    RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.BudgetBillReconciliationPrepopulate());

                // Both tables come from one remote result, and the member names are upper-cased
                // ("CONST_NAME", "CONST_VAL") to match the returned columns.
                cboReportType.DataSource = dtsResult.Tables["ReportView"];
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

                cboSortOrder.DataSource = dtsResult.Tables["SortOrder"];
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();


                // Builds today at 23:59:59 by adding 23 hours, 59 minutes and 59 seconds to
                // midnight, so a default end covers the whole day.
                ldpToTime.Value = DateTime.Today;
                ldpToTime.Value = ldpToTime.Value.AddHours(23);
                ldpToTime.Value = ldpToTime.Value.AddMinutes(59);
                ldpToTime.Value = ldpToTime.Value.AddSeconds(59);

                // Today at midnight, so with the end time above the default range spans all of
                // today.
                ldpFromTime.Value = DateTime.Today;
                ldpTo.DatePickerValue = DateTime.Today;
                ldpFrom.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException Fex)
            {
                MessageBox.Show(this, Fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoad = false;
            }
            catch (Exception exp)
            {               
                MessageBox.Show(this, CustomMessage.Get(exp), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnPreLoad = false;
            }
            return blnPreLoad;
        }
        #endregion

        #region User defined methods

        #region Helper Methods
        private void CreateTables()
        {
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// Each picker date has its hours, minutes and seconds subtracted and the matching time
        /// picker's values added. For example, a From date held at 10:55:04 with a From time of
        /// 08:30 gives 08:30:00 that day.
        /// </summary>
        private void GetDates()
        {
            this.dtbTranMaster.Clear();
            DateTime tranDateFrom = ldpFrom.DatePickerValue;
            tranDateFrom = tranDateFrom.AddHours(-tranDateFrom.Hour);
            tranDateFrom = tranDateFrom.AddMinutes(-tranDateFrom.Minute);
            tranDateFrom = tranDateFrom.AddSeconds(-tranDateFrom.Second);
            // Only hours and minutes are taken for the start, so it always falls on a whole
            // minute.
            tranDateFrom = tranDateFrom.AddHours(ldpFromTime.Value.Hour);
            tranDateFrom = tranDateFrom.AddMinutes(ldpFromTime.Value.Minute);

            DateTime tranDateThrough = ldpTo.DatePickerValue;
            // Same rebuild as the start date, plus the To time's seconds, so a To time of
            // 11:59:59 PM gives 23:59:59 and the last minute of the day is included.
            tranDateThrough = tranDateThrough.AddHours(-tranDateThrough.Hour);
            tranDateThrough = tranDateThrough.AddMinutes(-tranDateThrough.Minute);
            tranDateThrough = tranDateThrough.AddSeconds(-tranDateThrough.Second);
            tranDateThrough = tranDateThrough.AddHours(ldpToTime.Value.Hour);
            tranDateThrough = tranDateThrough.AddMinutes(ldpToTime.Value.Minute);
            tranDateThrough = tranDateThrough.AddSeconds(ldpToTime.Value.Second);

            // Clear at the top of the method leaves exactly one row, so repeated previews do not
            // pile up ranges.
            DataRow rowTranMaster = dtbTranMaster.NewRow();
            rowTranMaster["TranDateFrom"] = tranDateFrom;
            rowTranMaster["TranDateThrough"] = tranDateThrough;
            dtbTranMaster.Rows.Add(rowTranMaster);
        }
        /// <summary>
        /// Stores SelectedValue, which is the CONST_VAL column, as the sort key and the visible
        /// combo text for display.
        /// </summary>
        private void GetOrderBy()
        {
            this.dtbSortOrder.Clear();
            DataRow rowSortOrder = dtbSortOrder.NewRow();
            rowSortOrder["OrderBy"] = cboSortOrder.SelectedValue;
            rowSortOrder["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(rowSortOrder);

        }
        #endregion

        /// <summary>
        /// Report layout is chosen from the report ID, the company and the report type value.
        /// Int32.Parse throws on a non-numeric ReportID, and a null SelectedValue converts to 0.
        /// </summary>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r
          .GetReportDocumentName(Int32.Parse(ReportID), 
          NORDABEXInit.CompanyID, 
          Convert.ToInt32(cboReportType.SelectedValue)));

            // Both tables are refilled here before being attached below, so the XML carries the
            // current selections.
            GetOrderBy();
            GetDates();

            //Fetch prepopulation data from base class
            DataSet dtsBaseSource = GetLimitOptions(true);

            //Adding local tables to the base source
            dtsBaseSource.Tables.Add(this.dtbTranMaster);
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            SetDataSource(dtsBaseSource);
            // Prepare report
            this.PrepareReportData(r => r.GetReportData(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, (dtsBaseSource.GetXml()),
                Utilities.ReportQueryID));

            // Returns true whenever it finishes, because errors propagate to the caller instead of
            // being caught here.
            return true;
        }

        /// <summary>
        /// Parameters receive the date picker values only, not the date-times built by GetDates. A
        /// parameter that the report lacks is skipped.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField field = this.Report.ParameterFields.Find("prmFromDate", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.ldpFrom.DatePickerValue;
                field.CurrentValues.Add(this.objDiscerete);
            }

            field = null;
            field = this.Report.ParameterFields.Find("prmToDate", null);
            if (field != null)
            {
                field.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.ldpTo.DatePickerValue;
                field.CurrentValues.Add(this.objDiscerete);
            }
        }
        /// <summary>
        /// Creates the local tables that PrepareReport depends on and sets the From date to today.
        /// </summary>
        public override void FormLoad()
        {           
            CreateTables();
            ldpFrom.DatePickerValue = DateTime.Today;
        }
        #endregion

    }
}
