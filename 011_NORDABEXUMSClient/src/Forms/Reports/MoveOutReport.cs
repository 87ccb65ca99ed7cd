/*
 * Runs a move-out report: the form loads its combo options from remote services, then builds a
 * report request from the user's choices. PreLoadData must run before PrepareReport, because it
 * binds the three combos and creates the two scratch tables that GetOrderBy and GetReportView
 * fill. PrepareReport writes the chosen sort order and report view into one-row tables and adds
 * them to the limit-options DataSet. It then sends that DataSet as XML, together with the date
 * range, grouping, vacancy flag and report type, to request the data. SetParams copies the same
 * dates, grouping text and vacancy flag into the Crystal parameters it finds by name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Reports;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class MoveOutReport : NordabexReportBaseForm
    {
        #region Member Variables

        /// <summary>
        /// Holds the remote prepopulate result; its Group, SortOrder and ReportView tables are the
        /// data sources of the three combos.
        /// </summary>
        DataSet dtsPreloadData = null;

        /// <summary>
        /// Created by CreateTables and refilled with a single row on every PrepareReport call.
        /// </summary>
        private DataTable dtbSortOrder = null;                              //sort by
        private DataTable dtbReportView = null;

        private IContainer components;
        private NordabexGroupBox grpMoveOutDates;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private NordabexGroupBox grpFilterOptions;
        private NordabexCheckBox chkShowVacantOnly;
        private NordabexGroupBox grpGrouping;
        private NordabexCombo cboGroupBy;
        private NordabexCombo cboSortOrder;
        private NordabexGroupBox grpSortOrder;
        private NordabexCombo cboReportType;
        private NordabexGroupBox grpReportType;
        #endregion

        #region Constructor

        public MoveOutReport()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides
        public override bool PreLoadData()
        {
            bool result = true;
            try
            {
                // Limit options are loaded and handed to the base form before the report-specific
                // lists are fetched.
                DataSet dtsLimitData = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dtsLimitData);
                dtsPreloadData = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MoveOutReportPrepopulate());

                cboGroupBy.DataSource = dtsPreloadData.Tables["Group"];
                // The members are bound to the uppercased names CONST_VAL and CONST_NAME, so the
                // returned tables are bound under those names.
                cboGroupBy.ValueMember = "const_val".ToUpper();
                cboGroupBy.DisplayMember = "const_name".ToUpper();

                cboSortOrder.DataSource = dtsPreloadData.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dtsPreloadData.Tables["ReportView"];
                cboReportType.ValueMember = "const_val".ToUpper();
                cboReportType.DisplayMember = "const_name".ToUpper();

                // Reached only when every remote call and binding above succeeded; otherwise both
                // scratch tables stay null.
                CreateTables();
            }
            catch (FacadeException ex)
            {
                // Facade errors show their own message, and returning false reports the failed
                // preload to the caller.
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                result = false;
            }
            catch (Exception ex)
            {
                // Other errors show a custom message and also return false.
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                result = false;
            }
            return result;
        }

        public override void FormLoad()
        {
            // Both pickers start at today, replacing the fixed values set in InitializeComponent.
            ldpFrom.DatePickerValue = DateTime.Today;
            ldpTo.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Function to create the temporary tables with sort order & report view
        /// </summary>
        private void CreateTables()
        {
            //sort order
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            //report view
            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));
        }

        protected override bool PrepareReport()
        {
            // The report type's selected value must parse as an int here and again as a ReportView
            // name or number on the next line; Enum.Parse accepts a numeric string such as "2" as
            // the member with value 2.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));
            ReportView = (ReportView)Enum.Parse(typeof(ReportView), cboReportType.SelectedValue.ToString());

            // The one-row tables are refilled before they are added to the DataSet, so the XML
            // carries the current selections.
            GetReportView();
            GetOrderBy();
            DataSet dtsMetricSource = GetLimitOptions(true);
            dtsMetricSource.Tables.Add(dtbSortOrder);
            dtsMetricSource.Tables.Add(dtbReportView);

            SetDataSource(dtsMetricSource);

            // GetXml serialises the limits together with the SortBy and ReportView tables. The
            // grouping is passed by its value, while SetParams gives the report the grouping's
            // display text.
            PrepareReportData(r => r.GetReportDataForMoveOutReport(int.Parse(ReportID),
                                                            NORDABEXInit.CompanyID,
                                                            dtsMetricSource.GetXml(),
                                                            cboGroupBy.SelectedValue.ToString(),
                                                            ldpFrom.DatePickerValue,
                                                            ldpTo.DatePickerValue,
                                                            chkShowVacantOnly.Checked,
                                                            Convert.ToInt32(cboReportType.SelectedValue),
                                                            Utilities.ReportQueryID));

            return true;
        }

        /// <summary>
        /// Function to get the data from the orderby combo and create it in the orderby table
        /// </summary>
        private void GetOrderBy()
        {
            // Clear removes the rows but keeps the columns, so after this method the table holds
            // exactly one row: the selected value and the text shown in the combo.
            dtbSortOrder.Clear();
            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = cboSortOrder.SelectedValue;
            dr["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(dr);
        }

        /// <summary>
        /// Function to get the data from the reporttype combo and create it in the report type table
        /// </summary>
        private void GetReportView()
        {
            // Same one-row rule as GetOrderBy, applied to the report type combo.
            dtbReportView.Clear();
            DataRow dr = dtbReportView.NewRow();
            dr["ReportViewID"] = cboReportType.SelectedValue;
            dr["ReportView"] = cboReportType.Text;
            dtbReportView.Rows.Add(dr);
        }

        /// <summary>
        /// function to send crystal parameters from the report.
        /// comparised of various conditions depending on filters applied.
        /// </summary>
        protected override void SetParams()
        {
            ParameterField PField;
            ParameterDiscreteValue PValue;

            // Find returns null when the loaded report has no parameter of that name, and that
            // block is then skipped. Clearing before Add leaves exactly one discrete value.
            PField = Report.ParameterFields.Find("prmFromDate", null);
            if (PField != null)
            {
                PField.CurrentValues.Clear();
                PValue = new ParameterDiscreteValue();
                PValue.Value = ldpFrom.DatePickerValue;
                PField.CurrentValues.Add(PValue);
            }

            PField = null;
            PField = Report.ParameterFields.Find("prmToDate", null);
            if (PField != null)
            {
                PField.CurrentValues.Clear();
                PValue = new ParameterDiscreteValue();
                PValue.Value = ldpTo.DatePickerValue;
                PField.CurrentValues.Add(PValue);
            }


            PField = null;
            PField = Report.ParameterFields.Find("prmGroupField", null);
            if (PField != null)
            {
                PField.CurrentValues.Clear();
                PValue = new ParameterDiscreteValue();
                // The report receives the displayed grouping name, not the value sent to the data
                // request.
                PValue.Value = cboGroupBy.Text;
                PField.CurrentValues.Add(PValue);
            }


            PField = null;
            PField = Report.ParameterFields.Find("prmShowVacantOnly", null);
            if (PField != null)
            {
                PField.CurrentValues.Clear();
                PValue = new ParameterDiscreteValue();
                // The checkbox state goes in as a boolean, matching the flag passed in
                // PrepareReport.
                PValue.Value = chkShowVacantOnly.Checked;
                PField.CurrentValues.Add(PValue);
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the container created in InitializeComponent is disposed here; the base form
            // disposes the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it adds the five report-specific group boxes on the right-hand side. It
        /// suspends and resumes the inherited group boxes as well, so the base layout is not
        /// recalculated halfway through the setup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.grpMoveOutDates = new NordabexGroupBox(components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.grpFilterOptions = new NordabexGroupBox(components);
            this.chkShowVacantOnly = new NordabexCheckBox(components);
            this.grpGrouping = new NordabexGroupBox(components);
            this.cboGroupBy = new NordabexCombo(components);
            this.cboSortOrder = new NordabexCombo(components);
            this.grpSortOrder = new NordabexGroupBox(components);
            this.cboReportType = new NordabexCombo(components);
            this.grpReportType = new NordabexGroupBox(components);
            this.grpLimitDetails.SuspendLayout();
            this.grpSearchLocationCustomer.SuspendLayout();
            this.grpCodeFilters.SuspendLayout();
            this.grpSearchRoutes.SuspendLayout();
            this.grpSearchCycles.SuspendLayout();
            this.grpSearchCommunities.SuspendLayout();
            this.grpSearchBillGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eprValidate)).BeginInit();
            this.grpMoveOutDates.SuspendLayout();
            this.grpFilterOptions.SuspendLayout();
            this.grpGrouping.SuspendLayout();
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
            // ocgOKCancel
            // 
            this.ocgOKCancel.CancelBtnVisible = true;
            // 
            // grpMoveOutDates
            // 
            this.grpMoveOutDates.BackgroundImageLayout = ImageLayout.None;
            this.grpMoveOutDates.Controls.Add(this.ldpTo);
            this.grpMoveOutDates.Controls.Add(this.ldpFrom);
            this.grpMoveOutDates.Location = new System.Drawing.Point(364, 10);
            this.grpMoveOutDates.Name = "grpMoveOutDates";
            this.grpMoveOutDates.Size = new System.Drawing.Size(306, 68);
            this.grpMoveOutDates.TabIndex = 190;
            this.grpMoveOutDates.TabStop = false;
            this.grpMoveOutDates.Tag = "grpMoveOutDates";
            this.grpMoveOutDates.Text = "MOVE OUT DATES";
            // 
            // ldpTo
            // 
            this.ldpTo.DatePickerValue = new System.DateTime(2008, 1, 23, 16, 3, 42, 450);
            this.ldpTo.IsMandatory = false;
            this.ldpTo.IsValid = false;
            this.ldpTo.LabelText = "TO";
            this.ldpTo.Location = new System.Drawing.Point(106, 20);
            this.ldpTo.MessageKey = null;
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 1;
            this.ldpTo.Tag = "ldpDateRangeTo";
            // 
            // ldpFrom
            // 
            this.ldpFrom.DatePickerValue = new System.DateTime(2008, 1, 23, 16, 3, 42, 465);
            this.ldpFrom.IsMandatory = false;
            this.ldpFrom.IsValid = false;
            this.ldpFrom.LabelText = "FROM";
            this.ldpFrom.Location = new System.Drawing.Point(10, 20);
            this.ldpFrom.MessageKey = null;
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 0;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            // 
            // grpFilterOptions
            // 
            this.grpFilterOptions.BackgroundImageLayout = ImageLayout.None;
            this.grpFilterOptions.Controls.Add(this.chkShowVacantOnly);
            this.grpFilterOptions.Location = new System.Drawing.Point(365, 85);
            this.grpFilterOptions.Name = "grpFilterOptions";
            this.grpFilterOptions.Size = new System.Drawing.Size(305, 48);
            this.grpFilterOptions.TabIndex = 200;
            this.grpFilterOptions.TabStop = false;
            this.grpFilterOptions.Tag = "grpFilterOptions";
            this.grpFilterOptions.Text = "FILTER OPTIONS";
            // 
            // chkShowVacantOnly
            // 
            this.chkShowVacantOnly.AutoSize = true;
            this.chkShowVacantOnly.FlatStyle = FlatStyle.System;
            this.chkShowVacantOnly.Location = new System.Drawing.Point(9, 20);
            this.chkShowVacantOnly.Name = "chkShowVacantOnly";
            this.chkShowVacantOnly.Size = new System.Drawing.Size(208, 18);
            this.chkShowVacantOnly.TabIndex = 0;
            this.chkShowVacantOnly.Tag = "chkShowVacantOnly";
            this.chkShowVacantOnly.Text = "SHOW ONLY VACANT LOCATIONS";
            this.chkShowVacantOnly.UseVisualStyleBackColor = true;
            // 
            // grpGrouping
            // 
            this.grpGrouping.BackgroundImageLayout = ImageLayout.None;
            this.grpGrouping.Controls.Add(this.cboGroupBy);
            this.grpGrouping.Location = new System.Drawing.Point(365, 140);
            this.grpGrouping.Name = "grpGrouping";
            this.grpGrouping.Size = new System.Drawing.Size(305, 54);
            this.grpGrouping.TabIndex = 210;
            this.grpGrouping.TabStop = false;
            this.grpGrouping.Tag = "grpGrouping";
            this.grpGrouping.Text = "GROUPING";
            // 
            // cboGroupBy
            // 
            this.cboGroupBy.AddBlankRow = false;
            this.cboGroupBy.DescriptionMember = "";
            this.cboGroupBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboGroupBy.FormattingEnabled = true;
            this.cboGroupBy.IsMandatory = false;
            this.cboGroupBy.IsValid = true;
            this.cboGroupBy.Location = new System.Drawing.Point(9, 20);
            this.cboGroupBy.MessageKey = null;
            this.cboGroupBy.Name = "cboGroupBy";
            this.cboGroupBy.ShowDescription = false;
            this.cboGroupBy.Size = new System.Drawing.Size(285, 21);
            this.cboGroupBy.TabIndex = 0;
            this.cboGroupBy.ViewEnabled = false;
            // 
            // cboSortOrder
            // 
            this.cboSortOrder.AddBlankRow = false;
            this.cboSortOrder.DescriptionMember = "";
            this.cboSortOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSortOrder.FormattingEnabled = true;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(9, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.ShowDescription = false;
            this.cboSortOrder.Size = new System.Drawing.Size(285, 21);
            this.cboSortOrder.TabIndex = 0;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.BackgroundImageLayout = ImageLayout.None;
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.Location = new System.Drawing.Point(366, 200);
            this.grpSortOrder.Name = "grpSortOrder";
            this.grpSortOrder.Size = new System.Drawing.Size(305, 54);
            this.grpSortOrder.TabIndex = 220;
            this.grpSortOrder.TabStop = false;
            this.grpSortOrder.Tag = "grpSortOrder";
            this.grpSortOrder.Text = "SORT ORDER";
            // 
            // cboReportType
            // 
            this.cboReportType.AddBlankRow = false;
            this.cboReportType.DescriptionMember = "";
            this.cboReportType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboReportType.FormattingEnabled = true;
            this.cboReportType.IsMandatory = false;
            this.cboReportType.IsValid = true;
            this.cboReportType.Location = new System.Drawing.Point(9, 20);
            this.cboReportType.MessageKey = null;
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.ShowDescription = false;
            this.cboReportType.Size = new System.Drawing.Size(285, 21);
            this.cboReportType.TabIndex = 0;
            this.cboReportType.ViewEnabled = false;
            // 
            // grpReportType
            // 
            this.grpReportType.BackgroundImageLayout = ImageLayout.None;
            this.grpReportType.Controls.Add(this.cboReportType);
            this.grpReportType.Location = new System.Drawing.Point(366, 260);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(305, 54);
            this.grpReportType.TabIndex = 230;
            this.grpReportType.TabStop = false;
            this.grpReportType.Tag = "grpReportType";
            this.grpReportType.Text = "REPORT TYPE";
            // 
            // MoveOutReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 458);
            this.Controls.Add(this.grpReportType);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpGrouping);
            this.Controls.Add(this.grpFilterOptions);
            this.Controls.Add(this.grpMoveOutDates);
            this.Name = "MoveOutReport";
            this.Text = "MoveOutReport";
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpMoveOutDates, 0);
            this.Controls.SetChildIndex(this.grpFilterOptions, 0);
            this.Controls.SetChildIndex(this.grpGrouping, 0);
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
            this.grpMoveOutDates.ResumeLayout(false);
            this.grpFilterOptions.ResumeLayout(false);
            this.grpFilterOptions.PerformLayout();
            this.grpGrouping.ResumeLayout(false);
            this.grpSortOrder.ResumeLayout(false);
            this.grpReportType.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
