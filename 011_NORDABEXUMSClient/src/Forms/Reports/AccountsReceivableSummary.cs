/*
 * Collects filter, sort and report-type choices for an accounts receivable report and passes them
 * to the base report form. PreLoadData fills both combos and the limit options from remote calls
 * and wires the date/session toggle. FormLoad builds the in-memory tables, which must exist before
 * PrepareReport runs. PrepareReport fills those tables from the controls, chooses the report
 * document from the selected report type, and sends the merged DataSet as XML with the dates to
 * fetch report data. SetParams then copies dates, sort text and session number into whichever
 * matching parameters the report defines.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.Shared;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.RadioButton;
using NORDABEX.UMS.FWK.UI.Button;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class AccountsReceivableSummary : NordabexReportBaseForm
    {
        public AccountsReceivableSummary()
        {
            InitializeComponent();
        }
        public override bool PreLoadData()
        {
            bool isSuccess = true;

            try
            {
                // Company defaults are fetched first and handed to the base form so its shared
                // limit controls are populated before the report-specific lists.
                DataSet dsDefaultValues = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                base.PreloadBaseLimitData(dsDefaultValues);
                DataSet dsPreLoadData = RemoteObjects.Invoke<IReport, DataSet>(objReportUtils => objReportUtils.AccountsReceivableSummaryPrepopulate());
                lcgSort.DataSource = dsPreLoadData.Tables["SortOrder"];
                // ToUpper yields "CONST_NAME" and "CONST_VAL", which must match the upper-case
                // column names of the returned SortOrder and ReportView tables.
                lcgSort.DisplayMember = "const_name".ToUpper();
                lcgSort.ValueMember = "const_val".ToUpper();
                lcgReportType.DataSource = dsPreLoadData.Tables["ReportView"];
                lcgReportType.DisplayMember = "const_name".ToUpper();
                lcgReportType.ValueMember = "const_val".ToUpper();
                // Only the date-range button is subscribed. Because the two buttons share a group,
                // checking Session No. unchecks Date range and still raises this event, so one
                // handler covers both directions.
                rbtDateRange.CheckedChanged += new EventHandler(rbtDateRange_CheckedChanged);
                // Replaces the fixed designer date so both pickers start on today.
                dtpToDate.DatePickerValue = DateTime.Today;
                dtpFromDate.DatePickerValue = DateTime.Today;
            }
            catch (FacadeException ex)
            {
                // Service-layer errors show their own message. The false result tells the caller
                // that preloading failed.
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccess = false;
            }
            catch (Exception ex)
            {
                // Unexpected errors also return false.
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.System), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccess = false;
                return isSuccess;
            }
            return isSuccess;
        }

        private void rbtDateRange_CheckedChanged(object sender, EventArgs e)
        {
            // The session text box sits at the same position as the From picker, so exactly one
            // input set is shown for the chosen filter.
            dtpFromDate.Visible = rbtDateRange.Checked;
            dtpToDate.Visible = rbtDateRange.Checked;
            ltgSessionNo.Visible = rbtSessionNo.Checked;
            
        }
        public override void FormLoad()
        {
            CreateTables();
        }
        private void CreateTables()
        {
            dtbSessionID = new DataTable("tblTranMaster");            
            dtbSessionID.Columns.Add("SessionID", typeof(string));
            dtbTranMaster = new DataTable("tblTranMaster");
            dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(String));            
        }
        protected override bool PrepareReport()
        {
            // The tables are form fields reused on every run, so earlier rows are cleared first.
            dtbSortOrder.Clear();
            dtbTranMaster.Clear();
            bool hasSessionNo = rbtSessionNo.Checked;
            // The report type combo's value selects the report layout. int.Parse throws if nothing
            // is selected or the value is not numeric.
            PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, int.Parse(lcgReportType.SelectedValue.ToString())));
            GetOrderBy();
            DataSet dtsBaseSource = base.GetLimitOptions();
            dtsBaseSource.Tables.Add(dtbSortOrder);
            SetDataSource(dtsBaseSource);            
            var fromDate = dtpFromDate.DatePickerValue;
            // Subtracting each time part truncates to midnight. For example, 14:35:20 becomes
            // 00:35:20, then 00:00:20, then 00:00:00. Milliseconds are not removed.
            fromDate = fromDate.AddHours(-fromDate.Hour);
            fromDate = fromDate.AddMinutes(-fromDate.Minute);
            fromDate = fromDate.AddSeconds(-fromDate.Second);
            var toDate = dtpToDate.DatePickerValue;
            toDate = toDate.AddHours(-toDate.Hour);
            toDate = toDate.AddMinutes(-toDate.Minute);
            toDate = toDate.AddSeconds(-toDate.Second);
            // GetDates stores the untruncated picker values, unlike the fromDate and toDate passed
            // below.
            if (rbtDateRange.Checked)
            {
                GetDates();
            }
            
            // The session table is added only in session mode, so the XML carries a session row
            // only when that filter is chosen.
            if (rbtSessionNo.Checked)
            {
                GetSessionID();
                dtsBaseSource.Tables.Add(dtbSessionID);
            }

            // The dates are sent in both modes. hasSessionNo tells the service which filter
            // applies.
            PrepareReportData(r => r.GetReportDataForAccountReceivable(int.Parse(ReportID), NORDABEXInit.CompanyID,
                dtsBaseSource.GetXml(),fromDate,toDate, Utilities.ReportQueryID, hasSessionNo));
            return true;
        }
        

        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            DataRow dtrSortOrder = dtbSortOrder.NewRow();
            // SelectedValue comes from the CONST_VAL column and Text from the displayed
            // CONST_NAME, so the report gets both a code and a label.
            dtrSortOrder["OrderBy"] = lcgSort.SelectedValue;
            dtrSortOrder["OrderByDisplay"] = lcgSort.Text;
            dtbSortOrder.Rows.Add(dtrSortOrder);
        }
        private void GetDates()
        {
            dtbTranMaster.Clear();            
            DataRow drTranMaster = dtbTranMaster.NewRow();
            drTranMaster["TranDateFrom"] = dtpFromDate.DatePickerValue;
            drTranMaster["TranDateThrough"] = dtpToDate.DatePickerValue;
            dtbTranMaster.Rows.Add(drTranMaster);            
        }
        private void GetSessionID()
        {
            dtbSessionID.Clear();            
            DataRow drSessionID = dtbSessionID.NewRow();
            drSessionID["SessionID"] = ltgSessionNo.TextBoxText;
            dtbSessionID.Rows.Add(drSessionID);
        }               
        protected override void SetParams()
        {
            // Find returns null when the report has no parameter of that name, so each parameter
            // is set only if the report layout defines it.
            CrystalDecisions.Shared.ParameterField param = Report.ParameterFields.Find("prmFromDate");
            if (param != null)
            {
                // Clearing first keeps repeated runs from piling up several current values on the
                // same parameter.
                param.CurrentValues.Clear();

                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = dtpFromDate.DatePickerValue;
                param.CurrentValues.Add(objDiscerete);
            }

            param = null;
            param = Report.ParameterFields.Find("prmToDate");
            if (param != null)
            {
                param.CurrentValues.Clear();

                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = dtpToDate.DatePickerValue;
                param.CurrentValues.Add(objDiscerete);
            }

            param = null;
            param = Report.ParameterFields.Find("prmGroupItem");
            if (param != null)
            {
                param.CurrentValues.Clear();

                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                objDiscerete.Value = lcgSort.Text;
                param.CurrentValues.Add(objDiscerete);
            }

            param = null;
            param = Report.ParameterFields.Find("prmSession");
            if (param != null)
            {
                param.CurrentValues.Clear();

                objDiscerete = null;
                objDiscerete = new CrystalDecisions.Shared.ParameterDiscreteValue();
                // The session text is passed even in date-range mode, where the box is hidden but
                // keeps any earlier entry.
                objDiscerete.Value = ltgSessionNo.TextBoxText.ToString();
                param.CurrentValues.Add(objDiscerete);
            }
        }
    }
}
