/*
 * Drives a report form whose inputs are the shared limit options, a sort choice and a set of
 * utility statuses. PreLoadData fills the limit options and the sort combo from remote calls.
 * FormLoad runs CreateTables, which must happen before PrepareReport, because GetOrderBy and
 * GetUtilityStatus clear and refill those tables. PrepareReport adds the refilled tables to the
 * base limit-option DataSet, then sends that DataSet's XML to the remote report-data call.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class UtilityBillingOverride : NordabexReportBaseForm
    {
        public UtilityBillingOverride()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false if either remote call fails, after showing the error. A FacadeException
        /// shows its own message; any other exception is shown through CustomMessage.Get.
        /// </summary>
        public override bool PreLoadData()
        {
            var isDataLoaded = true;
            try
            {
                base.PreloadBaseLimitData(RemoteObjects.Invoke<ICommonUtils, DataSet>(cu => cu.PrePopulateLimitOptions(NORDABEXInit.CompanyID)));

                var reference = RemoteObjects.Invoke<IReport, DataSet>(r => r.AccountHistoryPrepopulate());
                // Sort choices come from the "SortOrder" table of the AccountHistoryPrepopulate
                // result, bound through the upper-cased members "CONST_VAL" and "CONST_NAME".
                cboSortOrder.DataSource = reference.Tables["SortOrder"];
                cboSortOrder.ValueMember = "const_val".ToUpper();
                cboSortOrder.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException fex)
            {
                MessageBox.Show(this, fex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isDataLoaded = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                isDataLoaded = false;
            }

            return isDataLoaded;
        }

        /// <summary>
        /// The table names "ReportView", "SortBy" and "tblUtility" are carried into the XML built
        /// in PrepareReport. dtbReportView gets columns here but no rows anywhere in this class.
        /// </summary>
        private void CreateTables()
        {
            dtbReportView = new DataTable("ReportView");
            dtbReportView.Columns.Add("ReportViewID", typeof(string));
            dtbReportView.Columns.Add("ReportView", typeof(string));

            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            dtbUtilityStatus = new DataTable("tblUtility");
            dtbUtilityStatus.Columns.Add("UtilityStatusID", typeof(int));
            dtbUtilityStatus.Columns.Add("UtilityStatus", typeof(string));
        }

        /// <summary>
        /// Clearing first leaves exactly one row, holding the combo's selected value and its
        /// displayed text.
        /// </summary>
        private void GetOrderBy()
        {
            dtbSortOrder.Clear();
            var drSort = dtbSortOrder.NewRow();
            drSort["OrderBy"] = cboSortOrder.SelectedValue;
            drSort["OrderByDisplay"] = cboSortOrder.Text;
            dtbSortOrder.Rows.Add(drSort);
        }

        /// <summary>
        /// Adds one row per ticked box, in Current, Final, Waiting order. For example, ticking
        /// Current and Waiting gives two rows.
        /// </summary>
        private void GetUtilityStatus()
        {
            dtbUtilityStatus.Clear();
            if (chkCurrent.Checked)
            {
                var dr = dtbUtilityStatus.NewRow();
                dr["UtilityStatusID"] = (int)Utils.Enumerations.UtilityStatus.Current;
                dr["UtilityStatus"] = Utils.Enumerations.UtilityStatus.Current.ToString();
                dtbUtilityStatus.Rows.Add(dr);
            }

            if (chkFinal.Checked)
            {
                var dr = dtbUtilityStatus.NewRow();
                dr["UtilityStatusID"] = (int)Utils.Enumerations.UtilityStatus.Final;
                dr["UtilityStatus"] = Utils.Enumerations.UtilityStatus.Final.ToString();
                dtbUtilityStatus.Rows.Add(dr);
            }

            if (chkWaiting.Checked)
            {
                var dr = dtbUtilityStatus.NewRow();
                dr["UtilityStatusID"] = (int)Utils.Enumerations.UtilityStatus.Waiting;
                dr["UtilityStatus"] = Utils.Enumerations.UtilityStatus.Waiting.ToString();
                dtbUtilityStatus.Rows.Add(dr);
            }

            // When no box is ticked, one row with ID -1 and a null UtilityStatus is added, so the
            // table is never empty.
            if (!(chkCurrent.Checked || chkFinal.Checked || chkWaiting.Checked))
            {
                DataRow dr = null;
                dr = dtbUtilityStatus.NewRow();
                dr["UtilityStatusID"] = -1;
                dtbUtilityStatus.Rows.Add(dr);
            }
        }

        public override void FormLoad()
        {
            CreateTables();
        }



        protected override bool PrepareReport()
        {
            RemoteObjects.Invoke<IReport, IReport>(r => r);

            //Applying value to ReportDocumentName
            base.PrepareReportDocumentName(r => r.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID, 0));

            // Both run before the tables join the DataSet, so the report uses the selections made
            // at this moment.
            GetOrderBy();
            GetUtilityStatus();

            var dtsBaseSource = base.GetLimitOptions();

            // Once added, these tables go both to SetDataSource and into the XML passed to
            // GetReportData.
            dtsBaseSource.Tables.Add(dtbSortOrder);
            dtsBaseSource.Tables.Add(dtbReportView);
            dtsBaseSource.Tables.Add(dtbUtilityStatus);

            base.SetDataSource(dtsBaseSource);

            // ReportID goes through int.Parse, so a non-numeric ID throws here.
            base.PrepareReportData(r => r.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, dtsBaseSource.GetXml(), Utilities.ReportQueryID));

            return true;
        }
    }
}
