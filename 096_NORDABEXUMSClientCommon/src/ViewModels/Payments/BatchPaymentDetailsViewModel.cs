/*
 * Drives a window that lists the payments of one batch, totals them per pay method, and offers
 * add, edit, delete, preview and refresh. The caller sets BatchID, may pass a preloaded payment
 * list, and then calls Refresh. Refresh runs on a background thread, fetches the batch header,
 * fills the filtered payment grid and builds one summary row per pay method. Add, edit and delete
 * open a dialog or call the payment service, then clear the cached list so the next refresh
 * reloads from the server. Whether a command is enabled depends on IsRefreshing, the loaded batch,
 * the selected payment and the user's access rights.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Controllers.Payments;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.Common.Utils;

using Nordabex.Ums.Wcf.Infrastructure.Shared;
using ReportType = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    #region BatchPaymentDetailsViewModel

    public class BatchPaymentDetailsViewModel : FormViewModelBase
    {
        #region Types

        /// <summary>
        /// Summary row for one pay method across the whole batch: how many pay-method entries used
        /// it and the sum of their amounts tendered. Rows are created and totalled only inside
        /// RefreshCore, before they are added to the collection.
        /// </summary>
        public class BatchPayMethodDetail : ModelBase
        {
            private int _TotalCount;
            private decimal _TotalAmountTendered;

            #region Properties

            /// <summary>
            /// Counts pay-method entries, not payments: a payment that lists this method in two
            /// entries adds 2.
            /// </summary>
            public int TotalCount
            {
                get { return _TotalCount; }
                internal set
                {
                    // The equality check suppresses redundant notifications, which
                    // BatchPayMethodDetails_ItemPropertyChanged would otherwise turn into
                    // recalculations of the batch-wide totals.
                    if (_TotalCount == value) { return; }
                    _TotalCount = value;
                    OnPropertyChanged(() => TotalCount);
                }

            }//END: TotalCount

            public decimal TotalAmountTendered
            {
                get { return _TotalAmountTendered; }
                internal set
                {
                    if (_TotalAmountTendered == value) { return; }
                    _TotalAmountTendered = value;
                    OnPropertyChanged(() => TotalAmountTendered);
                }

            }//END: TotalAmountTendered

            /// <summary>
            /// Taken from the first payment in the list that uses this pay method; later payments
            /// with the same method do not overwrite it.
            /// </summary>
            public long PayMasterID { get; internal set; }

            public string PayMethod { get; internal set; }

            #endregion Properties

            #region Constructor

            #endregion Constructor
        }//END: BatchPayMethodDetail

        #endregion Types

        #region Members

        /// <summary>
        /// A counter rather than a flag, changed with Interlocked because refreshes run on a
        /// background thread; IsRefreshing reads it as true while it is above zero.
        /// </summary>
        private int _IsRefreshing;

        /// <summary>
        /// Key used by RefreshCore for both the batch header fetch and the payment list fetch;
        /// changing it does not reload anything until Refresh is called.
        /// </summary>
        private int _BatchID;
        private BatchViewModel _Batch;

        /// <summary>
        /// The two view toggles; SyncShowPosted keeps at most one of them true at a time.
        /// </summary>
        private bool _ShowUnpostedOnly;
        private bool _ShowPostedOnly;

        /// <summary>
        /// Grid source, narrowed by the filter fields registered in the constructor and by
        /// BatchPayments_AdditionalFilter.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<BatchPaymentViewModel> _BatchPayments;
        private readonly ObservableCollectionFilterConditionsViewModel<BatchPayMethodDetail> _BatchPayMethodDetails;
        /// <summary>
        /// Cached payment list: when not null, RefreshCore reuses it instead of calling
        /// ListBatchPayments. It starts as the list passed to the constructor, and every command
        /// that changes data sets it to null before refreshing.
        /// </summary>
        private ModelCollection<BatchPayment> _BatchPaymentList { get; set; }

        private readonly DelegateCommand _AddPaymentCommand;
        private readonly DelegateCommand _EditPaymentCommand;
        private readonly DelegateCommand _DeletePaymentCommand;
        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _PreviewCommand;
        private readonly DelegateCommand _CloseCommand;
        private readonly DelegateCommand _RequestFilterFocusCommand;
        private readonly DelegateCommand _RequestGridFocusCommand;

        #endregion Members

        #region Properties

        public ICommand AddPaymentCommand
        {
            get { return _AddPaymentCommand; }
        }

        public ICommand EditPaymentCommand
        {
            get { return _EditPaymentCommand; }
        }

        public ICommand DeletePaymentCommand
        {
            get { return _DeletePaymentCommand; }
        }

        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }

        public ICommand PreviewCommand
        {
            get { return _PreviewCommand; }
        }

        public ICommand CloseCommand
        {
            get { return _CloseCommand; }
        }

        public ICommand RequestFilterFocusCommand
        {
            get { return _RequestFilterFocusCommand; }
        }

        public ICommand RequestGridFocusCommand
        {
            get { return _RequestGridFocusCommand; }
        }

        public int BatchID
        {
            get { return _BatchID; }
            set
            {
                if (_BatchID == value) { return; }
                _BatchID = value;
                OnPropertyChanged(() => BatchID);
            }

        }//END: BatchID

        public BatchViewModel Batch
        {
            get { return _Batch; }
            private set
            {
                if (_Batch == value) { return; }
                _Batch = value;
                OnPropertyChanged(() => Batch);
            }

        }//END: Batch

        /// <summary>
        /// Setting this to true clears ShowPostedOnly through SyncShowPosted; in either direction
        /// the grid filter is reapplied.
        /// </summary>
        public bool ShowUnpostedOnly
        {
            get { return _ShowUnpostedOnly; }
            set
            {
                if (_ShowUnpostedOnly == value) { return; }
                _ShowUnpostedOnly = value;
                OnPropertyChanged(() => ShowUnpostedOnly);
                SyncShowPosted(false);
            }
        }//END: ShowUnpostedOnly

        public bool ShowPostedOnly
        {
            get { return _ShowPostedOnly; }
            set
            {
                if (_ShowPostedOnly == value) { return; }
                _ShowPostedOnly = value;
                OnPropertyChanged(() => ShowPostedOnly);
                SyncShowPosted(true);
            }
        }//END: ShowPostedOnly

        /// <summary>
        /// Setting true increments the counter and setting false decrements it, so each true must
        /// be paired with a false; RefreshCore does this in its finally block.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _IsRefreshing > 0; }
            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref _IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref _IsRefreshing);
                }
                OnPropertyChanged(() => IsRefreshing);
            }

        }//END: IsRefreshing

        public BindingListFilterConditionsViewModel<BatchPaymentViewModel> BatchPayments
        {
            get { return _BatchPayments; }
        }

        /// <summary>
        /// Scans AllItems, so the current filter is ignored; an empty batch gives false here and in
        /// HasUnpostedPayments.
        /// </summary>
        public bool HasPostedPayments
        {
            get { return BatchPayments.AllItems.Any(o => o.IsPosted); }
        }

        public bool HasUnpostedPayments
        {
            get { return BatchPayments.AllItems.Any(o => !o.IsPosted); }
        }

        public bool HasMixedPostedPayments
        {
            get { return this.HasUnpostedPayments && this.HasPostedPayments; }
        }

        /// <summary>
        /// Counts only DisplayItems, so it follows the filter. Example: payments of 100 (posted),
        /// 50 and 25 with ShowPostedOnly set give a count of 1 and a DisplayedTotal of 100.
        /// </summary>
        public int DisplayedCount
        {
            get { return BatchPayments.DisplayItems.Count(); }
        }

        public decimal DisplayedTotal
        {
            get { return BatchPayments.DisplayItems.Sum(o => o.PaymentAmount); }
        }

        public ObservableCollectionFilterConditionsViewModel<BatchPayMethodDetail> BatchPayMethodDetails
        {
            get { return _BatchPayMethodDetails; }
        }

        /// <summary>
        /// Sums across all summary rows. Example: cash 50 and check 30 on one payment plus cash 20
        /// on another give rows cash (2, 70) and check (1, 30), so this is 3 and the amount
        /// tendered is 100.
        /// </summary>
        public int BatchPayMethodDetailsCount
        {
            get { return _BatchPayMethodDetails.AllItems.Sum(o => o.TotalCount); }
        }

        public decimal BatchPayMethodDetailsAmountTendered
        {
            get { return _BatchPayMethodDetails.AllItems.Sum(o => o.TotalAmountTendered); }
        }

        #endregion Properties

        #region Events

        public event EventHandler RequestFilterFocus;
        public event EventHandler RequestGridFocus;

        #endregion Events

        #region Constructor

        /// <summary>
        /// Loads no data here; the list passed in, if any, is only stored, and Refresh must be
        /// called to fill the grid.
        /// </summary>
        public BatchPaymentDetailsViewModel(ModelCollection<BatchPayment> ListOfBatchPayments = null)
        {
            this._AddPaymentCommand = new DelegateCommand(DoAddPaymentCommand, CanDoAddPaymentCommand);
            this._EditPaymentCommand = new DelegateCommand(DoEditPaymentCommand, CanDoEditPaymentCommand);
            this._DeletePaymentCommand = new DelegateCommand(DoDeletePaymentCommand, CanDoDeletePaymentCommand);
            this._RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            this._PreviewCommand = new DelegateCommand(DoPreviewCommand, CanDoPreviewCommand);
            this._CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            this._RequestFilterFocusCommand = new DelegateCommand(DoRequestFilterFocusCommand, CanDoRequestFilterFocusCommand);
            this._RequestGridFocusCommand = new DelegateCommand(DoRequestGridFocusCommand, CanDoRequestGridFocusCommand);

            #region BatchPayments
            this._BatchPayments = new BindingListFilterConditionsViewModel<BatchPaymentViewModel>();
            // Each text field gets its own matcher because a payment can hold several customers,
            // locations or pay-method entries, and a match on any one of them is enough.
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.AccountNumbers"), "AccountNumbers", FieldPropertyCompareType.Text, null, GetAccountNoFilterMatch);
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.LocationNumbers"), "LocationNumbers", FieldPropertyCompareType.Text, null, GetLocationNoFilterMatch);
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.CustomerNames"), "CustomerNames", FieldPropertyCompareType.Text, null, GetCustomerNameFilterMatch);
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.LocationAddresses"), "LocationAddresses", FieldPropertyCompareType.Text, null, GetLocationAddressFilterMatch);
            // No custom matcher is given here, so the filter component compares the PaymentAmount
            // property itself as currency.
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.PaymentAmount"), "PaymentAmount", FieldPropertyCompareType.Currency);
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.PayMethods"), "PayMethods", FieldPropertyCompareType.Text, null, this.GetPayMethodsFilterMatch);
            // Registered as Text, but its matcher compares each entry's AmountTendered as
            // currency, using the field's FormatProvider.
            this._BatchPayments.AddFilterField(ResourceHolder.GetGridHeaders("BatchPaymentDetails.AmountTendered"), "AmountTendered", FieldPropertyCompareType.Text, null, GetAmountTenderedFilterMatch);
            this._BatchPayments.AdditionalFilter = BatchPayments_AdditionalFilter;
            // Collection changes refresh the posted flags, and each filter pass refreshes the
            // displayed count and total.
            this._BatchPayments.AllItemsCollectionChanged += BatchPayments_AllItemsCollectionChanged;
            this._BatchPayments.FilterApplied += BatchPayments_FilterApplied;
            this._BatchPaymentList = ListOfBatchPayments;
            #endregion BatchPayments

            #region BatchPayMethodDetails
            this._BatchPayMethodDetails = new ObservableCollectionFilterConditionsViewModel<BatchPayMethodDetail>();
            this._BatchPayMethodDetails.AllItemsCollectionChanged += BatchPayMethodDetails_AllItemsCollectionChanged;
            this._BatchPayMethodDetails.ItemPropertyChanged += BatchPayMethodDetails_ItemPropertyChanged;
            // Keeps the summary grid ordered by pay-method name, whatever order the dictionary
            // values arrive in.
            this._BatchPayMethodDetails.AllItemsView.SortDescriptions.Add(new SortDescription("PayMethod", ListSortDirection.Ascending));
            #endregion BatchPayMethodDetails
        }

        #endregion Constructor

        #region Methods

        #region BatchPayments

        /// <summary>
        /// Runs alongside the field filters. Example: with ShowUnpostedOnly set, a posted payment
        /// returns false and is hidden. Objects that are not BatchPaymentViewModel are always
        /// excluded.
        /// </summary>
        private bool BatchPayments_AdditionalFilter(object item)
        {
            BatchPaymentViewModel tmpVM = item as BatchPaymentViewModel;
            if (tmpVM == null) { return false; }

            if (ShowUnpostedOnly && tmpVM.IsPosted) { return false; }
            if (ShowPostedOnly && !tmpVM.IsPosted) { return false; }

            return true;
        }

        /// <summary>
        /// The posted flags are raised on every change. The display totals are skipped during a
        /// bulk load and left to the filter pass that RefreshCore runs after the load.
        /// </summary>
        private void BatchPayments_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(() => HasPostedPayments);
            OnPropertyChanged(() => HasUnpostedPayments);
            OnPropertyChanged(() => HasMixedPostedPayments);

            if (BatchPayments.IsUpdating) { return; }
            RaiseDisplayTotalEvents();
        }

        private void BatchPayments_FilterApplied(object sender, EventArgs e)
        {
            RaiseDisplayTotalEvents();
        }

        private void BatchPayMethodDetails_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaiseBatchPayMethodDetailsEvents();
        }

        /// <summary>
        /// Only the two total-bearing properties affect the batch-wide sums, so other property
        /// changes are ignored.
        /// </summary>
        private void BatchPayMethodDetails_ItemPropertyChanged(object sender, NORDABEX.UMS.SDK.Common.PropertyChangedEventArgs<BatchPayMethodDetail> e)
        {
            string propertyName = e.PropertyName;
            if (
                propertyName == "TotalAmountTendered"
                || propertyName == "TotalCount"
            )
            {
                RaiseBatchPayMethodDetailsEvents();
            }
        }

        #region Filter Helpers
        /// <summary>
        /// Matches when any customer on the payment has an account number that passes the default
        /// wildcard comparison. Objects other than BatchPaymentViewModel never match. The helpers
        /// below follow the same pattern over locations, customer names, addresses and pay-method
        /// entries.
        /// </summary>
        private bool GetAccountNoFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            BatchPaymentViewModel tmpVM = instance as BatchPaymentViewModel;
            if (tmpVM == null) { return false; }

            return (
                tmpVM.Customers.Any(o => FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, o.AccountNo))
            );
        }//END: GetAccountNoFilterMatch

        private bool GetLocationNoFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            BatchPaymentViewModel tmpVM = instance as BatchPaymentViewModel;
            if (tmpVM == null) { return false; }

            return (
                tmpVM.Locations.Any(o => FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, o.LocationNo))
            );
        }//END: GetLocationNoFilterMatch

        private bool GetCustomerNameFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            BatchPaymentViewModel tmpVM = instance as BatchPaymentViewModel;
            if (tmpVM == null) { return false; }

            return (
                tmpVM.Customers.Any(o => FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, o.CustomerName))
            );
        }//END: GetCustomerNameFilterMatch

        private bool GetLocationAddressFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            BatchPaymentViewModel tmpVM = instance as BatchPaymentViewModel;
            if (tmpVM == null) { return false; }

            return (
                tmpVM.Locations.Any(o => FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, o.ShortAddress))
            );
        }//END: GetLocationAddressFilterMatch

        /// <summary>
        /// Uses the currency comparison for each entry's AmountTendered, so the filter text is read
        /// as an amount in the field's format rather than as plain text.
        /// </summary>
        private bool GetAmountTenderedFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            BatchPaymentViewModel paymentVM = instance as BatchPaymentViewModel;
            if (paymentVM == null) { return false; }

            return (
                paymentVM.PayMethodDetails.Any(o => FilterConditionsViewModel.GetIsCurrencyFilterMatch(searchWildcard, filterValue, o.AmountTendered, filterField.FormatProvider))
            );
        }//END: GetAmountTenderedFilterMatch

        /// <summary>
        /// Entries without a PayMethod are skipped before their name is read, which avoids
        /// dereferencing a null PayMethod.
        /// </summary>
        private bool GetPayMethodsFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            BatchPaymentViewModel paymentVM = instance as BatchPaymentViewModel;
            if (paymentVM == null) { return false; }

            return (
                paymentVM.PayMethodDetails.Any(o => o.PayMethod != null && FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, o.PayMethod.PayMethod))
            );
        }//END: GetPayMethodsFilterMatch
        #endregion Filter Helpers

        #endregion BatchPayments

        #region Refresh

        /// <summary>
        /// Ensures that only one RefreshCore body runs at a time; a second Refresh waits for the
        /// first to finish, then clears and reloads again.
        /// </summary>
        private readonly object RefreshLock = new object();

        /// <summary>
        /// Returns immediately. The work runs on a background thread so the caller is not blocked,
        /// and IsBackground keeps that thread from holding the process open at exit.
        /// </summary>
        public void Refresh()
        {
            (new Thread(TryRefresh) { IsBackground = true }).Start();
        }//END: Refresh

        /// <summary>
        /// The thread has no caller to throw to, so every failure from RefreshCore is reported in a
        /// message box instead.
        /// </summary>
        private void TryRefresh()
        {
            try
            {
                RefreshCore();
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }//END: TryRefresh

        /// <summary>
        /// Clears the view, fetches the batch header, loads the payments (cached or from the
        /// server), and builds the per-method summary in the same pass. It then applies both
        /// filters and asks the view to focus the grid.
        /// </summary>
        private void RefreshCore()
        {
            lock (RefreshLock)
            {
                IsRefreshing = true;
                UseWaitCursor = true;

                try
                {
                    // Clearing first disables add, edit, delete and preview while loading, because
                    // each depends on Batch. If a fetch then fails, the view stays empty.
                    this.Batch = null;
                    this.BatchPayments.ClearItems();
                    this.BatchPayMethodDetails.ClearItems();

                    #region Batch

                    // A null header leaves Batch null; the payments are still loaded, but most
                    // commands stay disabled.
                    Batch tmpInfo = RemoteObjects.Invoke((IPayment2 r) => r.FetchBatchPaymentInfo(BatchID));
                    if (tmpInfo != null)
                    {
                        Batch = new BatchViewModel(tmpInfo);
                    }
                    #endregion Batch

                    #region BatchPayments

                    // Keyed by PayMethodID, so entries from different payments merge into one row
                    // per method.
                    Dictionary<int, BatchPayMethodDetail> tmpBatchPayMethodDetailValues = new Dictionary<int, BatchPayMethodDetail>();

                    // Reuses the constructor's or the previous list unless a command cleared it; a
                    // reused list is not re-fetched.
                    if (_BatchPaymentList == null)
                    {
                        _BatchPaymentList = RemoteObjects.Invoke((IPayment r) => r.ListBatchPayments(BatchID));
                    }

                    // The additions are made inside DeferUpdate;
                    // BatchPayments_AllItemsCollectionChanged skips the display totals while
                    // BatchPayments reports IsUpdating.
                    using (this.BatchPayments.DeferUpdate())
                    {
                        foreach (BatchPayment batchPayment in _BatchPaymentList)
                        {
                            // A payment without pay-method details is still added to the grid but
                            // contributes nothing to the summary rows.
                            if (batchPayment.PayMethodDetails != null)
                            {
                                foreach (PayMethodDetail tmpPayMethodDetail in batchPayment.PayMethodDetails.Where(o => o.PayMethod != null))
                                {
                                    BatchPayMethodDetail tmpInfo2;
                                    if (!tmpBatchPayMethodDetailValues.TryGetValue(tmpPayMethodDetail.PayMethod.PayMethodID, out tmpInfo2))
                                    {
                                        // Trace: the first cash entry (50) creates the row with
                                        // this payment's PayMasterID and is then counted as 1 and
                                        // 50; a later cash entry of 20 finds the row and brings it
                                        // to 2 and 70.
                                        tmpInfo2 = new BatchPayMethodDetail { PayMasterID = batchPayment.PayMasterID, PayMethod = tmpPayMethodDetail.PayMethod.PayMethod };
                                        tmpBatchPayMethodDetailValues.Add(tmpPayMethodDetail.PayMethod.PayMethodID, tmpInfo2);
                                    }

                                    tmpInfo2.TotalCount += 1;
                                    tmpInfo2.TotalAmountTendered += tmpPayMethodDetail.AmountTendered;
                                }
                            }

                            BatchPayments.AllItems.Add
                            (
                                new BatchPaymentViewModel(batchPayment)
                            );
                        }
                    }
                    //END: using

                    BatchPayments.ApplyFilter();

                    using (BatchPayMethodDetails.DeferUpdate())
                    {
                        // Rows are added only after their totals are final, so no per-increment
                        // item notifications reach the view.
                        BatchPayMethodDetails.AllItems.AddRange(tmpBatchPayMethodDetailValues.Values);
                    }
                    BatchPayMethodDetails.ApplyFilter();
                    #endregion BatchPayments

                    // Asks the view to move keyboard focus to the payment grid once loading
                    // succeeds; it is not raised if a fetch throws.
                    this.RaiseEvent(RequestGridFocus);
                }
                finally
                {
                    // Runs even when a fetch throws, so the wait cursor and the IsRefreshing
                    // counter are always restored. The exception then propagates to TryRefresh.
                    UseWaitCursor = false;
                    IsRefreshing = false;
                }
                //END: finally
            }//END: lock
        }//END: RefreshCore
        #endregion Refresh

        #region RefreshCommand

        private void DoRefreshCommand()
        {
            // Execution is rechecked against the same rule the command uses, so it does nothing
            // while a refresh is running.
            if (!CanDoRefreshCommand()) { return; }
            // Forces a server reload; without this the list given to the constructor, or the
            // previous one, would simply be redisplayed.
            _BatchPaymentList = null;
            Refresh();
        }//END: DoRefreshCommand

        private bool CanDoRefreshCommand()
        {
            return (
                !IsRefreshing
            );
        }//END: CanDoRefreshCommand
        #endregion RefreshCommand

        #region AddPayment

        /// <summary>
        /// Opens the new-payment dialog for this batch and reloads the list from the server after
        /// the call returns. Nothing happens if no batch is loaded or no CUSIMDI is available.
        /// </summary>
        private void DoAddPaymentCommand()
        {
            if (!CanDoAddPaymentCommand()) { return; }
            BatchViewModel tmpVM = this.Batch;
            if (tmpVM == null) { return; }

            try
            {
                ICUSIMDI tmpICUSIMDI = AccessManager.CUSIMDI;
                if (tmpICUSIMDI == null) { return; }

                tmpICUSIMDI.UmsExtendedMethods.ShowNewPaymentDialog
                (
                    OwnerHandle,
                    tmpVM.BatchID
                );
                _BatchPaymentList = null;
                Refresh();
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }//END: DoAddPaymentCommand

        /// <summary>
        /// Requires add rights on batch payments and a loaded batch that is open; disabled while
        /// refreshing.
        /// </summary>
        private bool CanDoAddPaymentCommand()
        {
            if
            (
                IsRefreshing
                || !AccessHelper.CanAdd(UMSActivity.Payment_BatchPayment)
            ) { return false; }

            BatchViewModel tmpVM = this.Batch;

            return
            (
                tmpVM != null
                && tmpVM.IsOpen
            );
        }//END: CanDoAddPaymentCommand
        #endregion AddPayment

        #region EditPayment

        /// <summary>
        /// Rechecks the selection, then fetches the full payment record by PayMasterID and opens it
        /// in the payment dialog. If the fetch returns null, it stops without a message. After the
        /// dialog call it reloads from the server.
        /// </summary>
        private void DoEditPaymentCommand()
        {
            if (!CanDoEditPaymentCommand()) { return; }
            BatchPaymentViewModel tmpVM = this.BatchPayments.SelectedItem;
            if ((tmpVM == null) || tmpVM.IsPosted) { return; }
            // The action requires that every pay method be editable, in addition to the conditions
            // checked in CanDoEditPaymentCommand.
            if (!AccountPaymentEntryHelper.ArePayMethodsEditable(tmpVM.PayMethodDetails.Select(o => o.PayMethod))) { return; }

            ICUSIMDI tmpICUSIMDI = AccessManager.CUSIMDI;
            if (tmpICUSIMDI == null) { return; }

            try
            {
                Payment tmpInfo = RemoteObjects.Invoke((IPayment r) => r.FetchPayment(tmpVM.PayMasterID));
                if (tmpInfo == null) { return; }

                tmpICUSIMDI.UmsExtendedMethods.ShowNewPaymentDialog
                (
                    OwnerHandle,
                    new PaymentViewModel(tmpInfo)
                );
                _BatchPaymentList = null;
                Refresh();
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }//END: DoEditPaymentCommand

        /// <summary>
        /// Requires modify rights, an open batch, and an unposted selected payment whose pay
        /// methods AccountPaymentEntryHelper.ArePayMethodsDeletable accepts.
        /// </summary>
        private bool CanDoEditPaymentCommand()
        {
            if
            (
                IsRefreshing
                || !AccessHelper.CanModify(UMSActivity.Payment_BatchPayment)
            ) { return false; }

            BatchViewModel tmpVM = this.Batch;
            if ((tmpVM == null) || !tmpVM.IsOpen) { return false; }

            BatchPaymentViewModel tmpVM2 = this.BatchPayments.SelectedItem;
            return
            (
                (tmpVM2 != null) && !tmpVM2.IsPosted
                && AccountPaymentEntryHelper.ArePayMethodsDeletable(tmpVM2.PayMethodDetails.Select(o => o.PayMethod))
            );
        }//END: CanDoEditPaymentCommand
        #endregion EditPayment

        #region DeletePayment

        /// <summary>
        /// Asks for confirmation, looks up the unposted payment records for the selected
        /// PayMasterID, optionally asks whether to void, deletes, then reloads from the server.
        /// </summary>
        private void DoDeletePaymentCommand()
        {
            if (!CanDoDeletePaymentCommand()) { return; }
            BatchPaymentViewModel tmpVM = this.BatchPayments.SelectedItem;
            if ((tmpVM == null) || tmpVM.IsPosted) { return; }

            string tmpMessage = ResourceHolder.GetMessage(ClientExceptionName.BatchPayment_CONFIRM_DELETE_PAYMENT);
            MessageBoxResult tmpMessageBoxResult = this.ShowMessageBox(tmpMessage, MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (tmpMessageBoxResult != MessageBoxResult.Yes) { return; }
            bool voidPmt = false;

            try
            {
                ModelCollection<UnpostedPayment> tmpInfo = WcfFactoryController.Invoke
                (
                    (IPayment2 p) => p.ListUnpostedPayments3(tmpVM.PayMasterID)
                );

                // If no unposted record is found, nothing is deleted, no message is shown, and no
                // refresh runs.
                if ((tmpInfo == null) || !tmpInfo.Any()) { return; }

                // The void question is asked only when some record is voidable; answering No, or
                // having no voidable record, deletes without voiding.
                if (tmpInfo.Any(p => p.IsVoidable))
                {
                    tmpMessageBoxResult = this.ShowMessageBox(NORDABEX.UMS.FWK.UI.Properties.Resources.MSG_CONFIRM_VOID, MessageBoxButton.YesNo, MessageBoxImage.Question);
                    voidPmt = (tmpMessageBoxResult == MessageBoxResult.Yes);
                }

                // Only the first record returned is passed to the delete call.
                WcfFactoryController.Invoke
                (
                    (IPayment2 p) => p.DeleteUnpostedPayment2
                    (
                        tmpInfo.First(),
                        voidPmt
                    )
                );

                _BatchPaymentList = null;
                Refresh();
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }//END: DoDeletePaymentCommand

        /// <summary>
        /// Delete rights are checked against Core_Payment_Delete rather than the batch-payment
        /// activity; it also requires an open batch and an unposted selection.
        /// </summary>
        private bool CanDoDeletePaymentCommand()
        {
            if
            (
                IsRefreshing
                || !AccessHelper.CanDelete(UMSActivity.Core_Payment_Delete)
            ) { return false; }

            BatchViewModel tmpVM = this.Batch;
            if ((tmpVM == null) || !tmpVM.IsOpen) { return false; }

            BatchPaymentViewModel tmpVM2 = this.BatchPayments.SelectedItem;
            return
            (
                (tmpVM2 != null) && !tmpVM2.IsPosted
            );
        }//END: CanDoDeletePaymentCommand
        #endregion DeletePayment

        #region Preview

        /// <summary>
        /// Builds the report parameters as a DataSet, resolves the report layout, fetches the
        /// report data from the server and shows a preview.
        /// </summary>
        private void DoPreviewCommand()
        {
            if (!CanDoPreviewCommand()) { return; }
            BatchViewModel tmpVM = this.Batch;
            if (tmpVM == null) { return; }

            try
            {
                int tmpReportID = (int)ReportType.BatchPayment;

                // The DataSet is sent to the server as XML through GetXml, so these table and
                // column names form the parameter contract of the report query.
                DataSet tmpParameters = new DataSet();

                DataTable tmpTable = new DataTable("BatchDetail");
                tmpTable.Columns.Add("BatchID", typeof(int));
                tmpTable.Rows.Add(tmpVM.BatchID);
                tmpParameters.Tables.Add(tmpTable);

                tmpTable = new DataTable("SortBy");
                tmpTable.Columns.Add("OrderBy", typeof(string));
                tmpTable.Columns.Add("OrderByDisplay", typeof(string));
                tmpTable.Rows.Add("tblBatch.Batch", "Batch No.");
                tmpParameters.Tables.Add(tmpTable);

                tmpTable = new DataTable("BillGroup");
                tmpTable.Columns.Add("IsBillGroup", typeof(int));
                tmpTable.Rows.Add(0);
                tmpParameters.Tables.Add(tmpTable);

                tmpTable = new DataTable("tblCompany");
                tmpTable.Columns.Add("CompanyID", typeof(int));
                tmpTable.Rows.Add(AccessManager.CompanyID);
                tmpParameters.Tables.Add(tmpTable);

                NordabexReportBaseForm tmpReportForm = new NordabexReportBaseForm
                {
                    Text = string.Empty
                };

                // If either the layout or the data comes back null, nothing is shown and no
                // message appears.
                CrystalDecisions.CrystalReports.Engine.ReportDocument tmpReport = AccessManager.ReportManager.GetReportDocument
                (
                    ReportingUtils.GetReportDocumentNameDataTable(tmpReportID, AccessManager.CompanyID, 3, AccessManager.UserIDNo)
                );
                if (tmpReport != null)
                {
                    DataSet tmpData = RemoteObjects.Invoke
                    (
                        (IReport r) => r.GetReportData
                        (
                            tmpReportID,
                            AccessManager.CompanyID,
                            tmpParameters.GetXml(),
                            AccessManager.ReportManager.GetReportQueryID()
                        )
                    );

                    if (tmpData != null)
                    {
                        tmpReportForm.GenerateReport(ReportAction.Preview, tmpData, tmpReport, tmpData);
                    }
                }
                //END: if
            }
            catch (FacadeException fex)
            {
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }//END: DoPreviewCommand

        /// <summary>
        /// Requires view rights on payment reports, a loaded batch, and at least one posted payment
        /// in the whole list, regardless of the filter.
        /// </summary>
        private bool CanDoPreviewCommand()
        {
            return
            (
                !IsRefreshing
                && AccessHelper.CanView(UMSActivity.Core_Reports_Payments)

                && (this.Batch != null)
                && this.HasPostedPayments
            );
        }//END: CanDoPreviewCommand
        #endregion Preview


        #region RequestGridFocus

        /// <summary>
        /// The focus commands only raise events; the view handles them and moves the focus.
        /// </summary>
        private void DoRequestGridFocusCommand()
        {
            if (!CanDoRequestGridFocusCommand()) { return; }

            this.RaiseEvent(RequestGridFocus);
        }//END: DoRequestGridFocusCommand

        private bool CanDoRequestGridFocusCommand()
        {
            return
            (
                true
            );
        }//END: CanDoRequestGridFocusCommand
        #endregion RequestGridFocus

        #region RequestFilterFocus

        private void DoRequestFilterFocusCommand()
        {
            if (!CanDoRequestFilterFocusCommand()) { return; }

            this.RaiseEvent(RequestFilterFocus);
        }//END: DoRequestFilterFocusCommand

        private bool CanDoRequestFilterFocusCommand()
        {
            return
            (
                true
            );
        }//END: CanDoRequestFilterFocusCommand
        #endregion RequestFilterFocus

        #region Close

        /// <summary>
        /// Asks the hosting view to close through the base class request.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand()) { return; }

            RaiseRequestClose(false);
        }//END: DoCloseCommand

        private bool CanDoCloseCommand()
        {
            return
            (
                true
            );
        }//END: CanDoCloseCommand
        #endregion Close

        /// <summary>
        /// In order for the Show Posted Only and "Show Unposted Only" to work together, they need to be mutually exclusive
        /// </summary>
        private void SyncShowPosted(bool showPosted)
        {
            // Writes the other flag's backing field directly rather than through its setter. Using
            // the setter would call SyncShowPosted again, which would clear the flag just set.
            // Example: setting ShowPostedOnly true would turn ShowUnpostedOnly off, and that call
            // would then turn ShowPostedOnly off.
            if (showPosted && this.ShowUnpostedOnly)
            {
                this._ShowUnpostedOnly = false;
                OnPropertyChanged(() => ShowUnpostedOnly);
            }
            else if (!showPosted && this.ShowPostedOnly)
            {
                this._ShowPostedOnly = false;
                OnPropertyChanged(() => ShowPostedOnly);
            }
            // The filter is reapplied on every toggle change, including when the other flag was
            // already false.
            this.BatchPayments.ApplyFilter();
        }//END: SyncShowPosted

        /// <summary>
        /// The computed properties have no backing fields, so bindings re-read them only when these
        /// notifications fire.
        /// </summary>
        private void RaiseDisplayTotalEvents()
        {
            OnPropertyChanged(() => DisplayedCount);
            OnPropertyChanged(() => DisplayedTotal);
        }//END: RaiseDisplayTotalEvents

        private void RaiseBatchPayMethodDetailsEvents()
        {
            OnPropertyChanged(() => BatchPayMethodDetailsCount);
            OnPropertyChanged(() => BatchPayMethodDetailsAmountTendered);
        }//END: RaiseBatchPayMethodDetailsEvents

        /// <summary>
        /// The window title comes from the resource string rather than from batch data.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("BatchPaymentDetails");
        }//END: GetFormText
        #endregion Methods
    }//END: BatchPaymentDetailsViewModel

    #endregion BatchPaymentDetailsViewModel
}//END: namespace
