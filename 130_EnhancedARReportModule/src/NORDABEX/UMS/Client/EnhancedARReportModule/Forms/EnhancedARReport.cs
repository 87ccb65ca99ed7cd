/*
 * Drives the Enhanced Accounts Receivable report screen. PreLoadData fills the GL code list and
 * the sort-order and report-type combos, FormLoad builds two parameter tables and sets defaults,
 * and Export, Print and Preview each run IsValidData first. PrepareReport then gathers the base
 * limit options into a DataSet, adds one table for the chosen sort order and one for the export
 * filter, and passes the DataSet's XML to the report data call. That call also gets a
 * date-and-time range and a comma list of GL code IDs. SetParams fills the Crystal Reports
 * parameters for the dates, the include mode and the company.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.EnhancedARReportModule.Factories;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Common.EnhancedARReportModuleCommon;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.GroupBox;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;

using System.Windows.Forms;

namespace NORDABEX.UMS.Client.EnhancedARReportModule.Forms
{
    /// <summary> This class will be Enhanced AR Report screen object.
    /// <para>The following tables will be impacted as a result of processing.</para> 
    /// <para><b>Tables Inserted :</b></para>
    /// 	<list type="table">
    /// 		<listheader>
    /// 			<description>Schema Name</description> 
    /// 			<description>Table Name</description> 
    /// 			<description>Description</description> 
    /// 		</listheader>
    /// 		<item>
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 		</item>
    /// 	</list>
    /// <para><b>Tables Updated :</b></para>
    /// 	<list type="table">
    /// 		<listheader>
    /// 			<description>Schema Name</description> 
    /// 			<description>Table Name</description> 
    /// 			<description>Description</description> 
    /// 		</listheader>
    /// 		<item>
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 		</item>
    /// 	</list>
    /// <para><b>Tables Accessed:</b></para>
    /// <list type="table">
    /// 		<listheader>
    /// 			<description>Schema Name</description> 
    /// 			<description>Table Name</description> 
    /// 			<description>Description</description> 
    /// 		</listheader>
    /// 		<item>
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 		</item>
    /// 	</list>
    /// <para><b>Reports Generated:</b></para>
    /// <list type="table">
    /// 		<listheader>
    /// 			<description>Report Name</description> 
    /// 			<description>Report ID</description> 
    /// 		</listheader>
    /// 		<item>
    /// 			<description>N/A</description> 
    /// 			<description>N/A</description> 
    /// 		</item>
    /// 	</list>
    /// </summary>
    /// 
    public partial class EnhancedARReport : NordabexReportBaseForm
    {
        #region Private Fields
        /// <summary>
        /// Report service reached through the factory; PreLoadData uses it to fetch the GL code,
        /// sort order and report view lists.
        /// </summary>
        private readonly IEnhancedARReport objEnhancedARReport = new EnhancedARReportFactory();
        /// <summary>
        /// Comma-separated GLCodeID values of the checked list items, rebuilt by GetGLCodes on each
        /// PrepareReport and passed to the report data call.
        /// </summary>
        private string strGLCodes;
        /// <summary>
        /// One-row table named SortBy holding the chosen sort value and its display text; created
        /// in CreateTables and refilled by GetOrderBy.
        /// </summary>
        private DataTable dtOrderBy;
        /// <summary>
        /// Table named tblLedgerMaster holding at most one IsExport row; created in CreateTables
        /// and refilled by GetExportTrans.
        /// </summary>
        private DataTable dtLedgerMaster;
        #endregion

        #region Constructor

        public EnhancedARReport()
        {
            InitializeComponent();
        }
        #endregion

        #region Overidables

        /// <summary>
        /// Export, Print and PreviewReport all run the same validation and hand over to the base
        /// form only when it passes, so these paths never build the report with no include option
        /// or no GL code chosen.
        /// </summary>
        protected override void Export()
        {
            if (this.IsValidData())
            {
                base.Export();
            }
        }

        protected override void Print()
        {
            if (this.IsValidData())
            {
                base.Print();
            }
        }

        protected override void PreviewReport()
        {
            if (this.IsValidData())
            {
                base.PreviewReport();
            }
        }

        /// <summary>
        /// Both rules are checked before returning so both error marks can show at once; the flag
        /// starts true and either failed rule turns it false.
        /// </summary>
        public override bool IsValidData()
        {
            bool HasValidDate = true;

            // With neither Include box checked no export filter could be chosen, so the error is
            // shown on the whole group box.
            if (!chkTransAreExported.Checked && !chkTransAreNotExported.Checked)
            {
                      string error = Globalization.GetMessage(ClientExceptionName.InvalidIncludeGLChecked);
                base.SetError(grpInclude, error);
                HasValidDate = false;
            }
            if (lstGLCodes.CheckedIndices.Count == 0)
            {
                string error = Globalization.GetMessage(ClientExceptionName.SelectAtleastOneGLCode);

                base.SetError(lstGLCodes, error);
                HasValidDate = false;
            }
            return HasValidDate;
        }

        /// <summary>
        /// The report type's selected value is parsed as an int to pick the document variant. A
        /// value that does not parse lands in the general catch, which returns false.
        /// </summary>
        protected override bool PrepareReport()
        {

            // Setting report form's report ID property
            this.ReportID = "225";

            // Setting report document Name
            try
            {
                // Set selected report document
                this.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), AccessManager.CompanyID,
                    int.Parse(lcgReportType.SelectedValue.ToString())));
                // Get Base Limit Options   
                DataSet baseLimitDataset = this.GetLimitOptions(true);
                // These helpers refill dtOrderBy, strGLCodes and dtLedgerMaster from the current
                // controls. They must run before the tables are added and before GetXml serializes
                // the DataSet, which then carries the SortBy and tblLedgerMaster tables to the
                // report query.
                GetOrderBy();
                GetGLCodes();
                GetExportTrans();
                baseLimitDataset.Tables.Add(dtOrderBy);
                baseLimitDataset.Tables.Add(dtLedgerMaster);
                this.SetDataSource(baseLimitDataset);

                // Joins the date picker's day with the time picker's clock time: the date's hours,
                // minutes and seconds are subtracted, then the time's are added. For example, a
                // from-date holding 10:41:23 drops to midnight and, with the default from-time,
                // stays at 00:00:00. Milliseconds are not touched.
                DateTime fromDate = ldpFromDate.DatePickerValue;
                fromDate = fromDate.AddHours(-(fromDate.Hour));
                fromDate = fromDate.AddMinutes(-(fromDate.Minute));
                fromDate = fromDate.AddSeconds(-(fromDate.Second));
                fromDate = fromDate.AddHours(ldpFromTime.Value.Hour);
                fromDate = fromDate.AddMinutes(ldpFromTime.Value.Minute);
                fromDate = fromDate.AddSeconds(ldpFromTime.Value.Second);

                // Same join for the end of the range; with the default to-time of 23:59:59 the
                // range reaches the last second of the to-day.
                DateTime toDate = ldpToDate.DatePickerValue;
                toDate = toDate.AddHours(-(toDate.Hour));
                toDate = toDate.AddMinutes(-(toDate.Minute));
                toDate = toDate.AddSeconds(-(toDate.Second));
                toDate = toDate.AddHours(ldpToTime.Value.Hour);
                toDate = toDate.AddMinutes(ldpToTime.Value.Minute);
                toDate = toDate.AddSeconds(ldpToTime.Value.Second);
                // Call method to prepare report data
                this.PrepareReportData(r => r.GetReportDataForEnhancedARReport(int.Parse(ReportID), AccessManager.CompanyID,
                baseLimitDataset.GetXml(), fromDate, toDate, strGLCodes, Common.Utilities.ReportQueryID));
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets screen defaults: only not-exported transactions, today for both dates, and times of
        /// 00:00:00 to 23:59:59, so a fresh run covers the whole day.
        /// </summary>
        public override void FormLoad()
        {
            // CreateTables must come first, because GetOrderBy and GetExportTrans call Clear on
            // the tables it creates.
            CreateTables();
            chkTransAreNotExported.Checked = true;
            ldpFromDate.DatePickerValue = DateTime.Today;
            ldpToDate.DatePickerValue = DateTime.Today;
            // Only the hour, minute and second of these values are read in PrepareReport, so the
            // 1900 date part has no effect.
            ldpFromTime.Value = new DateTime(1900, 1, 1, 00, 00, 00, 000);
            ldpToTime.Value = new DateTime(1900, 1, 1, 23, 59, 59, 000);
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Loads the list sources. A FacadeException is shown to the user while the result stays
        /// true; any other exception makes the result false.
        /// </summary>
        public override bool PreLoadData()
        {
            bool PreLoadSuccess = true;

            try
            {
                // Base limit options come from the common utilities service for the current
                // company.
                this.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(x =>
                  x.PrePopulateLimitOptions(AccessManager.CompanyID)));

                DataSet dsEnhancedARReport = objEnhancedARReport.PrePopulateEnhancedARReport(AccessManager.CompanyID);
                // Each list item is a row of the GLCode table; GetGLCodes later reads its GLCodeID
                // column through the DataRowView.
                lstGLCodes.DataSource = dsEnhancedARReport.Tables["GLCode"];
                lstGLCodes.DisplayMember = "GLDescription";
                lstGLCodes.ValueMember = "GLCodeID";

                // Loading combo sources
                lcgSortOrder.DataSource = dsEnhancedARReport.Tables["SortOrder"];
                // Column names are upper-cased, so the SortOrder and ReportView tables are bound
                // by CONST_VAL and CONST_NAME columns. The ReportView value is later parsed as an
                // int in PrepareReport.
                lcgSortOrder.ValueMember = "const_val".ToUpper();
                lcgSortOrder.DisplayMember = "const_name".ToUpper();

                lcgReportType.DataSource = dsEnhancedARReport.Tables["ReportView"];
                lcgReportType.ValueMember = "const_val".ToUpper();
                lcgReportType.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                PreLoadSuccess = false;
            }
            return PreLoadSuccess;
        }

        /// <summary>
        /// This method set parameters to Crystal Report.
        /// </summary>
        protected override void SetParams()
        {
            // Set Initial Date
            ParameterField prmFilter = Report.ParameterFields.Find("prmFromDate", null);
            // Each parameter is looked up by name and filled only if the loaded report defines it.
            // Its current values are cleared first, so one discrete value remains. The date
            // parameters take the date pickers alone, without the time of day used for the data
            // query.
            ParameterDiscreteValue prmDisVal;
            if (prmFilter != null)
            {
                prmFilter.CurrentValues.Clear();
                prmDisVal = null;
                prmDisVal = new ParameterDiscreteValue();
                prmDisVal.Value = this.ldpFromDate.DatePickerValue;
                prmFilter.CurrentValues.Add(prmDisVal);
            }

            // Set Final Date
            prmFilter = null;
            prmFilter = Report.ParameterFields.Find("prmToDate", null);
            if (prmFilter != null)
            {
                prmFilter.CurrentValues.Clear();
                prmDisVal = null;
                prmDisVal = new ParameterDiscreteValue();
                prmDisVal.Value = this.ldpToDate.DatePickerValue;
                prmFilter.CurrentValues.Add(prmDisVal);
            }

            // Include
            prmFilter = null;
            prmFilter = Report.ParameterFields.Find("prmInclude", null);
            if (prmFilter != null)
            {
                prmFilter.CurrentValues.Clear();
                prmDisVal = null;
                prmDisVal = new ParameterDiscreteValue();
                // Include mode codes are 3 for both boxes, 1 for exported only and 2 for not
                // exported only.
                if (chkTransAreExported.Checked && chkTransAreNotExported.Checked)
                {
                    prmDisVal.Value = "3";

                }
                else if (chkTransAreExported.Checked)
                {
                    prmDisVal.Value = "1";
                }
                else if (chkTransAreNotExported.Checked)
                {
                    prmDisVal.Value = "2";
                }
                prmFilter.CurrentValues.Add(prmDisVal);
            }

            // Company Address
            prmFilter = null;
            prmFilter = Report.ParameterFields.Find("prmCompany", null);
            if (prmFilter != null)
            {
                prmFilter.CurrentValues.Clear();
                prmDisVal = null;
                prmDisVal = new ParameterDiscreteValue();
                prmDisVal.Value = AccessManager.Company;
                prmFilter.CurrentValues.Add(prmDisVal);
            }
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Runs whenever Select All toggles, so unchecking it clears every item, including items
        /// checked by hand.
        /// </summary>
        private void chkAllGLCodes_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                if (chkAllGLCodes.Checked)
                {
                    for (int i = 0; i < lstGLCodes.Items.Count; i++)
                    {
                        lstGLCodes.SetItemChecked(i, true);
                    }
                }
                else
                {
                    for (int i = 0; i < lstGLCodes.Items.Count; i++)
                    {
                        lstGLCodes.SetItemChecked(i, false);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Clears the table and writes one row with the sort combo's selected value and its visible
        /// text, so the report query gets both the key and its label.
        /// </summary>
        private void GetOrderBy()
        {
            dtOrderBy.Clear();
            DataRow drOrderBy;
            drOrderBy = dtOrderBy.NewRow();
            drOrderBy["OrderBy"] = lcgSortOrder.SelectedValue;
            drOrderBy["OrderByDisplay"] = lcgSortOrder.Text;
            dtOrderBy.Rows.Add(drOrderBy);
        }

        /// <summary>
        /// Prefixes each checked GLCodeID with a comma, then drops the first character. Starting
        /// from null, which concatenation treats as empty, IDs 5 and 9 give ",5,9" and then "5,9".
        /// </summary>
        private void GetGLCodes()
        {
            strGLCodes = null;
            DataRowView drvResult;
            for (int drInc = 0; drInc < lstGLCodes.CheckedIndices.Count; drInc++)
            {
                drvResult = (DataRowView)(lstGLCodes.CheckedItems[drInc]);
                strGLCodes = strGLCodes + "," + drvResult["GLCodeID"].ToString();
            }
            if (strGLCodes.Trim().Length > 0)
            {
                strGLCodes = strGLCodes.Substring(1);
            }
        }

        /// <summary>
        /// With both boxes checked the table stays empty, so no IsExport filter row is sent. With
        /// one box checked a single row is added, holding 1 for exported or 0 for not exported. The
        /// new row is added only in those two branches.
        /// </summary>
        private void GetExportTrans()
        {
            dtLedgerMaster.Clear();
            DataRow drLedgerMaster = dtLedgerMaster.NewRow();
            if (chkTransAreExported.Checked && chkTransAreNotExported.Checked)
            {
                dtLedgerMaster.Clear();
                return;
            }
            else if (chkTransAreExported.Checked)
            {
                drLedgerMaster["IsExport"] = 1;
                dtLedgerMaster.Rows.Add(drLedgerMaster);

            }
            else if (chkTransAreNotExported.Checked)
            {
                drLedgerMaster["IsExport"] = 0;
                dtLedgerMaster.Rows.Add(drLedgerMaster);
            }
        }

        /// <summary>
        /// This method is used to create all the child tables for parameter dataset.
        /// </summary>
        private void CreateTables()
        {
            // The table names SortBy and tblLedgerMaster become element names in the DataSet XML
            // passed to the report query.
            dtOrderBy = new DataTable("SortBy");
            dtOrderBy.Columns.Add("OrderBy", typeof(string));
            dtOrderBy.Columns.Add("OrderByDisplay", typeof(string));

            dtLedgerMaster = new DataTable("tblLedgerMaster");
            dtLedgerMaster.Columns.Add("IsExport", typeof(Int32));
        }
        #endregion
    }
}
