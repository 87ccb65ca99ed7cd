/*
 * Manages the manual batch-entry page of the payment import wizard, where payments are typed or
 * scanned into a grid for the batch chosen on the start page. Each grid row is a
 * BatchEntryPaymentViewModel; there is always one trailing "new" row, and when that row has enough
 * data to validate it is promoted and a fresh one is appended. Changed rows are checked against
 * the server on background threads. ValidationLock and PaymentQueueLock order that work, and
 * EditSemaphore keeps grid edits, scanner input and server result writes from interleaving. Finish
 * posts every unprocessed row as a server process, which a 250 ms timer polls until it ends and
 * whose results are then copied back onto the rows. The counters behind IsValidatingEntries and
 * IsProcessing decide which commands, edits and wizard buttons are available at each moment.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Forms.Customer;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.POS;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.PaymentImport;
using NORDABEX.UMS.Shared.Models.Payments;
using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    /// <summary>
    /// Wizard page whose Next button is hidden and never valid; Finish first processes the entered
    /// payments, and it completes the wizard only once nothing is left unprocessed.
    /// </summary>
    public class ImportPaymentsBatchEntryViewModel2 : WizardPageViewModel
    {
        /// <summary>
        /// Null whenever the preceding page is not an ImportPaymentsStartPageViewModel.
        /// </summary>
        public ImportPaymentsStartPageViewModel PreviousViewModel => base.PreviousViewModel as ImportPaymentsStartPageViewModel;

        /// <summary>
        /// Read from the start page on every access, so bindings see the refreshed batch once
        /// RefreshBatchInformation raises its change notice for this property.
        /// </summary>
        public BatchInformationViewModel SelectedBatch
        {
            get
            {
                if (PreviousViewModel == null)
                    return null;
                return PreviousViewModel.SelectedBatch;
            }
        }

        public PrintReceiptViewModel PrintReceiptViewModel => _PrintReceiptViewModel;

        public BindingListFilterConditionsViewModel<BatchEntryPaymentViewModel> PaymentsFilterConditions => _PaymentsFilterConditions;

        /// <summary>
        /// The trailing new row is left out, so rows of 10.00 and 5.50 plus a new row holding 3
        /// give 15.50. Already posted rows are still counted.
        /// </summary>
        public decimal PaymentTotal => PaymentsFilterConditions.AllItems.Where(o => !o.IsNew).Sum(o => o.PaymentAmount);

        /// <summary>
        /// Counts the same rows that PaymentTotal sums, so the trailing new row is never included.
        /// </summary>
        public int PaymentCount => PaymentsFilterConditions.AllItems.Where(o => !o.IsNew).Count();

        private bool HasUnprocessedPayments => UnprocessedPayments.Any();

        public bool HasProcessErrorPayments => ProcessErrorPayments.Any();

        /// <summary>
        /// A row counts as unprocessed until InnerUpdateProcessValues stores a positive PayMasterID
        /// from a server result. These rows are the ones Finish posts, and their presence switches
        /// the Finish button to its process caption.
        /// </summary>
        private IEnumerable<BatchEntryPaymentViewModel> UnprocessedPayments =>
            PaymentsFilterConditions.AllItems.Where(o => !o.IsNew && o.PayMasterID <= 0);

        /// <summary>
        /// Rows whose last processing returned a nonzero ErrorCode; they feed the error report and
        /// HasProcessErrorPayments.
        /// </summary>
        private IEnumerable<BatchEntryPaymentViewModel> ProcessErrorPayments =>
            PaymentsFilterConditions.AllItems.Where(o => o.ErrorCode != 0);

        public BindingListFilterConditionsViewModel<PaymentMethodViewModel> PayMethodsFilterConditions => _PayMethodsFilterConditions;

        /// <summary>
        /// Set by the grid as the focus moves between columns, and written back by
        /// InnerUpdateEntryValues after it applies results. The old value is passed to
        /// OnColumnChanged so that leaving the account column can trigger validation.
        /// </summary>
        public string CurrentColumnName
        {
            get { return _CurrentColumnName; }
            set
            {
                if (_CurrentColumnName == value) return;
                var previousColumnName = _CurrentColumnName;
                _CurrentColumnName = value;
                OnPropertyChanged(() => CurrentColumnName);
                OnColumnChanged(previousColumnName, value);
            }
        }

        /// <summary>
        /// Written from the UI thread, validation threads and timer ticks. The reference is swapped
        /// with Interlocked.Exchange, and assigning a string equal to the current one raises no
        /// notification.
        /// </summary>
        public string DisplayMessage
        {
            get { return _DisplayMessage; }
            private set
            {
                if (_DisplayMessage == value) return;
                Interlocked.Exchange(ref _DisplayMessage, value);
                OnPropertyChanged(() => DisplayMessage);
            }
        }

        /// <summary>
        /// Backed by a counter rather than a flag, so overlapping validations on different threads
        /// keep it true until the last of them lowers it. Every true must therefore be paired with
        /// a false.
        /// </summary>
        public bool IsUpdatingEntryValues
        {
            get { return _IsUpdatingEntryValues > 0; }
            private set
            {
                if (value) Interlocked.Increment(ref _IsUpdatingEntryValues);
                else Interlocked.Decrement(ref _IsUpdatingEntryValues);
                OnPropertyChanged(() => IsUpdatingEntryValues);
            }
        }

        /// <summary>
        /// Counter-backed like IsUpdatingEntryValues. Each change also re-evaluates the process,
        /// error-report and context-menu states that depend on it.
        /// </summary>
        public bool IsValidatingEntries
        {
            get { return _IsValidatingEntries > 0; }
            private set
            {
                if (value) Interlocked.Increment(ref _IsValidatingEntries);
                else Interlocked.Decrement(ref _IsValidatingEntries);
                OnPropertyChanged(() => IsValidatingEntries);
                RaiseDeleteEvents();
                RaiseContextMenuInputEvents();
                RaiseProcessEvents();
                RaiseProcessErrorEvents();
            }
        }

        /// <summary>
        /// Counter-backed; it stays raised from the start of a batch process until a timer tick
        /// sees the process end. Besides the shared refreshes, it re-evaluates Back and Cancel,
        /// both of which are refused while it is true.
        /// </summary>
        public bool IsProcessing
        {
            get { return _IsProcessing > 0; }
            private set
            {
                if (value) Interlocked.Increment(ref _IsProcessing);
                else Interlocked.Decrement(ref _IsProcessing);
                OnPropertyChanged(() => IsProcessing);
                Invoke(RaiseCanMoveBackChanged);
                Invoke(RaiseCanCancelChanged);
                RaiseDeleteEvents();
                RaiseContextMenuInputEvents();
                RaiseProcessEvents();
                RaiseProcessErrorEvents();
            }
        }

        /// <summary>
        /// Number of records the server reports as processed. It is set from timer ticks as well as
        /// from the UI thread.
        /// </summary>
        public int ProcessCount
        {
            get { return _ProcessCount; }
            set
            {
                if (_ProcessCount == value) return;
                _ProcessCount = value;
                OnPropertyChanged(() => ProcessCount);
            }
        }

        /// <summary>
        /// Total number of records in the current process: the row count for a batch and 1 for a
        /// single-row post, later replaced by the server's total.
        /// </summary>
        public int ProcessMaximum
        {
            get { return _ProcessMaximum; }
            set
            {
                if (_ProcessMaximum == value) return;
                _ProcessMaximum = value;
                OnPropertyChanged(() => ProcessMaximum);
            }
        }

        /// <summary>
        /// Exposes the live list that OnColumnDisplayIndexChanged rebuilds under ColumnOrderLock.
        /// It is loaded once for the current user in the constructor.
        /// </summary>
        public IEnumerable<UserBatchEntryColumnOrder> ColumnOrder => _ColumnOrder;

        #region Commands

        public ICommand AccountSearchCommand => _AccountSearchCommand;

        public ICommand ViewAccountHistoryCommand => _ViewAccountHistoryCommand;

        public ICommand EditBadDebtCommand => _EditBadDebtCommand;

        public ICommand IgnoreBadDebtCommand => _IgnoreBadDebtCommand;

        public ICommand IgnoreDuplicatePaymentCommand => _IgnoreDuplicatePaymentCommand;

        public ICommand IgnoreShutoffCommand => _IgnoreShutoffCommand;

        public ICommand IgnoreOverPayOnFinal => _IgnoreOverPayOnFinal;

        public ICommand ClearColumnCommand => _ClearColumnCommand;

        public ICommand DeleteEntryCommand => _DeleteEntryCommand;

        public ICommand ViewErrorReportCommand => _ViewErrorReportCommand;

        /// <summary>
        /// Evaluated against the user's access rights on every read, so it also gates the bad debt
        /// command each time that command is queried.
        /// </summary>
        public bool CanEditBadDebt => AccessHelper.CanModify(UMSActivity.UMS0178);

        #endregion

        /// <summary>
        /// The owner is forwarded to the receipt view model, so its dialogs share this page's
        /// parent window.
        /// </summary>
        public override IWin32Window Owner
        {
            get { return base.Owner; }
            set
            {
                base.Owner = value;
                PrintReceiptViewModel.Owner = value;
            }
        }

        /// <summary>
        /// Raised after an account search, a delete, activation of the page, and a Finish rejected
        /// for a non-positive total.
        /// </summary>
        public event EventHandler RequestGridFocus;

        /// <summary>
        /// Raised by ValidateFinishCore during an open cell edit. The view must end the edit
        /// synchronously, which calls OnCellEndEdit, before the handler returns; otherwise Finish
        /// is refused.
        /// </summary>
        public event EventHandler RequestEndEdit;

        /// <summary>
        /// Guards _ColumnOrder and makes column-order saves run one at a time.
        /// </summary>
        private readonly object ColumnOrderLock = new object();
        private readonly PrintReceiptViewModel _PrintReceiptViewModel;
        private readonly BindingListFilterConditionsViewModel<BatchEntryPaymentViewModel> _PaymentsFilterConditions;
        private readonly BindingListFilterConditionsViewModel<PaymentMethodViewModel> _PayMethodsFilterConditions;
        private readonly List<UserBatchEntryColumnOrder> _ColumnOrder;
        /// <summary>
        /// Token of the latest column-order save request; a background save whose token has been
        /// replaced skips the server call.
        /// </summary>
        private Guid ActiveColumnOrderGuid;
        /// <summary>
        /// Staging area for rows marked Validate; whichever validation thread next holds
        /// ValidationLock drains all of it.
        /// </summary>
        private readonly Queue<BatchEntryPaymentViewModel> PaymentQueue;
        private readonly object PaymentQueueLock = new object();
        private readonly object ValidationLock = new object();
        /// <summary>
        /// A one-slot semaphore rather than a lock, because a Semaphore has no thread affinity:
        /// OnCellBeginEdit takes it and OnCellEndEdit releases it in separate calls. Scanner input
        /// and result writes also wait on it, so no cell is overwritten while it is being edited.
        /// </summary>
        private readonly Semaphore EditSemaphore;
        /// <summary>
        /// Next RecordIndex for a new row. Server results are matched back to rows by this index;
        /// Clear does not reset it, so indexes keep rising across visits to the page.
        /// </summary>
        private int CurrentRecordIndex;
        /// <summary>
        /// True between OnCellBeginEdit and OnCellEndEdit; ValidateFinishCore reads it to decide
        /// whether to request an end of edit.
        /// </summary>
        private bool IsEditing;
        private string _CurrentColumnName;
        private int _IsUpdatingEntryValues;
        private int _IsValidatingEntries;
        private string _DisplayMessage;
        /// <summary>
        /// Polls the server process started by ProcessEntries. System.Timers.Timer raises Elapsed
        /// on a thread-pool thread, not on the UI thread.
        /// </summary>
        private readonly System.Timers.Timer ProcessTimer;
        private int _IsProcessing;
        private int _ProcessCount;
        private int _ProcessMaximum;
        /// <summary>
        /// Id of the running server process; Guid.Empty means none, and timer ticks then do
        /// nothing.
        /// </summary>
        private Guid ActiveProcessGuid;
        private readonly DelegateCommand _AccountSearchCommand;
        private readonly DelegateCommand _ViewAccountHistoryCommand;
        private readonly DelegateCommand _EditBadDebtCommand;
        private readonly DelegateCommand<object> _IgnoreBadDebtCommand;
        private readonly DelegateCommand<object> _IgnoreDuplicatePaymentCommand;
        private readonly DelegateCommand<object> _IgnoreShutoffCommand;
        private readonly DelegateCommand<object> _IgnoreOverPayOnFinal;
        private readonly DelegateCommand _ClearColumnCommand;
        private readonly DelegateCommand _DeleteEntryCommand;
        private readonly DelegateCommand _ViewErrorReportCommand;

        public ImportPaymentsBatchEntryViewModel2()
        {
            // Loads the payment methods the server pre-populates for the company. A missing result
            // throws, so the page cannot be constructed without them.
            base.Name = ResourceHolder.GetString("PaymentWizard_Manual_Title");

            _PrintReceiptViewModel = new PrintReceiptViewModel();
            _PrintReceiptViewModel.SimulatedProcessTime = new TimeSpan(0, 0, 3);
            _PrintReceiptViewModel.ValidateCheckStarted += PrintReceiptViewModel_ValidateCheckStarted;
            _PrintReceiptViewModel.ValidateCheckFinished += PrintReceiptViewModel_ValidateCheckFinished;
            // Stub endorsement events reuse the check handlers, so both actions show the wait
            // cursor and report their result message the same way.
            _PrintReceiptViewModel.PrintPaymentStubEndorsementStarted += PrintReceiptViewModel_ValidateCheckStarted;
            _PrintReceiptViewModel.PrintPaymentStubEndorsementFinished += PrintReceiptViewModel_ValidateCheckFinished;
            // Initial and maximum count are both 1. One release per successful wait is required,
            // because a second release raises SemaphoreFullException.
            EditSemaphore = new Semaphore(1, 1);
            PaymentQueue = new Queue<BatchEntryPaymentViewModel>();
            _PaymentsFilterConditions = new BindingListFilterConditionsViewModel<BatchEntryPaymentViewModel>();
            _ColumnOrder = new List<UserBatchEntryColumnOrder>();
            _PayMethodsFilterConditions = new BindingListFilterConditionsViewModel<PaymentMethodViewModel>();
            _PaymentsFilterConditions.AllItemsCollectionChanged += PaymentsFilterConditions_AllItemsCollectionChanged;
            _PaymentsFilterConditions.SelectedItemChanged += PaymentsFilterConditions_SelectedItemChanged;
            var NewPayment = RemoteObjects.Invoke<IPaymentsUtils, NewPaymentPrePopulate>(
                PaymentsUtilsObject => PaymentsUtilsObject.PrePopulateNewPayment(AccessManager.CompanyID));
            if (NewPayment == null || NewPayment.PaymentMethods == null)
                throw new InvalidOperationException("Could not prepopulate payment methods.");
            // Account credit and account lookup methods, and the method with PayMethodID 16, never
            // appear in the list at all; the batch-specific filter below narrows what is left.
            _PayMethodsFilterConditions.AllItems.AddRange(
                NewPayment.PaymentMethods
                    .Where(o => o.CorePayMethod != CorePayMethod.ACCOUNT_CREDIT &&
                                o.CorePayMethod != CorePayMethod.ACCOUNTLOOKUP && o.PayMethodID != 16)
                    .Select(o => new PaymentMethodViewModel(o)));
            // Decides which methods are shown; it is applied in OnActivated, after the batch has
            // been chosen.
            _PayMethodsFilterConditions.AdditionalFilter = PayMethodsFilterConditions_AdditionalFilter;
            _ColumnOrder.AddRange(RemoteObjects.Invoke<IPaymentsUtils, IEnumerable<UserBatchEntryColumnOrder>>(
                PaymentsUtilsObject => PaymentsUtilsObject.GetUserBatchEntryColumnOrder(NORDABEXInit.UserIDNo)));
            _AccountSearchCommand = new DelegateCommand(DoAccountSearchCommand, CanDoAccountSearchCommand);
            _ViewAccountHistoryCommand = new DelegateCommand(DoViewAccountHistoryCommand, CanDoViewAccountHistoryCommand);
            _EditBadDebtCommand = new DelegateCommand(DoEditBadDebtCommand, CanDoEditBadDebtCommand);
            _IgnoreBadDebtCommand = new DelegateCommand<object>(DoIgnoreBadDebtCommand, CanDoIgnoreBadDebtCommand);
            _IgnoreDuplicatePaymentCommand = new DelegateCommand<object>(DoIgnoreDuplicatePaymentCommand, CanDoIgnoreDuplicatePaymentCommand);
            _IgnoreShutoffCommand = new DelegateCommand<object>(DoIgnoreShutoffCommand, CanDoIgnoreShutoffCommand);
            _IgnoreOverPayOnFinal = new DelegateCommand<object>(DoIgnoreOverPayOnFinalCommand, CanDoIgnoreOverPayOnFinalCommand);
            _ClearColumnCommand = new DelegateCommand(DoClearColumnCommand, CanDoClearColumnCommand);
            _DeleteEntryCommand = new DelegateCommand(DoDeleteEntryCommand, CanDoDeleteEntryCommand);
            _ViewErrorReportCommand = new DelegateCommand(DoViewErrorReportCommand, CanDoViewErrorReportCommand);
            // Ticks are ignored until ProcessEntries stores a real process id here.
            ActiveProcessGuid = Guid.Empty;
            // The timer is created stopped; ProcessEntries starts it.
            ProcessTimer = new System.Timers.Timer(250);
            ProcessTimer.Elapsed += ProcessTimer_Elapsed;

            // The event is static, so this subscription keeps the page reachable until OnDispose
            // removes it.
            BarcodeScannerEvents.DataEvent += BarcodeScanner_DataEvent;
        }

        /// <summary>
        /// Applies a barcode scan to the selected row's account number. Scans are ignored unless
        /// the page is active and visible and the row can be edited. The write waits on
        /// EditSemaphore, so a scan arriving during a cell edit blocks until the edit ends. A scan
        /// that decodes to an empty string leaves the number unchanged.
        /// </summary>
        private void BarcodeScanner_DataEvent(object sender, ScannerDataEventEventArgs e)
        {
            if (!IsFormActive || !IsVisible)
                return;

            var selectedItem = PaymentsFilterConditions.SelectedItem;
            if (selectedItem == null || !CanEditEntry(selectedItem))
                return;

            EditSemaphore.WaitOne();
            try
            {
                var scanResult = e.ScanDataLabel.ToASCIIString();
                if (!string.IsNullOrEmpty(scanResult.ASCIIValue))
                    selectedItem.AccountNumber = scanResult.ASCIIValue;
            }
            finally
            {
                EditSemaphore.Release();
            }
        }

        /// <summary>
        /// Moving to another row starts a background validation of changed rows. The check on
        /// IsUpdatingEntryValues keeps InnerUpdateEntryValues from starting another validation when
        /// it restores the selection itself.
        /// </summary>
        private void PaymentsFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            try
            {
                if (!IsUpdatingEntryValues)
                    ValidateQueueEntries();
            }
            finally
            {
                RaiseDeleteEvents();
                RaiseContextMenuInputEvents();
            }
        }

        /// <summary>
        /// Only Add and Remove are handled; other collection actions change no wiring.
        /// </summary>
        private void PaymentsFilterConditions_AllItemsCollectionChanged(object sender,
            NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        foreach (BatchEntryPaymentViewModel NewItem in e.NewItems)
                        {
                            // The cast to ViewModelBase is needed to assign the shared SyncObject
                            // to each row.
                            var item = (ViewModelBase) NewItem;
                            item.SyncObject = SyncObject;
                            item.PropertyChanged += BatchEntryPaymentViewModel_PropertyChanged;
                        }

                        RaisePaymentTotalEvents();
                        RaiseProcessEvents();
                        RaiseProcessErrorEvents();
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        foreach (BatchEntryPaymentViewModel OldItem in e.OldItems)
                        {
                            OldItem.PropertyChanged -= BatchEntryPaymentViewModel_PropertyChanged;
                            OldItem.SyncObject = null;
                            // Any thread still holding the removed row sees this flag and skips it
                            // when queuing, writing validation results or applying process
                            // results.
                            OldItem.IsDeleted = true;
                        }

                        RaisePaymentTotalEvents();
                        RaiseProcessEvents();
                        RaiseProcessErrorEvents();
                        break;
                    }
            }
        }

        /// <summary>
        /// Properties whose case ends in return only refresh page state. Data edits, and the cases
        /// ending in break, fall through to the reset below, which turns Success or Warning back
        /// into None so the row becomes eligible for validation again. Reference, ErrorMessage,
        /// HasChanges and ValidationImage never reset the status. ValidationStatus returns early,
        /// so the status writes made here do not loop back.
        /// </summary>
        private void BatchEntryPaymentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var viewModel = sender as BatchEntryPaymentViewModel;
            if (viewModel == null)
                return;

            switch (e.PropertyName)
            {
                case "PaymentAmount":
                    RaisePaymentTotalEvents();
                    break;
                case "IsNew":
                    RaiseProcessEvents();
                    RaisePaymentTotalEvents();
                    return;
                case "ValidationStatus":
                    if (viewModel == PaymentsFilterConditions.SelectedItem)
                    {
                        RaiseDeleteEvents();
                        RaiseContextMenuInputEvents();
                    }

                    return;
                case "CanValidatePayment":
                    // The trailing new row becomes a real entry once it has enough data to
                    // validate. Clearing IsNew raises this handler again, which refreshes totals
                    // and Finish, and AddNewEntry then appends a fresh trailing row.
                    if (viewModel.IsNew && viewModel.CanValidatePayment)
                    {
                        viewModel.IsNew = false;
                        AddNewEntry();
                    }

                    return;
                case "PayMasterID":
                    RaiseProcessEvents();
                    return;
                case "ErrorType":
                    RaiseContextMenuInputEvents();
                    return;
                case "IgnoreDuplicatePayment":
                    RaiseDuplicatePaymentEvents();
                    break;
                case "IgnoreBadDebt":
                    RaiseBadDebtEvents();
                    break;
                case "ErrorCode":
                    RaiseProcessErrorEvents();
                    return;
                case "Reference":
                case "ErrorMessage":
                case "HasChanges":
                case "ValidationImage":
                    return;
            }

            //Reset flagged validation statuses
            switch (viewModel.ValidationStatus)
            {
                case ValidationStatus.Success:
                case ValidationStatus.Warning:
                    viewModel.ValidationStatus = ValidationStatus.None;
                    break;
            }
        }

        /// <summary>
        /// Prepayment methods are always hidden, and with no batch or no batch methods nothing is
        /// shown. Otherwise a method is shown only when the batch's PayMethods contains its
        /// PayMethodID.
        /// </summary>
        private bool PayMethodsFilterConditions_AdditionalFilter(object item)
        {
            var Item = item as PaymentMethodViewModel;
            if (Item == null || Item.CorePayMethod == CorePayMethod.Prepayment)
                return false;
            var batch = SelectedBatch;
            if (batch == null)
                return false;
            var PayMethods = batch.PayMethods;
            if (PayMethods == null)
                return false;
            return PayMethods.Any(o => o.PayMethodID == Item.PayMethodID);
        }

        /// <summary>
        /// Turns the wait cursor on when a check validation or a stub endorsement starts.
        /// </summary>
        private void PrintReceiptViewModel_ValidateCheckStarted(object sender, EventArgs e)
        {
            UseWaitCursor = true;
        }

        /// <summary>
        /// Builds the result text and appends the error on a new line. A FacadeException uses its
        /// own message and any other error the generic unable-to-perform text. An empty final
        /// message leaves the previous DisplayMessage in place, and the cursor is restored even
        /// when building the message throws.
        /// </summary>
        private void PrintReceiptViewModel_ValidateCheckFinished(object sender,
            ValidateCheckFinishedEventArgs e)
        {
            try
            {
                var ValidateCheckResultMessage =
                    PrintReceiptViewModel.GetValidationResultMessage(e.ValidateCheckResult);
                if (e.Error != null)
                {
                    if (e.Error is FacadeException)
                        ValidateCheckResultMessage =
                            ValidateCheckResultMessage + Environment.NewLine + CustomMessage.Get(e.Error);
                    else
                        ValidateCheckResultMessage = ValidateCheckResultMessage + Environment.NewLine +
                                                     CustomMessage.Get(e.Error, ErrorType.UnableToPerformAction);
                }

                if (!string.IsNullOrEmpty(ValidateCheckResultMessage))
                    DisplayMessage = ValidateCheckResultMessage;
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Polls the server process. Stale ticks are dropped: System.Timers can still deliver an
        /// Elapsed after Stop, which the Enabled check catches. The timer keeps running after a
        /// process ends, because the finally always restarts it, but later ticks return at the
        /// empty-id check.
        /// </summary>
        private void ProcessTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            var timer = sender as System.Timers.Timer;
            if (timer == null || IsDisposed || IsDisposing || !timer.Enabled)
                return;
            if (ActiveProcessGuid == Guid.Empty)
                return;
            // Stopping before the remote call keeps a slow status query from overlapping the next
            // tick.
            timer.Stop();
            try
            {
                ProcessStatus ProcessStatus = null;
                try
                {
                    ProcessStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(ProcessObject =>
                        ProcessObject.QueryStatusEx(ActiveProcessGuid, null));
                }
                catch (FacadeException Error)
                {
                    DisplayMessage = CustomMessage.Get(Error);
                }
                catch (Exception Error)
                {
                    DisplayMessage = CustomMessage.Get(Error, ErrorType.UnableToPerformAction);
                }

                // Example: 3 of 10 processed formats message 2024 with "3" and "10". Exactly one
                // processed uses message 2023 with the total only, and message 2025 is appended
                // once the server reports processing has ended. Numbers use the invariant culture.
                if (ProcessStatus != null)
                {
                    ProcessMaximum = ProcessStatus.TotalRecordsCount;
                    ProcessCount = ProcessStatus.ProcessedRecordCount;
                    var DisplayMessageBuilder = new StringBuilder();
                    if (ProcessStatus.ProcessedRecordCount == 1)
                        DisplayMessageBuilder.Append(CustomMessage.Get(ResourceHolder.GetMessage(2023),
                            ProcessStatus.TotalRecordsCount.ToString(CultureInfo.InvariantCulture)));
                    else
                        DisplayMessageBuilder.Append(CustomMessage.Get(
                            ResourceHolder.GetMessage(2024),
                            ProcessStatus.ProcessedRecordCount.ToString(CultureInfo.InvariantCulture),
                            ProcessStatus.TotalRecordsCount.ToString(CultureInfo.InvariantCulture)));
                    if (!ProcessStatus.IsProcessing)
                        DisplayMessageBuilder.AppendWithDelimiter(" ", ResourceHolder.GetMessage(2025));
                    DisplayMessage = DisplayMessageBuilder.ToString();
                    // While the server is still working, the tick re-arms the timer and leaves
                    // IsProcessing raised.
                    if (ProcessStatus.IsProcessing)
                    {
                        ProcessTimer.Start();
                        return;
                    }

                    // A failure to free the server process is ignored, so the results are still
                    // applied.
                    try
                    {
                        RemoteObjects.Invoke<IProcess>(ProcessObject => ProcessObject.FreeProcessEx(ActiveProcessGuid));
                    }
                    catch
                    {
                    }

                    // Cleared before SetUpdateResult so that later ticks stop at the empty-id
                    // check.
                    ActiveProcessGuid = Guid.Empty;
                    SetUpdateResult(ProcessStatus);
                    return;
                }

                // Reached when the status query failed. The process is abandoned and the page
                // unlocked, and the rows keep the Process status that ProcessEntries gave them.
                ActiveProcessGuid = Guid.Empty;
                UseWaitCursor = false;
                IsProcessing = false;
            }
            finally
            {
                timer.Start();
            }
        }

        /// <summary>
        /// Precondition: only called while IsProcessing is raised. Its finally always lowers
        /// IsProcessing and the wait cursor, even when the result is missing or of the wrong type.
        /// The batch information is refreshed before the rows are updated. Rows are matched by
        /// RecordIndex, and rows deleted meanwhile are skipped.
        /// </summary>
        private void SetUpdateResult(ProcessStatus processStatus)
        {
            if (!IsProcessing)
                throw new InvalidOperationException("Can only set result while processing.");

            try
            {
                if (processStatus == null)
                    throw new ArgumentNullException("processStatus");

                var Result = processStatus.Result as IEnumerable<BatchEntryPayment>;
                if (Result == null)
                    throw new ArgumentException("Invalid result from process.", "processStatus");

                RefreshBatchInformation();

                foreach (var Item in Result)
                {
                    var Entry = PaymentsFilterConditions.AllItems.Where(o => o.Model.RecordIndex == Item.RecordIndex)
                        .FirstOrDefault();
                    if (Entry != null && !Entry.IsDeleted)
                        InnerUpdateProcessValues(Entry, Item);
                }
            }
            finally
            {
                UseWaitCursor = false;
                IsProcessing = false;
            }
        }

        private void ValidateQueueEntries()
        {
            ValidateQueueEntries(null);
        }

        /// <summary>
        /// Each call starts its own background thread, with the callback passed as the thread
        /// state. Background threads do not keep the process alive at exit.
        /// </summary>
        private void ValidateQueueEntries(Action<BatchEntryPaymentViewModel[]> callback)
        {
            new Thread(TryValidateQueueEntriesCore) { IsBackground = true }.Start(callback);
        }

        /// <summary>
        /// Thread entry point. Every exception is turned into a DisplayMessage, so a failed
        /// validation never escapes the thread.
        /// </summary>
        private void TryValidateQueueEntriesCore(object state)
        {
            var callback = state as Action<BatchEntryPaymentViewModel[]>;
            try
            {
                ValidateQueueEntriesCore(callback);
            }
            catch (FacadeException Error)
            {
                DisplayMessage = CustomMessage.Get(Error);
            }
            catch (Exception Error)
            {
                DisplayMessage = CustomMessage.Get(Error, ErrorType.UnableToPerformAction);
            }
        }

        /// <summary>
        /// Takes a snapshot of the rows that CanEnqueueEntry accepts; when none qualify, nothing is
        /// queued and the callback is not called.
        /// </summary>
        private void ValidateQueueEntriesCore(Action<BatchEntryPaymentViewModel[]> callback)
        {
            var QueueEntries = GetEntriesToValidate();
            if (QueueEntries == null || QueueEntries.Length == 0)
                return;
            ValidateQueueEntriesCore(QueueEntries, callback);
        }

        /// <summary>
        /// Works in two phases. First, under PaymentQueueLock, rows still in a queueable status are
        /// marked Validate and queued; the recheck stops a row from being queued twice when two
        /// threads race. Then, holding ValidationLock, the whole queue is drained, including rows
        /// queued by other threads, and validated in one server call. If thread A drains B's rows
        /// as well, B finds an empty list, and InnerValidateEntries returns without calling B's
        /// callback.
        /// </summary>
        private void ValidateQueueEntriesCore(BatchEntryPaymentViewModel[] entries,
            Action<BatchEntryPaymentViewModel[]> callback)
        {
            if (entries == null)
                throw new ArgumentNullException("queueEntries");
            if (!entries.Any())
                throw new ArgumentException("No entries provided.", "queueEntries");

            lock (PaymentQueueLock)
            {
                foreach (var item in entries)
                {
                    if (CanEnqueueStatus(item.ValidationStatus))
                    {
                        item.ValidationStatus = ValidationStatus.Validate;
                        PaymentQueue.Enqueue(item);
                    }
                }
            }

            var Entries = new List<BatchEntryPaymentViewModel>();
            lock (ValidationLock)
            {
                lock (PaymentQueueLock)
                {
                    while (PaymentQueue.Count > 0)
                    {
                        var Entry = PaymentQueue.Dequeue();
                        // Rows removed from the grid while waiting in the queue are dropped here.
                        if (!Entry.IsDeleted)
                            Entries.Add(Entry);
                    }
                }

                InnerValidateEntries(Entries, callback);
            }
        }

        /// <summary>
        /// Validates one row synchronously on the caller's thread, bypassing the queue but still
        /// under ValidationLock. An ineligible row, for example one without changes, returns
        /// without calling the callback.
        /// </summary>
        private void ValidateEntry(BatchEntryPaymentViewModel entry, Action<BatchEntryPaymentViewModel[]> callback)
        {
            if (entry == null)
                throw new ArgumentNullException("entry");
            if (!CanEnqueueEntry(entry))
                return;
            entry.ValidationStatus = ValidationStatus.Validate;
            lock (ValidationLock)
            {
                InnerValidateEntries(new[] { entry }, callback);
            }
        }

        /// <summary>
        /// An empty list returns before anything is raised and without calling the callback.
        /// Otherwise rows move to Verify, their models go to the server, and InnerUpdateEntryValues
        /// runs even when the call failed, so every row gets an outcome. The callback runs in the
        /// outer finally after IsValidatingEntries has been lowered, so it may start processing.
        /// </summary>
        private void InnerValidateEntries(IEnumerable<BatchEntryPaymentViewModel> entries,
            Action<BatchEntryPaymentViewModel[]> callback)
        {
            if (entries == null)
                throw new ArgumentNullException("entries");

            if (!entries.Any())
                return;

            try
            {
                IsValidatingEntries = true;
                UseWaitCursor = true;

                var ErrorMessage = string.Empty;
                // Cleared at the start and set to ErrorMessage at the end, so a successful
                // validation also clears an older message.
                DisplayMessage = string.Empty;
                try
                {
                    foreach (var item in entries)
                        item.ValidationStatus = ValidationStatus.Verify;

                    ModelCollection<BatchEntryPayment> QueueEntryModels =
                        new ModelCollection<BatchEntryPayment>(entries.Select(o => o.Model));

                    IEnumerable<BatchEntryPayment> ValidationResult = null;

                    try
                    {
                        ValidationResult = RemoteObjects
                            .Invoke<IPayment, ModelCollection<BatchEntryPayment>>(PaymentObject =>
                                PaymentObject.VerifyBatchEntryData(
                                    QueueEntryModels,
                                    base.CompanyID, AccessManager.UserIDNo, SelectedBatch.BatchID, AccessManager.MachineID));
                    }
                    catch (FacadeException e)
                    {
                        ErrorMessage = CustomMessage.Get(e);
                    }
                    catch (Exception e)
                    {
                        ErrorMessage = CustomMessage.Get(e, ErrorType.UnableToPerformAction);
                    }

                    // Must run while IsValidatingEntries is still raised, because
                    // InnerUpdateEntryValues refuses to run otherwise. A null result is passed on
                    // as a failure.
                    InnerUpdateEntryValues(ValidationResult, entries);
                }
                finally
                {
                    UseWaitCursor = false;
                    IsValidatingEntries = false;
                    DisplayMessage = ErrorMessage;
                }
            }
            finally
            {
                if (callback != null)
                    callback(entries.ToArray());
            }
        }

        /// <summary>
        /// Writes server results onto rows. The selection and column are captured first. Raising
        /// IsUpdatingEntryValues blocks edits and stops the restored selection from starting
        /// another validation. Waiting on EditSemaphore lets any open cell edit finish before its
        /// row is overwritten. Results are matched by RecordIndex within the submitted rows only.
        /// </summary>
        private void InnerUpdateEntryValues(IEnumerable<BatchEntryPayment> validationResult,
            IEnumerable<BatchEntryPaymentViewModel> queueEntries)
        {
            if (!IsValidatingEntries)
                throw new InvalidOperationException("Cannot call this method when not validating entries.");
            if (queueEntries == null)
                throw new ArgumentNullException("queueEntries");

            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            var CurrentColumnName = this.CurrentColumnName;
            IsUpdatingEntryValues = true;
            EditSemaphore.WaitOne();

            try
            {
                if (validationResult != null)
                {
                    foreach (var Result in validationResult)
                    {
                        var RecordViewModel = queueEntries.Where(o => o.Model.RecordIndex == Result.RecordIndex)
                            .FirstOrDefault();
                        if (RecordViewModel == null || RecordViewModel.IsDeleted)
                            continue;
                        RecordViewModel.AccountNumber = Result.AccountNumber;
                        RecordViewModel.CustomerName = Result.CustomerName;
                        RecordViewModel.LocationNumber = Result.LocationNumber;
                        RecordViewModel.Balance = Result.Balance;
                        RecordViewModel.Model.CustomerID = Result.CustomerID;
                        RecordViewModel.Model.LocationID = Result.LocationID;
                        RecordViewModel.IsDoNotAcceptPayments = Result.IsNoPayments;
                        RecordViewModel.IsCashOnly = Result.IsCashOnly;
                        RecordViewModel.IsDisallowedPayMethod = Result.IsDisallowedPayMethod;
                        RecordViewModel.IsNoPayments = Result.IsNoPayments;
                        // The date flags take precedence and keep only those two bits: a server
                        // value of EndDateExceedBatchDate plus BadDebtRecovery leaves just
                        // EndDateExceedBatchDate. Otherwise no-payments wins, then a disallowed
                        // method, and only then are the server's flags copied unchanged.
                        if (Result.ErrorType.HasFlag(ImportErrorType.EndDateExceedBatchDate) ||
                            Result.ErrorType.HasFlag(ImportErrorType.EndDateExceedCurrentDate))
                        {
                            RecordViewModel.ErrorType =
                                Result.ErrorType.HasFlag(
                                    ImportErrorType.EndDateExceedBatchDate)
                                    ? ImportErrorType.EndDateExceedBatchDate
                                    : ImportErrorType.None;
                            RecordViewModel.ErrorType |=
                                Result.ErrorType.HasFlag(
                                    ImportErrorType.EndDateExceedCurrentDate)
                                    ? ImportErrorType.EndDateExceedCurrentDate
                                    : ImportErrorType.None;
                        }
                        else if (RecordViewModel.IsNoPayments)
                            RecordViewModel.ErrorType = ImportErrorType.IsNoPayments;
                        else if (RecordViewModel.IsDisallowedPayMethod)
                            RecordViewModel.ErrorType = ImportErrorType.IsDisallowedPayMethod;
                        else
                            RecordViewModel.ErrorType = Result.ErrorType;

                        // Any remaining flag, including ones the user can later choose to ignore,
                        // makes the row a Warning rather than a Success.
                        if (RecordViewModel.ErrorType == ImportErrorType.None)
                            RecordViewModel.ValidationStatus = ValidationStatus.Success;
                        else
                            RecordViewModel.ValidationStatus = ValidationStatus.Warning;
                        // A further remote call is made for each row. When it reports an unposted
                        // payment with interest, a message box is shown and the row is forced to
                        // Warning even if it has no error flags.
                        if (RemoteObjects.Invoke<IPayment, bool>(
                            PaymentObject => PaymentObject.HasUnpostedPaymentWithInterest(
                                RecordViewModel.Model.CustomerID, RecordViewModel.Model.LocationID)))
                        {
                            var warning = Globalization.GetMessage("9004");
                            InvokeExpression(() => MessageBox.Show(Owner, warning, "Payment Warning", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning));
                            RecordViewModel.UnpostedPaymentsWithInterest = true;
                            RecordViewModel.ValidationStatus = ValidationStatus.Warning;
                        }

                        // Done last, so the values just written from the server do not count as
                        // user changes and CanEnqueueEntry skips the row until the user edits it
                        // again.
                        RecordViewModel.ResetHasChanges();
                    }
                }
                else
                {
                    // With no result at all, every submitted row is marked as a failed
                    // verification.
                    foreach (var Result in queueEntries)
                    {
                        Result.ErrorType = ImportErrorType.VerificationProcessFailed;
                        Result.ValidationStatus = ValidationStatus.Warning;
                    }
                }

                // Restored only when both were captured. Re-assigning the selection raises
                // SelectedItemChanged, which skips validation because IsUpdatingEntryValues is
                // lowered only in the finally below.
                if (SelectedItem != null && !string.IsNullOrEmpty(CurrentColumnName))
                {
                    PaymentsFilterConditions.SelectedItem = SelectedItem;
                    this.CurrentColumnName = CurrentColumnName;
                }
            }
            finally
            {
                EditSemaphore.Release();
                IsUpdatingEntryValues = false;
            }
        }

        #region Command Handlers

        /// <summary>
        /// Shows a report preview built from every row with a nonzero ErrorCode. When the report
        /// document cannot be found, the form is created but no report is generated.
        /// </summary>
        private void DoViewErrorReportCommand()
        {
            if (!CanDoViewErrorReportCommand())
                return;

            var Errors = ProcessErrorPayments.ToArray();
            if (Errors.Length == 0)
                return;

            DataSet ReportData = ImportPaymentsHelper.CreateBatchEntryErrorData(Errors, base.CompanyID);
            if (ReportData == null)
                throw new ArgumentNullException("ReportData");

            var ReportForm = new NordabexReportBaseForm();
            ReportForm.Text = string.Empty;

            var Report = AccessManager.ReportManager.GetReportDocument(
                ReportingUtils.GetReportDocumentNameDataTable(82, AccessManager.CompanyID, 0, AccessManager.UserIDNo));
            if (Report != null)
                ReportForm.GenerateReport(NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction.Preview, ReportData, Report,
                    ReportData);
        }

        /// <summary>
        /// Unavailable while validation or processing runs, or when no row carries a process error.
        /// </summary>
        private bool CanDoViewErrorReportCommand()
        {
            return !IsValidatingEntries && !IsProcessing && HasProcessErrorPayments;
        }

        /// <summary>
        /// Opens the customer search seeded with the row's account number. A chosen result copies
        /// account, location and name onto the row and starts a background validation. Grid focus
        /// is requested whether or not anything was chosen.
        /// </summary>
        private void DoAccountSearchCommand()
        {
            if (!CanDoAccountSearchCommand())
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null || !CanEditEntry(SelectedItem))
                return;
            var SearchResult = Utilities.SearchCustomerLocation(NORDABEX.UMS.Shared.Models.Search.SearchType.AccountNumber,
                SelectedItem.AccountNumber, Owner);
            if (SearchResult != null)
            {
                SelectedItem.AccountNumber = SearchResult.AccountNo;
                SelectedItem.LocationNumber = SearchResult.LocationNo;
                SelectedItem.CustomerName = SearchResult.CustomerName;
                ValidateQueueEntries(null);
            }

            RequestGridFocus.RaiseEvent(this);
        }

        private bool CanDoAccountSearchCommand()
        {
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem);
        }

        /// <summary>
        /// Opens the customer control panel without blocking, pre-filled with the row's account and
        /// location. It searches by account and then by location before switching to the account
        /// history tab.
        /// </summary>
        private void DoViewAccountHistoryCommand()
        {
            if (!CanDoViewAccountHistoryCommand())
                return;

            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null || !CanEditEntry(SelectedItem))
                return;

            var SearchForm = CustomerControlPanel.CreateInstance();
            if (SearchForm == null)
                return;

            if (SelectedItem != null)
            {
                if (SelectedItem.AccountNumber != null)
                    SearchForm.AccountNumber = SelectedItem.AccountNumber;

                if (SelectedItem.LocationNumber != null)
                    SearchForm.LocationNumber = SelectedItem.LocationNumber;
            }

            SearchForm.FormID = 84;
            SearchForm.IsFromWizard = true;
            SearchForm.Show();

            if (SearchForm.AccountNumber != null)
                SearchForm.Search(SearchType.AccountNumber, SearchForm.AccountNumber);
            if (SearchForm.LocationNumber != null)
                SearchForm.Search(SearchType.LocationNumber, SearchForm.LocationNumber);

            SearchForm.ShowAccountHistoryTabOnShown();
        }

        /// <summary>
        /// The &amp;&amp; binds tighter than ||, so the command is disabled only when both numbers
        /// equal "". A null number does not count as empty here.
        /// </summary>
        private bool CanDoViewAccountHistoryCommand()
        {
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null || SelectedItem.AccountNumber == "" && SelectedItem.LocationNumber == "")
                return false;
            return CanEditEntry(SelectedItem);
        }

        /// <summary>
        /// Opens the bad debt reinstatement dialog modally, with the account and location locked to
        /// the selected row. Errors are shown in a message box rather than thrown, and the row is
        /// not revalidated afterwards.
        /// </summary>
        private void DoEditBadDebtCommand()
        {
            if (!CanDoEditBadDebtCommand())
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null || !SelectedItem.ErrorType.HasFlag(ImportErrorType.BadDebtRecovery))
                return;
            try
            {
                using (var BadDebtForm = new EditBadDebtReinstatement())
                {
                    BadDebtForm.FormID = (int) UMSActivity.UMS0178;
                    BadDebtForm.AccountNo = SelectedItem.AccountNumber;
                    BadDebtForm.LocationNo = SelectedItem.LocationNumber;
                    BadDebtForm.AccountNumberEditable = false;
                    BadDebtForm.LocationNumberEditable = false;
                    BadDebtForm.ShowDialog(Owner);
                }
            }
            catch (FacadeException Error)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(Error), Name, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            catch (Exception Error)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(Error, ErrorType.UnableToPerformAction), Name,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Requires the bad debt permission, an editable row, and the BadDebtRecovery flag on that
        /// row.
        /// </summary>
        private bool CanDoEditBadDebtCommand()
        {
            if (!CanEditBadDebt)
                return false;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem) && SelectedItem.ErrorType.HasFlag(ImportErrorType.BadDebtRecovery);
        }
        
        /// <summary>
        /// The parameter is converted with Convert.ToBoolean, so true or "True" sets the flag.
        /// Because the row's property handler falls through to its status reset, toggling a flag
        /// also sends a Success or Warning row back to None for revalidation.
        /// </summary>
        private void DoIgnoreBadDebtCommand(object toggle)
        {
            if (!CanDoIgnoreBadDebtCommand(toggle))
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return;
            SelectedItem.IgnoreBadDebt = Convert.ToBoolean(toggle);
        }

        /// <summary>
        /// Enabled only for a convertible parameter, an editable row flagged BadDebtRecovery, and a
        /// value different from the current one, so the same toggle cannot be applied twice in a
        /// row.
        /// </summary>
        private bool CanDoIgnoreBadDebtCommand(object toggle)
        {
            if (!(toggle is IConvertible))
                return false;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem) &&
                   SelectedItem.ErrorType.HasFlag(ImportErrorType.BadDebtRecovery) &&
                   SelectedItem.IgnoreBadDebt != Convert.ToBoolean(toggle);
        }

        /// <summary>
        /// Same pattern as the bad debt toggle, for rows flagged as a possible duplicate payment.
        /// </summary>
        private void DoIgnoreDuplicatePaymentCommand(object toggle)
        {
            if (!CanDoIgnoreDuplicatePaymentCommand(toggle))
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return;
            SelectedItem.IgnoreDuplicatePayment = Convert.ToBoolean(toggle);
        }

        private bool CanDoIgnoreDuplicatePaymentCommand(object toggle)
        {
            if (!(toggle is IConvertible))
                return false;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem) &&
                   SelectedItem.ErrorType.HasFlag(ImportErrorType.IsPossibleDuplicatePayment) &&
                   SelectedItem.IgnoreDuplicatePayment != Convert.ToBoolean(toggle);
        }

        /// <summary>
        /// Same pattern, for rows flagged as causing a shutoff. IgnoreShutoff has no case of its
        /// own in the row handler, so it resets the status as well.
        /// </summary>
        private void DoIgnoreShutoffCommand(object toggle)
        {
            if (!CanDoIgnoreShutoffCommand(toggle))
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return;
            SelectedItem.IgnoreShutoff = Convert.ToBoolean(toggle);
        }

        private bool CanDoIgnoreShutoffCommand(object toggle)
        {
            if (!(toggle is IConvertible))
                return false;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem) &&
                   SelectedItem.ErrorType.HasFlag(ImportErrorType.WillCauseShutoff) &&
                   SelectedItem.IgnoreShutoff != Convert.ToBoolean(toggle);
        }

        /// <summary>
        /// Same pattern, for rows flagged as an overpayment on a final account.
        /// </summary>
        private void DoIgnoreOverPayOnFinalCommand(object toggle)
        {
            if (!CanDoIgnoreOverPayOnFinalCommand(toggle))
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return;
            SelectedItem.IgnoreOverPayOnFinal = Convert.ToBoolean(toggle);
        }

        private bool CanDoIgnoreOverPayOnFinalCommand(object toggle)
        {
            if (!(toggle is IConvertible))
                return false;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem) &&
                   SelectedItem.ErrorType.HasFlag(ImportErrorType.WillCauseOverpayOnFinal) &&
                   SelectedItem.IgnoreOverPayOnFinal != Convert.ToBoolean(toggle);
        }

        /// <summary>
        /// Only the account, location, amount and reference columns can be cleared; any other
        /// current column is a no-op. Clearing a data column also resets a Success or Warning
        /// status.
        /// </summary>
        private void DoClearColumnCommand()
        {
            if (!CanDoClearColumnCommand())
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null || !CanEditEntry(SelectedItem))
                return;
            switch (CurrentColumnName)
            {
                case "AccountNumber":
                    SelectedItem.AccountNumber = string.Empty;
                    break;
                case "LocationNumber":
                    SelectedItem.LocationNumber = string.Empty;
                    break;
                case "PaymentAmount":
                    SelectedItem.PaymentAmount = decimal.Zero;
                    break;
                case "Reference":
                    SelectedItem.Reference = string.Empty;
                    break;
            }
        }

        private bool CanDoClearColumnCommand()
        {
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            return CanEditEntry(SelectedItem);
        }

        /// <summary>
        /// Rows already posted (Valid) also need delete permission, and the user must confirm. A
        /// row with a PayMasterID is deleted on the server first, and any server failure leaves it
        /// in the grid. Removing it raises the collection handler, which marks it deleted. Focus is
        /// requested only once the removal has been attempted.
        /// </summary>
        private void DoDeleteEntryCommand()
        {
            if (!CanDoDeleteEntryCommand())
                return;
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null || !CanDeleteEntry(SelectedItem))
                return;
            if (SelectedItem.ValidationStatus == ValidationStatus.Valid && !AccessHelper.CanDelete(UMSActivity.UMS0060))
                return;
            if (this.ShowMessageBox(Owner,
                    ResourceHolder.GetMessage(132), Name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return;

            try
            {
                if (SelectedItem.PayMasterID > 0)
                {
                    try
                    {
                        RemoteObjects.Invoke<IPayment>(PaymentObject => PaymentObject.DeleteBatchEntryData(SelectedItem.Model));
                    }
                    catch (FacadeException Error)
                    {
                        this.ShowMessageBox(Owner, CustomMessage.Get(Error), Name, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                    catch (Exception Error)
                    {
                        this.ShowMessageBox(Owner, CustomMessage.Get(Error, ErrorType.UnableToPerformAction), Name,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                PaymentsFilterConditions.AllItems.Remove(SelectedItem);
            }
            finally
            {
                RequestGridFocus.RaiseEvent(this);
            }
        }

        /// <summary>
        /// Checks the same delete permission as the command so the button state matches what the
        /// command will do.
        /// </summary>
        private bool CanDoDeleteEntryCommand()
        {
            var SelectedItem = PaymentsFilterConditions.SelectedItem;
            if (SelectedItem == null)
                return false;
            if (SelectedItem.ValidationStatus == ValidationStatus.Valid && !AccessHelper.CanDelete(UMSActivity.UMS0060))
                return false;
            return CanDeleteEntry(SelectedItem);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Acts only when check validation is configured and no check validation is already
        /// running.
        /// </summary>
        private void EndorseCheck(BatchEntryPaymentViewModel entryViewModel)
        {
            if (PrintReceiptViewModel.IsCheckValidationConfigured && !PrintReceiptViewModel.IsValidatingCheck)
                EndorseEntry(entryViewModel, PrintReceiptViewModel.ValidateCheckAsync);
        }

        /// <summary>
        /// Acts only when stub endorsement is configured and no stub endorsement is already
        /// printing.
        /// </summary>
        private void EndorseStub(BatchEntryPaymentViewModel entryViewModel)
        {
            if (PrintReceiptViewModel.IsPaymentStubEndorsementConfigured &&
                !PrintReceiptViewModel.IsPrintingPaymentStubEndorsement)
                EndorseEntry(entryViewModel, PrintReceiptViewModel.PrintPaymentStubEndorsementAsync);
        }

        /// <summary>
        /// Posted rows are endorsed at once with their PayMasterID. A row that is neither Success
        /// nor Error is validated synchronously, and the callback posts and endorses it only if it
        /// comes back Success. A Success or Error row is posted directly if IsValid. Nothing
        /// happens while validation or processing runs.
        /// </summary>
        private void EndorseEntry(BatchEntryPaymentViewModel entryViewModel, Action<long> endorseAction)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException("entryViewModel");
            if (endorseAction == null)
                throw new ArgumentNullException("endorseAction");

            if (IsProcessing || IsValidatingEntries)
                return;

            if (entryViewModel.PayMasterID > 0)
            {
                endorseAction(entryViewModel.PayMasterID);
                return;
            }

            if (entryViewModel.ValidationStatus != ValidationStatus.Error &&
                entryViewModel.ValidationStatus != ValidationStatus.Success)
            {
                ValidateEntry(entryViewModel, o =>
                {
                    if (entryViewModel.IsValid && entryViewModel.ValidationStatus == ValidationStatus.Success &&
                        ProcessEntry(entryViewModel))
                        endorseAction(entryViewModel.PayMasterID);
                });
                return;
            }

            if (!entryViewModel.IsValid || !ProcessEntry(entryViewModel))
                return;
            endorseAction(entryViewModel.PayMasterID);
        }

        /// <summary>
        /// Starts an asynchronous server process for the rows and leaves IsProcessing raised; the
        /// timer lowers it when the process ends. The argument is a lazy query, so it is re-run on
        /// each pass. If no process id comes back, the rows still marked Process return to None and
        /// the page unlocks immediately.
        /// </summary>
        private void ProcessEntries(IEnumerable<BatchEntryPaymentViewModel> entries)
        {
            if (entries == null)
                throw new ArgumentNullException("entries");
            if (!entries.Any())
                return;
            if (IsValidatingEntries || IsProcessing)
                return;
            IsProcessing = true;
            UseWaitCursor = true;
            var BatchProcessGuid = Guid.Empty;
            try
            {
                ProcessMaximum = entries.Count();
                ProcessCount = 0;
                foreach (var item in entries)
                    item.ValidationStatus = ValidationStatus.Process;

                var Models =
                    new ModelCollection<BatchEntryPayment>(entries.Select(o => o.Model).ToArray());

                BatchProcessGuid = RemoteObjects.Invoke<IProcess, Guid>(
                    ProcessObject => ProcessObject.ImportBatchEntryData(
                        Models, base.CompanyID, AccessManager.UserIDNo,
                        SelectedBatch.BatchID, AccessManager.MachineID));
            }
            catch (FacadeException Error)
            {
                DisplayMessage = CustomMessage.Get(Error);
            }
            catch (Exception Error)
            {
                DisplayMessage = CustomMessage.Get(Error, ErrorType.UnableToPerformAction);
            }

            if (BatchProcessGuid == Guid.Empty)
            {
                foreach (var item in entries)
                    if (item.ValidationStatus == ValidationStatus.Process)
                        item.ValidationStatus = ValidationStatus.None;
                UseWaitCursor = false;
                IsProcessing = false;
                return;
            }

            ActiveProcessGuid = BatchProcessGuid;
            ProcessTimer.Start();
        }

        /// <summary>
        /// Posts one row synchronously through IPayment rather than the process service. Returns
        /// true only when the server assigns a PayMasterID. A missing result puts a row still
        /// marked Process back to None. The flags are lowered in the finally on every path.
        /// </summary>
        private bool ProcessEntry(BatchEntryPaymentViewModel entryViewModel)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException("entryViewModel");
            if (IsValidatingEntries || IsProcessing)
                return false;
            IsProcessing = true;
            UseWaitCursor = true;
            try
            {
                ProcessMaximum = 1;
                ProcessCount = 0;
                entryViewModel.ValidationStatus = ValidationStatus.Process;
                ModelCollection<BatchEntryPayment> ResultModels = null;

                var Models =
                    new ModelCollection<BatchEntryPayment>(
                        (new BatchEntryPayment[] { entryViewModel.Model }).ToArray());
                try
                {
                    ResultModels = RemoteObjects.Invoke<IPayment, ModelCollection<BatchEntryPayment>>(
                        PaymentObject => PaymentObject.ImportBatchEntryData(
                            Models, base.CompanyID, AccessManager.UserIDNo,
                            SelectedBatch.BatchID, AccessManager.MachineID));
                }
                catch (FacadeException Error)
                {
                    DisplayMessage = CustomMessage.Get(Error);
                }
                catch (Exception Error)
                {
                    DisplayMessage = CustomMessage.Get(Error, ErrorType.UnableToPerformAction);
                }

                if (ResultModels == null || ResultModels.Count == 0)
                {
                    if (entryViewModel.ValidationStatus == ValidationStatus.Process)
                        entryViewModel.ValidationStatus = ValidationStatus.None;
                    return false;
                }
                ProcessCount = 1;
                RefreshBatchInformation();
                return InnerUpdateProcessValues(entryViewModel, ResultModels.First());
            }
            finally
            {
                UseWaitCursor = false;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// A positive PayMasterID makes the row Valid, which blocks further edits and queuing.
        /// Anything else makes it Error with the server's message and code. Deleted rows are left
        /// alone and return false.
        /// </summary>
        private bool InnerUpdateProcessValues(BatchEntryPaymentViewModel entryViewModel,
            BatchEntryPayment resultModel)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException("entryViewModel");
            if (resultModel == null)
                throw new ArgumentNullException("resultModel");

            if (entryViewModel.IsDeleted)
                return false;
            entryViewModel.ErrorMessage = resultModel.ErrorMessage;
            entryViewModel.ErrorCode = resultModel.ErrorCode;
            entryViewModel.PayMasterID = resultModel.PayMasterID;
            if (entryViewModel.PayMasterID > 0)
            {
                entryViewModel.ValidationStatus = ValidationStatus.Valid;
                return true;
            }

            entryViewModel.ValidationStatus = ValidationStatus.Error;
            return false;
        }

        /// <summary>
        /// Reloads the start page's batch data so batch totals reflect new postings. Failures are
        /// only published, never thrown, so a failed refresh cannot undo applied results.
        /// </summary>
        private void RefreshBatchInformation()
        {
            var PreviousVM = PreviousViewModel;
            if (PreviousVM == null)
                return;
            try
            {
                PreviousVM.RefreshBatchInformation();
                OnPropertyChanged(() => SelectedBatch);
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
            }
        }

        /// <summary>
        /// When this returns true the semaphore is held, and the caller must call OnCellEndEdit
        /// exactly once. When it returns false nothing is held. The wait blocks the calling thread
        /// while InnerUpdateEntryValues is writing results.
        /// </summary>
        internal bool OnCellBeginEdit(BatchEntryPaymentViewModel entryViewModel)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException("entryViewModel");
            var CanEdit = CanEditEntry(entryViewModel);
            if (CanEdit)
            {
                IsEditing = true;
                EditSemaphore.WaitOne();
            }

            return CanEdit;
        }

        /// <summary>
        /// Releases the slot taken by OnCellBeginEdit.
        /// </summary>
        internal void OnCellEndEdit()
        {
            EditSemaphore.Release();
            IsEditing = false;
        }

        /// <summary>
        /// Rebuilds the saved order from the grid's display indexes under ColumnOrderLock and saves
        /// a snapshot copy, so the background save never reads the live list. Changes made while
        /// the page is not visible are ignored.
        /// </summary>
        internal void OnColumnDisplayIndexChanged(IEnumerable<DataGridViewColumn> gridColumns)
        {
            if (gridColumns == null)
                throw new ArgumentNullException("gridColumns");
            if (!IsVisible)
                return;
            UserBatchEntryColumnOrder[] NewColumnOrder = null;
            lock (ColumnOrderLock)
            {
                _ColumnOrder.Clear();

                foreach (var Column in gridColumns)
                {
                    var Order = new UserBatchEntryColumnOrder();
                    Order.UserIDNo = NORDABEXInit.UserIDNo;
                    Order.SortIndex = Column.DisplayIndex;
                    Order.ColumnName = Column.Name;
                    _ColumnOrder.Add(Order);
                }

                NewColumnOrder = _ColumnOrder.ToArray();
            }

            SetUserBatchEntryColumnOrder(NewColumnOrder);
        }

        /// <summary>
        /// Only the two endorsement button columns do anything; other buttons are ignored.
        /// </summary>
        internal void OnCellButtonClicked(BatchEntryPaymentViewModel entryViewModel, string columnName)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException("entryViewModel");
            switch (columnName)
            {
                case "EndorseCheckColumn":
                    EndorseCheck(entryViewModel);
                    break;
                case "EndorseStubColumn":
                    EndorseStub(entryViewModel);
                    break;
            }
        }

        /// <summary>
        /// Each request gets a fresh token and its own background thread. With three rapid reorders
        /// A, B and C, the threads for A and B find C's token active and skip their saves, unless
        /// they had already passed the check inside the lock.
        /// </summary>
        private void SetUserBatchEntryColumnOrder(UserBatchEntryColumnOrder[] NewColumnOrder)
        {
            var Guid = System.Guid.NewGuid();
            ActiveColumnOrderGuid = Guid;
            new Thread(SetUserBatchEntryColumnOrderCore) { IsBackground = true }
                .Start(new object[] { NewColumnOrder, ActiveColumnOrderGuid });
        }

        /// <summary>
        /// The token is checked before and again inside the lock, so a save that waited on the lock
        /// does not overwrite a newer order.
        /// </summary>
        private void SetUserBatchEntryColumnOrderCore(object state)
        {
            var States = state as object[];
            if (States == null)
                throw new ArgumentException("Type mismatch", "state");
            var ColumnOrder = States[0] as UserBatchEntryColumnOrder[];
            if (ColumnOrder == null)
                throw new ArgumentException("No column order provided.");
            var Guid = (System.Guid) States[1];

            if (ActiveColumnOrderGuid != Guid)
                return;

            lock (ColumnOrderLock)
            {
                if (ActiveColumnOrderGuid != Guid)
                    return;
                try
                {
                    RemoteObjects.Invoke<IPaymentsUtils>(PaymentsUtilsObject =>
                        PaymentsUtilsObject.SetUserBatchEntryColumnOrder(
                            ColumnOrder));
                }
                catch (FacadeException Error)
                {
                    DisplayMessage = CustomMessage.Get(Error);
                }
                catch (Exception Error)
                {
                    DisplayMessage = CustomMessage.Get(Error, ErrorType.UnableToPerformAction);
                }
            }
        }

        private BatchEntryPaymentViewModel[] GetEntriesToValidate()
        {
            return PaymentsFilterConditions.AllItems
                .Where(CanEnqueueEntry)
                .ToArray();
        }

        /// <summary>
        /// A row is eligible for validation only if it is not the new row, not yet posted, has
        /// enough data to validate, has unsent changes, and sits in a queueable status.
        /// </summary>
        private bool CanEnqueueEntry(BatchEntryPaymentViewModel entryViewModel)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException("entryViewModel");

            // Exclude newly added entries and entries that have been payment posted successfully.
            if (entryViewModel.IsNew || entryViewModel.PayMasterID > 0)
                return false;
            if (!entryViewModel.CanValidatePayment)
                return false;

            if (!entryViewModel.HasChanges)
                return false;
            return CanEnqueueStatus(entryViewModel.ValidationStatus);
        }

        /// <summary>
        /// Edits are blocked while results are being written or a process runs, and for rows
        /// queued, being verified, being processed or already posted.
        /// </summary>
        private bool CanEditEntry(BatchEntryPaymentViewModel entry)
        {
            if (entry == null)
                throw new ArgumentNullException("entry");
            if (IsUpdatingEntryValues || IsProcessing)
                return false;
            return CanEditStatus(entry.ValidationStatus);
        }

        /// <summary>
        /// The trailing new row can never be deleted, and no row can be deleted during validation,
        /// result writing or processing.
        /// </summary>
        private bool CanDeleteEntry(BatchEntryPaymentViewModel entry)
        {
            if (entry == null)
                throw new ArgumentNullException("entry");
            if (entry.IsNew || IsValidatingEntries)
                return false;
            if (IsUpdatingEntryValues || IsProcessing)
                return false;
            return CanDeleteStatus(entry.ValidationStatus);
        }

        private bool CanEditStatus(ValidationStatus status)
        {
            switch (status)
            {
                case ValidationStatus.Validate:
                case ValidationStatus.Valid:
                case ValidationStatus.Verify:
                case ValidationStatus.Process:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike editing, a posted (Valid) row may be deleted; the command handlers add the
        /// permission check for that case.
        /// </summary>
        private bool CanDeleteStatus(ValidationStatus status)
        {
            switch (status)
            {
                case ValidationStatus.Validate:
                case ValidationStatus.Verify:
                case ValidationStatus.Process:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Error is excluded as well, so a row that failed processing is not queued for validation
        /// again.
        /// </summary>
        private bool CanEnqueueStatus(ValidationStatus status)
        {
            switch (status)
            {
                case ValidationStatus.Validate:
                case ValidationStatus.Valid:
                case ValidationStatus.Verify:
                case ValidationStatus.Process:
                case ValidationStatus.Error:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Accepts exactly the same statuses as CanEnqueueStatus.
        /// </summary>
        private bool CanProcessStatus(ValidationStatus status)
        {
            switch (status)
            {
                case ValidationStatus.Validate:
                case ValidationStatus.Valid:
                case ValidationStatus.Verify:
                case ValidationStatus.Process:
                case ValidationStatus.Error:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Keeps at most one new row. The row is dated with the batch date and gets the next record
        /// index. It inherits the last row's payment method, or falls back to the first displayed
        /// method when there is no last row or that method is vendor credit.
        /// </summary>
        private void AddNewEntry()
        {
            if (PaymentsFilterConditions.AllItems.Any(o => o.IsNew))
                return;

            var Model = new BatchEntryPaymentViewModel();
            using (Model.DeferUpdate())
            {
                Model.Model.PaymentDate = SelectedBatch.BatchDate;
                Model.Model.RecordIndex = CurrentRecordIndex++;
                PaymentMethodViewModel LastPayMethod = null;
                var LastItem = PaymentsFilterConditions.AllItems.LastOrDefault();
                if (LastItem != null)
                    LastPayMethod = LastItem.PayMethod;
                if (LastPayMethod == null || LastPayMethod.CorePayMethod == CorePayMethod.Vendor_Credit)
                {
                    var FirstPayMethod =
                        PayMethodsFilterConditions.DisplayItems.FirstOrDefault();
                    if (FirstPayMethod != null)
                        LastPayMethod = FirstPayMethod;
                }

                Model.PayMethod = LastPayMethod;
                Model.IsNew = true;
                Model.ValidationStatus = ValidationStatus.None;
            }

            PaymentsFilterConditions.AllItems.Add(Model);
        }

        /// <summary>
        /// Removes every row and clears the status message.
        /// </summary>
        private void Clear()
        {
            PaymentsFilterConditions.ClearItems();
            DisplayMessage = string.Empty;
        }

        /// <summary>
        /// Leaving the account column starts a background validation, except while results are
        /// being written back.
        /// </summary>
        private void OnColumnChanged(string previousColumnName, string currentColumnName)
        {
            if (previousColumnName == "AccountNumber" && !IsUpdatingEntryValues)
                ValidateQueueEntries();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The Next button is never enabled on this page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsProcessing;
        }

        /// <summary>
        /// Finish is refused while validation or processing is under way.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            if (IsValidatingEntries || IsProcessing)
                return false;
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            return !IsProcessing;
        }

        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            return PageVisibilityOverride.Hide;
        }

        protected override bool GetShowCancelButton()
        {
            return false;
        }

        protected override bool GetShowFinishButton()
        {
            return true;
        }

        /// <summary>
        /// Acts only when arriving via Next. It refreshes batch bindings, re-filters payment
        /// methods for the batch, empties the grid, seeds the trailing new row and asks for grid
        /// focus.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction != MoveDirection.Next)
                return;
            Description = ResourceHolder.GetString("PaymentWizard_Manual_Description1");
            OnPropertyChanged(() => SelectedBatch);
            PayMethodsFilterConditions.ApplyFilter();
            Clear();
            AddNewEntry();
            RequestGridFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Leaving by Back or Finish empties the grid; other directions keep the rows.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Back:
                case MoveDirection.Finish:
                    Clear();
                    break;
            }
        }

        protected override bool ValidateMoveNextCore()
        {
            return false;
        }

        /// <summary>
        /// Asks for confirmation before going back when any entered rows exist; the trailing new
        /// row alone does not count.
        /// </summary>
        protected override bool ValidateMoveBackCore()
        {
            if (PaymentCount > 0 && this.ShowMessageBox(Owner,
                    ResourceHolder.GetMessage(2026), Name,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return false;
            return true;
        }

        /// <summary>
        /// Finish doubles as Process. While unprocessed rows exist, it ends any open edit, selects
        /// the first invalid row and stops, rejects a total of zero or less (20 and -20 give 0),
        /// and otherwise starts processing and returns false so the page stays open. Once every row
        /// is posted, Finish completes the wizard.
        /// </summary>
        protected override bool ValidateFinishCore()
        {
            if (IsValidatingEntries || IsProcessing)
                return false;
            if (!HasUnprocessedPayments)
                return true;
            if (IsEditing)
            {
                RequestEndEdit.RaiseEvent(this);
                if (IsEditing)
                    return false;
            }

            var IsError = UnprocessedPayments.Where(o => !o.IsValid).FirstOrDefault();
            if (IsError != null)
            {
                PaymentsFilterConditions.SelectedItem = IsError;
                return false;
            }

            var PaymentTotal = this.PaymentTotal;

            if (PaymentTotal <= 0)
            {
                DisplayMessage = ResourceHolder.GetMessage(107)
                    .Replace("~1", "Payment total");
                RequestGridFocus.RaiseEvent(this);
                return false;
            }

            ProcessEntries(UnprocessedPayments);

            return false;
        }

        protected override Type GetNextPageModelCore()
        {
            return null;
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(ImportPaymentsStartPageViewModel);
        }

        #endregion

        #region Events

        private void RaiseDeleteEvents()
        {
        }

        /// <summary>
        /// Refreshes the total and count bindings together, since both come from the same rows.
        /// </summary>
        private void RaisePaymentTotalEvents()
        {
            OnPropertyChanged(() => PaymentTotal);
            OnPropertyChanged(() => PaymentCount);
        }

        /// <summary>
        /// Refreshes Finish availability and its caption, which switches between the process label
        /// and the default.
        /// </summary>
        private void RaiseProcessEvents()
        {
            Invoke(RaiseCanFinishChanged);
            OnPropertyChanged(() => FinishButtonText);
        }

        private void RaiseProcessErrorEvents()
        {
            // Refreshes the binding that enables the error report.
            OnPropertyChanged(() => HasProcessErrorPayments);
        }

        /// <summary>
        /// Refreshes the bad debt and duplicate payment context menu states together.
        /// </summary>
        private void RaiseContextMenuInputEvents()
        {
            RaiseBadDebtEvents();
            RaiseDuplicatePaymentEvents();
        }

        private void RaiseBadDebtEvents()
        {
        }

        private void RaiseDuplicatePaymentEvents()
        {
        }

        protected override bool GetAutoFocus()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Shows the process caption while any unprocessed rows exist.
        /// </summary>
        protected override string GetFinishButtonText()
        {
            if (HasUnprocessedPayments)
                return ResourceHolder.GetString("btnWizardProcess");
            return base.GetFinishButtonText();
        }

        /// <summary>
        /// The static scanner event is unsubscribed first, so no scan can reach the semaphore after
        /// it is disposed. Timer ticks check IsDisposed before doing any work.
        /// </summary>
        protected override void OnDispose()
        {
            BarcodeScannerEvents.DataEvent -= BarcodeScanner_DataEvent;

            EditSemaphore.Dispose();
            ProcessTimer.Dispose();
            PaymentsFilterConditions.ClearItems();
            base.OnDispose();
        }
    }
}
