using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Forms.Reports;
using NORDABEX.UMS.Client.Controls.Transactions;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.Client.ViewModels.Transactions.ReviewTransactions;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using static NORDABEX.UMS.FWK.UI.AccessManager;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Controllers
{
    public class ReviewTransactionsProcessController : UmsProcessController<ViewModelBase, IProcess>
    {
        private bool showEnterMeterReadings;
        private List<TransactionRecordError> errorRecords;
        private ObservableCollection<TransactionRecordViewModel> transactions;
        private ObservableCollection<TransactionRecordViewModel> selectedTransactions;
        private string xmlWhereClauseString;
        private int tranType;
        private string numberOfTransactions;
        private string totalAmount;
        private PostTransactionLimitOption limits;
        private bool loading;
        private int startPosition;

        /// <summary>
        /// Gets the show detail command.
        /// </summary>
        /// <value>The show detail command.</value>
        public ICommand ShowDetailCommand { get; private set; }

        /// <summary>
        /// Gets the delete transaction command.
        /// </summary>
        /// <value>The delete transaction command.</value>
        public ICommand DeleteTransactionCommand { get; private set; }

        /// <summary>
        /// Gets the view account history command.
        /// </summary>
        /// <value>The view account history command.</value>
        public ICommand ViewAccountHistoryCommand { get; private set; }

        /// <summary>
        /// Gets the view location details command.
        /// </summary>
        /// <value>The view location details command.</value>
        public ICommand ViewLocationDetailsCommand { get; private set; }

        /// <summary>
        /// Gets the view notes command.
        /// </summary>
        /// <value>The view notes command.</value>
        public ICommand ViewNotesCommand { get; private set; }

        /// <summary>
        /// Gets the view service orders command.
        /// </summary>
        /// <value>The view service orders command.</value>
        public ICommand ViewServiceOrdersCommand { get; private set; }

        /// <summary>
        /// Gets the enter meter readings command.
        /// </summary>
        /// <value>The enter meter readings command.</value>
        public ICommand EnterMeterReadingsCommand { get; private set; }

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <value>The close command.</value>
        public ICommand CloseCommand { get; private set; }

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public ICommand RefreshCommand { get; private set; }

        /// <summary>
        /// Gets the transactions collection view.
        /// </summary>
        /// <value>The transactions collection view.</value>
        public ListCollectionView TransactionsCollectionView => CollectionViewSource.GetDefaultView(Transactions) as ListCollectionView;

        /// <summary>
        /// Gets or sets the transactions.
        /// </summary>
        /// <value>The transactions.</value>
        public ObservableCollection<TransactionRecordViewModel> Transactions
        {
            get => transactions;
            set
            {
                if (!ReferenceEquals(transactions, value))
                {
                    transactions = value;
                    OnPropertyChanged(() => Transactions);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected transactions.
        /// </summary>
        /// <value>The selected transactions.</value>
        public ObservableCollection<TransactionRecordViewModel> SelectedTransactions
        {
            get => selectedTransactions;
            set
            {
                if (!ReferenceEquals(selectedTransactions, value))
                {
                    selectedTransactions = value;
                    OnPropertyChanged(() => SelectedTransactions);
                }
            }
        }

        /// <summary>
        /// Gets the XML where clause.
        /// </summary>
        /// <value>The XML where clause.</value>
        public string XmlWhereClause
        {
            get => xmlWhereClauseString;
            private set => xmlWhereClauseString = value;
        }

        /// <summary>
        /// Gets or sets the number of transactions.
        /// </summary>
        /// <value>The number of transactions.</value>
        public string NumberOfTransactions
        {
            get => numberOfTransactions;
            set
            {
                numberOfTransactions = value;
                OnPropertyChanged(() => NumberOfTransactions);
            }
        }

        /// <summary>
        /// Gets or sets the total amount.
        /// </summary>
        /// <value>The total amount.</value>
        public string TotalAmount
        {
            get => totalAmount;
            set
            {
                totalAmount = value;
                OnPropertyChanged(() => TotalAmount);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show enter meter readings].
        /// </summary>
        /// <value><c>true</c> if [show enter meter readings]; otherwise, <c>false</c>.</value>
        public bool ShowEnterMeterReadings
        {
            get => showEnterMeterReadings;
            set
            {
                showEnterMeterReadings = value;
                OnPropertyChanged(() => ShowEnterMeterReadings);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has error.
        /// </summary>
        /// <value><c>true</c> if this instance has error; otherwise, <c>false</c>.</value>
        public bool HasError => errorRecords != null && errorRecords.Count > 0;

        /// <summary>
        /// Gets the error records.
        /// </summary>
        /// <value>The error records.</value>
        public List<TransactionRecordError> ErrorRecords
        {
            get => errorRecords;
            private set
            {
                if (!ReferenceEquals(errorRecords, value))
                {
                    errorRecords = value;
                    OnPropertyChanged(() => ErrorRecords);
                    OnPropertyChanged(() => HasError);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [loading].
        /// </summary>
        /// <value><c>true</c> if [loading]; otherwise, <c>false</c>.</value>
        public bool Loading
        {
            get => loading;
            internal set
            {
                if (loading != value)
                {
                    loading = value;
                    OnPropertyChanged(() => Loading);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [show close button].
        /// </summary>
        /// <value><c>true</c> if [show close button]; otherwise, <c>false</c>.</value>
        public bool ShowCloseButton
        {
            get => showCloseButton;
            set
            {
                if (showCloseButton != value)
                {
                    showCloseButton = value;
                    OnPropertyChanged(() => ShowCloseButton);
                }
            }
        }

        private static void ShowCore(IWin32Window owner = null, bool modal = false, string xmlWhereClause = null, int tranType = -1, PostTransactionLimitOption limits = null)
        {
            var host = GetHost();
            var controller = new ReviewTransactionsProcessController(host.View, new UmsMessageService(host), new UmsErrorService(host), xmlWhereClause, tranType, limits);
            // Initialize always returns true here, so the Dispose branch is never taken. It
            // releases a form that was never shown.
            if (controller.Initialize())
            {
                if (modal)
                {
                    // The modal flag shows the host modally over the shell.
                    CUSIMDI.ShowForm(host, ShowWindowStyle.Modal);
                }
                else
                {
                    CUSIMDI.ShowForm(host);
                }
            }
            else
            {
                host.Dispose();
            }
        }

        private static NordabexBaseElementHostForm GetHost()
        {
            var host = new NordabexBaseElementHostForm(new ReviewTransactionsControl())
            {
                FormBorderStyle = FormBorderStyle.Sizable
            };
            host.Text = "Review Transactions";
            host.Size = new Size(710, 450);
            host.ShowIcon = false;
            return host;
        }

        /// <summary>
        /// Show the review transactions process
        /// </summary>
        /// <param name="xmlWhereClause">The XML where clause.</param>
        /// <param name="tranType">Type of the tran.</param>
        public static void Show(string xmlWhereClause, int tranType)
        {
            ShowCore(xmlWhereClause: xmlWhereClause, tranType: tranType);
        }

        /// <summary>
        /// Show the review transactions process
        /// </summary>
        /// <param name="limits">The limits.</param>
        public static void Show(PostTransactionLimitOption limits)
        {
            ShowCore(limits: limits);
        }

        /// <summary>
        /// Show the review transactions process modally
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="xmlWhereClause">The XML where clause.</param>
        /// <param name="tranType">Type of the tran.</param>
        public static void ShowDialog(IWin32Window owner, string xmlWhereClause, int tranType)
        {
            ShowCore(owner, true, xmlWhereClause, tranType);
        }

        /// <summary>
        /// Show the review transactions process modally
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="limits">The limits.</param>
        public static void ShowDialog(IWin32Window owner, PostTransactionLimitOption limits)
        {
            ShowCore(owner, true, limits: limits);
        }

        private bool showCloseButton = true;

        internal ReviewTransactionsProcessController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, string xmlWhereClause, int tranType, PostTransactionLimitOption limits)
            : base(view, messageService, errorService)
        {
            XmlWhereClause = xmlWhereClause;
            this.tranType = tranType;
            this.limits = limits;

            ViewModel = new ReviewTransViewModel();
            Transactions = new ObservableCollection<TransactionRecordViewModel>();
            SelectedTransactions = new ObservableCollection<TransactionRecordViewModel>();

            //The view presentation model to the view
            View.DataContext = this;

            //define commands
            ShowDetailCommand = new DelegateCommand(DoShowDetailCommand, CanDoShowDetailCommand);
            DeleteTransactionCommand = new DelegateCommand(DoDeleteTransactionCommand, () => SelectedTransactions.Any() && CanDoDeleteTransactionCommand());
            ViewAccountHistoryCommand = new DelegateCommand(DoViewAccountHistoryCommand, CanDoViewAccountHistoryCommand);
            ViewLocationDetailsCommand = new DelegateCommand(DoViewLocationDetailsCommand, CanDoViewLocationDetailsCommand);
            ViewNotesCommand = new DelegateCommand(DoViewNotesCommand, CanDoViewNotesCommand);
            ViewServiceOrdersCommand = new DelegateCommand(DoViewServiceOrdersCommand, CanDoViewServiceOrdersCommand);
            EnterMeterReadingsCommand = new DelegateCommand(DoEnterMeterReadingsCommand, CanDoEnterMeterReadingsCommand);
            CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            RefreshCommand = new DelegateCommand(RefreshTransactions, CanRefreshTransactions);

            // The constructor queues the first load, so the list starts filling before Initialize
            // and before the form is shown.
            RefreshTransactions();

        }

        public override bool Initialize()
        {
            return true;
        }

        protected override Guid OnProcessStart()
        {
            var showVoidMessage = false;
            var confirmationMessage = ResourceHolder.GetMessage(((int)ClientExceptionName.DeleteTransactionsConfirmation).ToString());
            // Cancel returns false and ends the process without deleting. The flag passed out
            // is not read afterwards.
            if (!MessageService.AskYesNoCancelQuestion(confirmationMessage, ResourceHolder.GetDeleteTitles(((int)UMSActivity.DeleteTransactions).ToString()), out showVoidMessage))
            {
                return Guid.Empty;
            }
            // Deletes every listed transaction, not only the selected ones. The void question in
            // SendTransactionsToServerForDeletion can still cancel.
            ModelCollection<TransactionRecord> transactionsToDelete = Transactions.Select(t => t.Model).ToModelCollection();
            return SendTransactionsToServerForDeletion(transactionsToDelete);
        }

        /// <summary>
        /// Runs after a delete process finishes. The list is refreshed in every case, even when the
        /// status is null or the result is not an error collection.
        /// </summary>
        protected override void OnProcessCompleted(ProcessStatus status)
        {
            if (status != null)
            {
                if (status.Result is ModelCollection<TransactionRecordError>)
                {
                    var listOfErrors = status.Result as ModelCollection<TransactionRecordError>;
                    // Copying into a new List always gives a new reference, so the ErrorRecords
                    // setter raises change notice for ErrorRecords and HasError on every
                    // completion.
                    ErrorRecords = new List<TransactionRecordError>(listOfErrors);

                    // HasError is false when the server returned an empty error collection, so the
                    // success message only follows a result with no failed records.
                    if (!HasError)
                    {
                        // Inform the user of the successful transactions.
                        MessageService.ShowInformation("Delete Transactions Complete");
                    }
                }
            }

            RefreshTransactions();
        }

        private Guid SendTransactionsToServerForDeletion(ModelCollection<TransactionRecord> transactionsToDelete)
        {
            try
            {
                var userWantsToVoidTransactions = false;
                var areAnyTransactionsVoidable = transactionsToDelete.Any(t => t.IsVoidable);

                if (areAnyTransactionsVoidable)
                {
                    var showVoidMessage = false;
                    var voidMessage = ResourceHolder.GetMessage(((int)ClientExceptionName.VoidTransactionInformation).ToString());
                    // The out flag is true only when the user chose Cancel. Yes means void the
                    // payments and No means delete without voiding. Cancel stops the delete and
                    // returns Guid.Empty, so no process starts.
                    userWantsToVoidTransactions = MessageService.AskYesNoCancelQuestion(voidMessage, out showVoidMessage);
                    //Needed to confirm the users decision was cancel
                    if (showVoidMessage)
                    {
                        return Guid.Empty;
                    }
                }
                try
                {
                    return RemoteObjects.Invoke((IProcess server) => server.DeleteUnpostedTransactions2(transactionsToDelete, userWantsToVoidTransactions));
                }
                catch
                {
                    if (areAnyTransactionsVoidable)
                    {
                        MessageService.ShowError("Error processing request");
                        if (MessageService.AskYesNoQuestion("Would you like to delete the payment from UMS?"))
                        {
                            return RemoteObjects.Invoke((IProcess server) => server.DeleteUnpostedTransactions2(transactionsToDelete, false));
                        }
                    }
                    throw;
                }
            }
            catch
            {
                MessageService.ShowError("Error processing file");
                return Guid.Empty;
            }
        }

        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
            {
                return;
            }

            // Unloading the presenter with true closes the hosting view. Nothing happens when no
            // presenter is attached.
            if (View != null && View.Presenter != null)
            {
                View.Presenter.UnloadPresenter(true);
            }
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        private void DoDeleteTransactionCommand()
        {
            ModelCollection<TransactionRecord> transactionsToDelete = SelectedTransactions.Select(t => t.Model).ToModelCollection();
            var message = $"Are you sure you want to delete {transactionsToDelete.Count} transactions?";
            if (MessageService.AskYesNoQuestion(message))
            {
                // Position to reselect after the refresh: the highest grid index among the
                // selected rows, minus the number deleted, so the cursor lands on the row that
                // moves up into the first freed slot. Example: selected rows at indexes 3, 4 and 7
                // give 7 - (3 - 1) = 5. The command is enabled only while a row is selected, so
                // Max always has a value.
                startPosition = SelectedTransactions.Max(t => TransactionsCollectionView.IndexOf(t)) - (transactionsToDelete.Count - 1);
                StartProcess(() => SendTransactionsToServerForDeletion(transactionsToDelete));
            }
        }

        private bool CanDoDeleteTransactionCommand()
        {
            AccessPermission permission = AccessManager.GetPermission(UMSActivity.DeleteTransaction, AccessManager.UserIDNo);
            // Loading and IsProcessing block deletes while a refresh or a delete is running. A
            // TranMasterID that is zero or below also blocks the delete. All is true for an empty
            // selection; the delete command itself also asks for a selected row, while Process,
            // which deletes every listed row, does not.
            return !Loading &&
                   !IsProcessing &&
                   (Transactions != null && Transactions.Any()) &&
                   SelectedTransactions.All(x => x.TranMasterID > 0) &&
                   permission >= AccessPermission.Change;
        }

        private void DoShowDetailCommand()
        {
            if (!CanDoShowDetailCommand())
            {
                return;
            }
            try
            {
                using (var detailForm = new CustomerLocationHistoryDetail())
                {
                    var selectedTransaction = SelectedTransactions.Single();
                    // Convert.ToInt32 throws when the value is outside the Int32 range. The catch
                    // below turns that into an error message.
                    detailForm.TranMasterID = Convert.ToInt32(selectedTransaction.TranMasterID);
                    detailForm.CustomerID = selectedTransaction.CustomerID;
                    detailForm.LocationID = selectedTransaction.LocationID;

                    detailForm.ShowDialog();
                }
            }
            catch
            {
                MessageService.ShowError("Error processing request");
            }
        }

        private bool CanDoShowDetailCommand()
        {
            // Deposit rows have no detail form here. Single is safe because the count is checked
            // first.
            return Transactions.Any() && SelectedTransactions.Count == 1 && !SelectedTransactions.Single().IsDeposit;
        }

        private void DoViewAccountHistoryCommand()
        {
            if (!CanDoViewAccountHistoryCommand())
            {
                return;
            }
            ShowAccountControlPanel(UMSActivity.CPPaymentHistory);
        }

        private bool CanDoViewAccountHistoryCommand()
        {
            return SelectedTransactions.Count == 1;
        }

        private void DoViewLocationDetailsCommand()
        {
            if (!CanDoViewLocationDetailsCommand())
            {
                return;
            }
            ShowAccountControlPanel(UMSActivity.LocationDetails);
        }

        private void ShowAccountControlPanel(UMSActivity activity)
        {
            try
            {
                Account selectedAccount = GetSelectionAsAccount();

                CUSIMDI.UmsExtendedMethods.ShowCustomerControlPanel(selectedAccount, activity, Owner);
            }
            catch
            {
                MessageService.ShowError("Error processing request");
            }
        }

        private Account GetSelectionAsAccount()
        {
            // Single throws unless exactly one row is selected. Callers check the count first, and
            // their catch blocks report any failure. It also fails when Customer or Location is
            // null.
            var selected = SelectedTransactions.Single();
            return new Account
            {
                CustomerID = selected.Model.Customer.CustomerID,
                LocationID = selected.Model.Location.LocationID,
                Customer = new Customer
                {
                    CustomerID = selected.Model.Customer.CustomerID,
                    AccountNo = selected.Model.Customer.AccountNo
                },
                Location = new Location
                {
                    LocationID = selected.Model.Location.LocationID,
                    LocationNo = selected.Model.Location.LocationNo
                }
            };
        }

        private bool CanDoViewLocationDetailsCommand()
        {
            return SelectedTransactions.Count == 1;
        }

        private void DoViewNotesCommand()
        {
            if (!CanDoViewNotesCommand())
            {
                return;
            }
            ShowAccountControlPanel(UMSActivity.LocationNotes);
        }

        private bool CanDoViewNotesCommand()
        {
            return SelectedTransactions.Count == 1;
        }

        private void DoViewServiceOrdersCommand()
        {
            if (!CanDoViewServiceOrdersCommand())
            {
                return;
            }
            ShowAccountControlPanel(UMSActivity.CPServiceOrder);
        }

        private bool CanDoViewServiceOrdersCommand()
        {
            return SelectedTransactions.Count == 1;
        }

        private void DoEnterMeterReadingsCommand()
        {
            if (!CanDoEnterMeterReadingsCommand())
            {
                return;
            }
            try
            {
                Account selectedAccount = GetSelectionAsAccount();
                CUSIMDI.UmsExtendedMethods.ShowEnterMeterReadings(selectedAccount, Owner);
            }
            catch
            {
                MessageService.ShowError("Error processing request");
            }
        }

        private bool CanDoEnterMeterReadingsCommand()
        {
            // Meter readings are offered only for one selected row whose TransactionType is
            // exactly "Charge", since the string comparison is case-sensitive.
            return SelectedTransactions.Count == 1 && SelectedTransactions.Single().TransactionType == "Charge";
        }

        public string GetFormText()
        {
            return ResourceHolder.GetString("Review Transactions");
        }

        private bool CanRefreshTransactions()
        {
            return !Loading && !IsProcessing;
        }

        private void RefreshTransactions()
        {
            PopulateTransactions();
        }

        private void PopulateTransactions()
        {
            ThreadingHelper.QueueWork(PopulateTransactionsCore);
        }

        /// <summary>
        /// Runs on a worker thread. Every read or write of the collection view and of bound
        /// properties is marshalled through SyncInvoke, and the server call runs between those two
        /// UI-thread blocks.
        /// </summary>
        private void PopulateTransactionsCore()
        {
            TryExecute(() =>
            {
                int currentPosition = 0;
                TransactionRecordViewModel currentItem = null;

                ThreadingHelper.SyncInvoke(() =>
                {
                    // currentPosition and currentItem are captured but not used later in this
                    // method.
                    currentPosition = TransactionsCollectionView.CurrentPosition;
                    currentItem = TransactionsCollectionView.CurrentItem as TransactionRecordViewModel;
                    Loading = true;
                });

                const bool includeDetails = false;
                TransactionsSortType sortType = TransactionsSortType.TransactionID;
                ModelCollection<TransactionRecord> transactions = new ModelCollection<TransactionRecord>();
                // An empty where clause means the screen was opened with limits. Deposit limits
                // use the deposit-specific list, and any other limits, including null, go to
                // ListReviewTransactions2.
                if (string.IsNullOrEmpty(XmlWhereClause))
                {

                    if (limits is PostDepositTransactionLimitOption)
                    {
                        transactions = RemoteObjects.Invoke((ITransaction server) => server.ListDepositTransactionsForReview(limits as PostDepositTransactionLimitOption, sortType, includeDetails));
                    }
                    else
                    {
                        transactions = RemoteObjects.Invoke((ITransaction server) => server.ListReviewTransactions2(limits, sortType, includeDetails));
                    }
                }
                else
                {
                    transactions = RemoteObjects.Invoke((ITransaction server) => server.ListReviewTransactions(xmlWhereClauseString, tranType, sortType, includeDetails));
                }

                // This is deferred: the view models are built inside the later SyncInvoke, when
                // UpdateTransactionsInPlace enumerates them, and each Except call builds them
                // again.
                IEnumerable<TransactionRecordViewModel> vms = transactions.Select(t => new TransactionRecordViewModel(t));

                ThreadingHelper.SyncInvoke(() =>
                {
                    UpdateTransactionsInPlace(vms);

                    CalculateTotals();

                    Loading = false;
                    // Command availability depends on Loading and on the list contents, so WPF is
                    // asked to requery CanExecute once loading ends.
                    CommandManager.InvalidateRequerySuggested();
                });
            }, () => ThreadingHelper.SyncInvoke(() => Loading = false));
        }

        private void UpdateTransactionsInPlace(IEnumerable<TransactionRecordViewModel> freshCopy)
        {
            // We want to update the set in place rather than instantiate a whole new collection
            // since it preserves the sort order and also preserves the selected item.

            // Remove all missing records
            List<TransactionRecordViewModel> itemsToBeRemoved = Transactions.Except(freshCopy).ToList();
            Transactions.RemoveRange(itemsToBeRemoved);

            // Add all new records
            List<TransactionRecordViewModel> itemsToBeAdded = freshCopy.Except(Transactions).ToList();
            Transactions.AddRange(itemsToBeAdded);


            // startPosition keeps its value between refreshes, so every later refresh, including
            // the one from the constructor where it is 0, moves the current item to this index
            // again. Past the end it clamps to the last row. A negative value selects the first
            // row only when the view is not empty.
            if (startPosition >= 0 && startPosition < Transactions.Count)
            {
                TransactionsCollectionView.MoveCurrentToPosition(startPosition);
            }
            else if (startPosition >= Transactions.Count)
            {
                TransactionsCollectionView.MoveCurrentToLast();
            }
            else if (startPosition < 0 && TransactionsCollectionView.Count > 0)
            {
                TransactionsCollectionView.MoveCurrentToFirst();
            }
        }

        private void CalculateTotals()
        {
            NumberOfTransactions = Transactions.Count.ToString();
            // The total is the sum of all listed amounts, rounded to 2 places as a currency
            // string. Example: 10.005 and 4.5 give a total of about 14.51.
            TotalAmount = Transactions.Sum(t => t.Amount).ToPrecisionCurrencyString(2);
        }

        /// <summary>
        /// Process start follows the same rules as the delete command, including the permission
        /// check.
        /// </summary>
        protected override bool CanProcess()
        {
            return base.CanProcess() && CanDoDeleteTransactionCommand();
        }
    }
}
