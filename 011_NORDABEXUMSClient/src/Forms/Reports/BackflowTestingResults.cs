/*
 * Builds a backflow testing report from a testing date range, a choice of untested and/or tested
 * backflows, optional test results, a sort order and a report type. PreLoadData fills the lists
 * and combos from the server, and FormLoad creates the two local tables. PrepareReport checks the
 * selections and copies them into those tables and two flags. It then appends the tables to the
 * base limit options and sends that DataSet's XML, with the dates and flags, to the server.
 * SetParams writes the dates and selection captions into report parameters, reading text that
 * PrepareReport produced. EnableDisableControls keeps the test-result list usable only while both
 * Tested and Test result are checked.
 */
namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Interfaces;
    using CrystalDecisions.Shared;

    public partial class BackflowTestingResults : NordabexReportBaseForm
    {
        #region Constructors & Destructors
        public BackflowTestingResults()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Fills the limit options, test result list, report types and sort orders from the server.
        /// Any exception makes this return false.
        /// </summary>
        public override bool PreLoadData()
        {
            var returnValue = true;
            try
            {
                // The company's limit options come from the server and are handed to the base
                // form's limit handling before the report-specific lists are filled.
                PreloadBaseLimitData(RemoteObjects.Invoke((ICommonUtils objCommonUtils) => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));
                var dtsPrepopulate = RemoteObjects.Invoke((IReport objReportUtils) => objReportUtils.BackflowTestingResultPrepopulate());
                lstTestResults.DataSource = dtsPrepopulate.Tables["TestResult"];
                // Display and value members are picked by column position (1 for the name, 0 for
                // the ID); GetTestResultsToInclude reads the same two positions from the bound
                // rows.
                lstTestResults.DisplayMember = dtsPrepopulate.Tables["TestResult"].Columns[1].ColumnName;
                lstTestResults.ValueMember = dtsPrepopulate.Tables["TestResult"].Columns[0].ColumnName;
                cboReportType.DataSource = dtsPrepopulate.Tables["ReportView"];
                // The column names are written in lower case and upper-cased, so the bound table
                // must expose CONST_NAME and CONST_VAL.
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();

                cboSortOrder.DataSource = dtsPrepopulate.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException fcException)
            {
                // Facade errors show their own message, while any other exception is formatted
                // through CustomMessage; either way false reports that loading failed.
                MessageBox.Show(this, fcException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnValue = false;
            }
            catch (Exception generalException)
            {
                MessageBox.Show(this, CustomMessage.Get(generalException, Enumerations.ErrorType.All), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// The table names SortBy and tblTestResult become element names in the XML that
        /// PrepareReport sends, so renaming them changes what the server receives.
        /// </summary>
        private void CreateTables()
        {
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));
            dtbTestResult = new DataTable("tblTestResult");
            dtbTestResult.Columns.Add("TestResultID", typeof(int));
            dtbTestResult.Columns.Add("TestResult", typeof(string));
        }

        private void GetOrderBy()
        {
            // Clearing first leaves exactly one sort row per report run.
            dtbSortOrder.Clear();
            DataRow drsSortOrder = dtbSortOrder.NewRow();
            drsSortOrder["OrderBy"] = cboSortOrder.SelectedValue;
            drsSortOrder["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drsSortOrder);
        }
        public override void FormLoad()
        {
            CreateTables();
            // This replaces the 1900-01-01 value set at design time, so both dates start at today.
            ldpFrom.DatePickerValue = System.DateTime.Today;
        }

        protected override void PreviewReport()
        {
            //Show the actual report View
            base.PreviewReport();
            // Controls are re-synced after the base preview has run.
            this.EnableDisableControls();
        }
        protected override bool PrepareReport()
        {
            // At least one of Untested and Tested must be checked; with neither checked the report
            // is not prepared.
            if (!chkUntested.Checked && !chkTested.Checked)
            {
                MessageBox.Show(this, ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.txtCheckTestedOrUntested), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The report type's value is parsed as an int to choose the report document, so an
            // unselected or non-numeric value throws here.
            PrepareReportDocumentName(r => r.GetReportDocumentName(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, Int32.Parse(cboReportType.SelectedValue.ToString())));
            GetOrderBy();
            GetBackflowsToInclude();
            GetTestResultsToInclude();
            // The sort and test-result tables are added beside the base limit tables, so they are
            // serialised into the same XML passed to the server below.
            var dtsBaseSource = base.GetLimitOptions(true);
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbTestResult);
            SetDataSource(dtsBaseSource);
            PrepareReportData(r => r.GetReportDataForBackflowTestingResults(Int32.Parse(this.ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), ldpFrom.DatePickerValue, ldpTo.DatePickerValue, this.includeNoTestResult, this.limitToNoTestResult, Utilities.ReportQueryID));
            return true;
        }
        /// <summary>
        /// Each parameter is looked up by name and is set only if the report defines it; its
        /// current values are cleared before the new one is added.
        /// </summary>
        protected override void SetParams()
        {
            //Set the parameters
            ParameterField prmFromDate = Report.ParameterFields.Find("prmFromDate", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.ldpFrom.DatePickerValue;
                prmFromDate.CurrentValues.Add(this.objDiscerete);
            }
            prmFromDate = null;
            prmFromDate = Report.ParameterFields.Find("prmToDate", null);
            if (prmFromDate != null)
            {
                prmFromDate.CurrentValues.Clear();
                this.objDiscerete = null;
                this.objDiscerete = new ParameterDiscreteValue();
                this.objDiscerete.Value = this.ldpTo.DatePickerValue;
                prmFromDate.CurrentValues.Add(this.objDiscerete);
            }
            // With results "A" and "B" checked, the caption becomes "Test Result: A, B".
            if (this.chkTestResult.Checked)
            {
                prmFromDate = null;
                prmFromDate = Report.ParameterFields.Find("prmTestResult", null);
                if (prmFromDate != null)
                {
                    prmFromDate.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = "Test Result: " + strSelectedTestResults;
                    prmFromDate.CurrentValues.Add(this.objDiscerete);
                }
            }
            if (this.chkUntested.Checked)
            {
                prmFromDate = null;
                prmFromDate = Report.ParameterFields.Find("prmUntested", null);
                if (prmFromDate != null)
                {
                    prmFromDate.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    this.objDiscerete.Value = "Untested";
                    prmFromDate.CurrentValues.Add(this.objDiscerete);
                }
            }
            if (this.chkTested.Checked)
            {
                prmFromDate = null;
                prmFromDate = Report.ParameterFields.Find("prmTested", null);
                if (prmFromDate != null)
                {
                    prmFromDate.CurrentValues.Clear();
                    this.objDiscerete = null;
                    this.objDiscerete = new ParameterDiscreteValue();
                    // The value is "Tested" followed directly by the selected result text, which
                    // is empty when no results were picked.
                    this.objDiscerete.Value = "Tested" + strSelectedTestResults;
                    prmFromDate.CurrentValues.Add(this.objDiscerete);
                }
            }
        }

        /// <summary>
        /// Holds the comma-separated display names of the checked test results;
        /// GetTestResultsToInclude fills it during PrepareReport and SetParams reads it.
        /// </summary>
        private string strSelectedTestResults = "";
        private void GetTestResultsToInclude()
        {
            dtbTestResult.Clear();
            strSelectedTestResults = string.Empty;
            // The table stays empty unless Test result is checked and at least one item is ticked.
            if (chkTestResult.Checked && lstTestResults.CheckedItems.Count > 0)
            {
                DataRow dr = null;
                strSelectedTestResults = string.Empty;
                for (int i = 0; i < this.lstTestResults.CheckedItems.Count; i++)
                {
                    // Each checked index is used as a row index into the bound table; only the ID
                    // column goes into the outgoing table, and the name goes into the caption.
                    dr = ((DataTable)this.lstTestResults.DataSource).Rows[this.lstTestResults.CheckedIndices[i]];
                    DataRow drNew = dtbTestResult.NewRow();
                    drNew["TestResultID"] = dr[0];
                    // A separator is added only between entries, so "A" then "B" gives "A, B".
                    strSelectedTestResults = strSelectedTestResults + (strSelectedTestResults == "" ? "" : ", ") + dr[1];
                    dtbTestResult.Rows.Add(drNew);
                }
            }

        }
        /// <summary>
        /// These two flags are passed straight to the server call in PrepareReport and are set by
        /// GetBackflowsToInclude.
        /// </summary>
        private bool includeNoTestResult = false;
        private bool limitToNoTestResult = false;
        /// <summary>
        /// The mapping is: Tested only gives false/false, Untested only gives true/true, and both
        /// give true/false. Neither checked would also reach the last branch, but PrepareReport
        /// stops before this method in that case.
        /// </summary>
        private void GetBackflowsToInclude()
        {
            if (!this.chkUntested.Checked && this.chkTested.Checked)
            {
                includeNoTestResult = false;
                limitToNoTestResult = false;
            }
            else if (this.chkUntested.Checked && !this.chkTested.Checked)
            {
                includeNoTestResult = true;
                limitToNoTestResult = true;
            }
            else
            {
                includeNoTestResult = true;
                limitToNoTestResult = false;
            }

        }

        private void chkTestResult_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableDisableControls();
        }

        private void chkTested_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableDisableControls();
        }

        private void chkUntested_CheckedChanged(object sender, System.EventArgs e)
        {
            this.EnableDisableControls();
        }

        /// <summary>
        /// The list's enabled state follows Test result. Unchecking Tested also unchecks and
        /// disables Test result and clears every ticked list item, so hidden selections cannot
        /// reach GetTestResultsToInclude.
        /// </summary>
        private void EnableDisableControls()
        {
            try
            {
                if (this.chkTestResult.Checked)
                    this.lstTestResults.Enabled = true;
                else
                    this.lstTestResults.Enabled = false;
                if (!this.chkTested.Checked)
                {
                    this.chkTestResult.Checked = false;
                    this.chkTestResult.Enabled = false;
                    this.lstTestResults.Enabled = false;
                    for (int i = 0; i < this.lstTestResults.Items.Count; i++)
                    {
                        this.lstTestResults.SetItemChecked(i, false);
                    }
                }
                else
                    this.chkTestResult.Enabled = true;
            }
            catch (Exception fcException)
            {
                // Errors are shown to the user and not rethrown, so a failure here leaves the
                // controls in whatever state they had reached.
                MessageBox.Show(this, CustomMessage.Get(fcException, Enumerations.ErrorType.All), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
