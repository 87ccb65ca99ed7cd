/*
 * Wizard page that runs a credit card action on the auto-payment entries of the batch chosen on
 * the previous page. The user either opens a transaction review for that batch or starts
 * server-side processing. Processing sends all payment entries and limit options to a remote
 * process and keeps the returned progress ID. A 250 ms timer then polls that process, driving the
 * progress bar and message until it finishes. It then frees the process and shows the result,
 * including a report of entries that carry a message. The shared fields ActiveProgressID,
 * _IsProcessing and _hasProcessed gate the command and the wizard's navigation buttons.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Common.Cityworks;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FCL.Resource;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    using AutoPaymentProcessAction = NORDABEX.UMS.Client.Utils.Enumerations.AutoPaymentProcessAction;

    public class ImportPaymentsAutoPaymentProcessCreditCardPageViewModel : WizardPageViewModel
    {
        #region Public Methods
        public ImportPaymentsAutoPaymentProcessCreditCardPageViewModel()
        {
            // Page title and description shown by the wizard come from resource strings.
            Name = ResourceHolder.GetString("PaymentWizard_AutoPayment_ProcessCreditCard_Title");
            Description = ResourceHolder.GetString("PaymentWizard_AutoPayment_ProcessCreditCard_Description");

            _AvailableCreditCardActions = new ObservableCollection<CreditCardActionInfo>();
            // Synchronous remote call made during construction; entries arrive ordered by
            // SORT_ORDER, and that order is kept in the collection and its view.
            foreach (NORDABEXConstantEntry NORDABEXConstantEntry in RemoteObjects.Invoke(delegate(IPaymentsUtils PaymentsUtilsObject)
                {
                    return PaymentsUtilsObject.ListCreditCardProcessActions().OrderBy(o => o.SORT_ORDER);
                }))
            {
                _AvailableCreditCardActions.Add(new CreditCardActionInfo(NORDABEXConstantEntry));
            }
            
            // The view wraps the collection only after it is filled, so the UI gets the sorted
            // list as built.
            _AvailableCreditCardActionsView = new ListCollectionView(_AvailableCreditCardActions);
            
            // CanDoProcessCommand is re-evaluated whenever RaiseButtonEvents calls
            // RaiseCanExecuteChanged.
            _ProcessCommand = new DelegateCommand<CreditCardActionInfo>(DoProcessCommand, CanDoProcessCommand);
            // Guid.Empty means no server process is being tracked; the timer handler returns early
            // on it.
            ActiveProgressID = Guid.Empty;

            _ProgressMinimum = 0;
            
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the handler updates
            // properties off the UI thread; the handler stops the timer itself, so ticks never
            // overlap.
            QueryStatusTimer = new System.Timers.Timer(250);
            QueryStatusTimer.Elapsed += QueryStatusTimer_Elapsed;
        }
        #endregion

        #region Public Properties
        public ICommand ProcessCommand
        {
            get { return _ProcessCommand; }
        }

        /// <summary>
        /// Null when the previous page is not the preview page, because of the "as" cast.
        /// </summary>
        public ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel PreviousViewModel
        {
            get { return base.PreviousViewModel as ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel; }
        }

        public BatchInformationViewModel SelectedBatch
        {
            get
            {
                // Null-safe, unlike BaseLimitOptions and PaymentInfos, which read
                // PreviousViewModel directly.
                if (PreviousViewModel == null)
                {
                    return null;
                }
                else
                {
                    return PreviousViewModel.SelectedBatch;
                }
            }
        }

        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get
            {
                // Limit options live two pages back, on the page before the preview page.
                if (PreviousViewModel.PreviousViewModel == null)
                {
                    return null;
                }
                else
                {
                    return PreviousViewModel.PreviousViewModel.BaseLimitOptionsViewModel;
                }
            }
        }

        public ModelCollection<CreditCardPaymentEntry> PaymentInfos
        {
            // Entries from the preview page; an empty collection disables the command in
            // CanDoProcessCommand.
            get { return PreviousViewModel.PaymentInfos; }
        }

        public IEnumerable<CreditCardActionInfo> AvailableCreditCardActions
        {
            get { return _AvailableCreditCardActions; }
        }

        public ICollectionView AvailableCreditCardActionsView
        {
            get { return _AvailableCreditCardActionsView; }
        }

        public Boolean IsProcessing
        {
            get
            {
                // Stored as an Int32 so Interlocked can be used; both the UI thread and the timer
                // thread set it.
                return _IsProcessing > 0;
            }
            set
            {
                // Order matters: store the flag, notify, re-evaluate buttons through Invoke, then
                // notify ShowProgressBar, which depends on this value.
                if (value) { Interlocked.Exchange(ref _IsProcessing, 1); } else { Interlocked.Exchange(ref _IsProcessing, 0); }
                OnPropertyChanged(() => IsProcessing);
                Invoke(RaiseButtonEvents);
                OnPropertyChanged(() => ShowProgressBar);
            }
        }

        public String ProgressMessage
        {
            get { return _ProgressMessage; }
            set
            {
                // Notifies only on an actual change.
                if (_ProgressMessage != value)
                {
                    _ProgressMessage = value;
                    OnPropertyChanged(() => ProgressMessage);
                }
            }
        }

        public Int32 ProgressMinimum
        {
            get { return _ProgressMinimum; }
            set
            {
                // Raises a change on every set, even if the value is the same.
                Interlocked.Exchange(ref _ProgressMinimum, value);
                OnPropertyChanged(() => ProgressMinimum);
            }
        }

        public Int32 ProgressMaximum
        {
            get { return _ProgressMaximum; }
            set
            {
                Interlocked.Exchange(ref _ProgressMaximum, value);
                OnPropertyChanged(() => ProgressMaximum);
                // ShowProgressBar depends on the maximum, so it is re-notified here.
                OnPropertyChanged(() => ShowProgressBar);
            }
        }

        public Boolean ShowProgressBar
        {
            // Example: ProcessCreditCards sets the maximum to 0, so the bar stays hidden until a
            // status poll reports a total above zero.
            get { return (IsProcessing && (ProgressMaximum > 0)); }
        }

        public Int32 ProgressValue
        {
            get { return _ProgressValue; }
            set
            {
                Interlocked.Exchange(ref _ProgressValue, value);
                OnPropertyChanged(() => ProgressValue);
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Holds the ID returned by ProcessCreditCardRecurringPayments; cleared on a failed poll or
        /// after the process is freed.
        /// </summary>
        private Guid ActiveProgressID { get; set; }
        #endregion

        #region IWizardChildPage Members
        public string DisplayName
        {
            // Also used as the window text of the form built in GetHost.
            get { return "Review Transactions"; }
        }
        #endregion

        #region Public Classes
        /// <summary>
        /// Wraps one process-action constant from the server, exposing its ID, enum value, sort
        /// order, name and required activities.
        /// </summary>
        public class CreditCardActionInfo
        {
            #region Private Fields
            private readonly NORDABEXConstantEntry NORDABEXConstantEntry;
            private readonly IEnumerable<UMSActivity> _ActivityIDs;
            private readonly Int32 _ID;
            #endregion

            #region Constructors
            public CreditCardActionInfo(NORDABEXConstantEntry NORDABEXConstantEntry)
            {
                this.NORDABEXConstantEntry = NORDABEXConstantEntry;
                // Activities are read once here; CanDoProcessCommand checks them with
                // AccessHelper.CanAdd.
                this._ActivityIDs = NORDABEXConstantEntry.GetUMSActivity();
                // If CONST_VAL is not an integer, TryParse leaves _ID at 0.
                int.TryParse(NORDABEXConstantEntry.CONST_VAL, out _ID);
            }
            #endregion

            #region Public Properties
            public int ID { get { return _ID; } }

            public AutoPaymentProcessAction AutoPaymentProcessAction
            {
                // DoProcessCommand switches on this converted value.
                get {  return ID.ToEnum<AutoPaymentProcessAction>(); }
            }

            public Int32 SortOrder
            {
                get { return NORDABEXConstantEntry.SORT_ORDER; }
            }

            public IEnumerable<UMSActivity> ActivityIDs
            {
                get { return _ActivityIDs; }
            }

            public String Name
            {
                get { return NORDABEXConstantEntry.CONST_NAME; }
            }
            #endregion
        }
        #endregion

        #region Private Fields
        /// <summary>
        /// 1 while a server process is running, 0 otherwise.
        /// </summary>
        private Int32 _IsProcessing;
        private String _ProgressMessage;
        private Int32 _ProgressMinimum;
        private Int32 _ProgressMaximum;
        private Int32 _ProgressValue;
        /// <summary>
        /// Set true only in SetProcessResult and never cleared here, so Process stays disabled for
        /// this page instance after one run.
        /// </summary>
        private Boolean _hasProcessed;

        private readonly ObservableCollection<CreditCardActionInfo> _AvailableCreditCardActions;
        private readonly ListCollectionView _AvailableCreditCardActionsView;

        private readonly DelegateCommand<CreditCardActionInfo> _ProcessCommand;
        private readonly System.Timers.Timer QueryStatusTimer;
        #endregion

        #region Private Methods
        private void QueryStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed can still fire just after Stop; such late events are dropped.
            if (!QueryStatusTimer.Enabled) { return; }
            
            // Stopped during the remote call so a slow call cannot stack ticks; restarted below
            // only while the server reports it is still processing.
            QueryStatusTimer.Stop();
            
            // Nothing is being tracked, so the timer stays stopped.
            if(ActiveProgressID == Guid.Empty) { return; }

            ProcessStatus ProcessSatus = null;
            try
            {
                ProcessSatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(delegate(IProcess ProcessObject)
                {
                    return ProcessObject.QueryStatusEx(ActiveProgressID, null);
                });
            }
            catch (FacadeException ex)
            {
                // Either failure leaves ProcessSatus null, so the block below ends the processing
                // state.
                ProgressMessage = CustomMessage.Get(ex);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            
            // A failed or empty status clears the busy state and forgets the ID, and the timer is
            // not restarted.
            if (ProcessSatus == null)
            {
                IsProcessing = false;
                UseWaitCursor = false;
                ActiveProgressID = Guid.Empty;
                return;
            }

            // Bar bounds come straight from the server's record counts.
            ProgressMaximum = ProcessSatus.TotalRecordsCount;
            ProgressValue = ProcessSatus.ProcessedRecordCount;


            StringBuilder ProgressBuilder = new StringBuilder();

            // Exactly one processed record uses the singular message with the total only; any
            // other count, including 0, uses the plural message. Example: 3 of 10 processed passes
            // "3" and "10".
            if (ProcessSatus.ProcessedRecordCount == 1)
            {
                ProgressBuilder.Append(CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ProcessingAutoPaymentRecordCount), ProcessSatus.TotalRecordsCount.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                ProgressBuilder.Append(
                   CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ProcessingAutoPaymentRecordsCount),
                   ProcessSatus.ProcessedRecordCount.ToString(CultureInfo.InvariantCulture),
                   ProcessSatus.TotalRecordsCount.ToString(CultureInfo.InvariantCulture)));
            }

            ProgressMessage = ProgressBuilder.ToString();

            // Still running: re-arm the timer and wait for the next poll; only a final status goes
            // past here.
            if (ProcessSatus.IsProcessing)
            {
                QueryStatusTimer.Start();
                return;
            }

            // Releases the server-side process; any exception is swallowed so the result is still
            // shown, and finally clears the ID either way.
            try
            {
                RemoteObjects.Invoke<IProcess>(delegate(IProcess ProcessObject)
                    { ProcessObject.FreeProcessEx(ActiveProgressID); });
            }
            catch
            {
            }
            finally
            {
                ActiveProgressID = Guid.Empty;
            }

            // A Result of another type becomes null, which SetProcessResult treats as nothing to
            // show.
            SetProcessResult(ProcessSatus.Result as CreditCardProcessResult);
        }
        private void DoProcessCommand(CreditCardActionInfo CreditCardActionInfo)
        {
            // Re-checked because the command can be executed without the UI consulting CanExecute
            // first.
            if (!CanDoProcessCommand(CreditCardActionInfo)) { return; }

            switch (CreditCardActionInfo.AutoPaymentProcessAction)
            {
                case AutoPaymentProcessAction.ReviewCalculations:
                    ReviewCalculations();
                    break;
                case AutoPaymentProcessAction.Process:
                    ProcessCreditCards();
                    break;
                default:
                    // Any action other than review or process throws.
                    throw new NotImplementedException(CreditCardActionInfo.AutoPaymentProcessAction.ToString());
            }
        }
        private Boolean CanDoProcessCommand(CreditCardActionInfo CreditCardActionInfo)
        {
            Boolean result = true;

            // A null selection or an empty payment list always disables the command.
            if (CreditCardActionInfo == null || PaymentInfos.Count == 0)
            {
                result = false;
            }
            else if (_hasProcessed && 
                CreditCardActionInfo.AutoPaymentProcessAction == AutoPaymentProcessAction.Process)
            {
                // After a completed run, only the Process action is blocked; other actions still
                // reach the permission check.
                result = false;
            }
            else
            {
                // Allowed only while idle and when the user may add for every activity tied to the
                // action.
                result = !IsProcessing && AccessHelper.CanAdd(CreditCardActionInfo.ActivityIDs);
            }
            return result;
        }

        private void ProcessCreditCards()
        {
            // Resetting the maximum to 0 hides the progress bar until the first poll reports a
            // total.
            ProgressMessage = string.Empty;
            ProgressMaximum = 0;
            ProgressValue = 0;

            try
            {
                // Built from the selected batch, the limit options two pages back, the current
                // user, the company's card draft notification option and every payment entry. A
                // null batch or limit options throws here, and the catch below shows it as the
                // message.
                CreditCardParameters Parameters = new CreditCardParameters
                {
                    LimitOptionsXML = BaseLimitOptions.Export().GetXml(),
                    UserAltered = AccessManager.UserIDNo,
                    BatchID = SelectedBatch.BatchID,
                    UserID = AccessManager.UserID,
                    SendEmailNotification = CompanyOptions.Instance.SendCardDraftNotification,
                    PaymentInfo = PaymentInfos
                };

                // The server returns the ID used for status polling; an empty Guid means nothing
                // started, so the page stays idle.
                ActiveProgressID = RemoteObjects.Invoke(delegate(IProcess ProcessObject)
                {
                    return ProcessObject.ProcessCreditCardRecurringPayments(Parameters);
                });

                if (ActiveProgressID != Guid.Empty)
                {
                    // IsProcessing is set before the timer starts, so buttons are locked before
                    // the first poll.
                    IsProcessing = true;
                    UseWaitCursor = true;

                    QueryStatusTimer.Start();
                }
            }
            catch (FacadeException ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
        }
        
        private void ReviewCalculations()
        {
            try
            {
                // Opens the review with limit options narrowed to the selected batch; this does
                // not affect processing state.
                ReviewTransactionsProcessController.Show(GetReviewLimitOptions());
            }
            catch (FacadeException ex)
            {
                // Facade errors here show their raw Message rather than going through
                // CustomMessage.
                ProgressMessage = ex.Message;
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
        }

        /// <summary>
        /// Called from the timer thread once the server process has finished.
        /// </summary>
        private void SetProcessResult(CreditCardProcessResult CreditCardProcessResult)
        {
            try
            {
                // Returning here still runs finally, so a missing result still ends processing and
                // marks the page processed.
                if (CreditCardProcessResult == null) { return; }

                // The report is built and shown through Invoke.
                Invoke(ShowErrorReport, CreditCardProcessResult);

                if (!String.IsNullOrEmpty(CreditCardProcessResult.ErrorMessage))
                {
                    // A server error message replaces the progress text. Otherwise the finished
                    // message is appended after the existing text with a space, e.g. the record
                    // count message, a space, then the finished text.
                    ProgressMessage = CreditCardProcessResult.ErrorMessage;
                }
                else
                {
                    StringBuilder ProgressBuilder = new StringBuilder(ProgressMessage);
                    ProgressBuilder.AppendWithDelimiter(" ", ResourceHolder.GetMessage(ClientExceptionName.ProcessingAutoPaymentFinished));
                    ProgressMessage = ProgressBuilder.ToString();
                }
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            finally
            {
                // Always runs, so success, error or exception all clear the wait cursor, block
                // another Process run and unlock buttons through the IsProcessing setter.
                UseWaitCursor = false;
                _hasProcessed = true;
                IsProcessing = false;
            }
        }
        private void ShowErrorReport(CreditCardProcessResult CreditCardProcessResult)
        {
            // SetProcessResult returns on null before calling this, so the throw guards only other
            // callers.
            if (CreditCardProcessResult == null) { throw new ArgumentNullException(nameof(CreditCardProcessResult)); }
            if (CreditCardProcessResult.Entries == null || CreditCardProcessResult.Entries.Count == 0) { return; }

            // Only entries with a non-empty Message are reported; if there are none, no report is
            // produced.
            CreditCardPaymentEntry[] CreditCardPaymentEntries = CreditCardProcessResult.Entries.Where(r => !String.IsNullOrEmpty(r.Message)).ToArray();
            if (CreditCardPaymentEntries.Length == 0) { return; }

            // Column names come from nameof, so they match the entry property names. PhoneNo and
            // EmailAdrs are literal names, filled from CustomerPhone and EmailAddress.
            DataTable dtCreditCardProcessError = new DataTable();
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustAccountNo), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerName), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerAdrs1), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerAdrs2), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerAdrs3), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerAdrs4), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerCity), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerStateAbv), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerZipCode), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerCountry), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.LocationNo), typeof(String));
            dtCreditCardProcessError.Columns.Add("PhoneNo", typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.CustomerToken), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.PaymentToken), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.AuthCode), typeof(String));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.Message), typeof(String));
            // Amount is the only non-string column.
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.Amount), typeof(Decimal));
            dtCreditCardProcessError.Columns.Add(nameof(CreditCardPaymentEntry.SMSPhoneNumber), typeof(String));
            dtCreditCardProcessError.Columns.Add("EmailAdrs", typeof(String));
            foreach (CreditCardPaymentEntry RowEntry in CreditCardPaymentEntries)
            {
                // Values are positional and must stay in the same order as the columns above.
                dtCreditCardProcessError.Rows.Add(
                        RowEntry.CustAccountNo,
                        RowEntry.CustomerName,
                        RowEntry.CustomerAdrs1,
                        RowEntry.CustomerAdrs2,
                        RowEntry.CustomerAdrs3,
                        RowEntry.CustomerAdrs4,
                        RowEntry.CustomerCity,
                        RowEntry.CustomerStateAbv,
                        RowEntry.CustomerZipCode,
                        RowEntry.CustomerCountry,
                        RowEntry.LocationNo,
                        RowEntry.CustomerPhone,
                        RowEntry.CustomerToken,
                        RowEntry.PaymentToken,
                        RowEntry.AuthCode,
                        RowEntry.Message,
                        RowEntry.Amount,
                        RowEntry.SMSPhoneNumber,
                        RowEntry.EmailAddress);
            }

            // The same data set is passed twice to GenerateReport below.
            DataSet reportDataSet = new DataSet();
            reportDataSet.Tables.Add(dtCreditCardProcessError);

            try
            {
                // Report failures become the progress message instead of propagating, so
                // SetProcessResult still completes normally.
                NordabexReportBaseForm nordabexReportBaseForm = new NordabexReportBaseForm(true);
                var nordabexReportDocument = Utilities.GetReportDocument(80, NORDABEXInit.CompanyID, 0);
                nordabexReportBaseForm.GenerateReport(ReportAction.Print, reportDataSet, nordabexReportDocument, reportDataSet);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
        }
        #endregion

        #region WizardPageViewModel Members
        /// <summary>
        /// This is the last page: no next page, and GetNextPageModelCore returns null.
        /// </summary>
        protected override Boolean GetCanMoveNextCore()
        {
            return false;
        }

        /// <summary>
        /// Back, Finish and Cancel are all locked while processing; RaiseButtonEvents re-evaluates
        /// them when IsProcessing changes.
        /// </summary>
        protected override Boolean GetCanMoveBackCore()
        {
            return !IsProcessing;
        }

        protected override Boolean GetCanFinishCore()
        {
            return !IsProcessing;
        }

        protected override Boolean GetCanCancelCore()
        {
            return !IsProcessing;
        }

        protected override Boolean GetShowFinishButton()
        {
            return true;
        }

        /// <summary>
        /// Cancel is hidden on this page, and Finish is shown instead.
        /// </summary>
        protected override Boolean GetShowCancelButton()
        {
            return false;
        }

        /// <summary>
        /// Resets the UI only on activation with no direction.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    ResetUI();
                    break;
                case MoveDirection.Forward:
                    break;
                case MoveDirection.Backward:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Leaving forward also resets the UI.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.None:
                    break;
                case MoveDirection.Forward:
                    ResetUI();
                    break;
                case MoveDirection.Backward:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears only the message and refreshes bindings; _hasProcessed and the progress values
        /// are not reset.
        /// </summary>
        private void ResetUI()
        {
            ProgressMessage = String.Empty;
            RaiseBatchEvents();
            RaiseButtonEvents();
        }

        protected override Boolean ValidateMoveNextCore()
        {
            return true;
        }

        protected override Boolean ValidateMoveBackCore()
        {
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            return null;
        }

        /// <summary>
        /// Back goes to the preview page, the type that PreviousViewModel casts to.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            return typeof(ImportPaymentsAutoPaymentPreviewCreditCardPageViewModel);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Refreshes the process command and the wizard's Cancel, Finish and Back states together.
        /// </summary>
        private void RaiseButtonEvents()
        {
            _ProcessCommand.RaiseCanExecuteChanged();

            RaiseCanCancelChanged();
            RaiseCanFinishChanged();
            RaiseCanMoveBackChanged();
        }

        private void RaiseBatchEvents()
        {
            // SelectedBatch is computed from the previous page and has no setter, so changes must
            // be signalled here.
            OnPropertyChanged(() => SelectedBatch);
        }

        /// <summary>
        /// Builds a resizable 800 by 400 host form around a review transactions control, titled
        /// with DisplayName and with no icon.
        /// </summary>
        private NordabexBaseElementHostForm GetHost()
        {
            var ReviewTransactionsControl = new Controls.Transactions.ReviewTransactionsControl();

            NordabexBaseElementHostForm result = new NordabexBaseElementHostForm(ReviewTransactionsControl, false)
            {
                FormBorderStyle = FormBorderStyle.Sizable,
                Text = DisplayName,
                Size = new System.Drawing.Size(800, 400),
                ShowIcon = false
            };

            return result;
        }

        /// <summary>
        /// Starts from the base limit options and narrows them to the selected batch with fixed
        /// transaction and deposit type filters. Throws if BaseLimitOptions or SelectedBatch is
        /// null; ReviewCalculations catches that and shows it.
        /// </summary>
        private PostTransactionLimitOption GetReviewLimitOptions()
        {
            PostTransactionLimitOption PostTransactionLimitOption = BaseLimitOptions.GetLimitOptions<PostTransactionLimitOption>();
            PostTransactionLimitOption.Batches = new ModelCollection<Batch> { 
                new Batch
                {
                    BatchID = SelectedBatch.BatchID,
                    BatchDate = SelectedBatch.BatchDate
                }
            };
            PostTransactionLimitOption.CurrentUser = new User { UserIDNo = UserID };
            PostTransactionLimitOption.TransType = -1;
            // Both ends of the range are the batch date, so the review covers that single day.
            PostTransactionLimitOption.FromDate = PostTransactionLimitOption.ToDate = SelectedBatch.BatchDate;
            PostTransactionLimitOption.TransactionOption = TransactionOptions.AllTransactions;
            PostTransactionLimitOption.TranTypes = new ModelCollection<TranType>();
            // Fixed transaction type IDs replace whatever the base options held.
            PostTransactionLimitOption.TranTypes.AddRange(new List<TranType>
            {
                new TranType { TranTypeID = 11 },                                
                new TranType { TranTypeID = 21 },
                new TranType { TranTypeID = 20 },
                new TranType { TranTypeID = 25 },
                new TranType { TranTypeID = 30 }
            });
            // Deposit types are likewise replaced by one fixed ID.
            PostTransactionLimitOption.DepositTypes = new ModelCollection<Shared.Models.Deposits.DepositTranMasterType>();
            PostTransactionLimitOption.DepositTypes.AddRange(new List<Shared.Models.Deposits.DepositTranMasterType>
            {
                new Shared.Models.Deposits.DepositTranMasterType { DepositTranMasterTypeID = 4 }
            });
            return PostTransactionLimitOption;
        }
        #endregion
    }
}
