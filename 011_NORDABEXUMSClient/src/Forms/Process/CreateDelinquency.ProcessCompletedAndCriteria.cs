/*
 * Turns the delinquency form's inputs into the criteria sent to the server, and handles the
 * results that come back when a run finishes. The Get* helpers each refill one single-row
 * DataTable from a control, and GetPostData and GetCommunicationData put those tables into the
 * shared ds DataSet after base.GetLimitOptions has rebuilt it; GetPostDataModel instead builds a
 * typed PostTransactionLimitOption. When a run ends, OnProcessCompleted or OnProcessComplete
 * passes through ProcessCompleteErrorHandlingWrapper into ProcessCompletedHelper, which shows any
 * error records as a report and may offer a posting totals report. For the DeleteBills action a
 * successful post can start a second process that sends statement communications.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Common;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.Forms.Process
{
    using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;
    using Utilities = NORDABEX.UMS.Client.Common.Utilities;
    using DelinquencyType = NORDABEX.UMS.Client.Utils.Enumerations.DelinquencyType;
    using DelinquencyAction = NORDABEX.UMS.Client.Utils.Enumerations.DelinquencyProcessAction;
    using ReportTypeID = NORDABEX.UMS.Shared.Models.Reports.ReportView;
    #region Delinquency Process Window

    public partial class CreateDelinquency : BaseLimitOptions
    {
        /// <summary>
        /// Handles a finished run by the type of status.Result. A PostTransactionResult stores its
        /// session, reports errors through ProcessCompletedHelper, and may chain a communication
        /// batch. A CommunicationBatchResult restores the controls and then reports the batch
        /// outcome. Any other result type matches neither branch, so only the wrapper's finally
        /// block runs and re-enables the buttons.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            this.ProcessCompleteErrorHandlingWrapper(() =>
            {
                // A null status carries no result to inspect, so the form is handed back to the
                // user at once.
                if (status == null)
                {
                    this.EnableControlsOnProcessCompleteError(status);
                    base.Downgrade();
                    return;
                }

                if (status.Result is PostTransactionResult)
                {
                    var postTransactionResult = status.Result as PostTransactionResult;
                    this.intSession = (int)postTransactionResult.SessionID;
                    // The error report and totals prompt run before the session check, so errors
                    // are still shown when the session ID turns out to be invalid.
                    this.ProcessCompletedHelper(null, status);

                    var sessionID = postTransactionResult.SessionID;
                    // A session ID of zero or less means nothing was posted, so the user is warned
                    // and no communication step is tried.
                    if (sessionID < 1)
                    {
                        var message = Globalization.GetMessage(ClientExceptionName.UnableToPostOrCreateDelinquency);
                        MessageBox.Show(this, message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.EnableControlsOnProcessCompleteError(status);
                        base.Downgrade();
                        return;
                    }

                    // Communications are only chained after a post made with the DeleteBills
                    // action; every other action ends the run here.
                    if (Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue.ToString()) == (int)(DelinquencyExtensions.DelinquencyActionIDs.DeleteBills))
                    {
                        // All three must hold: the misc statement post-and-create mode, automatic
                        // customer communication being on, and a statement report selection to
                        // send with.
                        if (this.IsMiscStatementPostAndCreate && this.enableAutomaticCustomerCommunication && this.statementReportListSelection != null)
                        {
                            //Do work to get the data needed for triggering customer communications
                            var accounts = RemoteObjects.Invoke<ITransaction, List<CommunicationSeedStatement>>(t => t.GetCommunicationSeedsForSessionId((int)sessionID));
                            // With no seed accounts for the session there is nothing to send, so
                            // the form is released rather than left waiting.
                            if (accounts?.Count > 0)
                            {
                                // WillProcess is set before the new process starts, so the form
                                // stays in its processing state while the communication batch
                                // runs.
                                base.WillProcess = true;
                                StartProcessEx(() => BatchCommunicationHelper.SendStatementCommunication(statementReportListSelection, accounts, true, null, null, true));
                            }
                            else
                            {
                                this.EnableControlsOnProcessCompleteError(status);
                                base.Downgrade();
                            }
                        }
                        else
                        {
                            this.EnableControlsOnProcessCompleteError(status);
                            base.Downgrade();
                        }
                    }
                    else
                    {
                        this.EnableControlsOnProcessCompleteError(status);
                        base.Downgrade();
                    }
                }
                else if (status.Result is CommunicationBatchResult)
                {
                    // Controls are restored before the batch result is shown, so the form is
                    // usable again when the message appears.
                    this.EnableControlsOnProcessCompleteError(status);
                    base.Downgrade();
                    var cbr = status.Result as CommunicationBatchResult;
                    BatchCommunicationHelper.HandleCommunicationBatchResult(this, cbr);
                }

            });
        }

        /// <summary>
        /// Completion path keyed by a process ID instead of a status object. Error records are read
        /// from the server for that process and handed to ProcessCompletedHelper with no status. In
        /// that case didPost depends only on the selected action, so for DeleteBills the totals
        /// prompt always appears, whatever the record counts.
        /// </summary>
        protected override void OnProcessComplete(int processID)
        {
            this.ProcessCompleteErrorHandlingWrapper(() =>
            {
                // Service list state is refreshed first, so it is set even if a later server call
                // throws.
                this.EnableDisableServicesList();

                // The session ID is only fetched for DeleteBills; the posting totals report
                // offered later in ProcessCompletedHelper works from intSession.
                if (Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue.ToString()) == (int)(DelinquencyExtensions.DelinquencyActionIDs.DeleteBills))
                    this.intSession = RemoteObjects.Invoke<IProcess, int>(obj => obj.GetSessionID(processID));

                var errorRecords = RemoteObjects.Invoke<IProcess, DataTable>(obj => obj.GetProcessErrorRecords(NORDABEXInit.SessionID, processID));
                ProcessCompletedHelper(errorRecords);
            });
        }

        /// <summary>
        /// Gives the form back to the user when a run ends without more work to start.
        /// </summary>
        private void EnableControlsOnProcessCompleteError(ProcessStatus status)
        {
            // Setting WillProcess to false marks that no follow-on process is running before the
            // buttons come back on.
            base.WillProcess = false;
            this.btnCreateWorkOrder.Enabled = true;
            this.btnCreateMiscFees.Enabled = true;
            this.btnCollection.Enabled = true;
            this.EnableDisableServicesList();
        }

        /// <summary>
        /// Common method to handle any error raised and returning the UI to a good state
        /// </summary>
        /// <param name="action"></param>
        private void ProcessCompleteErrorHandlingWrapper(Action action)
        {
            // Exceptions from completion handling are shown in a message box instead of escaping
            // the event.
            try
            {
                action.Invoke();
            }
            catch (FacadeException fex)
            {
                // FacadeException messages are shown as they are, while any other exception goes
                // through CustomMessage with ErrorType.Unknown.
                MessageBox.Show(this, fex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, CustomMessage.Get(ex, ErrorType.Unknown), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The finally block runs whether or not the action threw, so the three create
                // buttons always come back on, even when the action started a follow-on process.
                // For DeleteBills the disconnect date picker is also kept disabled.
                if (Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue.ToString()) == (int)(DelinquencyExtensions.DelinquencyActionIDs.DeleteBills))
                    ldpDisconnectDate.EnableControl(false);

                this.btnCreateWorkOrder.Enabled = true;
                this.btnCreateMiscFees.Enabled = true;
                this.btnCollection.Enabled = true;
            }
        }

        /// <summary>
        /// Handle the result of the backend process.
        /// </summary>
        /// <param name="errorRecords"></param>
        private void ProcessCompletedHelper(DataTable errorRecords, ProcessStatus status = null)
        {
            // didPost begins true exactly when the selected action is DeleteBills, and the status
            // branch below may narrow it.
            DataSet errorSet = new DataSet();
            bool didPost = Convert.ToInt32(this.lcgAction.ComboBoxSelectedValue.ToString()) == (int)(DelinquencyExtensions.DelinquencyActionIDs.DeleteBills);
            // Need to handle the fact that we get an error set back when an error does not occur.
            if (errorRecords == null 
                && status != null 
                && status.Result is PostTransactionResult)
            {
                // Only PostTransactionResult carries its own error table, so the records are taken
                // from it when the caller passed none.
                var transRes = status.Result as PostTransactionResult;
                errorRecords = transRes?.ErrorRecords;

                // A post counts only if at least one record was processed and not every record
                // failed. Example: 10 records with 3 error rows gives true; 10 with 10 gives
                // false; 0 records gives false. When the error table is null the count compares as
                // not equal, so any positive total counts.
                didPost = didPost && status.TotalRecordsCount > 0 && status.TotalRecordsCount != transRes?.ErrorRecords?.Rows?.Count;
            }
            if (errorRecords != null)
            {
                // An error table with no rows produces no report.
                if (errorRecords.Rows?.Count > 0)
                {
                    // The table is copied because a DataTable can belong to only one DataSet, and
                    // errorRecords may already belong to one.
                    errorSet.Tables.Add(errorRecords.Copy());

                    var objReportDocument = Utilities.GetReportDocument(
                          (int)Ready.ReportID.Delinquency,
                          NORDABEXInit.CompanyID,
                          (int)ReportTypeID.Summary);

                    // A new report form is made for each result and kept in objReportBase,
                    // replacing any earlier one.
                    this.objReportBase = new NordabexReportBaseForm(true);
                    this.objReportBase.GenerateReport(ReportAction.View, errorSet, objReportDocument, errorSet);
                }
            }

            // If we did a post, we need to see if they want to view a totals report.
            if (didPost)
            {
                string strMsg = Globalization.GetMessage(ClientExceptionName.DisplayPostingTotalReport);
                // The totals report is offered, not forced; only a Yes answer opens it.
                if (MessageBox.Show(this, strMsg, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    this.ViewPostingTotalsReport();
                }
            }
        }

        private void PrePopulateCombo()
        {
            // The three combos and the posting date range are filled from one server call. If the
            // returned set does not have exactly three tables, none of them is bound and
            // dtbPostingDateRange stays as it was.
            RemoteObjects.Invoke<IProcessUtils>(delegate(IProcessUtils objProcessUtils)
            {
                DataSet dsCombo = objProcessUtils.PrepopulateDeliquency(NORDABEXInit.CompanyID);

                if (dsCombo != null && dsCombo.Tables.Count == 3)
                {
                    // The type and posting date tables are copied out of the returned set so they
                    // can be used apart from it.
                    DataTable dtbDeliquencyType = dsCombo.Tables["DeliquencyType"].Copy();
                    this.lcgDelinquency.ComboBoxDisplayMember = "CONST_NAME";
                    this.lcgDelinquency.ComboBoxValueMember = "CONST_VAL";
                    this.lcgDelinquency.ComboBoxDataSource = dtbDeliquencyType;

                    this.dtbActionCombo = objProcessUtils.ListDeliquencyAction();
                    // CONST_VAL is made the primary key so the action table can be searched by
                    // value with Rows.Find; AcceptChanges then marks the loaded rows as unchanged.
                    this.dtbActionCombo.PrimaryKey = new DataColumn[] { this.dtbActionCombo.Columns["CONST_VAL"] };
                    this.dtbActionCombo.AcceptChanges();
                    this.lcgAction.ComboBoxDisplayMember = "CONST_NAME";
                    this.lcgAction.ComboBoxValueMember = "CONST_VAL";
                    this.lcgAction.ComboBoxDataSource = this.dtbActionCombo;
                    this.blnActionComboBinding = false;

                    this.dtbSort = objProcessUtils.ListDeliquencySortOptions();
                    this.lcgSorting.ComboBoxDisplayMember = "CONST_NAME";
                    this.lcgSorting.ComboBoxValueMember = "CONST_VAL";
                    this.lcgSorting.ComboBoxDataSource = this.dtbSort;

                    this.dtbPostingDateRange = dsCombo.Tables["PostingDates"].Copy();
                }
            });

            // The AMS provider list is bound outside the three-table check, so it loads even when
            // the combo data does not.
            DataTable amsTable = RemoteObjects.Invoke<IExternalInterfaceUtils, DataTable>(obj => obj.ListAMSProviders());
            this.lcgAMSTypeID.Bind(amsTable, "AMSType", "AMSTypeID");
        }

        /// <summary>
        /// Rebuilds every criteria table from scratch, so tables added to an earlier DataSet are
        /// not reused. Two tables share the name tblTranMaster, and a DataSet rejects duplicate
        /// table names, so dtbTranMaster and dtbTranDateForCollection cannot be placed in the same
        /// set.
        /// </summary>
        private void CreateTables()
        {
            this.dtbDelinquencyType = new DataTable("DelinquencyType");
            this.dtbDelinquencyType.Columns.Add("DelinquencyTypeID", typeof(int));

            this.dtbTranType = new DataTable("TranType");
            this.dtbTranType.Columns.Add("TranTypeID", typeof(string));

            this.dtbTranMaster = new DataTable("tblTranMaster");
            this.dtbTranMaster.Columns.Add("TranDateFrom", typeof(DateTime));
            this.dtbTranMaster.Columns.Add("TranDateThrough", typeof(DateTime));
            this.dtbTranMaster.Columns.Add("UserAltered", typeof(int));

            this.dtbTranDate = new DataTable("TranDate");
            this.dtbTranDate.Columns.Add("TranDate", typeof(DateTime));

            this.dtbTranDateForCollection = new DataTable("tblTranMaster");
            this.dtbTranDateForCollection.Columns.Add("TranDate", typeof(DateTime));

            this.dtbDueDate = new DataTable("ChargesDueBefore");
            this.dtbDueDate.Columns.Add("ChargesDueBefore", typeof(DateTime));

            this.dtbDisconnectDate = new DataTable("DisconnectDate");
            this.dtbDisconnectDate.Columns.Add("DisconnectDate", typeof(DateTime));

            this.dtbDaysPastDue = new DataTable("DaysPastDue");
            this.dtbDaysPastDue.Columns.Add("DaysPastDue", typeof(int));

            this.dtbIncludeUnPosted = new DataTable("UnPosted");
            this.dtbIncludeUnPosted.Columns.Add("InCludeUnPosted", typeof(int));

            this.dtbMinBalanceDue = new DataTable("MinPastDueBalance");
            this.dtbMinBalanceDue.Columns.Add("MinPastDueBalance", typeof(decimal));

            this.dtbCreateWorkOrder = new DataTable("CreateWorkOrder");
            this.dtbCreateWorkOrder.Columns.Add("IsCreateWorkOrder", typeof(bool));

            this.dtbAction = new DataTable("Action");
            this.dtbAction.Columns.Add("ActionID", typeof(int));

            this.dtbUserAltered = new DataTable("UserAltered");
            this.dtbUserAltered.Columns.Add("UserAltered", typeof(int));
            // The user and session rows are filled once here from NORDABEXInit, and they are
            // rebuilt on every call.
            DataRow row = this.dtbUserAltered.NewRow();
            row["UserAltered"] = NORDABEXInit.UserIDNo;
            this.dtbUserAltered.Rows.Add(row);

            this.dtbSessionID = new DataTable("SessionID");
            this.dtbSessionID.Columns.Add("SessionID", typeof(int));
            row = this.dtbSessionID.NewRow();
            row["SessionID"] = NORDABEXInit.SessionID;
            this.dtbSessionID.Rows.Add(row);

            this.dtbAditionalInfo = new DataTable("AditionalInfo");
            this.dtbAditionalInfo.Columns.Add("SessionID", typeof(int));
            this.dtbAditionalInfo.Columns.Add("UserAltered", typeof(int));
            // CreateGlEntry starts at 1 in this row, separate from the licence-based value that
            // GetGLEntry puts in its own table.
            this.dtbAditionalInfo.Columns.Add("CreateGlEntry", typeof(int));
            row = this.dtbAditionalInfo.NewRow();
            row["SessionID"] = NORDABEXInit.SessionID;
            row["UserAltered"] = NORDABEXInit.UserIDNo;
            row["CreateGlEntry"] = 1;
            this.dtbAditionalInfo.Rows.Add(row);

            this.dtbSortOption = new DataTable("SortBy");
            this.dtbSortOption.Columns.Add("OrderBy", typeof(string));
            this.dtbSortOption.Columns.Add("OrderByDisplay", typeof(string));

            this.dtbTransType = new DataTable("TransType");
            this.dtbTransType.Columns.Add("TransType", typeof(int));

            this.dtbGLentry = new DataTable("CreateGlEntry");
            this.dtbGLentry.Columns.Add("CreateGlEntry", typeof(int));

            this.dtbIsPosted = new DataTable("tblTran");
            this.dtbIsPosted.Columns.Add("IsPosted", typeof(int));
        }

        /// <summary>
        /// Each single-row helper below clears its table first, so repeated calls replace the one
        /// row instead of adding more.
        /// </summary>
        private void GetDelinquencyType()
        {
            this.dtbDelinquencyType.Clear();

            DataRow row = this.dtbDelinquencyType.NewRow();
            // The raw combo value is stored, and the int column converts it when the row is set.
            row["DelinquencyTypeID"] = this.lcgDelinquency.ComboBoxSelectedValue;
            this.dtbDelinquencyType.Rows.Add(row);
        }

        /// <summary>
        /// The Bankrupt table is added only when the box is both checked and visible, so a hidden
        /// checked box has no effect. It is created fresh and added to ds by name, so a second call
        /// on the same ds would fail on the duplicate name.
        /// </summary>
        private void GetBankruptSettings()
        {
            if (this.chkExcludeBankrupts.Checked && this.chkExcludeBankrupts.Visible)
            {
                DataTable bankrupt = new DataTable("Bankrupt");
                bankrupt.Columns.Add("ExcludeBankrupt", typeof(string));
                DataRow bankruptRow = bankrupt.NewRow();
                bankruptRow["ExcludeBankrupt"] = 1;
                bankrupt.Rows.Add(bankruptRow);
                this.ds.Tables.Add(bankrupt);
            }
        }

        private void GetTranDate()
        {
            this.dtbTranDate.Clear();

            DataRow row = this.dtbTranDate.NewRow();
            // The date goes in as short-date text, and the DateTime column parses it back, so the
            // time of day is dropped: a picker value of 3:45 PM on a day becomes midnight of that
            // day.
            row["TranDate"] = this.ldpTranDate.DatePickerValue.ToShortDateString();
            this.dtbTranDate.Rows.Add(row);
        }

        /// <summary>
        /// Same as GetTranDate, but it fills the table kept for collection runs.
        /// </summary>
        private void GetTranDateForCollection()
        {
            this.dtbTranDateForCollection.Clear();

            DataRow row = this.dtbTranDateForCollection.NewRow();
            row["TranDate"] = this.ldpTranDate.DatePickerValue.ToShortDateString();
            this.dtbTranDateForCollection.Rows.Add(row);
        }

        /// <summary>
        /// Charges due before this date are selected, again stored with the time of day dropped.
        /// </summary>
        private void GetDueDate()
        {
            this.dtbDueDate.Clear();

            DataRow row = this.dtbDueDate.NewRow();
            row["ChargesDueBefore"] = this.ldpDueDate.DatePickerValue.ToShortDateString();
            this.dtbDueDate.Rows.Add(row);
        }

        private void GetDisconnectDate()
        {
            this.dtbDisconnectDate.Clear();

            DataRow row = this.dtbDisconnectDate.NewRow();
            row["DisconnectDate"] = this.ldpDisconnectDate.DatePickerValue.ToShortDateString();
            this.dtbDisconnectDate.Rows.Add(row);
        }

        private void GetPastDueDays()
        {
            this.dtbDaysPastDue.Clear();

            // A blank or whitespace-only box adds no row, so the table stays empty and no
            // days-past-due limit is sent.
            if (this.ltgDaysPastDue.TextBoxText.Trim().Length > 0)
            {
                DataRow row = this.dtbDaysPastDue.NewRow();
                // The text is converted to int by the column when it is assigned, so non-numeric
                // input raises an exception here.
                row["DaysPastDue"] = this.ltgDaysPastDue.TextBoxText;
                this.dtbDaysPastDue.Rows.Add(row);
            }
        }

        private void GetUnPosted()
        {
            this.dtbIncludeUnPosted.Clear();

            DataRow row = this.dtbIncludeUnPosted.NewRow();
            row["InCludeUnPosted"] = Convert.ToInt32(this.chkIncludeUnPostedPayments.Checked);
            this.dtbIncludeUnPosted.Rows.Add(row);
        }

        private void GetMinBalance()
        {
            this.dtbMinBalanceDue.Clear();

            // A blank box leaves the table empty, so no minimum balance is sent.
            if (this.ltgMinPastBalance.TextBoxText.Trim().Length > 0)
            {
                DataRow row = this.dtbMinBalanceDue.NewRow();

                NumberFormatInfo provider = CultureInfo.CurrentCulture.NumberFormat;
                // Parsing uses the current culture with currency symbols and separators allowed;
                // in en-US, "$1,234.50" gives 1234.50. Text that does not parse throws
                // FormatException.
                decimal decType = decimal.Parse(this.ltgMinPastBalance.TextBoxText, NumberStyles.Currency, provider);

                row["MinPastDueBalance"] = decType;
                this.dtbMinBalanceDue.Rows.Add(row);
            }
        }

        private void GetIsCreateWorkOrder()
        {
            this.dtbCreateWorkOrder.Clear();
            DataRow row = this.dtbCreateWorkOrder.NewRow();
            // Always true: whenever this table is built, work order creation is requested.
            row["IsCreateWorkOrder"] = true;
            this.dtbCreateWorkOrder.Rows.Add(row);
        }

        private void GetAction()
        {
            this.dtbAction.Clear();

            DataRow row = this.dtbAction.NewRow();
            row["ActionID"] = this.lcgAction.ComboBoxSelectedValue;
            this.dtbAction.Rows.Add(row);
        }

        /// <summary>
        /// Both the sort value and its display text are stored, so the text shown for the sort
        /// matches the value used.
        /// </summary>
        private void GetSort()
        {
            this.dtbSortOption.Clear();

            DataRow row = this.dtbSortOption.NewRow();
            row["OrderBy"] = this.lcgSorting.ComboBoxSelectedValue;
            row["OrderByDisplay"] = this.lcgSorting.ComboBoxSelectedText;
            this.dtbSortOption.Rows.Add(row);
        }

        /// <summary>
        /// A new table is made on every call, unlike the other helpers. When the filter is off it
        /// stays empty; when it is on it holds one row per checked status.
        /// </summary>
        private void GetAccountStatusFilter()
        {
            this.dtbAccountStatusFilter = new DataTable("tblAccountStatus");
            this.dtbAccountStatusFilter.Columns.Add("AccountStatusID", typeof(int));

            if (this.chkFilterByAccountStatus.Checked)
            {
                foreach (DataRowView item in this.clbAccountStatus.CheckedItems)
                {
                    this.dtbAccountStatusFilter.Rows.Add(item["AccountStatusID"]);
                }

                // Checking the filter with no statuses ticked adds a single -1 row, so this case
                // gives a non-empty table that can be told apart from the filter being off.
                if (this.clbAccountStatus.CheckedItems.Count == 0)
                {
                    this.dtbAccountStatusFilter.Rows.Add(-1);
                }
            }
        }

        private void GetIsPosted()
        {
            this.dtbIsPosted.Clear();
            DataRow row = this.dtbIsPosted.NewRow();
            // Always 0; nothing here reads a control for this value.
            row["IsPosted"] = 0;
            this.dtbIsPosted.Rows.Add(row);
        }

        private void GetTransType()
        {
            this.dtbTransType.Clear();
            var row = this.dtbTransType.NewRow();

            // Delinquency types outside Active, Bankrupt and Disconnected are sent as -1.
            var intType = Convert.ToInt32(this.lcgDelinquency.ComboBoxSelectedValue.ToString());

            if (intType == (int)(DelinquencyType.Active) || intType == (int)(DelinquencyType.Bankrupt) || intType == (int)(DelinquencyType.Disconnected))
                row["TransType"] = intType; // Specific delinq type
            else
                row["TransType"] = -1; // All delinequent

            this.dtbTransType.Rows.Add(row);
        }

        /// <summary>
        /// Builds the typed post options and, as a side effect, also rebuilds ds through
        /// GetPostData. TransactionOption is always PostThenCreate.
        /// </summary>
        private PostTransactionLimitOption GetPostDataModel()
        {
            this.GetPostData();
            var limit = GetLimitOptions<PostTransactionLimitOption>();

            limit.TransactionOption = TransactionOptions.PostThenCreate;

            var tranTypeTax = new TranType() { TranTypeID = 3, TranTypeDescription = "Tax" };
            var tranTypeDelinq = new TranType() { TranTypeID = 5, TranTypeDescription = "Delinquency" };
            var tranTypeTaxLien = new TranType() { TranTypeID = 8, TranTypeDescription = "Tax Lien" };
            var tranTypeWriteOff = new TranType() { TranTypeID = 15, TranTypeDescription = "Write-Off" };
            var tranTypeCollSold = new TranType() { TranTypeID = 16, TranTypeDescription = "Collections Sold" };
            var tranTypeLienWO = new TranType() { TranTypeID = 32, TranTypeDescription = "Lien WriteOff" };
            var tranTypeCollWO = new TranType() { TranTypeID = 36, TranTypeDescription = "Collection Write-Off" };

            var intType = Convert.ToInt32(this.lcgDelinquency.ComboBoxSelectedValue.ToString());
            // Each delinquency type gets Tax plus its own transaction types. A type not matched
            // here leaves TranTypes as GetLimitOptions set it.
            if (intType >= (int)DelinquencyType.Active && intType <= (int)DelinquencyType.Disconnected)
                limit.TranTypes = new ModelCollection<TranType>() { tranTypeTax, tranTypeDelinq };
            else if (intType == (int)DelinquencyType.WriteOff)
                limit.TranTypes = new ModelCollection<TranType>() { tranTypeTax, tranTypeWriteOff };
            else if (intType == (int)DelinquencyType.Collections)
                limit.TranTypes = new ModelCollection<TranType>() { tranTypeTax, tranTypeCollSold, tranTypeCollWO };
            else if (intType == (int)DelinquencyType.Lien)
                limit.TranTypes = new ModelCollection<TranType>() { tranTypeTax, tranTypeTaxLien };
            else if (intType == (int)DelinquencyType.LienWriteOff)
                limit.TranTypes = new ModelCollection<TranType>() { tranTypeTax, tranTypeLienWO };

            // From and To are both the picked transaction date, so the range covers one day.
            limit.FromDate = ldpTranDate.DatePickerValue;
            limit.ToDate = ldpTranDate.DatePickerValue;
            limit.CurrentUser = AccessManager.User;
            limit.Users = new ModelCollection<User>() { AccessManager.User };

            // Same -1 rule as GetTransType, though this test uses the Active to Disconnected range
            // of enum values.
            if (intType >= (int)DelinquencyType.Active && intType <= (int)DelinquencyType.Disconnected)
                limit.TransType = intType; // Specific delinq type
            else
                limit.TransType = -1; // All delinequent

            // Matches GetAccountStatusFilter: ticked statuses are used, or a single -1 status when
            // none are ticked, and the filter is left unset when the box is off.
            if (chkFilterByAccountStatus.Checked)
            {
                limit.AccountStatuses = clbAccountStatus.CheckedItems.Cast<DataRowView>()
                    .Select(x => new AccountStatus
                    {
                        AccountStatusID = (int)x["AccountStatusID"]
                    })
                    .ToModelCollection();

                if (!limit.AccountStatuses.Any())
                {
                    limit.AccountStatuses = new ModelCollection<AccountStatus>() { new AccountStatus { AccountStatusID = -1 } };
                }
            }

            return limit;
        }

        /// <summary>
        /// Builds ds for a post. CreateTables runs first so every table is new and has no DataSet
        /// yet, and base.GetLimitOptions(true) then replaces ds with a new set that these tables
        /// are added to.
        /// </summary>
        private void GetPostData()
        {
            this.ds.Tables.Clear();
            this.CreateTables();

            this.ds = base.GetLimitOptions(true);
            this.GetAction();

            //For processing - Actions haven't been finalized, we are only allowing to POST
            this.dtbAction.Rows[0]["ActionID"] = (int)DelinquencyAction.Post;

            // TranTypeID holds a comma list of the same IDs that GetPostDataModel uses, for
            // example "16,36,3" for Collections. A type with no match still adds the row, with a
            // null TranTypeID.
            this.dtbTranType.Rows.Clear();
            var row = this.dtbTranType.NewRow();
            var delinqType = Convert.ToInt32(this.lcgDelinquency.ComboBoxSelectedValue.ToString());
            if (delinqType >= (int)DelinquencyType.Active && delinqType <= (int)DelinquencyType.Disconnected)
                row["TranTypeID"] = "5,3";
            else if (delinqType == (int)DelinquencyType.WriteOff)
                row["TranTypeID"] = "15,3";
            else if (delinqType == (int)DelinquencyType.Collections)
                row["TranTypeID"] = "16,36,3";
            else if (delinqType == (int)DelinquencyType.Lien)
                row["TranTypeID"] = "8,3";
            else if (delinqType == (int)DelinquencyType.LienWriteOff)
                row["TranTypeID"] = "32,3";

            this.dtbTranType.Rows.Add(row);

            // The from and through dates are both the picked transaction date, with the current
            // user as the one making the change.
            this.dtbTranMaster.Rows.Clear();
            row = this.dtbTranMaster.NewRow();
            row["TranDateFrom"] = this.ldpTranDate.DatePickerValue;
            row["TranDateThrough"] = this.ldpTranDate.DatePickerValue;
            row["UserAltered"] = NORDABEXInit.UserIDNo;
            this.dtbTranMaster.Rows.Add(row);

            this.GetTransType();
            this.ds.Tables.Add(this.dtbTransType);

            // GetGLEntry does not clear its table, so it depends on CreateTables having just made
            // an empty one.
            this.GetGLEntry();
            this.ds.Tables.Add(this.dtbGLentry);

            this.GetAccountStatusFilter();
            this.ds.Tables.Add(this.dtbAccountStatusFilter);

            this.ds.Tables.Add(this.dtbTranType);
            this.ds.Tables.Add(this.dtbTranMaster);
            this.ds.Tables.Add(this.dtbAditionalInfo);
            this.ds.Tables.Add(this.dtbAction);

            // A company table is added only if the base limit options did not already include one.
            if (!this.ds.Tables.Contains("tblCompany"))
                this.ds.Tables.Add(this.GetCompanyTable());
        }

        /// <summary>
        /// Extends the post criteria with the delinquency type, due date, disconnect date and days
        /// past due, for communication runs.
        /// </summary>
        private void GetCommunicationData()
        {
            this.GetPostData();
            this.GetDelinquencyType();
            this.ds.Tables.Add(this.dtbDelinquencyType);

            this.GetDueDate();
            this.ds.Tables.Add(this.dtbDueDate);

            this.GetDisconnectDate();
            this.ds.Tables.Add(this.dtbDisconnectDate);

            this.GetPastDueDays();
            this.ds.Tables.Add(this.dtbDaysPastDue);

            // The Posted column can be added here because GetPostData has just recreated
            // dtbAditionalInfo without it; adding it again to the same table would throw on the
            // duplicate column name.
            this.dtbAditionalInfo.Columns.Add("Posted", typeof(int));
            // Posted is set only when Posted is checked and UnPosted is not.
            this.dtbAditionalInfo.Rows[0]["Posted"] = (this.rbtPosted.Checked && !this.rbtUnPosted.Checked);
        }

        /// <summary>
        /// Returns a new one-row table holding the current company ID.
        /// </summary>
        private DataTable GetCompanyTable()
        {
            var tblCompany = new DataTable("tblCompany")
            {
                Columns = { { "CompanyID", typeof(int) } }
            };
            DataRow nRow = tblCompany.NewRow();
            nRow["CompanyID"] = NORDABEXInit.CompanyID;
            tblCompany.Rows.Add(nRow);
            return tblCompany;
        }

        private void GetGLEntry()
        {
            DataRow row = this.dtbGLentry.NewRow();
            // A GL entry is requested only when the accounting interface is licensed and not
            // expired; otherwise 0 is sent.
            row["CreateGlEntry"] = NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired ? 1 : 0;
            this.dtbGLentry.Rows.Add(row);
        }
    }
    #endregion

}
