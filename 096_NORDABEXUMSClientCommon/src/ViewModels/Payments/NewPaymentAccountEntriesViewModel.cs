/*
 * Keeps the active payment's per-account entries in a synchronized observable collection, shown
 * through a view that lists the newest record first, and keeps each entry's pay transaction in
 * step with the payment's PayTrans list. Every add or remove goes through the collection's
 * CollectionChanged handler. On add it stamps the entry and subscribes to its requests; on remove
 * it unsubscribes and disposes the entry. Entries come from an attached payment's existing pay
 * transactions or from search results added on a background thread. Both paths then reload account
 * data through the helper's LoadPaymentAccounts, bracketed by LoadEntriesStarted,
 * LoadEntriesFinished and the IsUpdatingEntries counter. Entry requests open modal windows, and
 * the totals are sums over entries that are announced again whenever the matching entry property
 * changes.
 */
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Windows;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Common.Windows.Payments;
using NORDABEX.UMS.Client.Common.Windows.Payments.EditPaymentDistribution;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using DialogResult = System.Windows.Forms.DialogResult;
using TextBox = System.Windows.Controls.TextBox;
using PayDistribution = NORDABEX.UMS.Shared.Models.PayDistribution;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    using Customer = NORDABEX.UMS.Shared.Models.Customer;
    using Location = NORDABEX.UMS.Shared.Models.Location;

    public class NewPaymentAccountEntriesViewModel : ActivePaymentHostViewModel
    {
        #region Class Members

        /// <summary>
        /// Writes debug traces of the background refresh and add runs, including the managed thread
        /// ID, so runs on different threads can be told apart in the log.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly DelegateCommand _RefreshCommand;
        /// <summary>
        /// Last record index handed out. It is incremented atomically on every Add and never reset,
        /// so indexes keep rising after removals: after adding three entries and removing one, the
        /// next entry gets 4.
        /// </summary>
        private int CurrentRecordCount;
        private readonly EditPaymentDistributionViewModel EditPaymentDistributionViewModel;
        /// <summary>
        /// Creates entry view models and pay transactions and loads account data; its EntryLoaded,
        /// bill-group and critical-notes events are handled in the constructor.
        /// </summary>
        private readonly AccountPaymentEntryHelper AccountPaymentEntryHelper;
        private readonly SyncObservableCollection<AccountPaymentEntryViewModel> _CustomerPaymentEntries;
        /// <summary>
        /// Sorted view over the entries collection, ordered by RecordIndex descending in the
        /// constructor.
        /// </summary>
        private readonly SyncListCollectionView _CustomerPaymentEntriesView;
        /// <summary>
        /// Guards the single-entry insert and remove helpers and the EntryExists lookup, which can
        /// run on the add thread while the UI changes the list.
        /// </summary>
        private readonly object CustomerPaymentsEntriesLock = new object();
        /// <summary>
        /// Guards changes to the active payment's PayTrans list made by InsertPayTran and
        /// RemovePayTranCore.
        /// </summary>
        private readonly object PayTransLock = new object();
        /// <summary>
        /// These four are ints so Interlocked can update them across threads. _IsUpdatingEntries
        /// counts overlapping loads; the other three only ever hold 0 or 1.
        /// </summary>
        private int _IsUpdatingEntries;
        private int _IsSaving;
        private int _IsPaymentSaved;
        private int _IsAddingSearchResult;
        /// <summary>
        /// A single worker runs background refreshes one at a time. A refresh asked for while it is
        /// busy is chained to its completion instead of starting a second run.
        /// </summary>
        private BackgroundWorker _refreshItemsWorker;

        #endregion

        #region Public Properties

        public ICommand RefreshCommand
        {
            get { return this._RefreshCommand; }
        }
        public ICollectionView CustomerPaymentEntriesView
        {
            get { return this._CustomerPaymentEntriesView; }
        }

        public IEnumerable<AccountPaymentEntryViewModel> CustomerPaymentEntries
        {
            get { return this._CustomerPaymentEntries; }
        }

        /// <summary>
        /// Not raised by the collection itself; RaiseCollectionCountProperties announces it after
        /// every add and remove.
        /// </summary>
        public int CustomerPaymentEntriesCount
        {
            get { return this.CustomerPaymentEntries.Count(); }
        }

        public bool IsMultipleAccountPayment
        {
            get { return (this.ActivePayment != null && this.ActivePayment.IsMultipleAccountPayment); }
        }

        /// <summary>
        /// True when at least one entry reports itself invalid; an empty list gives false.
        /// </summary>
        public bool AreCustomerEntriesInvalid
        {
            get { return CustomerPaymentEntries.Any(p => p.IsValid == false); }
        }

        public AccountPaymentEntryViewModel FirstCustomerPaymentEntry
        {
            get { return this.CustomerPaymentEntries.FirstOrDefault(); }
        }

        /// <summary>
        /// The first entry flagged as the payment's customer source, or null when none is flagged
        /// or the list is empty.
        /// </summary>
        public AccountPaymentEntryViewModel PaymentCustomerSourceEntry
        {
            get { return this.CustomerPaymentEntries.Where(o => o.IsPaymentCustomerSource).FirstOrDefault(); }
        }

        /// <summary>
        /// None of the totals below is stored. Each is summed over all entries on every read and is
        /// zero for an empty list. RaiseTotalsEvents or the per-entry property handler announces it
        /// again.
        /// </summary>
        public decimal PaymentAmount
        {
            get
            {
                var paymentAmount = default(decimal);
                foreach (var p in this.CustomerPaymentEntries) { paymentAmount += p.PaymentAmount; }
                return paymentAmount;
            }
        }

        public decimal TotalBalanceAmount
        {
            get
            {
                var totalBalance = default(decimal);
                foreach (var p in this.CustomerPaymentEntries) { totalBalance += p.TotalBalanceAmount; }
                return totalBalance;
            }
        }

        public decimal TotalCurrentDue
        {
            get
            {
                var totalBalance = default(decimal);
                foreach (var entryViewModel in this.CustomerPaymentEntries) { totalBalance += entryViewModel.TotalCurrentDue; }
                return totalBalance;
            }
        }

        public decimal TotalAppliedAmount
        {
            get
            {
                var totalAppliedAmount = default(decimal);
                foreach (var p in this.CustomerPaymentEntries) { totalAppliedAmount += p.TotalAppliedAmount; }
                return totalAppliedAmount;
            }
        }

        public decimal UnappliedAmount
        {
            get
            {
                var unappliedAmount = default(decimal);
                foreach (var p in this.CustomerPaymentEntries) { unappliedAmount += p.UnappliedAmount; }
                return unappliedAmount;
            }
        }

        /// <summary>
        /// A counter rather than a flag. Setting true increments and setting false decrements, so
        /// every true must be paired with exactly one false. With two overlapping loads the count
        /// is 2 and the property stays true until both end. RefreshItemsCore and
        /// UpdatePaymentDetails return early while it is true.
        /// </summary>
        public bool IsUpdatingEntries
        {
            get { return (this._IsUpdatingEntries > 0); }
            set
            {
                if (value) { Interlocked.Increment(ref this._IsUpdatingEntries); } else { Interlocked.Decrement(ref this._IsUpdatingEntries); }
                this.OnPropertyChanged(() => this.IsUpdatingEntries);
            }
        }

        /// <summary>
        /// A plain 0/1 flag, unlike IsUpdatingEntries: setting true twice and then false once
        /// leaves it false. While set, refresh is disabled and the unposted-payments window hides
        /// its edit and delete buttons.
        /// </summary>
        public bool IsSaving
        {
            get { return (this._IsSaving > 0); }
            set
            {
                if (value) { Interlocked.Exchange(ref this._IsSaving, 1); } else { Interlocked.Exchange(ref this._IsSaving, 0); }
                this.OnPropertyChanged(() => this.IsSaving);
            }
        }

        public bool IsPaymentSaved
        {
            get { return (this._IsPaymentSaved > 0); }
            set
            {
                if (value) { Interlocked.Exchange(ref this._IsPaymentSaved, 1); } else { Interlocked.Exchange(ref this._IsPaymentSaved, 0); }
                this.OnPropertyChanged(() => this.IsPaymentSaved);
            }
        }

        /// <summary>
        /// Raised only for the duration of InsertSearchResultEntryModel; the setter is private.
        /// </summary>
        public bool IsAddingSearchResult
        {
            get { return (this._IsAddingSearchResult > 0); }
            private set
            {
                if (value) { Interlocked.Exchange(ref this._IsAddingSearchResult, 1); } else { Interlocked.Exchange(ref this._IsAddingSearchResult, 0); }
                this.OnPropertyChanged(() => this.IsAddingSearchResult);
            }
        }

        #endregion

        #region Public Events

        public event EventHandler<AccountPaymentEntryViewModelEventArgs> EntryLoaded;
        public event EventHandler<AccountPaymentEntryViewModelPropertyChangedEventArgs> EntryPropertyChanged;
        /// <summary>
        /// PreEntriesCollectionChanged fires before added entries are stamped and hooked and before
        /// totals are announced. EntriesCollectionChanged fires after all of that, so its
        /// subscribers see attached entries and current totals.
        /// </summary>
        public event NotifyCollectionChangedEventHandler PreEntriesCollectionChanged;
        public event NotifyCollectionChangedEventHandler EntriesCollectionChanged;
        public event EventHandler LoadEntriesStarted;
        public event EventHandler<AccountPaymentEntryViewModelsEventArgs> LoadEntriesFinished;
        public event EventHandler<UnpostedPaymentEventArgs> RequestEditUnpostedPayment;
        public event EventHandler RequestDeleteUnpostedPayment;
        public event EventHandler RequestPriorityCacheRefresh;
        public event EventHandler<AccountPaymentEntryViewModelEventArgs> EntryPaymentDistributionUpdated;
        public event EventHandler EntryRemoved;

        #endregion

        #region Constructor

        public NewPaymentAccountEntriesViewModel(EditPaymentDistributionViewModel EditPaymentDistributionViewModel)
        {
            //
            // Initialize data model and synchronized view
            //
            this.AccountPaymentEntryHelper = new AccountPaymentEntryHelper();
            // The helper's EntryLoaded is re-raised with this view model as sender, passing the
            // helper's own event arguments through.
            this.AccountPaymentEntryHelper.EntryLoaded += (s, e) =>
            {
                var handler = this.EntryLoaded;
                if (handler != null) { handler(this, e); }
            };
            // The helper asks here whether a bill-group entry should replace the other locations;
            // the handler writes the answer into e.Cancel.
            this.AccountPaymentEntryHelper.RequestBillGroupTreatment += AccountPaymentEntryHelper_RequestBillGroupTreatment;
            // A critical-notes request from the helper opens the same notes window as an entry's
            // system-notes request, going through the base Invoke.
            this.AccountPaymentEntryHelper.RequestViewCriticalNotes += (s, e) => Invoke(ViewEntryPaymentNotes, e.ViewModel);
            this.EditPaymentDistributionViewModel = EditPaymentDistributionViewModel;
            this._CustomerPaymentEntries = new SyncObservableCollection<AccountPaymentEntryViewModel>();
            // Central point for every change to the entries list. Entries are stamped and hooked
            // here on Add and unhooked and disposed here on Remove. Only these two actions are
            // handled; any other action still reaches both relay events.
            this._CustomerPaymentEntries.CollectionChanged += (s, e) =>
            {
                var preCollectionChangedHandler = this.PreEntriesCollectionChanged;
                if (preCollectionChangedHandler != null) { preCollectionChangedHandler(this, e); }

                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        {
                            // Read once for the whole batch. With no active payment, entries get
                            // today's date.
                            var paymentViewModel = this.ActivePayment;
                            foreach (AccountPaymentEntryViewModel entryViewModel in e.NewItems)
                            {
                                entryViewModel.PaymentDate = (paymentViewModel != null ? paymentViewModel.PaymentDate : DateTime.Today);
                                // Atomic increment so entries added from the background add thread
                                // and from the UI still get distinct, rising indexes.
                                entryViewModel.RecordIndex = Interlocked.Increment(ref this.CurrentRecordCount);
                                entryViewModel.IsAttached = true;
                                this.AttachEntryViewModel(entryViewModel);
                            }
                            this.RaiseTotalsEvents();
                            this.RaiseCollectionCountProperties();
                            break;
                        }

                    case NotifyCollectionChangedAction.Remove:
                        {
                            foreach (AccountPaymentEntryViewModel entryModel in e.OldItems)
                            {
                                // Handlers are unhooked before Dispose, so a disposing entry can
                                // no longer call back into this view model.
                                this.DetachEntryViewModel(entryModel);
                                entryModel.IsAttached = false;
                                entryModel.Dispose();
                            }
                            this.RaiseTotalsEvents();
                            this.RaiseCollectionCountProperties();
                            break;
                        }
                }

                var collectionChangedHandler = this.EntriesCollectionChanged;
                if (collectionChangedHandler != null) { collectionChangedHandler(this, e); }
            };
            this._CustomerPaymentEntriesView = new SyncListCollectionView(this._CustomerPaymentEntries);
            // Descending on RecordIndex puts the newest entry first: indexes 1, 2 and 3 are shown
            // as 3, 2, 1.
            this._CustomerPaymentEntriesView.SortDescriptions.Add(new SortDescription("RecordIndex", ListSortDirection.Descending));

            //
            // Initialize commands
            //
            this._RefreshCommand = new DelegateCommand(DoRefresh, CanDoRefresh);
        }

        #endregion

        #region Private (Event Handler) Methods

        private void AccountPaymentEntryHelper_RequestBillGroupTreatment(object sender, AccountPaymentEntryViewModelCancelEventArgs e)
        {
            // On a closed form, e.Cancel is returned to the helper unchanged and nothing is
            // removed.
            if (this.FormClosed) { return; }

            // If the user confirms, every entry at a different location is removed from PayTrans
            // and from the collection, which unhooks and disposes it. e.Cancel carries the user's
            // answer back to the helper.
            e.Cancel = !IsTreatAsBillgroup(e.ViewModel.Identifier);
            if (e.Cancel == false)
            {
                // Iterates over an array snapshot because each removal changes the collection
                // being walked.
                foreach (var toRemove in this._CustomerPaymentEntries.ToArray())
                {
                    if (toRemove.LocationID != e.ViewModel.LocationID)
                    {
                        this.RemovePayTranCore(toRemove.PayTranViewModel);
                        this.RemoveEntryModel(toRemove);
                    }
                }
            }
        }

        private bool IsTreatAsBillgroup(string accountNo)
        {
            // The message has its ~1 placeholder replaced by the account number. Only a Yes answer
            // counts; No returns false.
            var msg = Globalization.GetMessage(ClientExceptionName.ICBillGroup_Confirm).Replace("~1", accountNo);
            return this.ShowMessageBox(msg, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Maps each entry property to the matching total so bound totals update. A PaymentAmount
        /// change may also recompute the entry's details through UpdateEntry. Every change, listed
        /// or not, is relayed through EntryPropertyChanged.
        /// </summary>
        private void CustomerPaymentEntry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }

            switch (e.PropertyName)
            {
                case "PaymentAmount":
                    this.UpdateEntry(entryModel);
                    OnPropertyChanged(() => this.PaymentAmount);
                    break;

                case "TotalBalanceAmount":
                    OnPropertyChanged(() => this.TotalBalanceAmount);
                    break;

                case "TotalCurrentDue":
                    OnPropertyChanged(() => this.TotalCurrentDue);
                    break;

                case "UnappliedAmount":
                    OnPropertyChanged(() => this.UnappliedAmount);
                    break;

                case "TotalAppliedAmount":
                    OnPropertyChanged(() => this.TotalAppliedAmount);
                    break;

                case "ServicesPayDistribution":
                    this.UpdatePaymentDetails(entryModel);
                    break;
            }

            var handler = this.EntryPropertyChanged;
            if (handler != null) { handler(this, new AccountPaymentEntryViewModelPropertyChangedEventArgs(entryModel, e.PropertyName)); }
        }

        /// <summary>
        /// Opens the customer control panel for the entry's customer and location. It does nothing
        /// when the form is closed or no CUSIMDI host is set.
        /// </summary>
        private void CustomerPaymentEntry_RequestViewControlPanel(object sender, EventArgs e)
        {
            if (this.FormClosed) { return; }

            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }
            if (AccessManager.CUSIMDI == null) { return; }

            try
            {
                // The account carries only the entry's customer and location numbers and IDs. The
                // call passes false, where the open-service-orders request passes true with the
                // same account.
                var account = new Account();
                account.Customer = new Customer();
                account.Customer.AccountNo = entryModel.AccountNo;
                account.Customer.CustomerID = entryModel.CustomerID;
                account.Location = new Location();
                account.Location.LocationNo = entryModel.LocationNo;
                account.Location.LocationID = entryModel.LocationID;

                AccessManager.CUSIMDI.UmsExtendedMethods.ShowCustomerControlPanel(account, false);
            }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        private void CustomerPaymentEntry_RequestViewSystemNotes(object sender, EventArgs e)
        {
            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }
            // ViewEntryPaymentNotes opens the window only while HasNotesOpen is false, so it is
            // cleared first. This lets an explicit request reopen the notes even when the flag was
            // left set.
            entryModel.HasNotesOpen = false;
            this.ViewEntryPaymentNotes(entryModel);
        }

        private void CustomerPaymentEntry_RequestViewUnpostedTransactions(object sender, EventArgs e)
        {
            if (this.FormClosed) { return; }

            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }
            // An entry still loading its account data is ignored.
            if (entryModel.IsLoading) { return; }

            try
            {
                // Edit and delete are offered only while this payment is neither saving nor saved.
                // The current payment's PayMasterID is passed as the excluded one.
                using (var viewModel = new ViewUnpostedPaymentsViewModel
                                       {
                                           ShowEditButton = (!this.IsSaving && !this.IsPaymentSaved),
                                           ShowDeleteButton = (!this.IsSaving && !this.IsPaymentSaved),
                                           CustomerID = entryModel.CustomerID,
                                           LocationID = entryModel.LocationID,
                                           ExcludedPayMasterID = this.ActivePayment.PayMasterID
                                       })
                using (var viewWindow = new ViewUnpostedPaymentsWindow())
                {
                    viewModel.OwnerWindow = viewWindow;
                    viewWindow.ViewModel = viewModel;
                    // The list load starts before the dialog is shown.
                    viewModel.RefreshAsync();
                    viewWindow.OwnerForm = this.OwnerForm;
                    viewWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    // A true dialog result means an unposted payment was chosen for editing and is
                    // passed on through RequestEditUnpostedPayment.
                    if (viewWindow.ShowDialog() == true)
                    {
                        OnRequestEditUnpostedPayment(viewModel.SelectedUnpostedPayment);
                    }
                    else if (IsSaving == false && IsPaymentSaved == false && viewModel.PaymentsDeleted > 0)
                    {
                        this.RaiseEvent(this.RequestPriorityCacheRefresh);
                        RefreshItems(this.CustomerPaymentEntries.ToArray());
                        this.OnRequestDeleteUnpostedPayment();
                    }
                }
            }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        private void CustomerPaymentEntry_RequestDelete(object sender, EventArgs e)
        {
            var model = sender as AccountPaymentEntryViewModel;
            if (model == null) { return; }

            // RemovePayTran may refuse or ask for confirmation. Totals are announced again and
            // EntryRemoved is raised with the entry as sender after it returns, whatever the
            // answer.
            Invoke(this.RemovePayTran, model);
            this.RaiseTotalsEvents();

            EntryRemoved?.Invoke(sender, new EventArgs());
        }

        private void CustomerPaymentEntry_RequestViewEditPaymentDistribution(object sender, EventArgs e)
        {
            if (this.FormClosed) { return; }

            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }

            try
            {
                // The shared distribution view model is given the helper and the entry before the
                // dialog opens. The finally block clears the entry again, even on error.
                this.EditPaymentDistributionViewModel.AccountPaymentEntryHelper = this.AccountPaymentEntryHelper;
                this.EditPaymentDistributionViewModel.ActiveEntryViewModel = entryModel;

                using (var editWindow = new EditPaymentDistributionWindow())
                {
                    editWindow.OwnerForm = this.OwnerForm;
                    editWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    editWindow.ViewModel = this.EditPaymentDistributionViewModel;
                    editWindow.ShowDialog();

                    // After editing, a manually distributed entry on a
                    // FirstKeyedThenOldestToNewest payment takes its applied total as its payment
                    // amount: an applied total of 120.00 sets the amount to 120.00.
                    if (entryModel.IsManualPayDistribution && this.ActivePayment.Distribution == PayDistribution.FirstKeyedThenOldestToNewest)
                    {
                        entryModel.PaymentAmount = entryModel.TotalAppliedAmount;
                    }
                    OnPropertyChanged(() => this.PaymentAmount);
                }
            }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
            finally { this.EditPaymentDistributionViewModel.ActiveEntryViewModel = null; }
        }

        private void CustomerPaymentEntry_RequestViewPendingDeferredCharges(object sender, EventArgs e)
        {
            if (this.FormClosed) { return; }

            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }

            try
            {

                // The dialog edits a copy, so cancelling leaves the entry's charges as they were.
                // OK replaces the entry's collection with a new one built from the edited items.
                var viewModel = new EditStatementDeferredChargesViewModel(GetCopy(entryModel.PendingDeferredCharges));
                using (var editWindow = new EditStatementDeferredChargesWindow())
                {
                    editWindow.OwnerForm = this.OwnerForm;
                    editWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    editWindow.DataContext = viewModel;

                    if (editWindow.ShowDialog() == true)
                    {
                        entryModel.PendingDeferredCharges = new DeepObservableCollection<StatementDeferredChargeViewModel>(viewModel.StatementDeferredCharges);
                    }
                }
            }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        /// <summary>
        /// Builds new model and view-model objects for each charge: CopyToEx fills a fresh
        /// StatementDeferredCharge, which is then wrapped in a new view model. An empty input gives
        /// an empty collection.
        /// </summary>
        private DeepObservableCollection<StatementDeferredChargeViewModel> GetCopy(DeepObservableCollection<StatementDeferredChargeViewModel> pendingDeferredCharges)
        {
            var retVal = new DeepObservableCollection<StatementDeferredChargeViewModel>();

            foreach (var item in pendingDeferredCharges)
            {
                var model = new StatementDeferredCharge();
                item.Model.CopyToEx(model);

                var vm = new StatementDeferredChargeViewModel(model);

                retVal.Add(vm);
            }

            return retVal;
        }

        /// <summary>
        /// Same account building as the control-panel request, but passes true as the second
        /// argument to ShowCustomerControlPanel.
        /// </summary>
        private void CustomerPaymentEntry_RequestViewOpenServiceOrders(object sender, EventArgs e)
        {
            if (this.FormClosed) { return; }

            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }
            if (AccessManager.CUSIMDI == null) { return; }

            try
            {
                var account = new Account();
                account.Customer = new Customer();
                account.Customer.AccountNo = entryModel.AccountNo;
                account.Customer.CustomerID = entryModel.CustomerID;
                account.Location = new Location();
                account.Location.LocationNo = entryModel.LocationNo;
                account.Location.LocationID = entryModel.LocationID;

                AccessManager.CUSIMDI.UmsExtendedMethods.ShowCustomerControlPanel(account, true);
            }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        #endregion

        #region Private (Event Dispatcher) Methods

        /// <summary>
        /// The base handler runs first. Nothing more happens without an active payment.
        /// </summary>
        protected override void OnActivePaymentPropertyChanged(string PropertyName)
        {
            base.OnActivePaymentPropertyChanged(PropertyName);
            var paymentModel = this.ActivePayment;
            if (paymentModel == null) { return; }
            switch (PropertyName)
            {
                case "IsMultipleAccountPayment":
                    // Re-raised under the same name so bindings to this view model's
                    // IsMultipleAccountPayment refresh.
                    this.OnPropertyChanged(PropertyName);
                    break;

                case "PaymentDate":
                    // A new payment date is pushed to every entry, iterating a snapshot of the
                    // list.
                    foreach (var entryModel in this.CustomerPaymentEntries.ToArray()) { entryModel.PaymentDate = paymentModel.PaymentDate; }
                    break;
            }
        }

        #endregion

        #region Protected (Overriden) Methods

        /// <summary>
        /// Builds one entry per existing pay transaction and marks each as loading before it is
        /// inserted. The Add handler reads ActivePayment before base.AttachActivePayment runs, so
        /// each entry's date is set again from the payment being attached. Once the base has
        /// attached the payment, all entries are reloaded in the background, and the first row of
        /// the sorted view, which is the highest index, becomes current.
        /// </summary>
        protected override void AttachActivePayment(PaymentViewModel PaymentViewModel)
        {
            //
            // Create paytran account entry view models and insert in the account entries collection
            //
            foreach (var payTranModel in PaymentViewModel.PayTrans)
            {
                var entryModel = Invoke(this.AccountPaymentEntryHelper.Create, payTranModel);
                using (entryModel.DeferUpdate()) { entryModel.IsLoading = true; }
                this.InsertEntryModel(entryModel);
                entryModel.PaymentDate = PaymentViewModel.PaymentDate;
            }

            base.AttachActivePayment(PaymentViewModel);
            this.RefreshItems(this.CustomerPaymentEntries);
            if (this.CustomerPaymentEntriesCount > 0) { this.CustomerPaymentEntriesView.MoveCurrentToFirst(); }
        }

        /// <summary>
        /// Entries are removed one at a time rather than cleared, so each removal goes through the
        /// Remove branch that unhooks and disposes it.
        /// </summary>
        protected override void DetachActivePayment(PaymentViewModel PaymentViewModel)
        {
            base.DetachActivePayment(PaymentViewModel);
            foreach (var entryModel in this._CustomerPaymentEntries.ToArray()) { this._CustomerPaymentEntries.Remove(entryModel); }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Asks listeners to refresh their priority cache first, then reloads only the entries not
        /// already loading.
        /// </summary>
        private void DoRefresh()
        {
            if (this.CanDoRefresh() == false) { return; }
            this.RaiseEvent(this.RequestPriorityCacheRefresh);
            this.RefreshLoadedItems();
        }

        /// <summary>
        /// False while saving, once saved, with no entries, or when every entry is still loading.
        /// With three entries of which one is loading, refresh is allowed.
        /// </summary>
        private bool CanDoRefresh()
        {
            return
                this.IsSaving == false && this.IsPaymentSaved == false &&
                this.CustomerPaymentEntriesCount > 0 && !this.CustomerPaymentEntries.All(o => o.IsLoading);
        }

        /// <summary>
        /// Skipped while a load is running, so changes made during loading do not each trigger a
        /// detail recalculation.
        /// </summary>
        private void UpdatePaymentDetails(AccountPaymentEntryViewModel EntryViewModel)
        {
            if (this.IsUpdatingEntries) { return; }

            try { this.AccountPaymentEntryHelper.UpdatePaymentDetails(EntryViewModel); }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        private void RefreshLoadedItems()
        {
            // Only refresh loaded items
            var items =
                this.CustomerPaymentEntries
                    .Where(c => c.IsLoading == false)
                    .ToArray();
            // When every entry is already loading there is nothing to refresh, and no load events
            // are raised.
            if (items.Count() == 0) { return; }

            // Mark items as loading
            foreach (var item in items) { using (item.DeferUpdate()) { item.IsLoading = true; } }

            // Refresh loaded items
            RefreshItems(items);
        }

        /// <summary>
        /// Runs RefreshItemsCore on a background worker. When the worker is busy, the entries are
        /// copied into a list now and run from its RunWorkerCompleted event, which BackgroundWorker
        /// raises on the context captured when it was started. When the worker is idle, the
        /// previous worker is disposed and a new one runs the load on a pool thread. In that case
        /// the sequence is read only when the load runs.
        /// </summary>
        private void RefreshItems(IEnumerable<AccountPaymentEntryViewModel> Items)
        {
            try
            {
                if (_refreshItemsWorker?.IsBusy ?? false)
                {
                    List<AccountPaymentEntryViewModel> items = Items?.ToList() ?? new List<AccountPaymentEntryViewModel>();

                    _refreshItemsWorker.RunWorkerCompleted += (sender, eventArgs) =>
                    {
                        RefreshItemsCore(items);
                    };

                    return;
                }

                _refreshItemsWorker?.Dispose();
                _refreshItemsWorker = new BackgroundWorker();
                _refreshItemsWorker.DoWork += (sender, eventArgs) =>
                {
                    RefreshItemsCore(Items ?? new List<AccountPaymentEntryViewModel>());
                };
                _refreshItemsWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Takes object so it can also serve as a thread entry. It returns silently while another
        /// load is running. The helper's LoadPaymentAccounts receives this whole view model, and
        /// the items are used only for the LoadEntriesFinished event.
        /// </summary>
        private void RefreshItemsCore(object state)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            try
            {
                _logger.Debug($"Starting NewPaymentAccountEntriesViewModel.RefreshItemsCore. Thread ID: {threadId}.");
                if (IsUpdatingEntries) { return; }

                var items = state as IEnumerable<AccountPaymentEntryViewModel>;
                if (items == null) { throw new ArgumentException("Type mismatch", nameof(state)); }

                // Refresh items
                try
                {
                    this.OnLoadEntriesStarted();
                    this.IsUpdatingEntries = true;
                    this.AccountPaymentEntryHelper.LoadPaymentAccounts(this);
                }
                finally
                {
                    this.IsUpdatingEntries = false;
                    this.OnLoadEntriesFinished(items);
                }
                _logger.Debug($"Finished NewPaymentAccountEntriesViewModel.RefreshItemsCore. Thread ID: {threadId}.");

            }
            catch (Exception ex)
            {
                _logger.Debug($"Exception in NewPaymentAccountEntriesViewModel.RefreshItemsCore. Thread ID: {threadId}. Error: {ex?.Message}");
                this.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// HasNotesOpen is set before the window opens and is not cleared here. A later request for
        /// the same entry opens nothing until the system-notes handler clears the flag.
        /// </summary>
        private void ViewEntryPaymentNotes(AccountPaymentEntryViewModel EntryViewModel)
        {
            if (this.FormClosed) { return; }

            try
            {
                if (EntryViewModel.HasNotesOpen == false)
                {
                    EntryViewModel.HasNotesOpen = true;
                    using (var viewWindow = new ViewPaymentNotesWindow())
                    {
                        viewWindow.ViewModel = EntryViewModel;
                        viewWindow.OwnerForm = this.OwnerForm;
                        viewWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                        viewWindow.ShowDialog();
                    }
                }
            }
            catch (FacadeException exception) { this.ShowMessageBox(exception.Message); }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        /// <summary>
        /// Starts the add on a background thread so the UI stays responsive. Errors during the add
        /// are shown by the core method; only a failure to start the thread is caught here.
        /// </summary>
        public void AddCustomerEntriesAsync(IEnumerable<CustomerLocationResult> customerEntries)
        {
            try
            {
                var thread =
                    new Thread(this.AddCustomerEntriesAsyncCore)
                    {
                        IsBackground = true
                    };
                thread.Start(customerEntries);
            }
            catch (Exception exception) { this.ShowMessageBox(exception); }
        }

        private void AddCustomerEntriesAsyncCore(object state)
        {
            var threadId = Thread.CurrentThread.ManagedThreadId;
            try
            {
                _logger.Debug($"Starting NewPaymentAccountEntriesViewModel.AddCustomerEntriesAsyncCore. Thread ID: {threadId}.");
                var customerEntries = state as IEnumerable<CustomerLocationResult>;
                // Anything other than a sequence of search results is treated as a type mismatch,
                // then logged and shown.
                if (customerEntries == null) { throw new ArgumentException("Type mismatch", "state'"); }
                this.AddCustomerEntries(customerEntries);
                _logger.Debug($"Finished NewPaymentAccountEntriesViewModel.AddCustomerEntriesAsyncCore. Thread ID: {threadId}.");
            }
            catch (Exception ex)
            {
                _logger.Debug($"Exception in NewPaymentAccountEntriesViewModel.AddCustomerEntriesAsyncCore. Thread ID: {threadId}. Error: {ex?.Message}");
                this.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Adds search results that are not already present. An empty or null input returns an
        /// empty array without raising load events. Bill-group results are offered first, and one
        /// accepted bill group replaces every existing entry. Load events bracket the work, and
        /// account data is reloaded afterwards.
        /// </summary>
        private IEnumerable<AccountPaymentEntryViewModel> AddCustomerEntries(IEnumerable<CustomerLocationResult> customerEntries)
        {
            // Argument validation
            if (customerEntries == null || customerEntries.Count() == 0) { return new AccountPaymentEntryViewModel[0]; }

            // Process customer entries
            var entryModels = new List<AccountPaymentEntryViewModel>();
            try
            {
                this.OnLoadEntriesStarted();
                this.IsUpdatingEntries = true;

                // Check for bill groups
                CustomerLocationResult matchedCustomer = null;
                // New bill-group results are grouped by CustomerID, so each customer is asked
                // about once, in order. The first Yes wins and ends the loop; if every answer is
                // No, all new results are added as ordinary entries.
                foreach (var customer in customerEntries
                                            .Where(c => EntryExists(c) == false && c.IsBillGroup)
                                            .GroupBy(c => c.CustomerID)
                                            .Select(g => g.First()))
                {
                    if (!IsTreatAsBillgroup(customer.AccountNo))
                    {
                        continue;
                    }

                    matchedCustomer = customer;
                    break;
                }

                // Given results A and B for bill-group customer 1 and C for customer 2, accepting
                // customer 1 builds one entry from A. It removes all existing entries and their
                // pay transactions, leaves C out and marks the payment as a bill-group payment.
                if (matchedCustomer != null)
                {
                    var payTranModel = this.AccountPaymentEntryHelper.CreatePayTranViewModel(matchedCustomer);
                    var entryModel = Invoke(this.AccountPaymentEntryHelper.Create, payTranModel);
                    entryModel.IsTreatedAsBillGroup = true;
                    entryModels.Add(entryModel);
                    this._CustomerPaymentEntries.Do(c => this.RemovePayTranCore(c.PayTranViewModel));
                    this._CustomerPaymentEntries.Clear();
                    this.ActivePayment.Model.IsBillGroupPayment = true;
                }
                else
                {
                    // Create remaining entries
                    entryModels =
                        customerEntries
                            .Where(c => this.EntryExists(c) == false)
                            .Select(c => this.AccountPaymentEntryHelper.CreatePayTranViewModel(c))
                            .Select(p => this.Invoke(this.AccountPaymentEntryHelper.Create, p))
                            .ToList();
                }

                // Attach entries to paytrans
                entryModels.Do(
                    p =>
                    {
                        // Each pay transaction is added to the payment before its entry enters the
                        // collection, and all entries are then added in one AddRangeExplicit call.
                        p.HasCheckedBillGroupTreatment = true;
                        this.InsertPayTran(p.PayTranViewModel);
                    });
                this._CustomerPaymentEntries.AddRangeExplicit(entryModels);
            }
            finally
            {
                // The counter is decremented before the reload below, because RefreshItemsCore
                // returns at once while IsUpdatingEntries is true.
                this.IsUpdatingEntries = false;
                this.OnLoadEntriesFinished(entryModels);
            }

            // When a background refresh is running, the reload of the new entries is chained to
            // its completion; otherwise it runs directly on this add thread.
            if (_refreshItemsWorker?.IsBusy ?? false)
            {
                _refreshItemsWorker.RunWorkerCompleted += (sender, eventArgs) =>
                {
                    RefreshItemsCore(entryModels);
                };
            }
            else
            {
                this.RefreshItemsCore(entryModels);
            }
            return entryModels;
        }

        private void InsertPayTran(PayTranViewModel PayTranViewModel)
        {
            lock (this.PayTransLock)
            {
                // With no active payment the pay transaction is silently not added.
                if (this.ActivePayment == null) { return; }
                this.ActivePayment.PayTrans.Add(PayTranViewModel);
            }
        }

        private void RemovePayTran(AccountPaymentEntryViewModel model)
        {
            // A saved payment, one with a positive PayMasterID, keeps its last pay transaction.
            // With PayMasterID 10 and one pay transaction, the request returns without a prompt.
            if (this.ActivePayment?.PayMasterID > 0 && this.ActivePayment.PayTrans.Count == 1) { return; }

            var message = Globalization.GetMessage(ClientExceptionName.PT_ConfirmRemove).Replace("~1", model.Identifier);
            if (this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                // The pay transaction is removed before the entry. Removing the entry from the
                // collection unhooks and disposes it.
                this.RemovePayTranCore(model.PayTranViewModel);
                this._CustomerPaymentEntries.Remove(model);
            }
        }

        private void RemovePayTranCore(PayTranViewModel PayTranViewModel)
        {
            lock (this.PayTransLock)
            {
                if (this.ActivePayment == null) { return; }
                this.ActivePayment.PayTrans.Remove(PayTranViewModel);
            }
        }

        /// <summary>
        /// An entry matches only on both CustomerID and LocationID, so the same customer at another
        /// location counts as new.
        /// </summary>
        private bool EntryExists(CustomerLocationResult SearchResult)
        {
            lock (this.CustomerPaymentsEntriesLock)
            {
                return (this.CustomerPaymentEntries
                    .Where(p => p.CustomerID == SearchResult.CustomerID && p.LocationID == SearchResult.LocationID)
                    .FirstOrDefault() != null);
            }
        }

        /// <summary>
        /// The flag is reset in finally, even when the Add handler throws.
        /// </summary>
        private void InsertSearchResultEntryModel(AccountPaymentEntryViewModel EntryModel)
        {
            this.IsAddingSearchResult = true;
            try
            {
                this.InsertEntryModel(EntryModel);
            }
            finally { this.IsAddingSearchResult = false; }
        }

        private void InsertEntryModel(AccountPaymentEntryViewModel EntryModel)
        {
            lock (this.CustomerPaymentsEntriesLock) { this._CustomerPaymentEntries.Add(EntryModel); }
        }

        private void RemoveEntryModel(AccountPaymentEntryViewModel EntryModel)
        {
            lock (this.CustomerPaymentsEntriesLock) { this._CustomerPaymentEntries.Remove(EntryModel); }
        }

        /// <summary>
        /// The totals are computed on read, so they must be announced again whenever entries are
        /// added, removed or changed.
        /// </summary>
        private void RaiseTotalsEvents()
        {
            this.OnPropertyChanged(() => this.PaymentAmount);
            this.OnPropertyChanged(() => this.TotalBalanceAmount);
            this.OnPropertyChanged(() => this.TotalCurrentDue);
            this.OnPropertyChanged(() => this.UnappliedAmount);
            this.OnPropertyChanged(() => this.TotalAppliedAmount);
        }

        /// <summary>
        /// Announces the first entry and the count, since the collection's own events do not cover
        /// these properties.
        /// </summary>
        private void RaiseCollectionCountProperties()
        {
            this.OnPropertyChanged(() => this.FirstCustomerPaymentEntry);
            this.OnPropertyChanged(() => this.CustomerPaymentEntriesCount);
        }

        /// <summary>
        /// Hooks all nine entry events. DetachEntryViewModel removes exactly the same nine, and the
        /// two must stay in step so disposed entries stop calling back.
        /// </summary>
        private void AttachEntryViewModel(AccountPaymentEntryViewModel EntryModel)
        {
            EntryModel.PropertyChanged += CustomerPaymentEntry_PropertyChanged;
            EntryModel.RequestDelete += CustomerPaymentEntry_RequestDelete;
            EntryModel.RequestViewControlPanel += CustomerPaymentEntry_RequestViewControlPanel;
            EntryModel.RequestViewSystemNotes += CustomerPaymentEntry_RequestViewSystemNotes;
            EntryModel.RequestViewUnpostedTransactions += CustomerPaymentEntry_RequestViewUnpostedTransactions;
            EntryModel.RequestViewEditPaymentDistribution += CustomerPaymentEntry_RequestViewEditPaymentDistribution;
            EntryModel.RequestViewOpenServiceOrders += CustomerPaymentEntry_RequestViewOpenServiceOrders;
            EntryModel.PaymentDistributionUpdated += EntryModel_ServiceBalancesUpdated;
            EntryModel.RequestViewPendingDeferredCharges += CustomerPaymentEntry_RequestViewPendingDeferredCharges;
        }

        private void DetachEntryViewModel(AccountPaymentEntryViewModel EntryModel)
        {
            EntryModel.RequestDelete -= CustomerPaymentEntry_RequestDelete;
            EntryModel.RequestViewControlPanel -= CustomerPaymentEntry_RequestViewControlPanel;
            EntryModel.RequestViewSystemNotes -= CustomerPaymentEntry_RequestViewSystemNotes;
            EntryModel.RequestViewUnpostedTransactions -= CustomerPaymentEntry_RequestViewUnpostedTransactions;
            EntryModel.RequestViewEditPaymentDistribution -= CustomerPaymentEntry_RequestViewEditPaymentDistribution;
            EntryModel.RequestViewOpenServiceOrders -= CustomerPaymentEntry_RequestViewOpenServiceOrders;
            EntryModel.PropertyChanged -= CustomerPaymentEntry_PropertyChanged;
            EntryModel.PaymentDistributionUpdated -= EntryModel_ServiceBalancesUpdated;
            EntryModel.RequestViewPendingDeferredCharges -= CustomerPaymentEntry_RequestViewPendingDeferredCharges;
        }

        private void OnRequestEditUnpostedPayment(UnpostedPaymentViewModel UnpostedPayment)
        {
            var handler = this.RequestEditUnpostedPayment;
            if (handler != null) { handler(this, new UnpostedPaymentEventArgs(UnpostedPayment)); }
        }

        private void OnRequestDeleteUnpostedPayment()
        {
            var handler = this.RequestDeleteUnpostedPayment;
            // Raised with null event arguments.
            if (handler != null) { handler(this, null); }
        }

        private void OnLoadEntriesStarted()
        {
            this.RaiseEvent(this.LoadEntriesStarted);
        }

        private void OnLoadEntriesFinished(IEnumerable<AccountPaymentEntryViewModel> ViewModels)
        {
            var handler = this.LoadEntriesFinished;
            if (handler != null) { handler(this, new AccountPaymentEntryViewModelsEventArgs(ViewModels)); }
        }

        /// <summary>
        /// Relays an entry's PaymentDistributionUpdated as EntryPaymentDistributionUpdated,
        /// carrying the entry.
        /// </summary>
        private void EntryModel_ServiceBalancesUpdated(object sender, EventArgs e)
        {
            var entryModel = sender as AccountPaymentEntryViewModel;
            if (entryModel == null) { return; }

            var handler = this.EntryPaymentDistributionUpdated;
            if (handler != null) { handler(this, new AccountPaymentEntryViewModelEventArgs(entryModel)); }
        }

        #endregion

        protected override void OnDispose()
        {
            // The helper is disposed before the base cleanup runs.
            this.AccountPaymentEntryHelper.Dispose();
            base.OnDispose();
        }

        /// <summary>
        /// Recomputes details for a changed payment amount only when the payment distributes by
        /// RandomKeyedEntries or FirstKeyedThenOldestToNewest and the entry's own
        /// ServicesPayDistribution is Automatic. Without an active payment the distribution is null
        /// and nothing happens.
        /// </summary>
        private void UpdateEntry(AccountPaymentEntryViewModel entryModel)
        {
            var payDistribution = ActivePayment?.Distribution;

            if (entryModel != null)
            {
                if (payDistribution == PayDistribution.RandomKeyedEntries ||
                    payDistribution == PayDistribution.FirstKeyedThenOldestToNewest)
                {
                    if (entryModel.ServicesPayDistribution == PayDistribution.Automatic)
                    {
                        UpdatePaymentDetails(entryModel);
                    }
                }
            }
        }
    }
}
