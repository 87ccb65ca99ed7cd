/*
 * Collects a date range, a sort order and a report type for a Crystal report, on top of the limit
 * filters the base report form supplies. PreLoadData fetches limit options and the two combo lists
 * from remote services, and sets both dates to today. PrepareReport copies the current selections
 * into three one-row local tables, adds them to the base limit DataSet, and sends that DataSet's
 * XML to the server for the report data. SetParams feeds the dates and the detailed or summary
 * flag straight into the report's parameters. CreateTables, called from FormLoad, must run before
 * PrepareReport, because the Get methods fill those tables.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class MFIHistory : NordabexReportBaseForm
    {
        /// <summary>
        /// One-row table named SortBy that holds the chosen sort value and its display text; it is
        /// rebuilt on every PrepareReport.
        /// </summary>
        private DataTable dtbSortOrder;
        /// <summary>
        /// One-row table named tblTranMaster that holds the From and To dates.
        /// </summary>
        private DataTable dtbTranMaster;
        /// <summary>
        /// One-row table named ReportView that holds the chosen report type value and its text.
        /// </summary>
        private DataTable dtbReportView;
        /// <summary>
        /// Shared holder for the value most recently added to a report parameter; SetParams
        /// replaces it for each parameter in turn.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        private IContainer components;
        private NordabexGroupBox grpDateRange;
        private NordabexLblDatePickerControl ldpDateFrom;
        private NordabexLblDatePickerControl ldpDateTo;
        private NordabexGroupBox grpSort;
        private NordabexCombo cmbSort;
        private NordabexGroupBox grpReportType;
        private NordabexCombo cmbReportType;

        /// <summary>
        /// Constructor: Initializing UI.
        /// </summary>
        public MFIHistory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// FormLoad: Create Local Data Tables
        /// </summary>
        public override void FormLoad()
        {
            CreateTables();
        }

        /// <summary>
        /// PreLoadData: Bind controls with default data.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // Overrides the designer defaults (From 1900-01-01, To the moment of
                // construction), so both pickers open on today's date.
                this.ldpDateFrom.DatePickerValue = DateTime.Today;
                this.ldpDateTo.DatePickerValue = DateTime.Today;

                // The limit options are fetched for the current company and handed to the base
                // form to fill its shared filter controls.
                DataSet dtsLimitDetails = RemoteObjects.Invoke<ICommonUtils, DataSet>
                (objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));

                this.PreloadBaseLimitData(dtsLimitDetails);

                // The service is expected to return tables named SortOrder and ReportView; both
                // combos bind to them by name.
                DataSet dtsReport = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MFIHistoryPrePopulate());

                if (dtsReport != null && dtsReport.Tables.Count > 0)
                {
                    this.cmbSort.DataSource = dtsReport.Tables["SortOrder"];
                    // Member names are upper-cased, so the bound columns are CONST_VAL and
                    // CONST_NAME.
                    this.cmbSort.ValueMember = "const_val".ToUpper();
                    this.cmbSort.DisplayMember = "const_name".ToUpper();
                    this.cmbReportType.DataSource = dtsReport.Tables["ReportView"];
                    this.cmbReportType.ValueMember = "const_val".ToUpper();
                    this.cmbReportType.DisplayMember = "const_name".ToUpper();
                }
                else
                {
                    // A null or table-less result returns false, which signals to the caller that
                    // preloading failed.
                    return false;
                }

                return true;
            }
            catch (FacadeException ex)
            {
                // Facade errors already carry a user-facing message, so it is shown unchanged.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception is turned into a message through CustomMessage with the
                // Silent error type.
                MessageBox.Show(this, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Silent),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// SetParams: Set parameters for crystal report.
        /// </summary>
        protected override void SetParams()
        {
            // Each parameter is looked up by name and skipped if the loaded report lacks it;
            // clearing CurrentValues first keeps repeated previews from piling up values.
            ParameterField objField = Report.ParameterFields.Find("prmFromDate", null);
            if (objField != null)
            {
                objField.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.ldpDateFrom.DatePickerValue;
                objField.CurrentValues.Add(objDiscerete);
            }

            objField = null;
            objField = Report.ParameterFields.Find("prmToDate", null);
            if (objField != null)
            {
                objField.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.ldpDateTo.DatePickerValue;
                objField.CurrentValues.Add(objDiscerete);
            }

            objField = null;
            objField = Report.ParameterFields.Find("prmDetailed", null);
            if (objField != null)
            {
                objField.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                // The report type value is compared as a string: "3" sends "Detailed", and any
                // other value, such as "1", sends "Summary".
                if (this.cmbReportType.SelectedValue.ToString() == "3")
                {
                    this.objDiscerete.Value = "Detailed";
                }
                else
                {
                    this.objDiscerete.Value = "Summary";
                }
                objField.CurrentValues.Add(objDiscerete);
            }
        }

        /// <summary>
        /// PrepareReport: Prepare report for crystal report.
        /// </summary>
        protected override bool PrepareReport()
        {
            // The selected report type is passed along with the report ID and company, so the
            // report document chosen can differ by type.
            PrepareReportDocumentName(r => r.GetReportDocumentName(ReportID.ToInt(), NORDABEXInit.CompanyID, cmbReportType.SelectedValue.ToInt()));

            // These three calls refresh the local tables from the controls as they are now, so the
            // data source below reflects the latest choices.
            GetOrderBy();
            GetDates();
            GetReportView();

            // GetLimitOptions(true) gives the base form's filter DataSet, and the three local
            // tables are appended to it.
            DataSet dtsBaseSource = GetLimitOptions(true);
            dtsBaseSource.Tables.Add(this.dtbSortOrder);
            dtsBaseSource.Tables.Add(this.dtbTranMaster);
            dtsBaseSource.Tables.Add(this.dtbReportView);

            SetDataSource(dtsBaseSource);

            // The whole DataSet is serialized with GetXml, so the server reads every filter, date
            // and sort choice from that XML.
            PrepareReportData(r =>
            r.GetReportData(ReportID.ToInt(), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// CreateTables: Create local data tables.
        /// </summary>
        private void CreateTables()
        {
            // The table and column names become element names in the XML sent to the server, so
            // renaming them changes that payload.
            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));

            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
        }

        /// <summary>
        /// GetOrderBy: Get selected order by value.
        /// </summary>
        private void GetOrderBy()
        {
            // Clear followed by one new row keeps the table at exactly one row: the current sort
            // choice.
            this.dtbSortOrder.Clear();
            DataRow drSortBy = this.dtbSortOrder.NewRow();
            drSortBy["OrderBy"] = this.cmbSort.SelectedValue;
            // Text stores the visible label beside the value, so the report can show the sort
            // name.
            drSortBy["OrderByDisplay"] = this.cmbSort.Text;
            this.dtbSortOrder.Rows.Add(drSortBy);
        }

        /// <summary>
        /// GetDates: Get selected date range value.
        /// </summary>
        private void GetDates()
        {
            // Dates are copied as DateTime values, matching the typed columns made in
            // CreateTables.
            this.dtbTranMaster.Clear();
            DataRow drTransMaster = dtbTranMaster.NewRow();
            drTransMaster["TranDateFrom"] = this.ldpDateFrom.DatePickerValue;
            drTransMaster["TranDateThrough"] = this.ldpDateTo.DatePickerValue;
            this.dtbTranMaster.Rows.Add(drTransMaster);
        }

        /// <summary>
        /// GetReportView: Get selected report type.
        /// </summary>
        private void GetReportView()
        {
            this.dtbReportView.Clear();
            DataRow drReportView = this.dtbReportView.NewRow();
            // SelectedValue is the same value that PrepareReport and SetParams read to choose the
            // report document and its Detailed flag.
            drReportView["ReportViewID"] = this.cmbReportType.SelectedValue;
            drReportView["ReportView"] = this.cmbReportType.Text;
            this.dtbReportView.Rows.Add(drReportView);
        }

        /// <summary>
        /// Dispose(bool disposing): dispose object.
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the group boxes and combos created with it in InitializeComponent,
            // so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form disposes its own controls and resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent: Initialize UI.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            grpDateRange = new NordabexGroupBox(components);
            ldpDateFrom = new NordabexLblDatePickerControl();
            ldpDateTo = new NordabexLblDatePickerControl();
            grpSort = new NordabexGroupBox(components);
            cmbSort = new NordabexCombo(components);
            grpReportType = new NordabexGroupBox(components);
            cmbReportType = new NordabexCombo(components);
            grpLimitDetails.SuspendLayout();
            grpSearchLocationCustomer.SuspendLayout();
            grpCodeFilters.SuspendLayout();
            grpSearchRoutes.SuspendLayout();
            grpSearchCycles.SuspendLayout();
            grpSearchBillGroup.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            grpDateRange.SuspendLayout();
            grpSort.SuspendLayout();
            grpReportType.SuspendLayout();
            SuspendLayout();

            rbgReportBar.CloseBtnVisible = true;
            rbgReportBar.ExportBtnVisible = true;
            rbgReportBar.Location = new System.Drawing.Point(365, 428);
            rbgReportBar.PreviewBtnVisible = true;
            rbgReportBar.PrintBtnVisible = true;
            pbrProcess.Location = new System.Drawing.Point(10, 427);
            pbrProcess.Size = new System.Drawing.Size(348, 23);
            grpDateRange.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpDateRange.Controls.Add(ldpDateTo);
            grpDateRange.Controls.Add(ldpDateFrom);
            grpDateRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            grpDateRange.Location = new System.Drawing.Point(368, 10);
            grpDateRange.Name = "grpDateRange";
            grpDateRange.Size = new System.Drawing.Size(312, 66);
            grpDateRange.TabIndex = 200;
            grpDateRange.TabStop = false;
            grpDateRange.Text = "Date range";
            grpDateRange.ViewEnabled = false;

            ldpDateFrom.CompareWith = ldpDateTo;
            ldpDateFrom.DatePickerCausesValidation = true;
            ldpDateFrom.DatePickerEnabled = true;
            ldpDateFrom.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            ldpDateFrom.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            ldpDateFrom.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpDateFrom.DatePickerValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpDateFrom.DatePickerWidth = 90;
            ldpDateFrom.IsMandatory = false;
            ldpDateFrom.IsRequired = false;
            ldpDateFrom.LabelText = "From:";
            ldpDateFrom.LabelWidth = 33;
            ldpDateFrom.Location = new System.Drawing.Point(10, 20);
            ldpDateFrom.Name = "ldpDateFrom";
            ldpDateFrom.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.LessThanOrEqual;
            ldpDateFrom.ShowUpDown = false;
            ldpDateFrom.Size = new System.Drawing.Size(90, 36);
            ldpDateFrom.TabIndex = 210;
            ldpDateFrom.ValueToCompare = null;

            ldpDateTo.CompareWith = null;
            ldpDateTo.DatePickerCausesValidation = true;
            ldpDateTo.DatePickerEnabled = true;
            ldpDateTo.DatePickerFormat = System.Windows.Forms.DateTimePickerFormat.Short;
            ldpDateTo.DatePickerMaxDate = new System.DateTime(2079, 1, 1, 0, 0, 0, 0);
            ldpDateTo.DatePickerMinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            ldpDateTo.DatePickerValue = System.DateTime.Now;
            ldpDateTo.DatePickerWidth = 90;
            ldpDateTo.IsMandatory = false;
            ldpDateTo.IsRequired = false;
            ldpDateTo.LabelText = "To:";
            ldpDateTo.LabelWidth = 23;
            ldpDateTo.Location = new System.Drawing.Point(110, 20);
            ldpDateTo.Name = "ldpDateTo";
            ldpDateTo.Operator = NORDABEX.UMS.FWK.UI.ValidationCompareOperator.GreaterThanOrEqual;
            ldpDateTo.ShowUpDown = false;
            ldpDateTo.Size = new System.Drawing.Size(90, 36);
            ldpDateTo.TabIndex = 220;
            ldpDateTo.ValueToCompare = null;

            grpSort.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpSort.Controls.Add(cmbSort);
            grpSort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            grpSort.Location = new System.Drawing.Point(368, 86);
            grpSort.Name = "grpSort";
            grpSort.Size = new System.Drawing.Size(312, 51);
            grpSort.TabIndex = 300;
            grpSort.TabStop = false;
            grpSort.Text = "Sort order";
            grpSort.Tag = "grpSortOrder";
            grpSort.ViewEnabled = false;

            cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSort.FormattingEnabled = true;
            cmbSort.Location = new System.Drawing.Point(10, 20);
            cmbSort.Name = "cmbSort";
            cmbSort.Size = new System.Drawing.Size(292, 21);
            cmbSort.TabIndex = 310;
            cmbSort.ViewEnabled = false;

            grpReportType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            grpReportType.Controls.Add(cmbReportType);
            grpReportType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            grpReportType.Location = new System.Drawing.Point(368, 147);
            grpReportType.Name = "grpReportType";
            grpReportType.Size = new System.Drawing.Size(312, 51);
            grpReportType.TabIndex = 400;
            grpReportType.TabStop = false;
            grpReportType.Text = "Report type";
            grpReportType.ViewEnabled = false;

            cmbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbReportType.FormattingEnabled = true;
            cmbReportType.Location = new System.Drawing.Point(10, 20);
            cmbReportType.Name = "cmbReportType";
            cmbReportType.Size = new System.Drawing.Size(292, 21);
            cmbReportType.TabIndex = 410;
            cmbReportType.ViewEnabled = false;

            ClientSize = new System.Drawing.Size(690, 458);
            Controls.Add(grpReportType);
            Controls.Add(grpSort);
            Controls.Add(grpDateRange);
            Name = "MFIHistory";
            Text = "Multiple Fixed Item History";

            Controls.SetChildIndex(this.grpDateRange, 0);
            Controls.SetChildIndex(this.grpSort, 0);
            Controls.SetChildIndex(this.grpReportType, 0);
            Controls.SetChildIndex(this.btnClear, 0);
            Controls.SetChildIndex(this.btnClose, 0);
            Controls.SetChildIndex(this.grpLimitDetails, 0);
            Controls.SetChildIndex(this.grpCodeFilters, 0);
            Controls.SetChildIndex(this.pbrProcess, 0);
            Controls.SetChildIndex(this.rbgReportBar, 0);
            grpLimitDetails.ResumeLayout(false);
            grpSearchLocationCustomer.ResumeLayout(false);
            grpCodeFilters.ResumeLayout(false);
            grpSearchRoutes.ResumeLayout(false);
            grpSearchCycles.ResumeLayout(false);
            grpSearchBillGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).EndInit();
            grpDateRange.ResumeLayout(false);
            grpSort.ResumeLayout(false);
            grpReportType.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
