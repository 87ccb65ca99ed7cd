/*
 * Wizard page that turns the refund choices made on earlier pages into server-side refund
 * transactions and then lists the created transactions for review. When the page is entered going
 * forward, a BackgroundWorker builds one request per flagged warning and submits the batch. It
 * then polls the process status once a second, and progress is sent to the captured
 * synchronization context. When the worker finishes, failures are shown in a report, the
 * successful results fill the error list, and the created TranMaster IDs are used to load the
 * review grid. The grids feed the pre-posting and error reports, and while any population is in
 * progress every navigation button is disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Transactions;

using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.RefundProcess;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.ViewModels;
using ResourceHolder = NORDABEX.UMS.FWK.UI.ResourceHolder;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    using ProcessType = NORDABEX.UMS.FWK.UI.ControlEnumerations.ProcessType;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

    using Interfaces = NORDABEX.UMS.Interfaces;
    /// <summary>
    /// Sits between the refund warnings page and the conclusion page, and reaches page-level data
    /// through PreviousViewModel chains.
    /// </summary>
    public class RefundProcessReviewTransactionsPageViewModel : WizardPageViewModel
    {
        #region REFUND WARNINGS, FILTER CONDITIONS, ADDITIONNAL INFO
        /// <summary>
        /// Typed view of the base PreviousViewModel; null if the previous page is of another type.
        /// PreviousViewModel.PreviousViewModel is used throughout for the refund date, comment and
        /// limit options.
        /// </summary>
        public RefundProcessRefundWarningsPageViewModel PreviousViewModel => base.PreviousViewModel as RefundProcessRefundWarningsPageViewModel;
        #region FILTER CONDITIONS
        public BindingListFilterConditionsViewModel<RefundTransactionsViewModel> ErrorListFilterConditions => errorListFilterConditions;

        public BindingListFilterConditionsViewModel<TransactionRecordViewModel> ReviewTransFilterConditions => reviewTransFilterConditions;
        #endregion

        #region ADDITIONAL INFO 
        /// <summary>
        /// Backed by an int counter, not a bool, so that overlapping true/false pairs from the
        /// worker and UI threads balance out. For example, true, true, then false leaves the
        /// counter at 1, so the getter still reports true. Every true must therefore be matched by
        /// exactly one false.
        /// </summary>
        public bool IsPopulating
        {
            get => isPopulating > 0;
            set
            {
                if (value)
                {
                    // Interlocked keeps the counter consistent when the setter runs on several
                    // threads at once.
                    Interlocked.Increment(ref isPopulating);
                }
                else
                {
                    Interlocked.Decrement(ref isPopulating);
                }
                OnPropertyChanged(() => IsPopulating);
            }
        }

        /// <summary>
        /// RecordCount and TotalAmount are recomputed from AllItems on every read and notify only
        /// when RaiseRecordTotalEvents is called.
        /// </summary>
        public int RecordCount => ReviewTransFilterConditions.AllItems.Count();
        public decimal TotalAmount => ReviewTransFilterConditions.AllItems.Sum(o => o.Amount);
        public string ProcessStatement
        {
            get => processStatement; set
            {
                if (this.processStatement != value)
                {
                    this.processStatement = value;

                    OnPropertyChanged(() => ProcessStatement);
                }
            }
        }
        public int ProcessCount
        {
            get => processCount; set
            {
                if (this.processCount != value)
                {
                    this.processCount = value;

                    OnPropertyChanged(() => ProcessCount);
                }
            }
        }
        public int ProcessMaximum
        {
            get => processMaximum; set
            {
                if (this.processMaximum != value)
                {
                    this.processMaximum = value;
                    OnPropertyChanged(() => ProcessMaximum);
                }
            }
        }
        public Guid ProcessID
        {
            get => processID; set
            {
                if (processID != value)
                {
                    processID = value;
                    OnPropertyChanged(() => ProcessID);
                }
            }
        }
        public string DisplayMessage
        {
            get => displayMessage;
            private set
            {
                if (displayMessage == value) { return; }
                // The equality check above skips the notification when the text is unchanged; the
                // exchange itself is atomic.
                Interlocked.Exchange(ref displayMessage, value);
                OnPropertyChanged(() => DisplayMessage);
            }
        }
        public DataTable CreatedTranMasterIDs
        {
            get => createdTranMasterIDs;


            // Raises no property-changed notification; it is read directly by DoPrePostingReport
            // and the completion handler.
            private set { if (createdTranMasterIDs != value) { createdTranMasterIDs = value; } }
        }
        #endregion
        #region Transaction Errors
        public bool HasTransactionErrors => TransactionErrors.Any();
        /// <summary>
        /// Filters the error list on each read, so HasTransactionErrors enumerates it again each
        /// time it is evaluated.
        /// </summary>
        public IEnumerable<RefundTransactionsViewModel> TransactionErrors => ErrorListFilterConditions.AllItems.Where(o => o.HasTranErrors);
        #endregion

        /// <summary>
        /// Interval that bg_DoWork sleeps between status queries, one second from the timeout
        /// field.
        /// </summary>
        public TimeSpan ProgressTimeout => timeout;
        /// <summary>
        /// Context captured in the constructor; bg_ProgressChanged sends status updates through it.
        /// </summary>
        public SynchronizationContext SyncContext => syncContext;
        public string RefundOptionsXML
        {
            get => strRefundOptionsXml;
            set
            {
                if (strRefundOptionsXml != value)
                {
                    strRefundOptionsXml = value;

                    OnPropertyChanged(() => RefundOptionsXML);
                }
            }
        }
        #endregion

        #region COMMANDS
        public ICommand PrePostingReportCommand => prePostingReportCommand;
        public ICommand PrintErrorReportCommand => printErrorReportCommand;
        #endregion
        private readonly object populateLock = new object();
        private BindingListFilterConditionsViewModel<RefundTransactionsViewModel> errorListFilterConditions;
        private BindingListFilterConditionsViewModel<TransactionRecordViewModel> reviewTransFilterConditions;
        private int isPopulating;
        private string processStatement;
        private int processCount;
        private int processMaximum;
        private Guid processID;
        private DelegateCommand prePostingReportCommand;
        private DelegateCommand printErrorReportCommand;
        private string strRefundOptionsXml = string.Empty;
        private DataTable createdTranMasterIDs;
        private string displayMessage;
        private SynchronizationContext syncContext;
        #region INITIALIZE
        /// <summary>
        /// Starts the progress display at 0 of 1 with a generic statement until the first status
        /// report arrives.
        /// </summary>
        public RefundProcessReviewTransactionsPageViewModel()
        {
            Name = ResourceHolder.GetString("RefundProcess_Page_Title");
            Description = ResourceHolder.GetString("RefundProcess_ReviewTransations_Description");
            errorListFilterConditions = new BindingListFilterConditionsViewModel<RefundTransactionsViewModel>();
            reviewTransFilterConditions = new BindingListFilterConditionsViewModel<TransactionRecordViewModel>();
            processCount = 0;
            processMaximum = 1;
            processStatement = "Processing...";
            // Captures the synchronization context current on the constructing thread, or a
            // default one if that thread has none.
            syncContext = AsyncOperationManager.SynchronizationContext;
            prePostingReportCommand = new DelegateCommand(DoPrePostingReport, CanDoPrePostingReport);
            printErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
        }

        private void RefreshView()
        {

            // Reloads the review grid on a dedicated named thread so the remote call does not
            // block the caller.
            var refreshThread = new Thread(RefreshViewCore) { Name = nameof(RefundProcessReviewTransactionsPageViewModel) + ".RefreshThread" };

            refreshThread.Start();

        }

        private void RefreshViewCore()
        {
            IsPopulating = true;
            UseWaitCursor = true;
            ProcessMaximum = 1;
            ProcessCount = 0;
            ProcessStatement = "Deleting Transactions...";
            try
            {
                // Lists review transactions from the server using the RefundOptionsXML filter and
                // wraps each record for binding.
                var transactionEnumerable = RemoteObjects.Invoke<ITransaction, ModelCollection<TransactionRecord>>(tran => tran.ListReviewTransactions(RefundOptionsXML, -1, TransactionsSortType.SortType1, false)).Select(g => new TransactionRecordViewModel(g));
                ReviewTransFilterConditions.AllItems.Clear();
                ReviewTransFilterConditions.AllItems.AddRange(transactionEnumerable);
                ReviewTransFilterConditions.ApplyFilter();
                RaiseRecordTotalEvents();
            }
            finally
            {
                // Runs even when the remote call throws, so the populating counter and wait cursor
                // are always released.
                IsPopulating = false;
                UseWaitCursor = false;
                RaiseButtonCommandEvents();
                ProcessStatement = "Complete.";
            }
        }



        protected override bool GetCanMoveNextCore()
        {
            // All navigation except Finish is blocked while IsPopulating is true.
            return !IsPopulating;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsPopulating;
        }

        protected override bool GetCanFinishCore()
        {
            // Finish is never offered on this page; the wizard continues to the conclusion page
            // instead.
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return !IsPopulating;
        }
        #endregion


        #region POPULATE MAIN GRID
        /// <summary>
        /// Runs on the BackgroundWorker thread from bg_DoWork. It sets IsPopulating but never
        /// clears it, because bg_RunWorkerCompleted balances the counter.
        /// </summary>
        private void PopulateDataGrid()
        {
            IsPopulating = true;
            UseWaitCursor = true;
            {


                ReviewTransFilterConditions.AllItems.Clear();
                ErrorListFilterConditions.AllItems.Clear();
                // Only warnings whose ProcessType is not None are submitted. Warnings left at None
                // are skipped.
                var allWarnings = PreviousViewModel.FilterConditions.AllItems.Where(o => o.ProcessType != ProcessType.None);
                if (allWarnings == null || allWarnings.Count() == 0)
                {
                    ProcessStatement = "Complete.";
                    // With nothing to submit, ProcessID is not replaced, and the polling loop
                    // still runs against its current value.
                    return;
                }
                var tranModels = new ModelCollection<ProcessRefundTranModel>();
                foreach (var warning in allWarnings)
                {
                    var tranModel = new ProcessRefundTranModel();
                    tranModel.CustomerID = warning.CustomerID;
                    tranModel.LocationID = warning.LocationID;
                    tranModel.TransferCustomerID = warning.TransferCustomerID;
                    tranModel.TransferLocationID = warning.TransferLocationID;
                    tranModel.ProcessTypeID = (int)warning.ProcessType;
                    // Date and comment come from the page two steps back, so every request in the
                    // batch shares one date and one comment.
                    tranModel.TranDate = PreviousViewModel.PreviousViewModel.RefundDate;
                    tranModel.Comment = PreviousViewModel.PreviousViewModel.Comment;
                    tranModel.UserAltered = NORDABEXInit.UserIDNo;
                    tranModels.Add(tranModel);
                }
                // The returned Guid identifies the server process, and QueryStatus polls it
                // through ProcessID.
                ProcessID = RemoteObjects.Invoke<IProcess, Guid>(objProcess => objProcess.ProcessRefundTransactions(tranModels));
            }
        }
        private DataTable GetRefundDate()
        {
            // The table is named tblTranMaster, and DoPrePostingReport relies on that name when it
            // swaps the table out.
            var tblTranMaster = new DataTable("tblTranMaster") { Columns = { { nameof(TransactionRecord.TranDate), typeof(DateTime) } } };
            var row1 = tblTranMaster.NewRow();
            row1[nameof(TransactionRecord.TranDate)] = PreviousViewModel.PreviousViewModel.RefundDate;
            tblTranMaster.Rows.Add(row1);
            return tblTranMaster;
        }
        private DataTable GetTranTypes()
        {
            // Builds a single-row table whose TranTypeID column holds the refund type IDs as one
            // comma-separated string.
            var tranTypeTable = new DataTable("TranType");
            tranTypeTable.Columns.Add("TranTypeID");
            var sRefundTypes = new int[] { 19, 20, 21, 34, 41 };
            var TranTypeIDs = "";
            foreach (var iTranTypeID in sRefundTypes)
            {
                // Each ID is prefixed with a comma, giving ",19,20,21,34,41", and Substring(1)
                // below drops the leading comma to leave "19,20,21,34,41".
                TranTypeIDs += "," + iTranTypeID.ToString();
            }
            var tranTypeRow = tranTypeTable.NewRow();
            if (TranTypeIDs.Trim().Length > 0)
            {
                tranTypeRow["TranTypeID"] = TranTypeIDs.Substring(1);
            }
            tranTypeTable.Rows.Add(tranTypeRow);
            return tranTypeTable;
        }
        /// <summary>
        /// Expects a TranMasterID column convertible to Int64 in every row; an empty table yields
        /// an empty list.
        /// </summary>
        private List<TranMaster> GetTranMasters(DataTable tranMasters)
        {
            var tmList = new List<TranMaster>();
            for (int i = 0; i < tranMasters.Rows.Count; i++)
            {
                var tranMaster = new TranMaster
                {
                    TranMasterID = Convert.ToInt64(tranMasters.Rows[i]["TranMasterID"])
                };
                tmList.Add(tranMaster);
            }
            return tmList;
        }
        private DataTable GetTranDateRange()
        {
            var tblTranMaster = new DataTable("tblTranMaster") { Columns = { { "TranDateFrom", typeof(DateTime) }, { "TranDateThrough", typeof(DateTime) } } };
            var row1 = tblTranMaster.NewRow();
            row1["TranDateFrom"] = PreviousViewModel.PreviousViewModel.RefundDate;
            row1["TranDateThrough"] = PreviousViewModel.PreviousViewModel.RefundDate;
            tblTranMaster.Rows.Add(row1);
            return tblTranMaster;
        }
        private DataTable GetAdditionalInfo()
        {
            // One-row table carrying the session, the GL-entry flag and the current user.
            var tblAdditionalinfo = new DataTable("AditionalInfo") { Columns = { "SessionID", "CreateGlEntry", "UserAltered" } };
            var row1 = tblAdditionalinfo.NewRow();
            row1["SessionID"] = NORDABEXInit.SessionID;
            // CreateGlEntry is 1 only when the accounting interface is both licensed and not
            // expired; otherwise it is 0.
            row1["CreateGlEntry"] = (NORDABEXInit.AccountingInterface.IsLicensed && !NORDABEXInit.AccountingInterface.IsExpired) ? 1 : 0;
            row1["UserAltered"] = NORDABEXInit.UserIDNo;
            tblAdditionalinfo.Rows.Add(row1);
            // Marks the row as unchanged, so it is not treated as a pending insert.
            tblAdditionalinfo.AcceptChanges();
            return tblAdditionalinfo;
        }
        private DataTable GetActionID()
        {
            var tblActioninfo = new DataTable("Action") { Columns = { "ActionID" } };
            var row = tblActioninfo.NewRow();
            row["ActionID"] = 2;
            tblActioninfo.Rows.Add(row);
            return tblActioninfo;
        }
        #endregion
        #region Page Events
        /// <summary>
        /// Processing starts only when the page is reached with Next; arriving from any other
        /// direction leaves the page as it is.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.MoveNext:
                    // Clears the results of any earlier run before the new worker starts, so the
                    // grids never mix the output of two runs.
                    ResetRefundTransactionPage();
                    var bg = new BackgroundWorker
                    {
                        WorkerReportsProgress = true
                    };
                    bg.DoWork += bg_DoWork;
                    bg.ProgressChanged += bg_ProgressChanged;
                    bg.RunWorkerCompleted += bg_RunWorkerCompleted;
                    // The worker chain runs in order: bg_DoWork submits and polls,
                    // bg_ProgressChanged updates the status text, and bg_RunWorkerCompleted loads
                    // the results.
                    bg.RunWorkerAsync(direction);
                    break;
            }
        }
        #endregion

        #region Page Validation

        protected override void OnDeactivated(MoveDirection direction)
        {
            switch (direction)
            {
                // Leaving backward clears the grids and counters, so returning with Next starts a
                // fresh run.
                case MoveDirection.MoveBack:
                    ResetRefundTransactionPage();
                    break;
            }

        }
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }
        private bool canMoveToPrevious;
        protected override bool ValidateMoveBackCore()
        {
            // The flag is reset and never set to true, so after the warning message the move back
            // is always refused.
            canMoveToPrevious = false;
            this.ShowMessageBox(Owner, ResourceHolder.GetMessage(ClientExceptionName.FormClosingBeforeReviewTransactions), Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return canMoveToPrevious;
        }

        protected override void OnFormClosingCore(FormClosingEventArgs e)
        {
            // Confirmation is requested only when the review grid has rows; the close is cancelled
            // unless the user answers Yes.
            if (ReviewTransFilterConditions.AllItems.Any())
            {
                var result = this.ShowMessageBox(Owner, ResourceHolder.GetMessage(ClientExceptionName.RefundProcessClose), Name, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                e.Cancel = result != DialogResult.Yes;
            }
        }

        #endregion


        #region Navigation
        protected override Type GetBackPageModelCore()
        {
            return typeof(RefundProcessRefundWarningsPageViewModel);
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(RefundProcessConclusionPageViewModel);
        }
        #endregion

        #region SUPPORTING SUBROUTINES
        /// <summary>
        /// Refreshes the bindings for the computed totals, which have no setters of their own.
        /// </summary>
        private void RaiseRecordTotalEvents()
        {
            OnPropertyChanged(() => RecordCount);
            OnPropertyChanged(() => TotalAmount);
        }

        private void RaiseButtonCommandEvents()
        {
            GetCanMoveNextCore();
            GetCanMoveBackCore();
            GetCanFinishCore();
            GetCanCancelCore();

            // Refreshes the error-list bindings so that the error report command can re-evaluate
            // HasTransactionErrors.
            RaiseErrorRecordEvents();
        }
        private void RaiseErrorRecordEvents()
        {
            OnPropertyChanged(() => TransactionErrors);
            OnPropertyChanged(() => HasTransactionErrors);
        }
        #endregion


        #region COMMAND
        private void DoPrePostingReport()
        {
            // Repeats the command's CanExecute check in case the method is reached while the
            // review grid is empty.
            if (!CanDoPrePostingReport())
            {
                return;
            }

            // Starts from the limit options exported as a DataSet and adds the refund date and
            // refund type tables to it.
            var previousData = PreviousViewModel.PreviousViewModel.BaseLimitOptions.Export();
            var refundDateTable = GetRefundDate();
            previousData.Tables.Add(refundDateTable);
            var tranTypeTable = GetTranTypes();
            previousData.Tables.Add(tranTypeTable);
            if (CreatedTranMasterIDs != null)
            {

                // The refund date table added above also uses the name tblTranMaster. When created
                // IDs exist, that table is removed so the IDs can take its place.
                if (previousData.Tables.Contains("tblTranMaster"))
                    previousData.Tables.Remove("tblTranMaster");

                // A copy is added because the original table still belongs to the result DataSet,
                // and a DataTable cannot be added to a second DataSet.
                previousData.Tables.Add(CreatedTranMasterIDs.Copy());
            }
            using (var report = new PrePostingReport())
            {
                report.ReportID = 103.ToString();
                report.ShowModal = false;
                report.DataSource = previousData;
                report.ShowDialog();
            }
        }
        private bool CanDoPrePostingReport()
        {
            // The report is available only once the review grid holds at least one transaction.
            return ReviewTransFilterConditions != null && ReviewTransFilterConditions.AllItems.Count > 0;
        }



        private void DoPrintErrorReport()
        {
            if (!CanDoPrintErrorReport())
            {
                return;
            }
            ShowErrorRecordsMessage();
        }

        private bool CanDoPrintErrorReport()
        {
            return HasTransactionErrors;
        }
        /// <summary>
        /// Projects each item that has HasTranErrors set into a report row and shows the rows in
        /// print view. It returns without a report when there are none.
        /// </summary>
        public void ShowErrorRecordsMessage()
        {
            var errorTranModels = new List<RefundTransactionsErrorReportViewModel>();
            foreach (var tranInfoModel in TransactionErrors)
            {
                var rtevm = new RefundTransactionsErrorReportViewModel();
                rtevm.CustomerID = tranInfoModel.CustomerID;
                rtevm.AccountNo = tranInfoModel.AccountNo;
                rtevm.PersonFName = tranInfoModel.PersonFName;
                rtevm.PersonLName = tranInfoModel.PersonLName;
                rtevm.LocationID = tranInfoModel.LocationID;
                rtevm.LocationNo = tranInfoModel.LocationNo;
                rtevm.ErrorMsg = tranInfoModel.ErrorMsg;
                errorTranModels.Add(rtevm);
            }

            if (errorTranModels.ToArray().Length == 0)
            {
                return;
            }

            // The rows are bound under the data source name "Command".
            var reportDataSource = new ReportDataSource("Command", errorTranModels);
            ReportingUtils.ShowReportNoQuery(ReportTypeEnum.RefundTransactionsErrorReport, ReportView.PrintView, reportDataSource, Owner);
            
        }

        
        /// <summary>
        /// Returns the progress display and both grids to their initial state and refreshes every
        /// dependent binding.
        /// </summary>
        private void ResetRefundTransactionPage()
        {
            ProcessCount = 0;
            ProcessMaximum = 1;
            ProcessStatement = "Processing...";
            ReviewTransFilterConditions.ClearItems();
            ErrorListFilterConditions.ClearItems();
            RaiseRecordTotalEvents();
            RaiseButtonCommandEvents();
        }
        #endregion
        #region PROCESS STATUS
        /// <summary>
        /// Poll interval used through ProgressTimeout.
        /// </summary>
        TimeSpan timeout = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Runs after bg_DoWork ends, whether it ended by completion, cancellation, a null status
        /// or an exception.
        /// </summary>
        private void bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled and Error are checked first because reading Result on a cancelled or
            // faulted run throws. Every such run goes down the early-return path.
            var result = e.Cancelled || e.Error != null ? null : e.Result as RefundProcessResult;
            if (result == null)
            {
                // Balances the IsPopulating set in PopulateDataGrid and re-enables navigation.
                IsPopulating = false;
                UseWaitCursor = false;
                RaiseButtonCommandEvents();
                ProcessStatement = "Complete.";
                return;
            }
            var errorModels = new List<RefundTransactionsViewModel>();
            // Splits the results by ErrorCode. For example, 10 transactions with 3 non-zero codes
            // give errorCount 3 and okCount 7.
            var errorCount = result.RefundTransactions.Count(t => t.ErrorCode != 0);
            var okCount = result.RefundTransactions.Count() - errorCount;
            // Server exceptions and failed transactions are merged into one three-column report of
            // customer, location and message.
            if (result.Exceptions.Any() || errorCount > 0)
            {
                var exList = result.Exceptions.Select(x => new ThreeStrings(x.AccountNo, x.LocationNo, x.ErrorMessage));
                var tranList = result.RefundTransactions.Where(t => t.ErrorCode != 0).Select(x => new ThreeStrings(x.AccountNo, x.LocationNo, x.ErrorMsg));
                var combinedLists = exList.Concat(tranList);
                ReportingUtils.ShowGenericThreeColumnReport("Refund Process Error Report", ResourceHolder.GetReportColumns("lblCustomerNo"), ResourceHolder.GetReportColumns("lblLocationNo"), ResourceHolder.GetReportColumns("lblErrorMsg"), combinedLists, Owner);
            }
            if (okCount > 0)
            {
                foreach (var tranInfoModel in result.RefundTransactions)
                {
                    // Only transactions with ErrorCode 0 are wrapped and added to
                    // ErrorListFilterConditions, with data-annotation validation turned off on
                    // each wrapper.
                    if (tranInfoModel.ErrorCode == 0)
                    {
                        var errorModel = new RefundTransactionsViewModel(tranInfoModel);
                        using (errorModel.DeferUpdate())
                        {
                            errorModel.IsDataAnnotationValidationEnabled = false;
                        }
                        errorModels.Add(errorModel);
                    }
                }


                // Deferring updates lets the whole batch be added before the filter is applied
                // once below.
                using (ErrorListFilterConditions.DeferUpdate())
                {
                    ErrorListFilterConditions.AllItems.AddRange(errorModels);
                }
                ErrorListFilterConditions.ApplyFilter();
                OnPropertyChanged(() => ErrorListFilterConditions);
                ProcessStatement = "Populating Transactions...";
                // Keeps the first table of created IDs. The pre-posting report and the review
                // query below both read it.
                CreatedTranMasterIDs = result.CreatedTranMasterIDs.Tables[0];

                // A copy is passed so that GetReviewLimitOptions works on rows that are separate
                // from the stored table.
                var temp = GetReviewLimitOptions(CreatedTranMasterIDs.Copy());
                var transactionEnumerable = RemoteObjects.Invoke<ITransaction, ModelCollection<TransactionRecord>>(tran => tran.ListReviewTransactions2(temp, TransactionsSortType.SortType1, false)).Select(g => new TransactionRecordViewModel(g));

                ReviewTransFilterConditions.AllItems.AddRange(transactionEnumerable);
                ReviewTransFilterConditions.ApplyFilter();

            }



            // Also reached when nothing succeeded. It balances the populating counter and
            // refreshes totals and error bindings, then offers the error report if any error-list
            // item has HasTranErrors set.
            IsPopulating = false;
            UseWaitCursor = false;
            RaiseButtonCommandEvents();
            RaiseRecordTotalEvents();
            RaiseErrorRecordEvents();
            ShowErrorRecordsMessage();
            ProcessStatement = "Complete.";
        }

        /// <summary>
        /// Send runs ProgressedChanged synchronously on the captured context, passing the
        /// ProcessStatus carried in UserState.
        /// </summary>
        private void bg_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SyncContext.Send(s => ProgressedChanged(s as Interfaces.ProcessStatus), e.UserState);
        }

        /// <summary>
        /// Copies the counts into the bound progress properties. With 25 of 200 the statement
        /// becomes "Processing 25 out of 200.".
        /// </summary>
        private void ProgressedChanged(Interfaces.ProcessStatus result)
        {
            ProcessCount = result.ProcessedRecordCount;
            ProcessMaximum = result.TotalRecordsCount;
            // A zero total has nothing to show as a fraction, so the generic text is shown
            // instead.
            if (ProcessMaximum == 0)
            {
                ProcessStatement = "Processing...";
                return;
            };
            ProcessStatement = "Processing " + ProcessCount + " out of " + ProcessMaximum + ".";
        }

        /// <summary>
        /// Runs on the worker thread. It submits the batch, then polls until the server reports
        /// that processing has finished, the status query fails, or cancellation is requested.
        /// </summary>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            PopulateDataGrid();

            do
            {
                // Waits one interval before each query, including the first one.
                Thread.Sleep(ProgressTimeout);
                var result = QueryStatus(ProcessID);
                // A null status, caused by a failed query, is treated as a cancellation, so the
                // completion handler takes its early-return path.
                if (worker.CancellationPending || result == null)
                {
                    e.Cancel = true;
                }
                if (result == null)
                {
                    break;
                }
                // The latest result is stored on every pass, so the final pass leaves the
                // completed result in e.Result.
                e.Result = result.Result;
                // Stops as soon as the server reports the process is no longer running, without
                // sending a final progress report.
                if (!result.IsProcessing)
                {
                    break;
                }
                // Reports a percentage only when the total is positive, which avoids dividing by
                // zero. For 25 of 200, 12.5 is rounded to even by Convert.ToInt32 and gives 12.
                if (result.TotalRecordsCount > 0)
                    worker.ReportProgress(Convert.ToInt32(((decimal)result.ProcessedRecordCount / (decimal)result.TotalRecordsCount) * 100), result);
            } while (!e.Cancel);
        }

        /// <summary>
        /// Wraps the remote status call. On any exception it shows the error in a message box and
        /// returns null, which stops the polling loop.
        /// </summary>
        protected Interfaces.ProcessStatus QueryStatus(Guid processGuid)
        {
            try
            {
                return RemoteObjects.Invoke<IProcess, Interfaces.ProcessStatus>(objProcess => objProcess.QueryStatusEx(processGuid, null));
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(ex, ErrorType.WCFClient), base.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Builds review query options limited to the created TranMasters, dated on the refund date
        /// and restricted to the same refund type IDs as GetTranTypes.
        /// </summary>
        private PostTransactionLimitOption GetReviewLimitOptions(DataTable tranMasters)
        {
            var limitOptions = PreviousViewModel.PreviousViewModel.BaseLimitOptions.GetLimitOptions<PostTransactionLimitOption>();
            var refundDate = GetRefundDate();
            limitOptions.CurrentUser = new User
            {
                UserIDNo = this.UserID
            };

            // Unlike GetTranTypes, the type IDs here are passed as TranType models rather than as
            // one comma-separated string.
            limitOptions.TransType = -1;
            limitOptions.FromDate = limitOptions.ToDate = PreviousViewModel.PreviousViewModel.RefundDate;

            // Each row of the given table must supply a TranMasterID, as GetTranMasters requires.
            limitOptions.TranMasters = GetTranMasters(tranMasters).ToModelCollection();

            limitOptions.TranTypes = new ModelCollection<TranType>();
            limitOptions.TransactionOption = TransactionOptions.RefundType;
            limitOptions.TranTypes.AddRange(new List<TranType>
              {
                  new TranType { TranTypeID = 19},
                  new TranType { TranTypeID = 20},
                  new TranType {TranTypeID = 21},
                  new TranType {TranTypeID = 34},
                  new TranType {TranTypeID = 41}
              });
            return limitOptions;
        }
    }
}
