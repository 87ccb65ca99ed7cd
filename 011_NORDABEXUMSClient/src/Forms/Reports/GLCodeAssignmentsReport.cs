/*
 * Runs the GL code assignments report form. On load it fetches limit options and a prepopulate
 * data set from remote services, binds the tran-type table to the checked list and the report-type
 * table to the combo box, and then checks every tran code. Validation requires at least one
 * checked tran code. Preparing the report picks the report document from the report id, company
 * and selected report type, sets company and report-view tables as the data source, and requests
 * the rows using the missing-GL flag and the checked tran codes serialized as XML.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class GLCodeAssignmentsReport : NORDABEX.UMS.FWK.UI.NordabexReportBaseForm
    {
        public GLCodeAssignmentsReport()
        {
            InitializeComponent();
            // Only the code-type and report-type groups from the designer stay visible for this
            // report.
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
        }

        /// <summary>
        /// Both remote calls must succeed before any list is bound; if either throws, an error box
        /// is shown and false is returned. A FacadeException shows its own message, while any other
        /// exception is turned into a client message first.
        /// </summary>
        public override bool PreLoadData()
        {
            bool isSuccess = true;

            try
            {
                ClearCodeFilter();
                ClearLimitOption();
                lcgLimitOptions.Enabled = false;
                var dataSet = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils => { return objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID); });
                base.PreloadBaseLimitData(dataSet);
                DataSet reportTypes = RemoteObjects.Invoke<IReport, DataSet>(objReport => { return objReport.GLCodeAssignmentsPrePopulate(); });

                // Each list item is a bound row, and GetTranTypes reads const_val from the checked
                // rows, so the column names here must match.
                lstTranCodes.DataSource = reportTypes.Tables["tblTranType"];
                lstTranCodes.DisplayMember = "const_name";
                lstTranCodes.ValueMember = "const_val";

                cmbReportType.DataSource = reportTypes.Tables["ReportType"];
                cmbReportType.DisplayMember = "const_name";
                cmbReportType.ValueMember = "const_val";
                // Default Missing GL code to false
                chkMissingGLCode.Checked = false;

            }
            catch (FacadeException ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccess = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, Enumerations.ErrorType.Client), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isSuccess = false;
            }
            return isSuccess;
        }

        public override void FormLoad()
        {
            base.FormLoad();
            // Checks every tran code by default, so the form passes IsValidData without the user
            // doing anything.
            btnSelectAll.PerformClick();
        }

        #region Tran Codes Method(s)
        public override bool IsValidData()
        {
            bool isValid = base.IsValidData();

            // Clears any earlier error first, so it disappears once at least one code is checked.
            ClearError(lstTranCodes);
            if (lstTranCodes.CheckedItems.Count == 0)
            {
                SetError(lstTranCodes, Globalization.GetMessage(Enumerations.ClientExceptionName.UMS_9999));  // Tran Codes required.
                isValid = false;
            }
            return isValid;
        }
        #endregion

        #region Prepare Report Methods

        protected override bool PrepareReport()
        {
            // Assign Report File Name
            PrepareReportDocumentName(r => r.GetReportDocumentName(Convert.ToInt32(ReportID), NORDABEXInit.CompanyID, Convert.ToInt32(cmbReportType.SelectedValue.ToString())));

            var objDsInputData = new DataSet();
            // Company Details
            objDsInputData.Tables.Add(GetCompanyDetails());
            //Report Type
            objDsInputData.Tables.Add(GetReportType());

            SetDataSource(objDsInputData);

            // The tran codes are sent as the XML of a DataSet with one TranCode table holding one
            // TranCodeID row per checked item.
            PrepareReportData
            (
                r => r.GetGLCodeAssignmentData
                (   Convert.ToInt32(ReportID)
                   ,NORDABEXInit.CompanyID
                   ,chkMissingGLCode.Checked
                   ,GetTranTypes().GetXml()
                   ,Utilities.ReportQueryID
                )
            );
            return true;
        }

        private DataTable GetCompanyDetails()
        {
            var dt = new DataTable("tblCompany") { Columns = { { "CompanyID", typeof(int) } } };
            DataRow dr = dt.NewRow();
            dr["CompanyID"] = NORDABEXInit.CompanyID;
            dt.Rows.Add(dr);
            return dt;
        }

        private DataTable GetReportType()
        {
            // Holds the selected report type's value and its display text in a single row.
            var dt = new DataTable("ReportView") { Columns = { { "ReportViewID", typeof(string) }, { "ReportView", typeof(string) } } };
            DataRow dr = dt.NewRow();
            dr["ReportViewID"] = cmbReportType.SelectedValue;
            dr["ReportView"] = cmbReportType.Text;
            dt.Rows.Add(dr);
            return dt;
        }

        private DataSet GetTranTypes()
        {
            var dsTranCodes = new DataSet();
            var dt = new DataTable("TranCode");
            dt.Columns.Add("TranCodeID", typeof(String));
            // Only checked items are added, in list order; the row is empty when nothing is
            // checked.
            foreach (DataRowView row in lstTranCodes.CheckedItems)
            {
                DataRow dr = dt.NewRow();
                dr["TranCodeID"] = row["const_val"].ToString();
                dt.Rows.Add(dr);
            }

            dsTranCodes.Tables.Add(dt);
            return dsTranCodes;
        }

        #endregion

        #region "Event Handlers"

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Works by index over all items, so it does nothing when the list is empty.
            for (var i = 0; i < lstTranCodes.Items.Count; i++)
                lstTranCodes.SetItemChecked(i, true);
        }

        private void btnDeSelectAll_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < lstTranCodes.Items.Count; i++)
                lstTranCodes.SetItemChecked(i, false);
        }

        #endregion
    }
}
