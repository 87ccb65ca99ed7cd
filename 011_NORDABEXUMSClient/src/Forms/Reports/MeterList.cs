/*
 * Drives the meter list report from the remote lookups to the final report data. PreLoadData fills
 * the sort order, report type and meter size lists from one server call, and FormLoad builds the
 * three DataTables and puts today into both dates. PrepareReport copies the user's choices into
 * those shared tables, appends them to the base limit options and sends the whole set as XML, with
 * the checkbox flags, to fetch the report data. SetParams copies the dates and flags into the
 * Crystal parameter fields, and EnableDisableControls keeps the meter size list usable only while
 * its checkbox is ticked. CreateTables has to run before PrepareReport, because PrepareReport
 * reads the tables it creates.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using System.Data;
using CrystalDecisions.Shared;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class MeterList : NordabexReportBaseForm
    {
		/// <summary>
		/// Holds the descriptions of the checked meter sizes joined by ", ", for example "A, B".
		/// GetMetersToInclude rebuilds it only when specific sizes are selected.
		/// </summary>
		private string strSelectedApertures = "";
        public MeterList()
        {
            InitializeComponent();
            // The report bar is moved after InitializeComponent, so this location replaces
            // whatever the designer or the base form set.
            rbgReportBar.Location = new System.Drawing.Point(395, 428);
        }

        /// <summary>
        /// Loads the limit options, the sort orders, the report types and the meter sizes. Returns
        /// false on any error.
        /// </summary>
        public override bool PreLoadData()
        {
            bool blnSuccess = true;

            try
            {
                // The limit options come from a separate call and go to the base form first,
                // before this form's own lists are bound.
                DataSet dtsLimitDetails = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                base.PreloadBaseLimitData(dtsLimitDetails);


                // One call returns a DataSet that has to contain the SortOrder, ReportView and
                // ApertureList tables, which are read by name below.
                DataSet dtsSortOrder = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.MeterListPrepopulate(AccessManager.CompanyID));

                cboSortOrder.DataSource = dtsSortOrder.Tables["SortOrder"];
                // Column names are compared in upper case, so "const_val" becomes "CONST_VAL" to
                // match the columns the server returns.
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();

                cboReportType.DataSource = dtsSortOrder.Tables["ReportView"];
                cboReportType.DisplayMember = "const_name".ToUpper();
                cboReportType.ValueMember = "const_val".ToUpper();
                
                // ApertureList is bound by column position: column 0 is the value and column 1 is
                // the text. GetMetersToInclude reads the same two positions.
                lstMeterSizes.DataSource = dtsSortOrder.Tables["ApertureList"];
                lstMeterSizes.DisplayMember = dtsSortOrder.Tables["ApertureList"].Columns[1].ColumnName;
                lstMeterSizes.ValueMember = dtsSortOrder.Tables["ApertureList"].Columns[0].ColumnName;
                
            }
            catch (FacadeException facadeException)
            {
                // Errors raised by the facade already carry a message for the user, so that
                // message is shown as it is.
                MessageBox.Show(this, facadeException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            catch (Exception exp)
            {
                // Any other error is turned into a generic technical message, and the method
                // returns false.
                MessageBox.Show(this, CustomMessage.Get(exp, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Technical), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSuccess = false;
            }
            return blnSuccess;
        }


        /// <summary>
        /// Creates the three tables that PrepareReport adds to the limit options DataSet. Their
        /// table names and column names make up the XML sent to the server.
        /// </summary>
        private void CreateTables()
        {
            dtbInstallation = new DataTable("tblInstallation");
            dtbInstallation.Columns.Add("InstallationID", typeof(string));
            dtbInstallation.Columns.Add("IsActive", typeof(string));
            dtbInstallation.Columns.Add("IsShutOff", typeof(string));
            dtbInstallation.Columns.Add("DateInstalledFrom", typeof(DateTime));
            dtbInstallation.Columns.Add("DateInstalledThrough", typeof(DateTime));


            dtbMeterSize = new DataTable("tblMeterSize");
            dtbMeterSize.Columns.Add("MeterSizeID", typeof(string));
            dtbMeterSize.Columns.Add("MeterSizeDesc", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

        }

        protected override void SetParams()
        {
            // Find returns null when the loaded report has no parameter with this name, so each
            // block only sets parameters the report actually has.
            ParameterField pfReportParam = Report.ParameterFields.Find("prmFromDate", null);
            if (pfReportParam != null)
            {
                // Old values are cleared first, so the parameter holds exactly one discrete value.
                pfReportParam.CurrentValues.Clear();
                objDiscerete = null;
                // A new value object is made for each parameter. The field is only reused as a
                // holder and is not shared between parameters.
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpFrom.DatePickerValue);
                pfReportParam.CurrentValues.Add(objDiscerete);
            }

            pfReportParam = Report.ParameterFields.Find("prmToDate", null);
            if (pfReportParam != null)
            {
                pfReportParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = Convert.ToDateTime(ldpTo.DatePickerValue);
                pfReportParam.CurrentValues.Add(objDiscerete);
            }

            // The meter flags are set to "1" only when their checkbox is ticked. When it is
            // unticked, this method does not touch the parameter.
            if (chkMeterOn.Checked == true)
            {
                pfReportParam = null;
                pfReportParam = Report.ParameterFields.Find("prmMeterOn", null);
                if (pfReportParam != null)
                {
                    pfReportParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    pfReportParam.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkMeterOff.Checked == true)
            {
                pfReportParam = null;
                pfReportParam = Report.ParameterFields.Find("prmMeterOff", null);
                if (pfReportParam != null)
                {
                    pfReportParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    pfReportParam.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkAllMeters.Checked == true)
            {
                pfReportParam = null;
                pfReportParam = Report.ParameterFields.Find("prmAllMeters", null);
                if (pfReportParam != null)
                {
                    pfReportParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    pfReportParam.CurrentValues.Add(objDiscerete);
                }
            }

            if (chkMeterSize.Checked == true)
            {
                pfReportParam = null;
                pfReportParam = Report.ParameterFields.Find("prmMeterSize", null);
                if (pfReportParam != null)
                {
                    pfReportParam.CurrentValues.Clear();
                    objDiscerete = null;
                    objDiscerete = new ParameterDiscreteValue();
                    objDiscerete.Value = "1";
                    pfReportParam.CurrentValues.Add(objDiscerete);
                }
            }

            pfReportParam = null;
            // prmNo and prmYes are always set to fixed "No" and "Yes" text, whatever the user
            // selected.
            pfReportParam = Report.ParameterFields.Find("prmNo", null);
            if (pfReportParam != null)
            {
                pfReportParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "No";
                pfReportParam.CurrentValues.Add(objDiscerete);
            }

            pfReportParam = null;
            pfReportParam = Report.ParameterFields.Find("prmYes", null);
            if (pfReportParam != null)
            {
                pfReportParam.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = "Yes";
                pfReportParam.CurrentValues.Add(objDiscerete);
            }
        }


        private void GetDateRange()
        {
            // No Clear happens here, so this row is added after whatever GetMetersToInclude left.
            // With "All meters" ticked, the table ends up with two rows: one with IsActive set and
            // one with the two dates.
            DataRow drInstallation = dtbInstallation.NewRow();
            drInstallation["DateInstalledFrom"] = ldpFrom.NordabexDatePicker.Value;
            drInstallation["DateInstalledThrough"] = ldpTo.NordabexDatePicker.Value;
            dtbInstallation.Rows.Add(drInstallation);
        }

        private void GetOrderBy()
        {
            // The sort table is cleared so it holds a single row, the current selection, each time
            // the report is prepared.
            dtbSortOrder.Clear();
            DataRow drSortOrder = dtbSortOrder.NewRow();
            drSortOrder["OrderBy"] = cboSortOrder.SelectedValue;
            drSortOrder["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drSortOrder);
        }

        private void GetMetersToInclude()
        {
            // Both tables are emptied here. Because of this, GetDateRange must run after this
            // method, or its row would be lost.
            dtbInstallation.Clear();
            dtbMeterSize.Clear();

            DataRow drInstallation = null;

            // Specific sizes are sent only when "Meter size" is ticked, "All meters" is not, and
            // at least one size is checked. Otherwise dtbMeterSize stays empty.
            if (chkMeterSize.Checked == true && chkAllMeters.Checked == false && lstMeterSizes.CheckedItems.Count > 0)
            {
                DataRow drMeterSizes = null;
                strSelectedApertures = string.Empty;

                for (int i = 0; i < lstMeterSizes.CheckedItems.Count; i++)
                {
                    // Each checked index is used as a row index into the bound ApertureList table.
                    // This relies on the list showing the rows in the same order as the table.
                    drMeterSizes = ((DataTable)lstMeterSizes.DataSource).Rows[lstMeterSizes.CheckedIndices[i]];
                    DataRow drMeterSize = dtbMeterSize.NewRow();
                    drMeterSize["MeterSizeID"] = drMeterSizes[0];
                    drMeterSize["MeterSizeDesc"] = drMeterSizes[1];
                    strSelectedApertures += (strSelectedApertures == "" ? drMeterSizes[1] : ", " + drMeterSizes[1]);
                    dtbMeterSize.Rows.Add(drMeterSize);
                }
            }

            // When "All meters" is ticked, one row is added with only IsActive = 1, and its other
            // columns are left null.
            if (chkAllMeters.Checked == true)
            {
                dtbInstallation.Clear();
                drInstallation = dtbInstallation.NewRow();
                drInstallation["IsActive"] = 1;
                dtbInstallation.Rows.Add(drInstallation);
            }

        }

        public override void FormLoad()
        {

            // The tables are created on every load, which replaces any earlier instances.
            CreateTables();

            // Today replaces the designer's fixed dates each time the form loads.
            ldpFrom.DatePickerValue = System.DateTime.Today;
            ldpTo.DatePickerValue = System.DateTime.Today;
        }

        private void chkMeterSize_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the size list in step with the checkbox when the user toggles it.
            EnableDisableControls();
        }


        protected override void Export()
        {
            base.Export();
            // After the base export, print or preview, the size list is set back in line with the
            // checkbox state.
            EnableDisableControls();
        }

        protected override void Print()
        {
            base.Print();
            EnableDisableControls();
        }

        protected override void PreviewReport()
        {
            base.PreviewReport();
            EnableDisableControls();
        }

        protected override bool PrepareReport()
        {
            // The report document is chosen from the report ID, the company and the selected
            // report type value. This means cboReportType must have a selection.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(cboReportType.SelectedValue.ToString())));

            // The order matters: GetMetersToInclude clears dtbInstallation, then GetDateRange
            // appends the date row to it, and GetOrderBy fills the sort table.
            GetMetersToInclude();
            GetDateRange();
            GetOrderBy();
            DataSet dtsLimitOptions = base.GetLimitOptions(true);
            // The three form tables are added to the DataSet that the base form returns, so their
            // rows are part of both the data source and the XML below.
            dtsLimitOptions.Tables.Add(dtbMeterSize);
            dtsLimitOptions.Tables.Add(dtbInstallation);
            dtsLimitOptions.Tables.Add(dtbSortOrder);
           
            
            SetDataSource(dtsLimitOptions);

            // The server receives the whole DataSet as XML, together with the four checkbox states
            // as separate flags and the current query ID.
            base.PrepareReportData(r => r.GetReportDataForMeterList(int.Parse(ReportID), 
                                                              NORDABEXInit.CompanyID, 
                                                              dtsLimitOptions.GetXml(), 
                                                              chkMeterOn.Checked,
                                                              chkAllMeters.Checked, 
                                                              chkMeterOff.Checked, 
                                                              chkMeterSize.Checked, 
                                                              Utilities.ReportQueryID));

            return true;

        }
        /// <summary>
        /// The list is enabled only while "Meter size" is ticked. "All meters" has no effect on it
        /// here.
        /// </summary>
        private void EnableDisableControls()
        {
            if (chkMeterSize.Checked)
            {
                lstMeterSizes.Enabled = true;
            }
            else
            {
                lstMeterSizes.Enabled = false;
            }
        }
    }
}
