/*
 * Narrows the shared report form to two choices, sort order and report type, and hides the
 * inherited limit and code filter groups. FormLoad builds two empty single-selection tables.
 * PreLoadData fills the limit fields and both combos from remote services. PrepareReport turns the
 * current selections and the company into tables inside DataSource, sends that DataSet as XML for
 * the report data, and picks the report document by the chosen report type. CreateTables must run
 * before PrepareReport, because GetOrderBy and GetReportView write into the tables it creates.
 */
using System;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Reports
{
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    public partial class PrePostingReport : NordabexReportBaseForm
    {
        #region Constructor

        /// <summary>
        /// The report bar moves to y = 130, just below the report type group, which spans y = 71 to
        /// 122 (71 + 51). It takes the space left by the hidden base groups.
        /// </summary>
        public PrePostingReport()
        {
            InitializeComponent();
            grpSortOrder.BringToFront();
            grpReportType.BringToFront();
            rbgReportBar.Location = new System.Drawing.Point(10, 130);
            grpLimitDetails.Visible = false;
            grpCodeFilters.Visible = false;
            grpReportType.Visible = true;
            grpSortOrder.Visible = true;
        }

        #endregion

        #region Eventhandlers

        private void nordabexRptBtnGrp1_CloseClicked()
        {
            this.Close();
        }

        #endregion

        #region Base Class Implementation

        public override void FormLoad()
        {
            this.CreateTables();
        }

        /// <summary>
        /// Never lets an error escape. Any exception shows a message box and makes the method
        /// return false; otherwise it returns true.
        /// </summary>
        public override bool PreLoadData()
        {
            DataSet dataSet;

            bool loaded = true;

            try
            {
                //clear limit options and corresponding collections
                this.ClearCodeFilter();
                this.ClearLimitOption();

                lcgLimitOptions.Enabled = false;

                //***********************************************
                //fetch Limit Options
                //***************************************************
                dataSet = RemoteObjects.Invoke<ICommonUtils, DataSet>(objCommonUtils =>
                                                           objCommonUtils.PrePopulateLimitOptions(NORDABEXInit.CompanyID));
                //****************************************************
                //if the function was successful, prepopulate the limit fields
                this.PreloadBaseLimitData(dataSet);

                //*******************************************
                //fetch SortOrder
                //*******************************************
                dataSet = RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.PrePostingReportPrepopulate());
                // Both combos bind to tables from the same prepopulate call. Member names are
                // uppercased ("const_val" becomes "CONST_VAL"), so the returned tables must use
                // uppercase column names.
                this.cboSortOrder.DataSource = dataSet.Tables["SortOrder"];
                this.cboSortOrder.ValueMember = "const_val".ToUpper();
                this.cboSortOrder.DisplayMember = "const_name".ToUpper();
                this.cboReportType.DataSource = dataSet.Tables["ReportView"];
                this.cboReportType.ValueMember = "const_val".ToUpper();
                this.cboReportType.DisplayMember = "const_name".ToUpper();
            }
            catch (FacadeException fex)
            {
                // Facade errors show their own message, while any other exception is turned into
                // display text by CustomMessage.Get.
                MessageBox.Show(this, fex.Message, this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                loaded = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex), this.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                loaded = false;
            }

            return loaded;
        }

        #region Create tables, Get tables
        /// <summary>
        /// The table names "SortBy" and "ReportView" must stay the same as the names
        /// UpdateDataSource removes before it adds these tables again.
        /// </summary>
        private void CreateTables()
        {
            this.dtbSortOrder = new DataTable("SortBy");
            this.dtbSortOrder.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOrder.Columns.Add("OrderByDisplay", typeof(string));

            this.dtbReportView = new DataTable("ReportView");
            this.dtbReportView.Columns.Add("ReportView", typeof(string));
            this.dtbReportView.Columns.Add("ReportViewID", typeof(string));
        }

         /// <summary>
         /// Clearing first keeps one row only, the current selection. Repeated previews therefore
         /// replace the old choice instead of adding to it. The row pairs the selected value with
         /// the visible text.
         /// </summary>
         private void GetOrderBy()
         {
             this.dtbSortOrder.Clear();
             DataRow row = this.dtbSortOrder.NewRow();
             row["OrderBy"] = this.cboSortOrder.SelectedValue;
             row["OrderByDisplay"] = this.cboSortOrder.Text;
             this.dtbSortOrder.Rows.Add(row);
        }

        /// <summary>
        /// Same single-row snapshot as GetOrderBy, for the report type: the text goes in ReportView
        /// and the value in ReportViewID.
        /// </summary>
        private void GetReportView()
        {
            this.dtbReportView.Clear();
            DataRow row = this.dtbReportView.NewRow();
            row["ReportView"] = this.cboReportType.Text;
            row["ReportViewID"] = this.cboReportType.SelectedValue;
            this.dtbReportView.Rows.Add(row);
        }
        #endregion

        /// <summary>
        /// UpdateDataSource must run before GetXml so that the XML sent to the server holds the
        /// current selections. The report type's SelectedValue must be present and its text must
        /// parse as an integer, because it picks the report document.
        /// </summary>
        protected override bool PrepareReport()
        {
            UpdateDataSource();
            PrepareReportDocumentName(
                reportRef => reportRef.GetReportDocumentName(int.Parse(ReportID), NORDABEXInit.CompanyID,
                                                             int.Parse(cboReportType.SelectedValue.ToString())));
            // A non-null Limits sends the limit options with the data request; with no limits the
            // plain report data call is used. Either way the method returns true.
            if (Limits != null)
            {
                PrepareReportData(
                    reportRef =>
                    reportRef.GetReportDataForPrePosting2(int.Parse(ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(),
                                                          Utilities.ReportQueryID, Limits));
            }
            else
            {
                PrepareReportData(reportRef =>
                        reportRef.GetReportData(int.Parse(ReportID), NORDABEXInit.CompanyID, this.DataSource.GetXml(),
                                                Utilities.ReportQueryID));
            }

            return true;
        }
        #region DataSource update
        /// <summary>
        /// Builds a one-row, one-column table carrying the current CompanyID, so the company goes
        /// out inside the DataSource XML.
        /// </summary>
        private DataTable GetCompany()
        {
            DataTable tblCompany = new DataTable("tblCompany") { Columns = { { "CompanyID", typeof(Int32) } } };

            DataRow row = tblCompany.NewRow();
            row["CompanyID"] = NORDABEXInit.CompanyID;
            tblCompany.Rows.Add(row);

            return tblCompany;
        }

        //update the data source with the company, sort order and report view tables
        private void UpdateDataSource()
        {
            //check if tables that will overlap already exist in the data source and remove them
            if (this.DataSource == null)
            {
                DataSource = new DataSet();
            }
            else
            {
                // DataSet table names must be unique, so AddRange below would fail on a second
                // preview if the earlier copies were not removed first.
                if (DataSource.Tables.Contains("tblCompany"))
                {
                    DataSource.Tables.Remove("tblCompany");

                }
                if (DataSource.Tables.Contains("SortBy"))
                {
                    DataSource.Tables.Remove("SortBy");

                }
                if (DataSource.Tables.Contains("ReportView"))
                {
                    DataSource.Tables.Remove("ReportView");

                }

                // The null-conditional check skips removal when there is no AdditionalInfo or its
                // table name is blank.
                if (!string.IsNullOrWhiteSpace(AccessManager.AdditionalInfo?.TableName))
                {
                    if (DataSource.Tables.Contains(AccessManager.AdditionalInfo.TableName))
                    {
                        DataSource.Tables.Remove(AccessManager.AdditionalInfo.TableName);
                    }
                }
            }


            GetOrderBy();
            GetReportView();

            // The company table is built new on each call, while the sort and report view tables
            // are the same reused instances.
            DataSource.Tables.AddRange(new[]
                                           {
                                               GetCompany(), this.dtbSortOrder, this.dtbReportView
                                           });

            // Only SPOC users get the extra AdditionalInfo table. A copy is added because a
            // DataTable can belong to only one DataSet, and the removal above deletes it by name
            // before the next add.
            if (AccessManager.UserType == UserTypeType.SPOCUser && AccessManager.AdditionalInfo != null)
            {
                DataSource.Tables.Add(AccessManager.AdditionalInfo.Copy());
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// When set (non-null), selects the limit-aware data request in PrepareReport.
        /// </summary>
        public PostTransactionLimitOption Limits { get; set; }
    }
}
