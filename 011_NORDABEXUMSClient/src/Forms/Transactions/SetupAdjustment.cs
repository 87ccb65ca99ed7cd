/*
 * Lists unposted adjustment and adjustment-reversal transactions and lets the user add, edit,
 * delete and post them. PreLoadData loads the filter list, sets the company and the two
 * transaction types, then runs Search, which fetches matching rows and stores them in the
 * inherited Transactions table. Posting reads every row of Transactions to build a limit-options
 * model and per-row data sets, optionally previews a pre-posting report, then starts a server
 * process. The process's completion callback offers a posting totals report and searches again.
 * The add, edit and delete actions re-run Search afterwards, so the grid always reflects the
 * server's current state.
 */
namespace NORDABEX.UMS.Client.Forms.Transactions
{
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Forms.Reports;
    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.ExceptionManager;

    using NORDABEX.UMS.FWK.UI;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.SDK.Client;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common.Limits;
    using NORDABEX.UMS.Shared.Models.Transactions;

    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
    using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;

    public class SetupAdjustment : NordabexBaseTranSetupForm
    {
        /// <summary>
        /// The transaction types this screen lists: plain adjustments and their reversals.
        /// </summary>
        private enum TransactionTypes
        {
            /// <summary>
            /// The values come from the shared transaction type enumeration, so casting them to int
            /// in PreLoadData yields the shared type IDs.
            /// </summary>
            Adjustment = NORDABEX.UMS.Shared.Models.Transactions.TransactionType.Adjustment,
            ReverseAdj = NORDABEX.UMS.Shared.Models.Transactions.TransactionType.TransactionReversal
        }

        // The filter row picked when the screen opens, and the first selected grid row.
        private const int CODE_INDEX = 0;
        private const int ZERO = 0;

        private IContainer components = null;
        /// <summary>
        /// Assigned in ViewPostingTotalsReport and read by SetParams, which the report form calls
        /// back into, so it must be set before report generation starts.
        /// </summary>
        private NordabexReportBaseForm objReportBase;
        /// <summary>
        /// Holds the latest search result; it is also handed to the edit dialog so that dialog
        /// works on the same rows the grid shows.
        /// </summary>
        private DataTable dtbsearch = new DataTable();
        /// <summary>
        /// Working tables for one transaction's posting data. CreateTables replaces them on every
        /// GetPostData call, and the Get methods each add a row.
        /// </summary>
        private DataTable dtbCompany;
        private DataTable dtbBillGroup;
        private DataTable dtbCustLoc;
        private DataTable dtbGLentry;
        private DataTable dtbTranType;
        private DataTable dtbTranMaster;
        private DataTable dtbAditionalInfo;
        private DataTable dtbAction;
        private DataTable dtbTranMaster2;
        /// <summary>
        /// Receives the tables built by GetPostData; it is cleared at the start of each call, so it
        /// only holds the tables for the most recently processed row.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Carries the list of transaction IDs used as the data source of the pre-posting preview
        /// report.
        /// </summary>
        private DataSet dsOptions = new DataSet();

        public SetupAdjustment()
            => Initialize();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void Initialize()
        {
            InitializeComponent();
            // Set after the designer setup so the filter list is populated without a blank entry
            // when PopulateFilterCombo runs.
            lcgFilter.AddBlankRow = false;
        }

        /// <summary>
        /// Only resizes, relabels and positions controls inherited from the base setup form; no
        /// controls are created here.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSearch.Size = new System.Drawing.Size(855, 67);
            this.grpGrid.Name = "grpGrid";
            this.grpGrid.Tag = "grpAdjustments";
            this.grpGrid.Text = "Adjustments";
            this.grpGrid.Size = new System.Drawing.Size(855, 395);
            this.grdTranDetails.Name = "grdTranDetails";
            this.grdTranDetails.DeleteTitleID = 71;
            this.grdTranDetails.GridSize = new System.Drawing.Size(835, 330);
            this.grdTranDetails.Size = new System.Drawing.Size(835, 363);
            this.grdTranDetails.TriBtnLocation = new System.Drawing.Point(595, 340);
            this.btnClose.Name = "btnClose";
            this.btnClose.Location = new System.Drawing.Point(789, 492);
            this.btnPost.Location = new System.Drawing.Point(704, 492);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(875, 525);
            this.Name = "SetupAdjustment";
            this.Text = "Setup Unposted Adjustment";
        }

        protected override void Search()
        {
            try
            {
                // The server filters by the XML built from the current filter selection and the
                // CompanyID and TransactionType values set in PreLoadData.
                this.dtbsearch = RemoteObjects.Invoke<ITransaction, DataTable>(objTransactions => objTransactions.ListAdjustmentTransactions(this.GetSearchXML()));
                // Blocks the grid's default view from offering a new-row entry, since adjustments
                // are created through AddClick instead.
                this.dtbsearch.DefaultView.AllowNew = false;
                // Transactions must be set before PopulateTransactions, which fills the grid from
                // it.
                this.Transactions = this.dtbsearch;
                this.PopulateTransactions();
            }
            catch (FacadeException fe)
            {
                // Facade errors already carry a user-facing message; any other exception is turned
                // into text by CustomMessage.
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Returns true once filters are loaded and the first search has run; any failure shows a
        /// message box and returns false.
        /// </summary>
        public override bool PreLoadData()
        {
            try
            {
                // The filter table must be in place before PopulateFilterCombo, which builds the
                // combo from Filters.
                DataTable dataTable = RemoteObjects.Invoke<ITransactionUtils, DataTable>(objTranUtils => objTranUtils.ListSetupFilter());
                this.Filters = dataTable;
                this.CompanyID = AccessManager.CompanyID;
                // Builds a comma-joined string of the two enum values, adjustment first and
                // reversal second, so a single search covers both types.
                this.TransactionType = ((int)TransactionTypes.Adjustment).ToString() + "," + ((int)TransactionTypes.ReverseAdj).ToString();
                this.PopulateFilterCombo();
                this.lcgFilter.ComboBoxSelectedIndex = CODE_INDEX;
                // Switches on the Post-button logic in NotifyStateChange for this screen.
                this.isSetupUnpostedAdjustment = true;

                // The grid style is applied before the first Search so the loaded rows use it.
                ApplyGridStyle();
                Search();
                return true;
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        protected override void EditClick()
        {
            try
            {
                using (EditAdjustment editAdjustment = new EditAdjustment())
                {
                    editAdjustment.FormParent = this;
                    editAdjustment.StartPosition = FormStartPosition.CenterParent;
                    // All three keys come from the first row of the grid's edit selection; EditRow
                    // is called once per key.
                    editAdjustment.LocationID = Convert.ToInt32(grdTranDetails.EditRow().Rows[ZERO]["LocationID"]);
                    editAdjustment.TranMasterID = Convert.ToInt32(grdTranDetails.EditRow().Rows[ZERO]["TranMasterID"]);
                    editAdjustment.CustomerID = Convert.ToInt32(grdTranDetails.EditRow().Rows[ZERO]["CustomerID"]);
                    editAdjustment.FormMode = FormModes.Edit;
                    OpenEditDialog(editAdjustment, dtbsearch);
                    // After the dialog closes, the grid is repopulated and the list is fetched
                    // again, so any change saved in the dialog appears.
                    PopulateTransactions();
                    Search();
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void AddClick()
        {
            try
            {
                using (SelectATransactionToAdjust selectTransactionToAdjust = new SelectATransactionToAdjust())
                {
                    selectTransactionToAdjust.FormParent = this;
                    selectTransactionToAdjust.StartPosition = FormStartPosition.CenterParent;
                    selectTransactionToAdjust.FormMode = FormModes.New;
                    // ShowDialog blocks until the selection form closes.
                    selectTransactionToAdjust.ShowDialog(this);
                    // Search only re-runs once Transactions has been set by an earlier search.
                    if (this.Transactions != null)
                    {
                        Search();
                    }
                }
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void DeleteClick()
        {
            try
            {
                // The grid builds the delete XML from its selected rows; the list is refreshed
                // only if the server call returns without throwing.
                RemoteObjects.Invoke<ITransaction>(objTransactions => objTransactions.DeleteAdjustmentTransaction(grdTranDetails.GetDeleteXML()));
                PopulateTransactions();
                Search();
            }
            catch (FacadeException fe)
            {
                MessageBox.Show(this, fe.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, CustomMessage.Get(e), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #region Posting

        /// <summary>
        /// Builds the posting request from every row in Transactions, not only the highlighted
        /// ones. FromDate and ToDate span the earliest and latest TranDate; rows dated day 3, day 1
        /// and day 7 give a range from day 1 to day 7. With no rows, Min and Max have no value to
        /// return and throw, so posting depends on NotifyStateChange keeping the Post button
        /// disabled for an empty list.
        /// </summary>
        private PostTransactionLimitOption GetLimitOptionsModel()
        {
            PostTransactionLimitOption options = new PostTransactionLimitOption
            {
                TransactionOption = TransactionOptions.Selected,
                Company = new Company
                {
                    CompanyID = AccessManager.CompanyID
                },
                TranMasters = this.Transactions.Rows
                    .Cast<DataRow>()
                    .Select(row =>
                        new TranMaster
                        {
                            TranMasterID = Convert.ToInt64(row["TranMasterID"]),
                            TranDate = Convert.ToDateTime(row["TranDate"])
                        })
                    .ToModelCollection()
            };
            options.FromDate = options.TranMasters.Min(x => x.TranDate);
            options.ToDate = options.TranMasters.Max(x => x.TranDate);
            options.CurrentUser = AccessManager.User;

            return options;
        }

        /// <summary>
        /// Answering No skips only the preview. The caller still goes on to ask whether to post.
        /// </summary>
        private void AskUserAboutPreviewPosting()
        {
            var previewPostTransactionsText = ResourceHolder.GetMessage("425");
            var result = MessageBox.Show(
                this, previewPostTransactionsText,
                this.Text, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            bool previewPosting = result == DialogResult.Yes;
            if (previewPosting)
            {
                // The options data set must be rebuilt first, because the preview report reads its
                // transaction IDs.
                GetDSOptions();
                PreviewReport(true, dsOptions);
            }
        }

        private bool AskUserIfTheyWantToContinuePosting()
        {
            var message = ResourceHolder.GetMessage("426");
            var result = MessageBox.Show(
                this, message,
                this.Text, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            // Only an explicit Yes continues; No or closing the box cancels posting.
            bool keepGoing = result == DialogResult.Yes;
            return keepGoing;
        }

        public override void btnPost_Click(object sender, EventArgs e)
        {
            HandleErrors(() =>
            {
                // The model is built before any prompt, so a failure reading the rows stops the
                // flow before the user is asked anything.
                var limitOptions = GetLimitOptionsModel();

                // GetPostData rebuilds the shared data set on each pass, so after the loop it
                // holds the tables for the last row.
                foreach (DataRow row in this.Transactions.Rows)
                    GetPostData(row);

                AskUserAboutPreviewPosting();

                if (AskUserIfTheyWantToContinuePosting())
                {
                    // The server returns a process ID immediately and posting continues in the
                    // background.
                    var processID = RemoteObjects.Invoke<IProcess, Guid>(p => p.PostTransactions(limitOptions));
                    // The button is disabled so a second post cannot start while the server
                    // process is running.
                    btnPost.Enabled = false;
                    // No progress callback is given, so only completion is reported, through
                    // HandleProcessCompleted.
                    new ServerProcessWrangler(
                        processId: processID,
                        progressUpdateCallback: null,
                        processCompletedCallback: this.HandleProcessCompleted);
                }
            });
        }

        private void HandleProcessCompleted(ProcessStatus status)
        {
            HandleErrors(() =>
            {
                // The type check also covers a null status or a result of another type; in those
                // cases nothing happens.
                if (status?.Result is PostTransactionResult)
                {
                    var postingResultAsModel = status.Result as PostTransactionResult;
                    HandlePostTransactionResult(postingResultAsModel);
                }
            });
        }

        private void HandlePostTransactionResult(PostTransactionResult postingResult)
        {
            // The message text is read before switching to the UI thread.
            string strMsg = Globalization.GetMessage(ClientExceptionName.PreviewPostTransactions);

            ThreadingHelper.SyncInvoke(() =>
            {
                var response = MessageBox.Show(this, strMsg, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (response == DialogResult.Yes)
                {
                    this.ViewPostingTotalsReport(postingResult.SessionID);
                }

                // Search runs whether or not the user views the report, so posted transactions
                // drop out of the list.
                Search();
            });
        }

        /// <summary>
        /// Use this to consolidate error handling logic. Should avoid showing overlapping dialogs.
        /// </summary>
        private void HandleErrors(Action action)
        {
            try
            {
                action();
            }
            catch (FacadeException fe)
            {
                // Message boxes are shown through SyncInvoke so this helper also works when called
                // from the server-process completion callback.
                ThreadingHelper.SyncInvoke(() =>
                    MessageBox.Show(
                        this, fe.Message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand));
            }
            catch (Exception exception)
            {
                var message = CustomMessage.Get(exception);
                ThreadingHelper.SyncInvoke(() =>
                    MessageBox.Show(
                        this, message, this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand));
            }
        }

        #endregion

        #region Form State Management
        public override void NotifyStateChange()
        {
            if (isSetupUnpostedAdjustment)
            {
                // Post is enabled only while at least one transaction is listed, which also keeps
                // GetLimitOptionsModel from running on an empty table.
                if (this.Transactions.Rows.Count > 0)
                {
                    this.btnPost.Enabled = true;
                }
                else
                {
                    this.btnPost.Enabled = false;
                }
            }
        }
            
        /// <summary>
        /// Any boolean change on the form re-evaluates the Post button state.
        /// </summary>
        public override void HandleBoolChanges(object sender, BoolValueChangedEventArgs e)
            => NotifyStateChange();
        #endregion

        //this method is needed for Prepost when Post button is pressed
        private void GetDSOptions()
        {
            // Clearing first is required because a second post would otherwise add another table
            // named tblTranMaster, and a DataSet rejects duplicate table names.
            dsOptions.Tables.Clear();
            dtbTranMaster2 = new DataTable("tblTranMaster");
            // The column is untyped, so it defaults to string and each ID is stored as its text
            // form.
            dtbTranMaster2.Columns.Add("TranMasterID");

            int i;
            foreach (DataRow dr in this.Transactions.Rows)
            {
                i = Convert.ToInt32(dr["TranMasterID"]);
                DataRow r = dtbTranMaster2.NewRow();
                r["TranMasterID"] = i;
                dtbTranMaster2.Rows.Add(r);
            }
            dsOptions.Tables.Add(dtbTranMaster2);
        }

        private void GetPostData(DataRow r)
        {
            // Each call starts from an empty data set and fresh tables, so values never carry over
            // from the previous row.
            ds.Tables.Clear();
            this.CreateTables();
            this.GetCompany();
            ds.Tables.Add(dtbCompany);

            this.GetBillGroup();
            ds.Tables.Add(dtbBillGroup);

            // Account and location numbers are cleaned by GetCustomerLocation before storing.
            string AccountNo = r["AccountNo"].ToString();
            string LocationNo = r["LocationNo"].ToString();
            this.GetCustomerLocation(AccountNo, LocationNo);
            ds.Tables.Add(dtbCustLoc);

            this.GetGLEntry();
            ds.Tables.Add(dtbGLentry);

            // The row's type ID is stored as text in a string column.
            int TransactionType = Convert.ToInt32(r["TranTypeID"]);
            GetTranType(TransactionType);
            ds.Tables.Add(dtbTranType);

            int TransactionID = Convert.ToInt32(r["TranMasterID"]);
            DateTime TransactionDate = Convert.ToDateTime(r["TranDate"]);
            GetTranMaster(TransactionID, TransactionDate);
            ds.Tables.Add(dtbTranMaster);

            GetAditionalInfo();
            ds.Tables.Add(dtbAditionalInfo);

            GetAction();
            ds.Tables.Add(dtbAction);
        }

        /// <summary>
        /// Creates eight tables with the column names and types the posting data set uses. New
        /// instances are made on every call rather than reused.
        /// </summary>
        private void CreateTables()
        {
            this.dtbCompany = new System.Data.DataTable("tblCompany");
            this.dtbCompany.Columns.Add("CompanyID", typeof(int));

            this.dtbBillGroup = new System.Data.DataTable("BillGroup");
            this.dtbBillGroup.Columns.Add("IsBillGroup", typeof(byte));

            this.dtbCustLoc = new System.Data.DataTable("CustLoc");
            this.dtbCustLoc.Columns.Add("AccountNo", typeof(string));
            this.dtbCustLoc.Columns.Add("LocationNo", typeof(string));

            this.dtbGLentry = new System.Data.DataTable("CreateGlEntry");
            this.dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));

            this.dtbTranType = new System.Data.DataTable("TranType");
            this.dtbTranType.Columns.Add("TranTypeID", typeof(string));

            this.dtbTranMaster = new System.Data.DataTable("tblTranMaster");
            this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));
            this.dtbTranMaster.Columns.Add("TranMasterID", typeof(long));
            this.dtbTranMaster.Columns.Add("UserAltered", typeof(int));

            this.dtbAditionalInfo = new DataTable("AditionalInfo");
            this.dtbAditionalInfo.Columns.Add("SessionID", typeof(int));
            this.dtbAditionalInfo.Columns.Add("UserAltered", typeof(int));
            this.dtbAditionalInfo.Columns.Add("CreateGlEntry", typeof(int));

            this.dtbAction = new DataTable("Action");
            this.dtbAction.Columns.Add("ActionID", typeof(int));
        }

        protected void GetCompany()
        {
            DataRow CompanyRow = dtbCompany.NewRow();
            CompanyRow["CompanyID"] = AccessManager.CompanyID;
            dtbCompany.Rows.Add(CompanyRow);
        }

        protected void GetBillGroup()
        {
            DataRow BillGroupRow = dtbBillGroup.NewRow();
            // Always 0 on this screen.
            BillGroupRow["IsBillGroup"] = 0;
            dtbBillGroup.Rows.Add(BillGroupRow);
        }

        /// <summary>
        /// Both values are trimmed and single quotes doubled, so " A'1 " becomes "A''1".
        /// </summary>
        protected void GetCustomerLocation(string AccountNo, string LocationNo)
        {
            DataRow CustLocRow = dtbCustLoc.NewRow();

            //fixing location no string to avoid PostingException: Incorrect syntax
            LocationNo = LocationNo.Trim().Replace("'", "''");
            CustLocRow["LocationNo"] = LocationNo;

            AccountNo = AccountNo.Trim().Replace("'", "''");
            CustLocRow["AccountNo"] = AccountNo;

            dtbCustLoc.Rows.Add(CustLocRow);
        }

        protected void GetGLEntry()
        {
            DataRow GLRow = dtbGLentry.NewRow();
            // 1 only when the accounting interface is both licensed and not expired; otherwise 0.
            GLRow["CreateGlEntry"] = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired ? 1 : 0;
            dtbGLentry.Rows.Add(GLRow);
        }

        protected void GetTranType(int TranTypeID)
        {
            // The table is new from CreateTables on each GetPostData pass, so the clear leaves
            // exactly one row either way.
            dtbTranType.Clear();
            DataRow TranTypeRow = dtbTranType.NewRow();
            TranTypeRow["TranTypeID"] = TranTypeID;

            dtbTranType.Rows.Add(TranTypeRow);
        }

        protected void GetTranMaster(int TranMasterID, DateTime TranDate)
        {
            dtbTranMaster.Rows.Clear();
            DataRow TranMasterRow = dtbTranMaster.NewRow();

            // From and through use the same date, so the range covers just this transaction's
            // date.
            TranMasterRow["TranDateFrom"] = TranDate;
            TranMasterRow["TranDateThrough"] = TranDate;
            TranMasterRow["TranMasterID"] = TranMasterID;
            // Stamped with the current user's ID number.
            TranMasterRow["UserAltered"] = NORDABEXInit.UserIDNo;

            dtbTranMaster.Rows.Add(TranMasterRow);
        }

        protected void GetAditionalInfo()
        {
            DataRow AditionalInfoRow = dtbAditionalInfo.NewRow();
            AditionalInfoRow["SessionID"] = NORDABEXInit.SessionID;
            AditionalInfoRow["UserAltered"] = NORDABEXInit.UserIDNo;
            // Fixed at 1 here, independent of the licence check in GetGLEntry.
            AditionalInfoRow["CreateGlEntry"] = 1;
            dtbAditionalInfo.Rows.Add(AditionalInfoRow);
        }

        protected void GetAction()
        {
            // Holds one fixed action row.
            dtbAction.Clear();
            DataRow ActionRow = dtbAction.NewRow();
            ActionRow["ActionID"] = 2;
            dtbAction.Rows.Add(ActionRow);
        }

        private void PreviewReport(bool isModal, DataSet dsOptions)
        {
            // The using block disposes the report form after its dialog closes.
            using (PrePostingReport rptPreposting = new PrePostingReport())
            {
                rptPreposting.FormID = this.FormID;
                //new prepost report generated from crystal reports
                rptPreposting.ReportID = "103";
                // The flag is passed on, but ShowDialog is used in both cases.
                rptPreposting.ShowModal = isModal;
                rptPreposting.DataSource = dsOptions;

                rptPreposting.FormParent = this;
                rptPreposting.ShowDialog(this);
            }
        }

        private void ViewPostingTotalsReport(long sessionId)
        {
            // This report type ID is used for the report list lookup, the report document and the
            // report data.
            int intReportTypeID = 33;
            DataSet ds = new DataSet();

            // A single row carries the posting session ID; its XML is sent as the filter for the
            // report data.
            DataTable dtbReport = new DataTable("tblTranMaster");
            dtbReport.Columns.Add("SessionID");

            DataRow drow = dtbReport.NewRow();
            drow["SessionID"] = sessionId;
            dtbReport.Rows.Add(drow);
            ds.Tables.Add(dtbReport);

            //get report query id from report available for PostTransactionReport
            DataTable dtbQuery = RemoteObjects.Invoke<IReport, DataTable>(objReport => objReport.GetReportListDetail(intReportTypeID));

            // The query ID read here is kept only in a local variable.
            if (dtbQuery.Rows.Count > 0)
            {
                int intQueryId = (int)dtbQuery.Rows[0]["ReportQueryID"];
            }

            objReportBase = new NordabexReportBaseForm(true);
            // SetParams is wired in before generation so the report form can set the posted-flag
            // parameter.
            NordabexReportBaseForm.SetObjectParams Del = new NordabexReportBaseForm.SetObjectParams(this.SetParams);
            objReportBase.SetParameters += Del;
            objReportBase.Text = "Posted Adjustments";

            ReportDocument objReportDoc = new ReportDocument();
            objReportDoc = NORDABEX.UMS.Client.Common.Utilities.GetReportDocument(intReportTypeID, NORDABEXInit.CompanyID, 3);
            // The report is generated only when a report document is found for this type and
            // company; otherwise nothing is shown.
            if (objReportDoc != null)
            {
                objReportBase.GenerateReport(ReportAction.Preview, RemoteObjects.Invoke<IReport, DataSet>(objReport => objReport.GetReportData(intReportTypeID, NORDABEXInit.CompanyID, ds.GetXml(), NORDABEX.UMS.Client.Common.Utilities.ReportQueryID)), objReportDoc, ds);
            }
        }

        private void SetParams()
        {
            // If the report has no prmPosted parameter, nothing is changed.
            ParameterField objParam = objReportBase.Report.ParameterFields.Find("prmPosted", null);
            if (objParam != null)
            {
                // Existing values are cleared first so the parameter ends up holding only true.
                objParam.CurrentValues.Clear();
                ParameterDiscreteValue discVal = new ParameterDiscreteValue();

                discVal.Value = true;
                objParam.CurrentValues.Add(discVal);
            }
        }
    }
}
