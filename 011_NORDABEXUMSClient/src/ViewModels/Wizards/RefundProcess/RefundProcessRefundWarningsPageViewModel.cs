/*
 * Runs the refund-warnings step of the refund wizard. On arriving forward it loads process-type
 * choices on one background thread, and starts a remote refund-warnings calculation on a
 * BackgroundWorker that polls its status each second and sends progress back through the captured
 * synchronization context. When polling ends, each returned model becomes a
 * RefundWarningsViewModel. Its warning status, default process type and allowed process-type
 * choices come from its WarningID, and the rows go into the filter conditions collection the grid
 * binds to. The IsPopulating and IsPrepopulating counters hold back navigation and both commands
 * while work runs. Moving on needs at least one row not left as ExceptionRecord, and going back
 * clears everything.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.RefundProcess;
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    using ProcessType = NORDABEX.UMS.FWK.UI.ControlEnumerations.ProcessType;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

    /// <summary>
    /// The <see cref="RefundProcessRefundWarningsPageViewModel"/> derives from <see cref="WizardPageViewModel"/>.
    /// </summary>
    public class RefundProcessRefundWarningsPageViewModel : WizardPageViewModel
    {
        #region Private Members 

        /// <summary>
        /// Holds every warning row the grid shows. AllItems is the unfiltered set that the totals,
        /// the warning list and the navigation check read, while the constructor wires this page's
        /// row test and item-change handler into it.
        /// </summary>
        private BindingListFilterConditionsViewModel<RefundWarningsViewModel> _FilterConditions;
        /// <summary>
        /// Process-type choices filled by PrePopulateCore; each row later gets its own filtered
        /// copy of these as its ProcessTypes list.
        /// </summary>
        private readonly SyncSortableBindingList<ProcessTypeViewModel> _AllProcessTypes;
        /// <summary>
        /// Serializes PrePopulateCore so two prepopulate threads cannot clear and refill
        /// _AllProcessTypes at the same time.
        /// </summary>
        private readonly object PrePopulateLock = new object();
        private readonly object PopulateLock = new object();
        /// <summary>
        /// A counter, not a flag: each IsPopulating = true adds one and each false takes one away.
        /// It is changed with Interlocked because it is raised inside the worker's DoWork and
        /// lowered in the completion handler.
        /// </summary>
        private int _IsPopulating;
        /// <summary>
        /// Same counting scheme, used by the prepopulate thread that Prepopulate starts.
        /// </summary>
        private int _IsPrepopulating;
        /// <summary>
        /// Nullable so the checkbox can report an indeterminate state; only true makes
        /// FilterConditions_AdditionalFilter hide rows without a warning.
        /// </summary>
        private bool? _ShowExceptionRecords;
        private string _ProcessStatement;
        /// <summary>
        /// ProcessCount and ProcessMaximum start at 0 and 1, so the progress reads 0 of 1 rather
        /// than 0 of 0 before any status arrives.
        /// </summary>
        private int _ProcessCount;
        private int _ProcessMaximum;
        /// <summary>
        /// Identifier returned by the remote ProcessRefundWarnings call; bg_DoWork passes it to
        /// QueryStatus on every poll.
        /// </summary>
        private Guid _ProcessID;
        /// <summary>
        /// Poll interval: bg_DoWork sleeps this long before each status query.
        /// </summary>
        private TimeSpan _timeout = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Captured in the constructor from AsyncOperationManager, that is, the context of the
        /// thread that built the view model; bg_ProgressChanged sends progress updates through it.
        /// </summary>
        private SynchronizationContext _syncContext;

        #endregion

        #region Additional Properties 

        /// <summary>
        /// Gets the previous view model.
        /// </summary>
        /// <value>The previous view model.</value>
        public RefundProcessRefundOptionsPageViewModel PreviousViewModel
        {
            // Null when the previous page is some other type, because of the as cast;
            // PopulateDataGrid reads all the refund options from it.
            get { return base.PreviousViewModel as RefundProcessRefundOptionsPageViewModel; }
        }

        /// <summary>
        /// Gets the filter conditions.
        /// </summary>
        /// <value>The filter conditions.</value>
        public BindingListFilterConditionsViewModel<RefundWarningsViewModel> FilterConditions
        {
            get { return _FilterConditions; }
        }

        /// <summary>
        /// Gets the process all types.
        /// </summary>
        /// <value>All process types.</value>
        public IEnumerable<ProcessTypeViewModel> AllProcessTypes
        {
            get { return _AllProcessTypes; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is populating.
        /// </summary>
        /// <value><c>true</c> if this instance is populating; otherwise, <c>false</c>.</value>
        public bool IsPopulating
        {
            // True while at least one start is unmatched; for example, two sets to true followed
            // by one false leave the counter at 1, so this still returns true.
            get { return _IsPopulating > 0; }
            set
            {
                if (value)
                    Interlocked.Increment(ref _IsPopulating);
                else
                    Interlocked.Decrement(ref _IsPopulating);
                // Raised on every set, even when the boolean result does not change.
                OnPropertyChanged(() => IsPopulating);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is prepopulating.
        /// </summary>
        /// <value><c>true</c> if this instance is prepopulating; otherwise, <c>false</c>.</value>
        public bool IsPrepopulating
        {
            get { return _IsPrepopulating > 0; }
            set
            {
                if (value)
                    Interlocked.Increment(ref _IsPrepopulating);
                else
                    Interlocked.Decrement(ref _IsPrepopulating);
                OnPropertyChanged(() => IsPrepopulating);
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the ShowExceptionRecords the CheckBox is checked or not.
        /// </summary>
        /// <value><c>null</c> if the ShowExceptionRecords CheckBox is in an indeterminate state; 
        /// <c>true</c> if the ShowExceptionRecords CheckBox is checked; otherwise, <c>false</c>.</value>
        public bool? ShowExceptionRecordsIsChecked
        {
            get { return _ShowExceptionRecords; }
            set
            {
                // Only a real change notifies and reapplies the filter, so setting the same value
                // again does no work.
                if (_ShowExceptionRecords != value)
                {
                    _ShowExceptionRecords = value;
                    OnPropertyChanged(() => ShowExceptionRecordsIsChecked);
                    // The filter has to be reapplied because FilterConditions_AdditionalFilter
                    // reads this value.
                    RefreshView();
                }
            }
        }

        /// <summary>
        /// Gets the record count.
        /// </summary>
        /// <value>The record count.</value>
        public int RecordCount
        {
            // Counts every loaded row, not only the rows that pass the current filter.
            get { return FilterConditions.AllItems.Count(); }
        }

        /// <summary>
        /// Gets the total amount.
        /// </summary>
        /// <value>The total amount.</value>
        public decimal TotalAmount
        {
            // Sums CreditAmount over every loaded row regardless of the filter; with no rows the
            // sum is 0.
            get { return FilterConditions.AllItems.Sum(o => o.CreditAmount); }
        }

        /// <summary>
        /// Gets or sets the process statement.
        /// </summary>
        /// <value>The process statement</value>
        public string ProcessStatement
        {
            get { return _ProcessStatement; }
            set
            {
                if (_ProcessStatement != value)
                {
                    _ProcessStatement = value;
                    OnPropertyChanged(() => ProcessStatement);
                }
            }
        }

        /// <summary>
        /// Gets or sets the process count.
        /// </summary>
        /// <value>The process count</value>
        public int ProcessCount
        {
            get { return _ProcessCount; }
            set
            {
                if (_ProcessCount != value)
                {
                    _ProcessCount = value;
                    OnPropertyChanged(() => ProcessCount);                    
                }
            }
        }

        /// <summary>
        /// Gets or sets the process maximum.
        /// </summary>
        /// <value>The process maximum</value>
        public int ProcessMaximum
        {
            get { return _ProcessMaximum; }
            set
            {
                if (_ProcessMaximum != value)
                {
                    _ProcessMaximum = value;
                    OnPropertyChanged(() => ProcessMaximum);
        
                }
            }
        }

        /// <summary>
        /// Gets or sets the process ID.
        /// </summary>
        /// <value>The ProcessID.</value>
        public Guid ProcessID
        {
            get { return _ProcessID; }
            set
            {
                if (_ProcessID != value)
                {
                    _ProcessID = value;
                    OnPropertyChanged(() => ProcessID);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has warnings.
        /// </summary>
        /// <value><c>true</c> if this instance has warnings; otherwise, <c>false</c>.</value>
        public bool HasWarnings
        {
            // Gates the print command, and is re-announced by RaiseProcessWarningsEvents after
            // loading or resetting.
            get { return RefundWarnings.Any(); }
        }

        /// <summary>
        /// Gets the refund warnings.
        /// </summary>
        /// <value>The refund warnings.</value>
        public IEnumerable<RefundWarningsViewModel> RefundWarnings
        {
            // Rows whose WarningID mapped to a warning in bg_RunWorkerCompleted. The query is
            // lazy, so each read scans AllItems again.
            get { return FilterConditions.AllItems.Where(o => o.WarningStatus != WarningStatus.None); }
        }

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        /// <value>The timeout</value>
        public TimeSpan ProgressTimeout
        {
            get { return this._timeout; }
        }

        /// <summary>
        /// Gets the sync context.
        /// </summary>
        /// <value>The sync context</value>
        public SynchronizationContext SyncContext
        {
            get { return this._syncContext; }
        }

        #endregion Additional Properties

        #region Additional Commands

        /// <summary>
        /// The _PrintWarningReport command
        /// </summary>
        private readonly DelegateCommand _PrintWarningsReportCommand;

        /// <summary>
        /// The _MarkAllAsRefund command
        /// </summary>
        private readonly DelegateCommand _MarkAllAsRefundCommand;

        /// <summary>
        /// Gets the PrintWarning report command.
        /// </summary>
        /// <value>The print warning report command.</value>
        public ICommand PrintWarningReportCommand { get { return _PrintWarningsReportCommand; } }

        /// <summary>
        /// Gets the MarkAllAsRefund command.
        /// </summary>
        /// <value>The MarkAllAsRefund command.</value>
        public ICommand MarkAllAsRefundCommand { get { return _MarkAllAsRefundCommand; } }

        #endregion

        #region Constructor

        public RefundProcessRefundWarningsPageViewModel()
        {
            Name = ResourceHolder.GetString("RefundProcess_Page_Title");
            Description = ResourceHolder.GetString("RefundProcess_RefundWarnings_Description");
            _FilterConditions = new BindingListFilterConditionsViewModel<RefundWarningsViewModel>();
            // Any change on a row re-evaluates whether Next is allowed, since the number of rows
            // not marked ExceptionRecord may have changed.
            _FilterConditions.ItemPropertyChanged += FilterConditions_ItemPropertyChanged;
            _AllProcessTypes = new SyncSortableBindingList<ProcessTypeViewModel>();
            // Starts checked, so on first display only the rows with a warning are shown.
            _ShowExceptionRecords = true;
    
            _ProcessCount = 0;
            _ProcessMaximum = 1;
            _ProcessStatement = "Calculating eligible refund customers...";
            // Adds this page's own row test on top of the conditions FilterConditions already
            // applies.
            _FilterConditions.AdditionalFilter += FilterConditions_AdditionalFilter;
            // Captures the current context, so the constructor must run on the thread that
            // progress updates should reach.
            _syncContext = AsyncOperationManager.SynchronizationContext;
            // With these can-execute delegates, neither command runs while loading or
            // prepopulating.
            _PrintWarningsReportCommand = new DelegateCommand(DoPrintWarningsReport, CanDoPrintWarningsReport);
            _MarkAllAsRefundCommand = new DelegateCommand(DoMarkAllAsRefund, CanDoMarkAllAsRefund);
        }
        #endregion

        #region Filter Condition Members

        /// <summary>
        /// Row test for the filter. Items that are not RefundWarningsViewModel are rejected; with
        /// the box true, rows whose WarningStatus is None are hidden; with false or null every row
        /// passes. Example: rows SameCustomer and None with the box checked leave only the
        /// SameCustomer row visible.
        /// </summary>
        private bool FilterConditions_AdditionalFilter(object item)
        {
            RefundWarningsViewModel accountViewModel = item as RefundWarningsViewModel;
            if (accountViewModel == null)
                return false;

            if (ShowExceptionRecordsIsChecked is true && accountViewModel.WarningStatus == WarningStatus.None)
                return false;

            return true;
        }

        private void FilterConditions_ItemPropertyChanged(object sender, PropertyChangedEventArgs<RefundWarningsViewModel> e)
        {
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Refreshes the View.
        /// Calls ApplyFilter in the FilterConditions. 
        /// </summary>
        private void RefreshView()
        {
            FilterConditions.ApplyFilter();
        }

        #endregion

        #region Validation

        /// <summary>
        /// Counts rows the user has not left as ExceptionRecord. Example: three rows, two with
        /// warnings (defaulted to ExceptionRecord) and one without (defaulted to RefundCharge),
        /// give 1, so Next is allowed once loading ends.
        /// </summary>
        int NumNonIgnoredRecords => FilterConditions.AllItems.Where(o => o.ProcessType != ProcessType.ExceptionRecord).Count();

        protected override bool GetCanMoveNextCore()
        {
            // Next stays disabled while loading and whenever every row is an exception record,
            // including when no rows came back.
            return !IsPopulating && NumNonIgnoredRecords > 0;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsPopulating;
        }

        /// <summary>
        /// This page never finishes the wizard; it only leads on to the review transactions page.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return !IsPopulating;
        }

        #endregion


        #region Process

        /// <summary>
        /// Prepopulates this instance.
        /// </summary>
        /// <remarks>
        /// Calls WCF Service to retrieve the process types.
        /// Storing types in <see cref="_AllProcessTypes"/> collection.
        /// </remarks>
        public void Prepopulate()
        {
            // Runs on its own thread so the remote call does not block the caller. It is a
            // background thread, so it does not keep the process alive on exit.
            Thread thread = new Thread(TryPrepopulateCore) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Turns failures into an error message box. FacadeException is caught first so its own
        /// message is used; any other exception gets the defined generic message.
        /// </summary>
        private void TryPrepopulateCore()
        {
            try
            {
                PrePopulateCore();
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get(exception), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get(exception, ErrorType.Defined), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void PrePopulateCore()
        {
            // The finally block restores the flags and the wait cursor even when the remote call
            // throws, after which the exception rises to TryPrepopulateCore.
            lock (PrePopulateLock)
            {
                IsPrepopulating = true;
                UseWaitCursor = true;

                try
                {
                    // Cleared first so that repeated forward activations do not duplicate the
                    // choices.
                    _AllProcessTypes.Clear();
                    // Asks the process service for the current company's refund-warning constants;
                    // only ItemTypes is used, each wrapped in a ProcessTypeViewModel.
                    var constants = RemoteObjects.Invoke((IProcess objProcess) => objProcess.RefundProcessRefundWarningsPrepopulate(AccessManager.CompanyID));
                    _AllProcessTypes.AddRange(constants.ItemTypes.Select(o => new ProcessTypeViewModel(o)));
                }
                finally
                {
                    UseWaitCursor = false;
                    IsPrepopulating = false;
                }
            }
        }

        /// <summary>
        /// Calls WCF service to get all refund warning transactions.
        /// </summary>
        private void PopulateDataGrid()
        {
            // Called from bg_DoWork on the worker thread. The populating state started here is
            // ended in bg_RunWorkerCompleted, not in this method.
            IsPopulating = true;
            UseWaitCursor = true;
            {
                // Clears rows from any earlier run before the new process starts.
                _FilterConditions.AllItems.Clear();
                // The limit options are exported to a data set, and its XML text is what the
                // service receives.
                var ds = PreviousViewModel.BaseLimitOptions.Export();

                DateTime RefundDate = PreviousViewModel.RefundDate;
                DateTime FinalBilledBeforeDate = PreviousViewModel.FinalBilledBeforeDate;
                string Comment = PreviousViewModel.Comment;
                bool IsCurrent = PreviousViewModel.IsCurrent;
                bool IsFinal = PreviousViewModel.IsFinal;
                bool IsWaiting = PreviousViewModel.IsWaiting;
                decimal MinimumCreditAmount = PreviousViewModel.MinimumCreditAmount;
                var LimitXml = ds.GetXml();

                // When final-billed accounts are not included, the date chosen on the previous
                // page is ignored and today's date is sent instead.
                if (!IsFinal)
                    FinalBilledBeforeDate = DateTime.Today;

                // Stores the returned identifier; bg_DoWork then polls QueryStatus with it until
                // the process reports it is no longer processing.
                ProcessID = RemoteObjects.Invoke((IProcess objProcess) => objProcess.ProcessRefundWarnings(LimitXml, RefundDate, FinalBilledBeforeDate, Comment, IsCurrent, IsFinal, IsWaiting, MinimumCreditAmount));

            }
        }

        #endregion

        #region UI Events

        /// <summary>
        /// Only forward arrival does work. State is reset, process types load on their own thread,
        /// and a BackgroundWorker starts and polls the refund-warnings process, with both running
        /// at the same time.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Next:
                    ResetReviewRefundWarnings();
                    Prepopulate();
                    // DoWork runs PopulateDataGrid and the polling loop; progress and completion
                    // come back through the two handlers wired below.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.WorkerReportsProgress = true;
                    bw.DoWork += bg_DoWork;
                    bw.ProgressChanged += bg_ProgressChanged;
                    bw.RunWorkerCompleted += bg_RunWorkerCompleted;
                    bw.RunWorkerAsync(direction);
                    break;
            }
        }

        /// <summary>
        /// Going back clears the rows and progress, so returning forward always recalculates.
        /// </summary>
        protected override void OnDeactivated(MoveDirection direction)
        {
            switch (direction)
            {
                case MoveDirection.Back:
                    ResetReviewRefundWarnings();
                    break;
            }
        }

        /// <summary>
        /// Validates the next.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveNextCore()
        {
            // Leaving forward needs no checks beyond GetCanMoveNextCore.
            return true;
        }

        /// <summary>
        /// Validates the back.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the next page model.
        /// </summary>
        /// <returns></returns>
        protected override Type GetNextPageModelCore()
        {
            return typeof(RefundProcessReviewTransactionsPageViewModel);
        }

        /// <summary>
        /// Gets the back page model.
        /// </summary>
        /// <returns></returns>
        protected override Type GetBackPageModelCore()
        {
            return typeof(RefundProcessRefundOptionsPageViewModel);
        }

        /// <summary>
        /// Resets the review refund warnings.
        /// </summary>
        private void ResetReviewRefundWarnings()
        {
            // Puts progress back to 0 of 1 with the opening statement.
            ProcessCount = 0;
            ProcessMaximum = 1;
            ProcessStatement = "Calculating eligible refund customers...";
            _FilterConditions.ClearItems();
            // Reapplies the filter only if the box had been changed from true.
            ShowExceptionRecordsIsChecked = true;
            // Announces count, total and HasWarnings, so bound labels show the empty state.
            RaiseRecordTotalEvents();
            RaiseProcessWarningsEvents();
        }

        /// <summary>
        /// Raises the properties the rely on the record total.
        /// </summary>
        private void RaiseRecordTotalEvents()
        {
            OnPropertyChanged(() => RecordCount);
            OnPropertyChanged(() => TotalAmount);
        }

        /// <summary>
        /// Raises the properties the rely on the process warnings.
        /// </summary>
        private void RaiseProcessWarningsEvents()
        {
            OnPropertyChanged(() => HasWarnings);
        }

        /// <summary>
        /// Does the print report.
        /// </summary>
        private void DoPrintWarningsReport()
        {
            // Repeats the can-execute test so that a direct call while loading does nothing.
            if (!CanDoPrintWarningsReport())
                return;
            ShowErrorRecordsMessage();
        }

        /// <summary>
        /// Determines whether this instance can print report.
        /// </summary>
        /// <returns></returns>
        private bool CanDoPrintWarningsReport()
        {
            // Printing needs both loads finished and at least one row with a warning.
            return !IsPopulating && !IsPrepopulating && HasWarnings;
        }

        /// <summary>
        /// Does the mark all as refund.
        /// </summary>
        private void DoMarkAllAsRefund()
        {
            if (!CanDoMarkAllAsRefund())
                return;

            // Sets every loaded row to RefundCharge, including rows the current filter hides,
            // which makes NumNonIgnoredRecords equal the row count.
            foreach (var item in _FilterConditions.AllItems)
                item.ProcessType = ProcessType.RefundCharge;

        }

        /// <summary>
        /// Determines whether this instance can mark all as refund.
        /// </summary>
        /// <returns></returns>
        private bool CanDoMarkAllAsRefund()
        {
            // Needs only finished loading and an existing row collection; an empty collection is
            // allowed and changes nothing.
            return !IsPopulating && !IsPrepopulating && _FilterConditions?.AllItems != null;
        }

        /// <summary>
        /// Builds one report row per warning row, using WarningToolTipText as the message. The rows
        /// are shown in the landscape refund warning report under the data source name
        /// "WarningInfo", and nothing is shown when there are no warning rows.
        /// </summary>
        public void ShowErrorRecordsMessage()
        {
            List<RefundWarningReportViewModel> rows = new List<RefundWarningReportViewModel>();

            // Takes all warning rows, including any the checkbox filter currently hides.
            var records = RefundWarnings;
            if (records != null && records.Count() > 0)
            {
                foreach (var item in records)
                {
                    RefundWarningReportViewModel row = new RefundWarningReportViewModel()
                    {
                        AccountNo = item.AccountNo,
                        LocationNo = item.LocationNo,
                        CustomerName = item.CustomerName,
                        UtilityStatus = item.UtilityStatus,
                        CreditAmount = item.CreditAmount,
                        WarningMessage = item.WarningToolTipText
                    };
                    rows.Add(row);
                }
                         
                if (rows.ToArray().Length == 0)
                    return;

                var refundWarningDataSource = new Shared.Reports.ReportDataSource("WarningInfo", rows);
                ReportingUtils.ShowReportNoQuery(ReportTypeEnum.RefundWarningReport, ReportView.Landscape, refundWarningDataSource, Owner);

            }
        }

        #endregion

        /// <summary>
        /// Runs after the worker ends, with e.Result carrying the ModelCollection from the last
        /// status poll. A null result shows the generic error. In every case the page then
        /// reapplies the filter, publishes totals, ends the populating state and re-evaluates
        /// navigation.
        /// </summary>
        private void bg_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            ModelCollection<RefundWarningsModel> result = e.Result as ModelCollection<RefundWarningsModel>;
            if (result == null)
            {
                this.ShowMessageBox(Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get((Exception)null, ErrorType.Defined), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Rows are built in a separate list first, then added to the collection in one
                // deferred update.
                var items = new List<RefundWarningsViewModel>();
                foreach (RefundWarningsModel r in result)
                {
                    RefundWarningsViewModel warningrecord = new RefundWarningsViewModel(r);
                    // Validation is switched off and the row's fields are set inside the row's
                    // DeferUpdate scope.
                    using (warningrecord.DeferUpdate())
                    {
                        //Set the value of the Warnings Messages
                        warningrecord.IsDataAnnotationValidationEnabled = false;
                        // WarningID 1 maps to SameAccountNo, 2 to SameCustomer and 3 to HasSOC;
                        // any other value, such as 0, means no warning.
                        if (r.WarningID == 1)
                            warningrecord.WarningStatus = WarningStatus.SameAccountNo;
                        else if (r.WarningID == 2)
                            warningrecord.WarningStatus = WarningStatus.SameCustomer;
                        else if (r.WarningID == 3)
                            warningrecord.WarningStatus = WarningStatus.HasSOC;
                        else
                            warningrecord.WarningStatus = WarningStatus.None;

                        // Rows with a warning default to ExceptionRecord, which
                        // NumNonIgnoredRecords leaves out; rows without one default to
                        // RefundCharge.
                        if (warningrecord.WarningStatus == WarningStatus.None)
                            warningrecord.ProcessType = ProcessType.RefundCharge;
                        else
                            warningrecord.ProcessType = ProcessType.ExceptionRecord;

                        warningrecord.ProcessTypes = new ModelCollection<ProcessTypeViewModel>();

                        // Each row's choices are copied from AllProcessTypes as it stands at this
                        // moment. SameAccountNo and SameCustomer rows drop the type whose
                        // CONST_VAL is 3, HasSOC rows drop 2, and rows without a warning drop
                        // both. Example: with types valued 1, 2, 3 and 4, a HasSOC row gets 1, 3
                        // and 4.
                        if (warningrecord.WarningStatus == WarningStatus.SameCustomer
                            || warningrecord.WarningStatus == WarningStatus.SameAccountNo)
                            warningrecord.ProcessTypes.AddRange(AllProcessTypes.Where(o => Convert.ToInt32(o.CONST_VAL) != 3));

                        else if (warningrecord.WarningStatus == WarningStatus.HasSOC)
                            warningrecord.ProcessTypes.AddRange(AllProcessTypes.Where(o => Convert.ToInt32(o.CONST_VAL) != 2));

                        else
                            warningrecord.ProcessTypes.AddRange(AllProcessTypes.Where(o => Convert.ToInt32(o.CONST_VAL) != 2
                                                                              && Convert.ToInt32(o.CONST_VAL) != 3));
                    }

                    items.Add(warningrecord);
                }

                // The whole batch is added inside one deferred update of the collection.
                using (_FilterConditions.DeferUpdate())
                {
                    _FilterConditions.AllItems.AddRange(items);
                }
            }

            _FilterConditions.ApplyFilter();
            OnPropertyChanged(() => FilterConditions);
            RaiseRecordTotalEvents();
            // Ends the populating state started in PopulateDataGrid, so Back, Cancel and the
            // commands' checks can pass again.
            IsPopulating = false;
            UseWaitCursor = false;
            // Set to "Complete." even when the result was null.
            ProcessStatement = "Complete.";
            RaiseProcessWarningsEvents();
            // Called last, so the Next check sees IsPopulating false and the loaded rows.
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Runs when the ProcessingWorker's ReportProgress method
        /// is called
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Progress Event Arguments</param>
        private void bg_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Send our changes to the UI thread
            SyncContext.Send(s => ProgressedChanged(s as ProcessStatus), e.UserState);
        }

        /// <summary>
        /// Receives the ProcessStatus that bg_DoWork passes as the report's UserState, running on
        /// the captured context through SyncContext.Send.
        /// </summary>
        private void ProgressedChanged(ProcessStatus result)
        {
            ProcessCount = result.ProcessedRecordCount;
            ProcessMaximum = result.TotalRecordsCount;
            // Example: 25 processed of 200 gives the statement "Processing 25 out of 200."
            ProcessStatement = "Processing " + ProcessCount + " out of " + ProcessMaximum + ".";
        }

        /// <summary>
        /// Starts the process and polls its status.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void bg_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starts the remote process first, then polls once per ProgressTimeout until it stops,
            // fails or is cancelled.
            BackgroundWorker worker = sender as BackgroundWorker;
            PopulateDataGrid();

            do
            {
                // Sleeps before querying, so the first status check comes one interval after the
                // process starts.
                Thread.Sleep(ProgressTimeout);
                ProcessStatus processResults = QueryStatus(ProcessID);

                // Cancellation or a failed query marks the work as cancelled. A failed query also
                // leaves the loop at once, while a pending cancellation lets this pass finish and
                // then ends at the loop condition.
                if (worker.CancellationPending || processResults == null)
                {
                    e.Cancel = true;
                }

                if (processResults == null)
                    break;

                // Overwritten on every pass, so the completion handler gets the result of the last
                // successful poll.
                e.Result = processResults.Result;

                // Once the process is no longer processing, the loop ends with its result already
                // in e.Result.
                if (processResults.IsProcessing == false)
                {
                    break;
                }
                else
                {
                    // Skipped while the total is 0 to avoid dividing by zero. Example: 25 of 200
                    // gives 0.125 × 100 = 12.5, which Convert.ToInt32 rounds to the even 12.
                    if (processResults.TotalRecordsCount > 0)
                        worker.ReportProgress(Convert.ToInt32(((decimal)processResults.ProcessedRecordCount / processResults.TotalRecordsCount) * 100), processResults);
                }
            } while (!e.Cancel);
        }
        /// <summary>
        /// Queries the status.
        /// </summary>
        /// <param name="processGuid">The process id.</param>
        /// <returns></returns>
        protected ProcessStatus QueryStatus(Guid processGuid)
        {
            // A failed status query shows the error and returns null, which bg_DoWork treats as
            // the end of polling.
            try
            {
                return RemoteObjects.Invoke((IProcess objProcess) => objProcess.QueryStatusEx(processGuid, null));
            }
            catch (Exception exception)
            {
                this.ShowMessageBox(Owner, NORDABEX.UMS.Client.Common.CustomMessage.Get(exception, ErrorType.Defined), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Called when a grid cell starts editing; only the ProcessType column is handled, and
        /// other columns edit unchanged. getCellFunc must not be null even when the column is not
        /// ProcessType.
        /// </summary>
        internal void OnCellBeginEdit(DataGridViewCellCancelEventArgs e, string columnName, Func<DataGridViewCell> getCellFunc)
        {
            if (getCellFunc == null) throw new ArgumentNullException(nameof(getCellFunc));

            if (columnName == nameof(RefundWarningsViewModel.ProcessType))
            {
                ApplyProcessTypesFilter(getCellFunc);
            }
        }

        private void ApplyProcessTypesFilter(Func<DataGridViewCell> getCellFunc)
        {
            if (getCellFunc == null) throw new ArgumentNullException(nameof(getCellFunc));

            // The ProcessType cell must be a combo box; any other cell type throws.
            if (getCellFunc() is DataGridViewComboBoxCell comboBoxCell)
            {
                // Points the combo box at the selected row's own ProcessTypes, so each row offers
                // only the choices built for its warning status in bg_RunWorkerCompleted; this
                // relies on FilterConditions.SelectedItem being the row being edited.
                comboBoxCell.DataSource = FilterConditions.SelectedItem.ProcessTypes;
            }
            else
            {
                throw new InvalidOperationException("Invalid cell type.");
            }
        }
    }
}
