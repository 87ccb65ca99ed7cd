/*
 * A report form that gathers a date range, a next/last testing-date choice, an optional set of
 * test results and a sort order, and turns them into report data and Crystal Reports parameters.
 * PreLoadData fills the test result list and the sort combo from one remote call. FormLoad creates
 * two tables, and PrepareReport refills them from the current selections, appends them to the base
 * limit data set and sends that set's XML along with the dates and the next/last flag. SetParams
 * writes the dates, the next/last flag and a readable list of chosen results into the report's
 * parameter fields. The tables are null until FormLoad has run, and strSelectedTestResults holds a
 * value only after PrepareReport has rebuilt it.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Interfaces;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public class BackflowTestingSchedule : NordabexReportBaseForm
    {
        #region Control Declarations
        private FWK.UI.GroupBox.NordabexGroupBox grpRange;
        private NordabexLblDatePickerControl ldpFrom;
        private NordabexLblDatePickerControl ldpTo;
        private FWK.UI.GroupBox.NordabexGroupBox grpTestResult;
        private FWK.UI.CheckBox.NordabexCheckBox chkTestResult;
        private System.Windows.Forms.CheckedListBox lstTestResults;
        private FWK.UI.GroupBox.NordabexGroupBox grpSortOrder;
        private FWK.UI.GroupBox.NordabexGroupBox grpTestingDates;
        private FWK.UI.RadioButton.NordabexRadioButton rbtNext;
        private FWK.UI.RadioButton.NordabexRadioButton rbtLast;
        private FWK.UI.ComboBox.NordabexCombo cboSortOrder;
        /// <summary>
        /// Stays null until CreateTables runs. It is added to the data set sent in PrepareReport,
        /// so its table name "SortBy" appears in that XML.
        /// </summary>
        private System.Data.DataTable dtbSortOrder = null;
        /// <summary>
        /// Holds one row per checked test result. It carries only the ID; the display names go into
        /// strSelectedTestResults instead.
        /// </summary>
        private System.Data.DataTable dtbTestingResult = null;
        private ParameterDiscreteValue objDiscerete;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Comma-joined display names of the checked results, rebuilt on each PrepareReport and
        /// shown through prmTestResult.
        /// </summary>
        private string strSelectedTestResults = "";
        #endregion

        #region Constructor
        /// <summary>
        /// BackflowTestingSchedule
        /// </summary>
        public BackflowTestingSchedule()
        {
            InitializeComponent();
            // Makes "Last" the default, so prmNext is sent as "0" unless the user picks Next.
            rbtLast.Checked = true;
        }
        #endregion

        #region Clean up any resources being used
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpRange = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.grpTestingDates = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.rbtLast = new FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.rbtNext = new FWK.UI.RadioButton.NordabexRadioButton(this.components);
            this.ldpTo = new NordabexLblDatePickerControl();
            this.ldpFrom = new NordabexLblDatePickerControl();
            this.grpTestResult = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.chkTestResult = new FWK.UI.CheckBox.NordabexCheckBox(this.components);
            this.lstTestResults = new System.Windows.Forms.CheckedListBox();
            this.grpSortOrder = new FWK.UI.GroupBox.NordabexGroupBox(this.components);
            this.cboSortOrder = new FWK.UI.ComboBox.NordabexCombo(this.components);
            this.grpRange.SuspendLayout();
            this.grpTestingDates.SuspendLayout();
            this.grpTestResult.SuspendLayout();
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
            // grpRange
            // 
            this.grpRange.Controls.Add(this.grpTestingDates);
            this.grpRange.Controls.Add(this.ldpTo);
            this.grpRange.Controls.Add(this.ldpFrom);
            this.grpRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpRange.Location = new System.Drawing.Point(368, 10);
            this.grpRange.Name = "grpRange";
            this.grpRange.Size = new System.Drawing.Size(298, 121);
            this.grpRange.TabIndex = 200;
            this.grpRange.TabStop = false;
            this.grpRange.Tag = "grpRange";
            this.grpRange.Text = "Range";
            // 
            // grpTestingDates
            // 
            this.grpTestingDates.Controls.Add(this.rbtLast);
            this.grpTestingDates.Controls.Add(this.rbtNext);
            this.grpTestingDates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpTestingDates.Location = new System.Drawing.Point(10, 20);
            this.grpTestingDates.Name = "grpTestingDates";
            this.grpTestingDates.Size = new System.Drawing.Size(278, 45);
            this.grpTestingDates.TabIndex = 210;
            this.grpTestingDates.TabStop = false;
            this.grpTestingDates.Tag = "grpTestingDates";
            this.grpTestingDates.Text = "Testing dates";
            // 
            // rbtLast
            // 
            this.rbtLast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtLast.Location = new System.Drawing.Point(100, 20);
            this.rbtLast.Name = "rbtLast";
            this.rbtLast.Size = new System.Drawing.Size(80, 15);
            this.rbtLast.TabIndex = 230;
            this.rbtLast.TabStop = true;
            this.rbtLast.Tag = "chkLast";
            this.rbtLast.Text = "Last";
            // 
            // rbtNext
            // 
            this.rbtNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtNext.Location = new System.Drawing.Point(10, 20);
            this.rbtNext.Name = "rbtNext";
            this.rbtNext.Size = new System.Drawing.Size(80, 15);
            this.rbtNext.TabIndex = 220;
            this.rbtNext.TabStop = true;
            this.rbtNext.Tag = "chkNext";
            this.rbtNext.Text = "Next";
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
            this.ldpTo.Location = new System.Drawing.Point(110, 75);
            this.ldpTo.Name = "ldpTo";
            this.ldpTo.Operator = FWK.UI.ValidationCompareOperator.Greater;
            this.ldpTo.ShowUpDown = false;
            this.ldpTo.Size = new System.Drawing.Size(90, 36);
            this.ldpTo.TabIndex = 250;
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
            this.ldpFrom.Location = new System.Drawing.Point(10, 75);
            this.ldpFrom.Name = "ldpFrom";
            this.ldpFrom.Operator = FWK.UI.ValidationCompareOperator.Less;
            this.ldpFrom.ShowUpDown = false;
            this.ldpFrom.Size = new System.Drawing.Size(90, 36);
            this.ldpFrom.TabIndex = 240;
            this.ldpFrom.Tag = "ldpDateRangeInitial";
            this.ldpFrom.ValueToCompare = null;
            // 
            // grpTestResult
            // 
            this.grpTestResult.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpTestResult.Controls.Add(this.chkTestResult);
            this.grpTestResult.Controls.Add(this.lstTestResults);
            this.grpTestResult.Location = new System.Drawing.Point(368, 141);
            this.grpTestResult.Name = "grpTestResult";
            this.grpTestResult.Size = new System.Drawing.Size(298, 151);
            this.grpTestResult.TabIndex = 260;
            this.grpTestResult.TabStop = false;
            this.grpTestResult.Tag = "grpTestResult";
            this.grpTestResult.Text = "Test results to include";
            // 
            // chkTestResult
            // 
            this.chkTestResult.AutoSize = true;
            this.chkTestResult.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkTestResult.Location = new System.Drawing.Point(10, 20);
            this.chkTestResult.Name = "chkTestResult";
            this.chkTestResult.Size = new System.Drawing.Size(81, 18);
            this.chkTestResult.TabIndex = 260;
            this.chkTestResult.Tag = "chkTestResult";
            this.chkTestResult.Text = "Test result";
            this.chkTestResult.UseVisualStyleBackColor = false;
            this.chkTestResult.CheckedChanged += new System.EventHandler(this.chkTestResult_CheckedChanged);
            // 
            // lstTestResults
            // 
            this.lstTestResults.CheckOnClick = true;
            this.lstTestResults.Enabled = false;
            this.lstTestResults.Location = new System.Drawing.Point(10, 45);
            this.lstTestResults.Name = "lstTestResults";
            this.lstTestResults.ScrollAlwaysVisible = true;
            this.lstTestResults.Size = new System.Drawing.Size(278, 94);
            this.lstTestResults.TabIndex = 270;
            // 
            // grpSortOrder
            // 
            this.grpSortOrder.Controls.Add(this.cboSortOrder);
            this.grpSortOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpSortOrder.Location = new System.Drawing.Point(368, 304);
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
            this.cboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSortOrder.IsMandatory = false;
            this.cboSortOrder.IsValid = true;
            this.cboSortOrder.Location = new System.Drawing.Point(10, 20);
            this.cboSortOrder.MessageKey = null;
            this.cboSortOrder.Name = "cboSortOrder";
            this.cboSortOrder.Size = new System.Drawing.Size(278, 21);
            this.cboSortOrder.TabIndex = 270;
            this.cboSortOrder.ViewEnabled = false;
            // 
            // BackflowTestingSchedule
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(676, 458);
            this.Controls.Add(this.grpSortOrder);
            this.Controls.Add(this.grpRange);
            this.Controls.Add(this.grpTestResult);
            this.Name = "BackflowTestingSchedule";
            this.Tag = "BackflowTestingSchedule";
            this.Text = "Backflow Testing Schedule";
            this.Controls.SetChildIndex(this.grpTestResult, 0);
            this.Controls.SetChildIndex(this.btnClear, 0);
            this.Controls.SetChildIndex(this.btnClose, 0);
            this.Controls.SetChildIndex(this.pbrProcess, 0);
            this.Controls.SetChildIndex(this.rbgReportBar, 0);
            this.Controls.SetChildIndex(this.grpRange, 0);
            this.Controls.SetChildIndex(this.grpSortOrder, 0);
            this.Controls.SetChildIndex(this.grpLimitDetails, 0);
            this.Controls.SetChildIndex(this.grpCodeFilters, 0);
            this.grpRange.ResumeLayout(false);
            this.grpTestingDates.ResumeLayout(false);
            this.grpTestResult.ResumeLayout(false);
            this.grpTestResult.PerformLayout();
            this.grpSortOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Prepoulate Prepopulate Process Requirements
        /// <summary>
        /// PreLoadData
        /// </summary>
        public override bool PreLoadData()
        {
            // A FacadeException shows its message but leaves this true. Only other exceptions make
            // PreLoadData return false.
            bool InitializedProperly = true;
            try
            {
                PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                DataSet dtsPrepopulate = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.BackflowTestingSchedulePrepopulate());


                // Column 0 of "TestResult" is the ID and column 1 the name.
                // GetTestResultsToInclude reads rows of this same DataTable by checked index, so
                // both depend on this binding and this column order.
                lstTestResults.DataSource = dtsPrepopulate.Tables["TestResult"];

                lstTestResults.DisplayMember = dtsPrepopulate.Tables["TestResult"].Columns[1].ColumnName;

                lstTestResults.ValueMember = dtsPrepopulate.Tables["TestResult"].Columns[0].ColumnName;

                cboSortOrder.DataSource = dtsPrepopulate.Tables["SortOrder"];
                // The names are upper-cased here so they match the upper-case CONST_NAME and
                // CONST_VAL columns of the SortOrder table.
                cboSortOrder.DisplayMember = "const_name".ToUpper();
                cboSortOrder.ValueMember = "const_val".ToUpper();

            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                InitializedProperly = false;
            }
            return InitializedProperly;
        }
        #endregion

        #region Private Method

        #region Creating DataTable's
        private void CreateTables()
        {
            // The column names set here are the element names that appear in the XML sent from
            // PrepareReport.
            dtbSortOrder = new System.Data.DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbTestingResult = new System.Data.DataTable("tblTestingResult");
            dtbTestingResult.Columns.Add("TestResultID", typeof(int));
            dtbTestingResult.Columns.Add("TestResult", typeof(string));

        }
        #endregion

        #region Other Private Methods
        /// <summary>
        /// GetOrderBy
        /// </summary>
        private void GetOrderBy()
        {
            // Clearing first keeps exactly one row, the current selection, on every run.
            dtbSortOrder.Clear();

            System.Data.DataRow dtbRow = dtbSortOrder.NewRow();

            dtbRow["OrderBy"] = cboSortOrder.SelectedValue;
            dtbRow["OrderByDisplay"] = cboSortOrder.Text;

            dtbSortOrder.Rows.Add(dtbRow);
        }
        #endregion

        #endregion

        #region Overriden Methods
        /// <summary>
        /// Sets the objects to the values of the setup.
        /// </summary>
        public override void FormLoad()
        {
            // Must run before PrepareReport, which clears and fills these tables.
            CreateTables();

            // Replaces the designer's 1900 default with today, so the initial range runs from
            // today to the designer's DateTime.Now value in ldpTo.
            ldpFrom.DatePickerValue = DateTime.Today;
        }

        /// <summary>
        /// Prepare the report before printing.
        /// </summary>
        protected override bool PrepareReport()
        {
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            // Both tables are refilled before the data set is built, so the XML reflects the
            // selections at the moment of printing.
            GetOrderBy();
            GetTestResultsToInclude();

            DataSet dtsBaseSource = GetLimitOptions(true);

            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbTestingResult);

            SetDataSource(dtsBaseSource);

            // Dates are passed with .Date, which drops the time part. rbtNext.Checked tells the
            // data call whether to use next or last testing dates.
            PrepareReportData(r => r.GetReportDataForBackflowTestingSchedule(int.Parse(ReportID), NORDABEXInit.CompanyID,
                                                                    dtsBaseSource.GetXml(),
                                                                    ldpFrom.DatePickerValue.Date,
                                                                    ldpTo.DatePickerValue.Date,
                                                                    rbtNext.Checked,
                                                                    Utilities.ReportQueryID));

            return true;

        }

        /// <summary>
        /// Set the discrete parameters  and other parameters for the report
        /// </summary>
        protected override void SetParams()
        {
            // Find returns null when the report has no such field, so each block below is skipped
            // for parameters the report lacks.
            CrystalDecisions.Shared.ParameterField objParameterFld = Report.ParameterFields.Find("prmFromDate", null);

            if (objParameterFld != null)
            {
                objParameterFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                // This is the full picker value, time included, unlike the .Date values that
                // PrepareReport sends for the data.
                objDiscerete.Value = ldpFrom.DatePickerValue;
                objParameterFld.CurrentValues.Add(objDiscerete);
            }


            objParameterFld = null;
            objParameterFld = Report.ParameterFields.Find("prmToDate", null);

            if (objParameterFld != null)
            {
                objParameterFld.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = ldpTo.DatePickerValue;
                objParameterFld.CurrentValues.Add(objDiscerete);
            }

            // The two radio buttons share grpTestingDates and rbtLast starts checked, so one of
            // these two blocks sets prmNext to "1" for Next or "0" for Last.
            if (rbtNext.Checked)
            {
                objParameterFld = null;
                objParameterFld = Report.ParameterFields.Find("prmNext", null);

                if (objParameterFld != null)
                {
                    objParameterFld.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    objParameterFld.CurrentValues.Add(objDiscerete);
                }
            }

            if (rbtLast.Checked)
            {
                objParameterFld = null;
                objParameterFld = Report.ParameterFields.Find("prmNext", null);

                if (objParameterFld != null)
                {
                    objParameterFld.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "0";
                    objParameterFld.CurrentValues.Add(objDiscerete);
                }
            }

            // prmTestResult is set only when filtering by result. If nothing in the list is
            // checked, strSelectedTestResults is empty and the value is just "Test Result: ".
            if (chkTestResult.Checked)
            {
                objParameterFld = null;
                objParameterFld = Report.ParameterFields.Find("prmTestResult", null);

                if (objParameterFld != null)
                {
                    objParameterFld.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "Test Result: " + strSelectedTestResults;
                    objParameterFld.CurrentValues.Add(objDiscerete);
                }
            }
        }

        private void GetTestResultsToInclude()
        {
            // Reset first so an unchecked filter leaves both the table and the string empty.
            dtbTestingResult.Clear();
            strSelectedTestResults = string.Empty;

            if (chkTestResult.Checked && lstTestResults.CheckedItems.Count > 0 )
            {
                System.Data.DataRow dtaRow = null;

                for(int intIndex = 0; intIndex < lstTestResults.CheckedItems.Count; intIndex++)
                {
                    // CheckedIndices gives positions in the bound list, which index straight into
                    // the DataSource rows. For example, checking positions 0 and 2 takes rows 0
                    // and 2 of the TestResult table.
                    dtaRow = (lstTestResults.DataSource as DataTable).Rows[lstTestResults.CheckedIndices[intIndex]];

                    System.Data.DataRow dtbRow = dtbTestingResult.NewRow();
                    dtbRow["TestResultID"] = dtaRow[0];
                    // The first name gets no separator. Checking "A" then "B" gives "A", then "A,
                    // B".
                    strSelectedTestResults += strSelectedTestResults == "" ? dtaRow[1]?.ToString() : ", " + dtaRow[1]?.ToString();

                    dtbTestingResult.Rows.Add(dtbRow);
                }
            }
        }

        #endregion

        #region ECMs Methods
        #region Control Click Events

        private void chkTestResult_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        #endregion
        #endregion

        #region Enable/Disable Controls
        /// <summary>
        /// Keeps the list enabled only while the filter checkbox is on, so checked items cannot be
        /// changed while the filter is off.
        /// </summary>
        private void EnableDisableControls()
        {
            try
            {
                if (chkTestResult.Checked)
                {
                    lstTestResults.Enabled = true;
                }
                else
                {
                    lstTestResults.Enabled = false;
                }
            }
            catch (Exception objError)
            {
                MessageBox.Show(this, CustomMessage.Get(objError), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
