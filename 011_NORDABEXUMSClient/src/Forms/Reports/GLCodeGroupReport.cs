/*
 * Gathers the settings for the GL code group report and passes them to the report base form.
 * PreLoadData fills the inherited limit options and binds both combo boxes from remote calls.
 * IsValidData adds one rule: at least one code group type must be ticked. PrepareReport then packs
 * the company, code types, sort order and report type into one DataSet. That DataSet's XML is sent
 * as the report query, so its table and column names become element names in the query input.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Common;
using System.Data;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class GLCodeGroupReport : NordabexReportBaseForm
    {
        #region Constructor

        public GLCodeGroupReport()
        {
            InitializeComponent();

            // The inherited limit details and code filter groups are hidden because this report
            // does not use them.
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
        }

        #endregion

        #region Override Methods

        public override bool PreLoadData()
        {
            bool status = true;

            try
            {
                ClearCodeFilter();
                ClearLimitOption();

                lcgLimitOptions.Enabled = false;

                //set prepopulated DS to LimitData in the form
                DataSet dsOptions = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                PreloadBaseLimitData(dsOptions);

                // The two combo boxes bind to the tables named "ReportType" and "SortOrder" in
                // this result; each row shows const_name and yields const_val.
                DataSet ds = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GLCodeGroupPrepopulate());

                cmbReportType.DataSource = ds.Tables["ReportType"];
                cmbReportType.DisplayMember = "const_name";
                cmbReportType.ValueMember = "const_val";

                cmbSortOrder.DataSource = ds.Tables["SortOrder"];
                cmbSortOrder.DisplayMember = "const_name";
                cmbSortOrder.ValueMember = "const_val";

                // Each preload starts with both code group types selected.
                chkChargeCodes.Checked = true;
                chkDepositCodes.Checked = true;
            }
            catch (FacadeException fEx)
            {
                // Facade errors show their own message, while other errors go through
                // CustomMessage. Either way the method returns false so the preload counts as
                // failed.
                MessageBox.Show(this, fEx.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                status = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.General), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Other exceptions also mark the preload as failed.
                status = false;
            }

            return status;
        }

        public override bool IsValidData()
        {
            // The base result is kept, so a base validation failure still fails the form even when
            // a code type is ticked.
            bool status = base.IsValidData();

            // Any earlier error mark is cleared first, so a selection that has been corrected no
            // longer shows it.
            ClearError(grpCodeGrpTypes);

            if (!chkChargeCodes.Checked && !chkDepositCodes.Checked)
            {
                SetError(grpCodeGrpTypes, Globalization.GetMessage(Enumerations.ClientExceptionName.ClientCGTRPTValidateCode));
                status = false;
            }

            return status;
        }

        protected override bool PrepareReport()
        {
            // The document name depends on the selected report type, whose value is parsed from
            // its string form into an int.
            PrepareReportDocumentName(r => r.GetReportDocumentName(System.Convert.ToInt32(ReportID), NORDABEXInit.CompanyID, System.Convert.ToInt32(cmbReportType.SelectedValue.ToString())));

            // The four tables become the query parameters: the company, the selected code types,
            // the sort choice and the report view.
            DataSet dstReportSource = new DataSet();
            dstReportSource.Tables.Add(GetCompanyDetails());
            dstReportSource.Tables.Add(GetGLCodeGroupDetails());
            dstReportSource.Tables.Add(GetSortOrder());
            dstReportSource.Tables.Add(GetReportType());

            //Set the report source
            SetDataSource(dstReportSource);

            //Query report
            PrepareReportData(r => r.GetReportData(System.Convert.ToInt32(ReportID), NORDABEXInit.CompanyID, dstReportSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }

        #endregion

        #region Private Methods

        private DataTable GetGLCodeGroupDetails()
        {
            // Each ticked box adds one row: 1 for charge codes and 2 for deposit codes. With both
            // ticked the table holds the rows 1 and 2. IsValidData ensures at least one row
            // exists.
            DataTable dt = new DataTable("tblGLCodeType");
            dt.Columns.Add("GLCodeTypeID", typeof(int));

            DataRow row;

            if (chkChargeCodes.Checked)
            {
                row = dt.NewRow();
                row["GLCodeTypeID"] = 1;
                dt.Rows.Add(row);
            }

            if (chkDepositCodes.Checked)
            {
                row = dt.NewRow();
                row["GLCodeTypeID"] = 2;
                dt.Rows.Add(row);
            }

            return dt;
        }

        private DataTable GetCompanyDetails()
        {
            DataTable dt = new DataTable("tblCompany");
            dt.Columns.Add("CompanyID", typeof(int));
            DataRow row = dt.NewRow();
            row["CompanyID"] = NORDABEXInit.CompanyID;
            dt.Rows.Add(row);
            return dt;
        }

        private DataTable GetSortOrder()
        {
            DataTable dt = new DataTable("SortBy");
            dt.Columns.Add("OrderBy", typeof(string));
            dt.Columns.Add("OrderByDisplay", typeof(string));

            DataRow row = dt.NewRow();
            // The row holds both the bound value and the text shown in the box, one for ordering
            // and one for display.
            row["OrderBy"] = cmbSortOrder.SelectedValue;
            row["OrderByDisplay"] = cmbSortOrder.Text;

            dt.Rows.Add(row);

            return dt;
        }

        private DataTable GetReportType()
        {
            DataTable dt = new DataTable("ReportView");
            dt.Columns.Add("ReportViewID", typeof(string));
            dt.Columns.Add("ReportView", typeof(string));

            DataRow row = dt.NewRow();
            // This works like GetSortOrder: the selected value goes in as ReportViewID and the
            // visible text as ReportView.
            row["ReportViewID"] = cmbReportType.SelectedValue;
            row["ReportView"] = cmbReportType.Text;

            dt.Rows.Add(row);

            return dt;
        }
        #endregion Private Methods
    }
}
