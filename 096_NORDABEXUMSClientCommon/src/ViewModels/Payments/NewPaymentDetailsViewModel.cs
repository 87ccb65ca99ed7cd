/*
 * Manages the payment-method rows for the payment being entered, keeping one row for each
 * PayMethodDetail of the active payment. Rows are created when a payment is attached or its
 * details collection grows. Each row gets an increasing RecordIndex, the view lists rows newest
 * first, and a row's handlers are unhooked when it is removed. Each row's list of selectable
 * methods is filtered by IsValidCorePayMethod, and the filter runs again whenever rows, customer
 * entries or the batch change. Card-present and stored-token options come from the customer's
 * credit gateway, which is fetched remotely and cached per customer, while saving is handed to an
 * internal MakePaymentViewModel whose state and outcome are pushed onto all rows and account
 * entries.
 */
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Specialized;
using NORDABEX.UMS.Shared;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Threading;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    using Customer = NORDABEX.UMS.Shared.Models.Customer;

    /// <summary>
    /// Overrides the attach, detach and change hooks of ActivePaymentHostViewModel to keep the row
    /// list in step with the active payment.
    /// </summary>
    public class NewPaymentDetailsViewModel
        : ActivePaymentHostViewModel
    {
        #region Fields

        /// <summary>
        /// Caches, per customer ID, whether card-present processing is set up.
        /// GetIsCardPresentSetup fills it under a lock on the dictionary itself. Entries are never
        /// removed, so each customer is fetched at most once per instance.
        /// </summary>
        private readonly Dictionary<int, bool> CardPresentSetupCache = new Dictionary<int, bool>();
        private readonly MakePaymentViewModel MakePaymentViewModel;
        private readonly PrintReceiptViewModel PrintReceiptViewModel;
        private readonly NewPaymentAccountEntriesViewModel NewPaymentAccountEntriesViewModel;
        /// <summary>
        /// Shared source for every row's CollectionViewSource; each row filters it on its own.
        /// </summary>
        private readonly ICollection<PaymentMethodViewModel> _AvailablePaymentMethods;
        private readonly SyncObservableCollection<NewPaymentDetailEntryViewModel> _PaymentDetailEntries;
        private readonly SyncListCollectionView _PaymentDetailEntriesView;
        /// <summary>
        /// Counter behind RecordIndex. It is incremented with Interlocked on each add and never
        /// reset, so indexes stay unique and increasing even after rows are removed or the active
        /// payment changes.
        /// </summary>
        private int CurrentPaymentDetailCount;
        /// <summary>
        /// Method last chosen on a row outside active-payment setup and outside filter runs. It
        /// starts as Cash and is the fallback for new rows and for batch changes.
        /// </summary>
        private PaymentMethod LastSelectedPayMethod;

        #endregion //Fields

        #region Properties

        public bool IsSaving
        {
            get { return this.MakePaymentViewModel.IsSaving; }
        }

        public ICollectionView PaymentDetailEntriesView
        {
            get { return _PaymentDetailEntriesView; }
        }

        public IEnumerable<NewPaymentDetailEntryViewModel> PaymentDetailEntries
        {
            get { return _PaymentDetailEntries; }
        }

        /// <summary>
        /// True when any row reports itself invalid; an empty list gives false.
        /// </summary>
        public bool ArePaymentEntriesInvalid
        {
            get { return PaymentDetailEntries.Any(p => !p.IsValid); }
        }

        /// <summary>
        /// Reads and writes go through the view's current item; the view's CurrentChanged handler
        /// raises the change notification.
        /// </summary>
        public NewPaymentDetailEntryViewModel SelectedPaymentDetailEntry
        {
            get { return _PaymentDetailEntriesView.CurrentItem as NewPaymentDetailEntryViewModel; }
            set { _PaymentDetailEntriesView.MoveCurrentTo(value); }
        }

        public decimal AmountTendered
        {
            // Sums AmountTendered over all rows; rows of 50, 20 and 10 give 80.
            get { return PaymentDetailEntries.Select(o => o.AmountTendered).Sum(); }
        }

        internal decimal NonCashAmountTendered
        {
            // A row with a null SelectedPayMethod counts as non-cash, because null is not equal to
            // Cash. With 50 Cash, 20 Check and 10 unselected, the result is 30.
            get { return PaymentDetailEntries.Where(o => o.SelectedPayMethod?.CorePayMethod != CorePayMethod.Cash).Select(o => o.AmountTendered).Sum(); }
        }

        public IEnumerable<AccountPaymentEntryViewModel> CustomerPaymentEntries
        {
            get { return this.NewPaymentAccountEntriesViewModel.CustomerPaymentEntries; }
        }

        /// <summary>
        /// Set while ApplyPaymentMethodFilter refreshes the row views. It makes nested filter runs
        /// return at once and keeps selection changes made during a refresh from updating
        /// LastSelectedPayMethod.
        /// </summary>
        private bool IsApplyingPaymentFilter { get; set; }

        public override IWin32Window OwnerForm
        {
            get { return base.OwnerForm; }
            // The setter also gives the window to MakePaymentViewModel.Owner, so both objects
            // share the same owner.
            set
            {
                base.OwnerForm = value;
                this.MakePaymentViewModel.Owner = value;
            }
        }

        #endregion //Properties

        #region Events

        public event EventHandler<PropertyChangedEventArgs<NewPaymentDetailEntryViewModel>> EntryPropertyChanged;
        public event EventHandler SaveStarted;
        public event EventHandler<SaveFinishedEventArgs> SaveFinished;
        public event EventHandler<EventArgs<NewPaymentDetailEntryViewModel>> RequestCheckValidation;
        public event EventHandler<EventArgs<NewPaymentDetailEntryViewModel>> RequestPrintPaymentStubEndorsement;
        public event EventHandler<NewPaymentDetailEntryViewModelEventArgs> RequestPaymentDetailFocus;

        #endregion //Events

        #region Constructors

        /// <summary>
        /// Wires MakePaymentViewModel, the row collection and its sorted view, the account entries
        /// and the receipt printer to this object. AvailablePaymentMethods is kept by reference and
        /// becomes the source of every row's method list.
        /// </summary>
        public NewPaymentDetailsViewModel(NewPaymentAccountEntriesViewModel NewPaymentAccountEntriesViewModel, PrintReceiptViewModel PrintReceiptViewModel, ICollection<PaymentMethodViewModel> AvailablePaymentMethods)
        {
            this.PrintReceiptViewModel = PrintReceiptViewModel;

            MakePaymentViewModel = new MakePaymentViewModel();
            // Whenever the save state changes, it is announced again and copied onto the account
            // entries view model, each customer payment entry and each row, so they all share one
            // IsSaving value.
            MakePaymentViewModel.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(MakePaymentViewModel.IsSaving))
                {
                    OnPropertyChanged(() => IsSaving);
                    NewPaymentAccountEntriesViewModel.IsSaving = IsSaving;
                    foreach (AccountPaymentEntryViewModel AccountPaymentEntryViewModel in CustomerPaymentEntries)
                        AccountPaymentEntryViewModel.IsSaving = IsSaving;
                    foreach (NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel in PaymentDetailEntries)
                        NewPaymentDetailEntryViewModel.IsSaving = IsSaving;
                }
            };
            MakePaymentViewModel.SaveStarted += (s, e) =>
            {
                this.RaiseEvent(SaveStarted);
            };
            MakePaymentViewModel.SaveFinished += (s, e) =>
            {
                // Rows and entries are marked saved only when no exception occurred and the
                // service status is not Failure. SaveFinished is passed on to listeners in every
                // case, errors included.
                if (e.Error == null)
                    if (e.ServiceResult.Status != NORDABEX.UMS.Shared.Status.Failure)
                    {
                        NewPaymentAccountEntriesViewModel.IsPaymentSaved = true;
                        foreach (AccountPaymentEntryViewModel AccountPaymentEntryViewModel in CustomerPaymentEntries)
                            AccountPaymentEntryViewModel.IsPaymentSaved = true;
                        foreach (NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel in PaymentDetailEntries)
                            NewPaymentDetailEntryViewModel.IsPaymentSaved = true;
                    }
                SaveFinished?.Invoke(this, e);
            };
            this.NewPaymentAccountEntriesViewModel = NewPaymentAccountEntriesViewModel;
            this._AvailablePaymentMethods = AvailablePaymentMethods;

            this._PaymentDetailEntries = new SyncObservableCollection<NewPaymentDetailEntryViewModel>();
            this._PaymentDetailEntries.CollectionChanged += (s, e) =>
            {
                // Only Add and Remove are handled. Rows arriving through other actions, such as
                // Reset or Replace, get no handlers and no RecordIndex.
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        bool? NewIsCardPresent = null;
                        //Because of the async task loop with CustomerEntry, this is never set here, so we need to load this immediately.
                        PaymentViewModel PaymentViewModel = this.ActivePayment;
                        if (PaymentViewModel != null)
                        {
                            PayTranViewModel PaymentCustomerTran = PaymentViewModel.PayTrans.Where(o => o.IsPaymentCustomerSource).FirstOrDefault();
                            if (PaymentCustomerTran != null)
                                NewIsCardPresent = GetIsCardPresentSetup(PaymentCustomerTran.CustomerID);
                        }
                        foreach (NewPaymentDetailEntryViewModel NewPaymentDetail in e.NewItems)
                        {
                            // The card-present value is applied only when a customer-source
                            // transaction was found; otherwise the row keeps its own defaults.
                            if (NewIsCardPresent.HasValue)
                            {
                                NewPaymentDetail.IsCardPresent = NewIsCardPresent.Value;
                                NewPaymentDetail.ShowCardPresent = NewIsCardPresent.Value;
                            }
                            // Three rows added in turn get RecordIndex 1, 2 and 3; the descending
                            // sort then lists them 3, 2, 1, so the newest row is first.
                            NewPaymentDetail.RecordIndex = Interlocked.Increment(ref this.CurrentPaymentDetailCount);
                            AttachPaymentMethod(NewPaymentDetail);
                        }
                        // A new row changes which methods other rows may pick, for example through
                        // the single-cash rule, so every row's list is filtered again and the
                        // total is announced again.
                        ApplyPaymentMethodFilter();
                        OnPropertyChanged(() => AmountTendered);
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        // Unhooks the handlers so a removed row can no longer raise events into
                        // this view model.
                        foreach (NewPaymentDetailEntryViewModel NewPaymentDetail in e.OldItems)
                            DetachPaymentMethod(NewPaymentDetail);
                        ApplyPaymentMethodFilter();
                        OnPropertyChanged(() => AmountTendered);
                        break;
                }
            };
            this._PaymentDetailEntriesView = new SyncListCollectionView(this._PaymentDetailEntries);
            // Sorts newest first by RecordIndex, which is why MoveCurrentToFirst elsewhere selects
            // the most recently added row.
            this._PaymentDetailEntriesView.SortDescriptions.Add(new SortDescription("RecordIndex", ListSortDirection.Descending));
            this._PaymentDetailEntriesView.CurrentChanged += (s, e) =>
            {
                OnPropertyChanged(() => SelectedPaymentDetailEntry);
            };

            // Customer entries feed the cash-only and disallowed-method checks in
            // IsValidCorePayMethod, so adding or removing one filters every row again.
            NewPaymentAccountEntriesViewModel.EntriesCollectionChanged += (s, e) =>
            {
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        // Only the first added entry flagged as payment customer source is used to
                        // load the card-present and stored-token settings.
                        AccountPaymentEntryViewModel PaymentAccountEntry = e.NewItems.Cast<AccountPaymentEntryViewModel>().Where((o) => o.IsPaymentCustomerSource).FirstOrDefault();
                        ApplyPaymentMethodFilter();
                        if (PaymentAccountEntry != null)
                        {
                            CheckPayMethodDetailCardPresentSetting(PaymentAccountEntry);
                            CheckPayMethodDetailStorePaymentDetails(PaymentAccountEntry);
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        ApplyPaymentMethodFilter();
                        break;
                }
            };
            NewPaymentAccountEntriesViewModel.EntryPropertyChanged += (s, e) =>
            {
                // When an existing entry becomes the customer source, the card-present settings
                // are reloaded for its customer.
                if (e.PropertyName == nameof(AccountPaymentEntryViewModel.IsPaymentCustomerSource) &&
                    e.ViewModel.IsPaymentCustomerSource)
                    CheckPayMethodDetailCardPresentSetting(e.ViewModel);
            };
            NewPaymentAccountEntriesViewModel.EntryLoaded += (s, e) =>
            {
                // Filters again through the base Invoke helper once an entry has finished loading.
                Invoke(new Action(ApplyPaymentMethodFilter));
            };
            PrintReceiptViewModel.PropertyChanged += (s, e) =>
            {
                // Mirrors the receipt printer's busy flags onto every row; other properties are
                // ignored.
                switch (e.PropertyName)
                {
                    case nameof(PrintReceiptViewModel.IsValidatingCheck):
                        foreach (NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel in PaymentDetailEntries)
                            NewPaymentDetailEntryViewModel.IsValidatingCheck = PrintReceiptViewModel.IsValidatingCheck;
                        break;
                    case nameof(PrintReceiptViewModel.IsPrintingPaymentStubEndorsement):
                        foreach (NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel in PaymentDetailEntries)
                            NewPaymentDetailEntryViewModel.IsPrintingPaymentStubEndorsement = PrintReceiptViewModel.IsPrintingPaymentStubEndorsement;
                        break;
                }
            };
            // Cash is the starting fallback method for new rows.
            this.LastSelectedPayMethod = new PaymentMethod(CorePayMethod.Cash);
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Called by each row's view-source filter. Items that are not a PaymentMethodViewModel are
        /// rejected; the rest are checked against that particular row by IsValidCorePayMethod.
        /// </summary>
        private bool PaymentDetail_Filter(NewPaymentDetailEntryViewModel PaymentDetailViewModel, object Item)
        {
            PaymentMethodViewModel PaymentMethodViewModel = Item as PaymentMethodViewModel;
            return PaymentMethodViewModel == null ? false : this.IsValidCorePayMethod(PaymentDetailViewModel, PaymentMethodViewModel.Model.PayMethodID, PaymentMethodViewModel.Model.CorePayMethod);
        }

        private void PaymentDetailEntry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NewPaymentDetailEntryViewModel PaymentDetailEntry = sender as NewPaymentDetailEntryViewModel;
            if (PaymentDetailEntry == null)
                return;
            switch (e.PropertyName)
            {
                case "SelectedPaymentMethod":
                    // Only a real, known selection made outside active-payment setup and outside a
                    // filter run is remembered. The filter is refreshed in every case, so the
                    // other rows react, for instance by hiding Cash when this row takes it.
                    if ((!base.IsSettingActivePayment) && (!this.IsApplyingPaymentFilter) && (PaymentDetailEntry.SelectedPayMethod != null) && (PaymentDetailEntry.SelectedPayMethod.CorePayMethod != CorePayMethod.Unknown))
                        this.LastSelectedPayMethod = PaymentDetailEntry.SelectedPayMethod;
                    this.ApplyPaymentMethodFilter();
                    break;
                case nameof(NewPaymentDetailEntryViewModel.AmountTendered):
                    OnPropertyChanged(() => AmountTendered);
                    break;
            }
            // Every property change, handled or not, is passed on with the row attached.
            EntryPropertyChanged?.Invoke(this, new PropertyChangedEventArgs<NewPaymentDetailEntryViewModel>(e.PropertyName, PaymentDetailEntry));
        }

        private void PaymentDetailEntry_RequestDelete(object sender, EventArgs e)
        {
            NewPaymentDetailEntryViewModel PaymentDetailEntry = sender as NewPaymentDetailEntryViewModel;
            if (PaymentDetailEntry == null)
                return;
            // Removal goes through the base Invoke helper to RemovePaymentMethod, which asks for
            // confirmation first.
            Invoke<NewPaymentDetailEntryViewModel>(RemovePaymentMethod, PaymentDetailEntry);
        }

        private void PaymentDetailEntry_RequestCheckValidation(object sender, EventArgs e)
        {
            NewPaymentDetailEntryViewModel PaymentDetailEntry = sender as NewPaymentDetailEntryViewModel;
            if (PaymentDetailEntry == null)
                return;
            RequestCheckValidation?.Invoke(this, new EventArgs<NewPaymentDetailEntryViewModel>(PaymentDetailEntry));
        }

        private void PaymentDetailEntry_RequestPrintPaymentStubEndorsement(object sender, EventArgs e)
        {
            NewPaymentDetailEntryViewModel PaymentDetailEntry = sender as NewPaymentDetailEntryViewModel;
            if (PaymentDetailEntry == null)
                return;
            RequestPrintPaymentStubEndorsement?.Invoke(this, new EventArgs<NewPaymentDetailEntryViewModel>(PaymentDetailEntry));
        }

        private void PaymentDetailEntry_RequestFocus(object sender, EventArgs e)
        {
            NewPaymentDetailEntryViewModel PaymentDetailEntry = sender as NewPaymentDetailEntryViewModel;
            if (PaymentDetailEntry == null)
                return;
            // Selects the row in the view before asking the UI to focus it, so selection and focus
            // point at the same row.
            this.PaymentDetailEntriesView.MoveCurrentTo(PaymentDetailEntry);
            RequestPaymentDetailFocus?.Invoke(this, new NewPaymentDetailEntryViewModelEventArgs(PaymentDetailEntry));
        }
        #endregion //EventHandlers
        #region Methods
        /// <summary>
        /// Checks the argument and then delegates by customer ID.
        /// </summary>
        private void CheckPayMethodDetailCardPresentSetting(AccountPaymentEntryViewModel entryViewModel)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException(nameof(entryViewModel));
            CheckPayMethodDetailCardPresentSetting(entryViewModel.CustomerID);
        }
        /// <summary>
        /// Writes IsCardPresent only once per row, tracked by HasSetCardPresent, so later calls
        /// keep the value already set; ShowCardPresent is updated on every call.
        /// </summary>
        private void CheckPayMethodDetailCardPresentSetting(int customerID)
        {
                bool IsCardPresent = GetIsCardPresentSetup(customerID);
                foreach (NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel in PaymentDetailEntries)
                {
                    if (!NewPaymentDetailEntryViewModel.HasSetCardPresent)
                    {
                        NewPaymentDetailEntryViewModel.IsCardPresent = IsCardPresent;
                        NewPaymentDetailEntryViewModel.HasSetCardPresent = true;
                    }
                    NewPaymentDetailEntryViewModel.ShowCardPresent = IsCardPresent;
                }
        }

        private bool GetIsCardPresentSetup(int customerID)
        {
            bool returnValue; 
            // Returns the cached value or computes it while holding the cache lock. Concurrent
            // lookups therefore wait for one another, and each customer is fetched only once.
            lock (CardPresentSetupCache)
            {
                if (!CardPresentSetupCache.TryGetValue(customerID, out returnValue))
                {
                    Gateway Gateway = null;
                    try
                    {
                        Gateway = RemoteObjects.Invoke<IAdministration, NORDABEX.UMS.Shared.Models.Gateway>(r => r.FetchCustomerGatewayAssociation(customerID, GatewayType.Credit));

                    }
                    catch (Exception ex)
                    {
                        // A failed fetch is published and treated like a missing gateway, giving
                        // false. That false is cached as well, so the fetch is not retried for
                        // this customer.
                        NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                    }
                    if ((Gateway == null) || (String.IsNullOrEmpty(Gateway.CardPresentSettings)))
                    { returnValue = false; }
                    else
                    {
                        NORDABEX.Shared.Models.VendorConfig VendorConfig = CardPaymentController.CreateVendorConfig(Gateway, GatewaySettingsType.CardPresent, false);
                        // Card-present counts as set up only when the gateway has card-present
                        // settings and the vendor config built from them has a non-empty Action.
                        returnValue = (VendorConfig != null) && (!String.IsNullOrEmpty(VendorConfig.Action));
                    }
                    CardPresentSetupCache.Add(customerID, returnValue);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Adds a blank detail when the payment has none, so there is always at least one row. It
        /// then builds one row per detail before calling the base attach.
        /// </summary>
        protected override void AttachActivePayment(PaymentViewModel PaymentViewModel)
        {
            if (PaymentViewModel.PayMethodDetails.Count == 0)
                PaymentViewModel.PayMethodDetails.Add(new PayMethodDetailViewModel());
            foreach (PayMethodDetailViewModel PayMethodDetailViewModel in PaymentViewModel.PayMethodDetails)
            {
                NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel = CreateNewPaymentDetailEntryViewModel(PayMethodDetailViewModel);
                AddPaymentDetailEntry(NewPaymentDetailEntryViewModel);
            }

            base.AttachActivePayment(PaymentViewModel);
            // After the base attach, the card-present settings follow the payment's
            // customer-source transaction, if there is one, and the newest row is selected.
            PayTranViewModel PaymentCustomerTran = PaymentViewModel.PayTrans.Where(o => o.IsPaymentCustomerSource).FirstOrDefault();
            if (PaymentCustomerTran != null)
                this.CheckPayMethodDetailCardPresentSetting(PaymentCustomerTran.CustomerID);

            if (this.PaymentDetailEntries.Count() > 0)
                this.PaymentDetailEntriesView.MoveCurrentToFirst();
        }

        protected override void DetachActivePayment(PaymentViewModel PaymentViewModel)
        {
            base.DetachActivePayment(PaymentViewModel);
            // ToArray takes a snapshot because removing from the collection while enumerating it
            // would throw. Each removal runs the Remove handler, which unhooks the row.
            foreach (NewPaymentDetailEntryViewModel OldPaymentDetailEntryViewModel in _PaymentDetailEntries.ToArray())
                _PaymentDetailEntries.Remove(OldPaymentDetailEntryViewModel);
        }

        protected override void OnActivePaymentPropertyChanged(string PropertyName)
        {
            base.OnActivePaymentPropertyChanged(PropertyName);
            switch (PropertyName)
            {
                // On a BatchID change, the rows are filtered first, and then ApplyBatchPayMethods
                // picks each row's method again for the new batch.
                case nameof(PaymentViewModel.BatchID):
                    ApplyPaymentMethodFilter();
                    ApplyBatchPayMethods();
                    break;
            }
        }


        /// <summary>
        /// Keeps the rows in step with the active payment's details collection; does nothing when
        /// no payment is active.
        /// </summary>
        protected override void OnActivePaymentPayMethodDetailsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnActivePaymentPayMethodDetailsCollectionChanged(e);
            PaymentViewModel PaymentViewModel = this.ActivePayment;
            if (PaymentViewModel == null)
                return;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (PayMethodDetailViewModel NewPayMethodDetailViewModel in e.NewItems)
                    {
                        NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel = CreateNewPaymentDetailEntryViewModel(NewPayMethodDetailViewModel);
                        AddPaymentDetailEntry(NewPaymentDetailEntryViewModel);
                    }
                    // Selects the newest row, which is first in the descending view.
                    this.PaymentDetailEntriesView.MoveCurrentToFirst();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Join pairs each removed detail with the row that wraps the same detail
                    // object. ToArray collects the matches before rows are removed from the
                    // collection being joined.
                    foreach (NewPaymentDetailEntryViewModel OldPaymentDetailEntryViewModel in e.OldItems.Cast<PayMethodDetailViewModel>()
                        .Join(this.PaymentDetailEntries, o => o, p => p.PayMethodDetailViewModel, (o, p) => p).ToArray())
                    {
                        RemovePaymentDetailEntry(OldPaymentDetailEntryViewModel);
                        // The removed row is disposed here, after the collection's Remove handler
                        // has unhooked it.
                        OldPaymentDetailEntryViewModel.Dispose();
                    }
                    // As in AttachActivePayment, the payment is never left without a detail; a
                    // blank one is added back when the last one is removed.
                    if (PaymentViewModel.PayMethodDetails.Count == 0)
                        PaymentViewModel.PayMethodDetails.Add(new PayMethodDetailViewModel());
                    break;
            }
        }

        /// <summary>
        /// Chooses row methods again after the batch changes; does nothing without an active
        /// payment.
        /// </summary>
        private void ApplyBatchPayMethods()
        {
            PaymentViewModel PaymentViewModel = this.ActivePayment;
            if (PaymentViewModel == null)
                return;
            if (PaymentViewModel.HasAssignedBatch)
            {
                foreach (NewPaymentDetailEntryViewModel Item in this.PaymentDetailEntries)
                {
                    // A batch with no methods, or with only a JournalEntry method, leaves nothing
                    // to choose, so every row's selection is cleared.
                    if (PaymentViewModel.BatchPayMethods.Count() == 0 || (PaymentViewModel.BatchPayMethods.Count() == 1 && PaymentViewModel.BatchPayMethods.First().CorePayMethod == CorePayMethod.JournalEntry ))
                        Item.SelectedPayMethod = null;
                    else
                    {
                        int LastPayMethodID = LastSelectedPayMethod == null ? 0 : LastSelectedPayMethod.PayMethodID;
                        // A row keeps its method when the batch contains its ID. Otherwise it
                        // takes the remembered method if the batch has that ID; failing that, it
                        // takes the batch's first method, unless the batch list contains the row's
                        // current method object. Example: batch {Check 2, Credit 5}, row on Cash
                        // 1, remembered Credit 5, so the row switches to Credit.
                        bool contains = PaymentViewModel.BatchPayMethods.Any(o => Item.SelectedPayMethod != null && o.PayMethodID == Item.SelectedPayMethod.PayMethodID);
                        if (!contains)
                        {
                            if (PaymentViewModel.BatchPayMethods.Any(o => o.PayMethodID == LastPayMethodID))
                                Item.SelectedPayMethod = this.LastSelectedPayMethod;
                            else if (!PaymentViewModel.BatchPayMethods.Contains(Item.SelectedPayMethod))
                                Item.SelectedPayMethod = PaymentViewModel.BatchPayMethods.First();
                        }
                    }
                }
            }
            else if (PaymentViewModel.PayMasterID <= 0)
            {
                foreach (NewPaymentDetailEntryViewModel PaymentDetailEntryViewModel in this.PaymentDetailEntries)
                    PaymentDetailEntryViewModel.SelectedPayMethod = this.LastSelectedPayMethod;
            }
        }

        /// <summary>
        /// Awaits MakePaymentViewModel.Save with false and returns its ServiceResult directly to
        /// the caller.
        /// </summary>
        public async Task<ServiceResult> ProcessCardsAndEChecks(PaymentViewModel payment)
        {
            return await MakePaymentViewModel.Save(payment, false);
        }

        /// <summary>
        /// Starts SaveAsync without awaiting it; completion is reported through the SaveStarted and
        /// SaveFinished events relayed by the constructor.
        /// </summary>
        public void SavePayment(PaymentViewModel Payment)
        {
            MakePaymentViewModel.SaveAsync(Payment);
        }

        /// <summary>
        /// Builds a row for a detail, giving it its own filtered view of the shared available
        /// methods, sorted by PayMethod. The filter closure captures this row, so validity is
        /// judged per row.
        /// </summary>
        private NewPaymentDetailEntryViewModel CreateNewPaymentDetailEntryViewModel(PayMethodDetailViewModel PayMethodDetailViewModel)
        {
            PaymentMethod PaymentMethod = PayMethodDetailViewModel.PayMethod;
            NewPaymentDetailEntryViewModel PaymentDetailViewModel = new NewPaymentDetailEntryViewModel(PayMethodDetailViewModel);
            PaymentDetailViewModel.AvailablePaymentMethodsViewSource = new CollectionViewSource { Source = this._AvailablePaymentMethods, SortDescriptions = { new SortDescription("PayMethod", ListSortDirection.Ascending) } };
            PaymentDetailViewModel.AvailablePaymentMethodsViewSource.Filter += (s, e) =>
            {
                e.Accepted = PaymentDetail_Filter(PaymentDetailViewModel, e.Item);
            };
            // The detail's own method is kept when it is known and valid; otherwise the remembered
            // method is used if it is valid; otherwise no method is preselected.
            if (PaymentMethod != null && PaymentMethod.CorePayMethod != CorePayMethod.Unknown && IsValidCorePayMethod(PaymentDetailViewModel, PaymentMethod.PayMethodID, PaymentMethod.CorePayMethod))
                PaymentDetailViewModel.SelectedPayMethod = PaymentMethod;
            else if (LastSelectedPayMethod.CorePayMethod != CorePayMethod.Unknown && IsValidCorePayMethod(PaymentDetailViewModel, LastSelectedPayMethod.PayMethodID, LastSelectedPayMethod.CorePayMethod))
                PaymentDetailViewModel.SelectedPayMethod = LastSelectedPayMethod;
            // The configuration flags are copied once, at creation; only the busy flags are
            // mirrored later by the constructor's handler.
            PaymentDetailViewModel.IsCheckValidationConfigured = PrintReceiptViewModel.IsCheckValidationConfigured;
            PaymentDetailViewModel.IsPaymentStubEndorsementConfigured = PrintReceiptViewModel.IsPaymentStubEndorsementConfigured;
            return PaymentDetailViewModel;
        }

        /// <summary>
        /// Refreshes each row's available-method view so the filters run again against the current
        /// state. The flag makes nested calls during a refresh return at once.
        /// </summary>
        private void ApplyPaymentMethodFilter()
        {
            if (IsApplyingPaymentFilter)
                return;
            IsApplyingPaymentFilter = true;
            foreach (NewPaymentDetailEntryViewModel PaymentDetailViewModel in PaymentDetailEntries)
                PaymentDetailViewModel.AvailablePaymentMethodsView.Refresh();
            IsApplyingPaymentFilter = false;
        }

        private void AddPaymentDetailEntry(NewPaymentDetailEntryViewModel PaymentDetailEntry)
        {
            this._PaymentDetailEntries.Add(PaymentDetailEntry);
        }

        private void RemovePaymentDetailEntry(NewPaymentDetailEntryViewModel PaymentDetailEntry)
        {
            this._PaymentDetailEntries.Remove(PaymentDetailEntry);
        }

        private void RemovePaymentMethod(NewPaymentDetailEntryViewModel DetailViewModel)
        {
            if (ActivePayment == null)
                return;
            if (DetailViewModel == null)
                return;
            // In the selected-payment text, "~1" is replaced by the row's method name, and that
            // text then replaces "~1" in the confirmation message. Anything but Yes leaves the
            // payment unchanged.
            string PaymentAmount = Globalization.GetMessage("MSG_SELECTED_PAYMENT").Replace("~1", DetailViewModel.SelectedPaymentMethodName);
            if (System.Windows.Forms.MessageBox.Show(Globalization.GetMessage(Enumerations.ClientExceptionName.MsgRemovePaymentMethodConfirm).Replace("~1", PaymentAmount), this.FormText, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            // Removing the detail from the active payment drives the row removal through
            // OnActivePaymentPayMethodDetailsCollectionChanged.
            RemovePaymentMethodCore(DetailViewModel.PayMethodDetailViewModel);
        }

        private void RemovePaymentMethodCore(PayMethodDetailViewModel PayMethodDetailViewModel)
        {
            if (ActivePayment == null)
                return;
            this.ActivePayment.PayMethodDetails.Remove(PayMethodDetailViewModel);
        }

        /// <summary>
        /// Decides whether a method may be chosen on a given row. Each rule below can only reject,
        /// and with no active payment nothing is valid.
        /// </summary>
        private bool IsValidCorePayMethod(NewPaymentDetailEntryViewModel PaymentDetailViewModel, int PayMethodID, CorePayMethod CorePayMethod)
        {
            PaymentViewModel PaymentViewModel = this.ActivePayment;
            if (PaymentViewModel == null)
                return false;
            if (!AccountPaymentEntryHelper.IsPayMethodEditable(CorePayMethod))
                return false;
            switch (CorePayMethod)
            {
                case CorePayMethod.Credit:
                case CorePayMethod.Debit:
                    // Credit and debit require the electronic payment licence.
                    if (!LicensingManager.Instance.IsElectronicPaymentLicensed)
                        return false;
                    break;
            }
            // Rejected if any customer entry disallows this core method; a null entry list counts
            // as no restriction.
            if (CustomerPaymentEntries?.SelectMany(entry => entry.DisallowedPaymentMethods)?.Any(disallowedPayMethod => disallowedPayMethod.CorePayMethodID == (int)CorePayMethod) ?? false)
                return false;
            // If any customer is cash-only, only Cash, Check, AutoDraft and NoCharge remain
            // allowed.
            if ((CorePayMethod != CorePayMethod.Cash) &&
                (CorePayMethod != CorePayMethod.Check) &&
                (CorePayMethod != CorePayMethod.AutoDraft) &&
                (CorePayMethod != CorePayMethod.NoCharge))
            {
                if (this.CustomerPaymentEntries.Any(o => o.IsCashOnly))
                    return false;
            }
            // Only one row may use Cash. With row A on Cash, Cash is rejected for row B but stays
            // valid for A, which is left out of the check.
            if ((CorePayMethod == CorePayMethod.Cash) && (this.PaymentDetailEntries.Any(o => o != PaymentDetailViewModel && o.SelectedPayMethod != null && o.SelectedPayMethod.CorePayMethod == CorePayMethod.Cash)))
                return false;
            if (PaymentViewModel.BatchID != 0)
            {
                // For a batch not dated today, credit and debit are rejected; a null
                // BatchViewModel compares as not today and rejects them too.
                if (PaymentViewModel.BatchViewModel?.BatchDate != DateTime.Today)
                {
                    if (CorePayMethod == CorePayMethod.Credit || CorePayMethod == CorePayMethod.Debit)
                        return false;
                }
            }
            // With an assigned batch, the method's ID must be among the batch's methods.
            if (PaymentViewModel.HasAssignedBatch && !PaymentViewModel.BatchPayMethods.Any(o => o.PayMethodID == PayMethodID))
                return false;
            return true;
        }

        /// <summary>
        /// Hooks every row event that this view model relays or handles; DetachPaymentMethod
        /// unhooks the same set, so the two lists must stay matched.
        /// </summary>
        private void AttachPaymentMethod(NewPaymentDetailEntryViewModel DetailViewModel)
        {
            DetailViewModel.PropertyChanged += this.PaymentDetailEntry_PropertyChanged;
            DetailViewModel.RequestDelete += this.PaymentDetailEntry_RequestDelete;
            DetailViewModel.RequestCheckValidation += this.PaymentDetailEntry_RequestCheckValidation;
            DetailViewModel.RequestPrintPaymentStubEndorsement += this.PaymentDetailEntry_RequestPrintPaymentStubEndorsement;
            DetailViewModel.RequestFocus += this.PaymentDetailEntry_RequestFocus;
        }

        private void DetachPaymentMethod(NewPaymentDetailEntryViewModel DetailViewModel)
        {
            DetailViewModel.PropertyChanged -= this.PaymentDetailEntry_PropertyChanged;
            DetailViewModel.RequestDelete -= this.PaymentDetailEntry_RequestDelete;
            DetailViewModel.RequestCheckValidation -= this.PaymentDetailEntry_RequestCheckValidation;
            DetailViewModel.RequestPrintPaymentStubEndorsement -= this.PaymentDetailEntry_RequestPrintPaymentStubEndorsement;
            DetailViewModel.RequestFocus -= this.PaymentDetailEntry_RequestFocus;
        }

        /// <summary>
        /// Checks the argument and then delegates by customer ID.
        /// </summary>
        private void CheckPayMethodDetailStorePaymentDetails(AccountPaymentEntryViewModel entryViewModel)
        {
            if (entryViewModel == null)
                throw new ArgumentNullException(nameof(entryViewModel));

            CheckPayMethodDetailStorePaymentDetails(entryViewModel.CustomerID);
        }
        private void CheckPayMethodDetailStorePaymentDetails(int customerID)
        {
            // Fills the card-present cache, then fetches the credit gateway again for each row. A
            // row gets the store-details option only for the matching gateway vendor, and its
            // button text depends on whether a token exists.
            GetIsCardPresentSetup(customerID);
            foreach (NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel in PaymentDetailEntries)
            {
                Gateway Gateway = null;
                try
                {
                    Gateway = RemoteObjects.Invoke<IAdministration, NORDABEX.UMS.Shared.Models.Gateway>(r => r.FetchCustomerGatewayAssociation(customerID, GatewayType.Credit));
                }
                catch (Exception ex)
                {
                    NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                }
                if (Gateway?.Vendor != null)
                {
                    // ShowStorePaymentDetails is only ever set to true here; a vendor that does
                    // not match leaves it as it was.
                    if (Gateway.Vendor.VendorID.ToEnum<NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor>() == NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor.Paygistix)
                        NewPaymentDetailEntryViewModel.ShowStorePaymentDetails = true;
                    // Customer ID 0 skips the remote token lookup and counts as having no token.
                    var doesPaymentTokenExist = customerID != 0 ? RemoteObjects.Invoke<IPayment, bool>(r => r.HasPaymentToken(new Customer() { CustomerID = customerID })) : false;

                    // Update text of this button to tell user token will be updated instead of stored, depending on whether one already exists for this customer
                    if (doesPaymentTokenExist)
                        NewPaymentDetailEntryViewModel.StorePaymentDetailsText = "Update Stored Token";
                    else
                        NewPaymentDetailEntryViewModel.StorePaymentDetailsText = "Store Payment Details";
                }
            }
        }
        #endregion //Methods
    }
}
