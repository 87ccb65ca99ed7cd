/*
 * Backs the dialog for adding or editing one recurring item. The caller sets ActiveItem before
 * calling Initialize, because InitializeCore throws without it. InitializeCore runs on a
 * background thread, fetches all lookup data in one remote call, fills seven filterable
 * collections, and points the item's selections at the matching view model instances. Ordered and
 * calculation services hold the same association objects; the property handler keeps the applied
 * services numbered in sequence and drives MoveUp/MoveDown. The IsInitializing counter disables
 * the commands while loading, IsTogglingAllOrderedSelect silences per-item events during bulk
 * toggles, and OK validates, persists and closes.
 */
#region Using Directives

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Discounts;
using NORDABEX.UMS.Shared.Models.Rates;
using CoreITVM = NORDABEX.UMS.Client.ViewModels.Company;
using CoreCommon = NORDABEX.UMS.Client.ViewModels.Common;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Company
{
    public class EditRecurringItemViewModel : FormViewModelBase
    {
        #region Fields

        /// <summary>
        /// GL accounts offered for the item. When the accounting interface is licensed,
        /// InitializeCore puts a blank entry with ID 0 at the head of this list.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<GLAccountViewModel> _GLAccounts;
        /// <summary>
        /// Filled with the same association instances as _CalculationServices, so a flag changed
        /// through either list is seen by both.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<RecurringItemServiceAssociationViewModel> _OrderedServices;
        private readonly ObservableCollectionFilterConditionsViewModel<RecurringItemServiceAssociationViewModel> _CalculationServices;
        private readonly ObservableCollectionFilterConditionsViewModel<ServiceViewModel> _ConditionServices;
        private readonly ObservableCollectionFilterConditionsViewModel<CoreCommon.CCMViewModel> _CCMs;
        private readonly ObservableCollectionFilterConditionsViewModel<CoreCommon.ConditionAttributeViewModel> _ConditionAttributes;
        private readonly ObservableCollectionFilterConditionsViewModel<CoreCommon.LogicalOperatorViewModel> _LogicalOperators;

        private ModelCollection<ProrateOption> _prorateOptions;

        /// <summary>
        /// The item being edited. InitializeCore reads from it and replaces its lookup references
        /// with instances taken from the collections below.
        /// </summary>
        private CoreITVM.RecurringItemViewModel _ActiveItem;
        /// <summary>
        /// Counter rather than flag: each IsInitializing = true increments it and each false
        /// decrements it, so nested or overlapping loads stay "initializing" until every one has
        /// finished.
        /// </summary>
        private Int32 _IsInitializing;

        /// <summary>
        /// True only while a select-all or unselect-all over ordered services is running. It stops
        /// RequestViewOrderedService from firing once for every item toggled.
        /// </summary>
        private Boolean IsTogglingAllOrderedSelect;

        private readonly DelegateCommand _MoveUpCommand;
        private readonly DelegateCommand _MoveDownCommand;

        private readonly DelegateCommand _SelectAllOrderedServicesCommand;
        private readonly DelegateCommand _UnselectAllOrderedServicesCommand;

        private readonly DelegateCommand _SelectAllCalculationServicesCommand;
        private readonly DelegateCommand _UnselectAllCalculationServicesCommand;

        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;

        #endregion

        #region Properties
        /// <summary>
        /// Returns a ViewModel collection of GL Accounts.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<GLAccountViewModel> GLAccounts
            => _GLAccounts;

        /// <summary>
        /// Returns a ViewModel collection of services that should be proratated in the order specified and the CCM.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<RecurringItemServiceAssociationViewModel> OrderedServices
            => _OrderedServices;

        /// <summary>
        /// Returns a ViewModel collection of the services whose values should be used to calculate the recurring item.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<RecurringItemServiceAssociationViewModel> CalculationServices
            => _CalculationServices;

        /// <summary>
        /// Returns a ViewModel collection of services that can be used as a condition.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<ServiceViewModel> ConditionServices
            => _ConditionServices;

        /// <summary>
        /// Returns a ViewModel collection of CCMs.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<CoreCommon.CCMViewModel> CCMs
            => _CCMs;

        /// <summary>
        /// Returns a ViewModel collection of available condition attributes.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<CoreCommon.ConditionAttributeViewModel> ConditionAttributes
            => _ConditionAttributes;

        /// <summary>
        /// Returns a ViewModel collection of available logical operators.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<CoreCommon.LogicalOperatorViewModel> LogicalOperators
            => _LogicalOperators;

        /// <summary>
        /// Available prorate options.
        /// </summary>
        public ModelCollection<ProrateOption> ProrateOptions
        {
            // The setter raises changing and changed notifications even when the same collection
            // is assigned again.
            get => _prorateOptions;
            set
            {
                OnPropertyChanging(() => ProrateOptions);
                _prorateOptions = value;
                OnPropertyChanged(() => ProrateOptions);
            }
        }

        /// <summary>
        /// Highest ApplyOrder among applied services, recomputed on each read. With applied orders
        /// 0, 1 and 4 it returns 4. With none applied it returns Int32.MinValue, so any applied
        /// item compares as not below it.
        /// </summary>
        public Int32 MaxOrderedServiceSortIndex
        {
            get
            {
                var Indexes = OrderedServices.AllItems
                    .Where(o => o.IsAppliedTo)
                    .Select(o => o.ApplyOrder);
                // Max() would throw on an empty sequence, hence the sentinel.
                if (!Indexes.Any())
                    return Int32.MinValue;
                return Indexes.Max();
            }
        }

        /// <summary>
        /// Lowest ApplyOrder among applied services, for example 0 for orders 0, 1 and 4. It
        /// returns Int32.MaxValue when none are applied, mirroring the maximum's sentinel.
        /// </summary>
        public Int32 MinOrderedServiceSortIndex
        {
            get
            {
                var Indexes = OrderedServices.AllItems
                    .Where(o => o.IsAppliedTo)
                    .Select(o => o.ApplyOrder);
                if (!Indexes.Any())
                    return Int32.MaxValue;
                return Indexes.Min();
            }
        }

        /// <summary>
        /// Assigning the same instance does nothing. A new instance raises changes for both
        /// ActiveItem and FormText, because GetFormText reads the item's RecurringItemID.
        /// </summary>
        public CoreITVM.RecurringItemViewModel ActiveItem
        {
            get => _ActiveItem;
            set
            {
                if (ReferenceEquals(_ActiveItem, value))
                    return;
                _ActiveItem = value;
                OnPropertyChanged(() => ActiveItem);
                OnPropertyChanged(() => FormText);

                // Whenever the ActiveItem is changed the condition service is no longer valid and needs to be reselected
                ConditionServices.ApplyFilter();
            }
        }

        /// <summary>
        /// Reads true while at least one initialization is outstanding. The private setter must be
        /// called in balanced true/false pairs, as InitializeCore does with try/finally.
        /// </summary>
        public Boolean IsInitializing
        {
            get => _IsInitializing > 0;
            private set
            {
                // Interlocked keeps the counter correct when the background initialization thread
                // and another thread change it at once.
                if (value)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);
                OnPropertyChanged(() => IsInitializing);
            }
        }

        public ICommand MoveUpCommand => _MoveUpCommand;

        public ICommand MoveDownCommand => _MoveDownCommand;

        public ICommand SelectAllOrderedServicesCommand => _SelectAllOrderedServicesCommand;

        public ICommand UnselectAllOrderedServicesCommand => _UnselectAllOrderedServicesCommand;

        public ICommand SelectAllCalculationServicesCommand => _SelectAllCalculationServicesCommand;

        public ICommand UnselectAllCalculationServicesCommand => _UnselectAllCalculationServicesCommand;

        public ICommand OKCommand => _OKCommand;

        public ICommand CloseCommand => _CloseCommand;

        /// <summary>
        /// Raised with the association that has just become applied, or whose ApplyOrder has just
        /// changed while applied, so the view can show or select it. Bulk toggles suppress it.
        /// </summary>
        public event EventHandler<EventArgs<RecurringItemServiceAssociationViewModel>> RequestViewOrderedService;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the empty collections, sets their sort orders, hooks the collection-change
        /// handlers that subscribe to each association's property changes, and pairs every command
        /// with its guard method.
        /// </summary>
        public EditRecurringItemViewModel()
        {
            _GLAccounts = new ObservableCollectionFilterConditionsViewModel<GLAccountViewModel>();
            _OrderedServices = new ObservableCollectionFilterConditionsViewModel<RecurringItemServiceAssociationViewModel>();
            _CalculationServices = new ObservableCollectionFilterConditionsViewModel<RecurringItemServiceAssociationViewModel>();
            _ConditionServices = new ObservableCollectionFilterConditionsViewModel<ServiceViewModel>();
            _CCMs = new ObservableCollectionFilterConditionsViewModel<CoreCommon.CCMViewModel>();
            _ConditionAttributes = new ObservableCollectionFilterConditionsViewModel<CoreCommon.ConditionAttributeViewModel>();
            _LogicalOperators = new ObservableCollectionFilterConditionsViewModel<CoreCommon.LogicalOperatorViewModel>();

            // Applied services sort first, then by ApplyOrder. Unapplied ones, which the handler
            // gives Int32.MinValue, fall to the bottom and are ordered by billable, available and
            // name.
            _OrderedServices.AllItemsView.SortDescriptions.Add(new SortDescription("IsAppliedTo", ListSortDirection.Descending));
            _OrderedServices.AllItemsView.SortDescriptions.Add(new SortDescription("ApplyOrder", ListSortDirection.Ascending));
            _OrderedServices.AllItemsView.SortDescriptions.Add(new SortDescription("Service.IsBillable", ListSortDirection.Descending));
            _OrderedServices.AllItemsView.SortDescriptions.Add(new SortDescription("Service.IsAvailable", ListSortDirection.Descending));
            _OrderedServices.AllItemsView.SortDescriptions.Add(new SortDescription("Service.DisplayName", ListSortDirection.Ascending));
            // Attaching per-item handlers through collection changes means any association added
            // later is watched without extra calls.
            _OrderedServices.AllItemsCollectionChanged += OrderedServices_AllItemsCollectionChanged;

            // Calculation services have no apply order, so only billable, available and name
            // decide their position.
            _CalculationServices.AllItemsView.SortDescriptions.Add(new SortDescription("Service.IsBillable", ListSortDirection.Descending));
            _CalculationServices.AllItemsView.SortDescriptions.Add(new SortDescription("Service.IsAvailable", ListSortDirection.Descending));
            _CalculationServices.AllItemsView.SortDescriptions.Add(new SortDescription("Service.DisplayName", ListSortDirection.Ascending));
            _CalculationServices.AllItemsCollectionChanged += CalculationServices_AllItemsCollectionChanged;

            _ConditionServices.AllItemsView.SortDescriptions.Add(new SortDescription("IsBillable", ListSortDirection.Descending));
            _ConditionServices.AllItemsView.SortDescriptions.Add(new SortDescription("IsAvailable", ListSortDirection.Descending));
            _ConditionServices.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

            _GLAccounts.AllItemsView.SortDescriptions.Add(new SortDescription("GLAccountNo", ListSortDirection.Ascending));

            _CCMs.AllItemsView.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            _ConditionAttributes.AllItemsView.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            _LogicalOperators.AllItemsView.SortDescriptions.Add(new SortDescription("Description", ListSortDirection.Ascending));

            // Each command's Can... method is also called at the start of its Do... method, so
            // running a command whose guard is false does nothing.
            _MoveUpCommand = new DelegateCommand(DoMoveUpCommand, CanDoMoveUpCommand);
            _MoveDownCommand = new DelegateCommand(DoMoveDownCommand, CanDoMoveDownCommand);

            _SelectAllOrderedServicesCommand = new DelegateCommand(DoSelectAllOrderedServicesCommand, CanDoSelectAllOrderedServicesCommand);
            _UnselectAllOrderedServicesCommand = new DelegateCommand(DoUnselectAllOrderedServicesCommand, CanDoUnselectAllOrderedServicesCommand);

            _SelectAllCalculationServicesCommand = new DelegateCommand(DoSelectAllCalculationServicesCommand, CanDoSelectAllCalculationServicesCommand);
            _UnselectAllCalculationServicesCommand = new DelegateCommand(DoUnselectAllCalculationServicesCommand, CanDoUnselectAllCalculationServicesCommand);

            _OKCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles only Add and Remove: each new association is subscribed to the ordering handler
        /// and each removed one is unsubscribed.
        /// </summary>
        private void OrderedServices_AllItemsCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var Item in e.NewItems.Cast<RecurringItemServiceAssociationViewModel>())
                        AttachOrderedService(Item);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var Item in e.OldItems.Cast<RecurringItemServiceAssociationViewModel>())
                        DetachOrderedService(Item);
                    break;
            }
        }

        /// <summary>
        /// Keeps applied services numbered in sequence. A service that becomes applied is placed
        /// after the current last one; a service that stops being applied leaves the sequence.
        /// </summary>
        private void OrderedServiceViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            var Sender = sender as RecurringItemServiceAssociationViewModel;
            if (Sender is null)
                return;
            switch (e.PropertyName)
            {
                case "IsAppliedTo":
                    {
                        Boolean RequestSelect = false;
                        if (Sender.IsAppliedTo)
                        {
                            // Other applied services exist, so this one is appended: with applied
                            // orders 0, 1 and 4 it gets 5. The ServiceID test leaves Sender out,
                            // because Sender already reads as applied and may still hold an old
                            // order.
                            if (OrderedServices.AllItems.Where(o => o.IsAppliedTo && !(o.Service.ServiceID == Sender.Service.ServiceID)).Any())
                                Sender.ApplyOrder = MaxOrderedServiceSortIndex + 1;
                            else
                                Sender.ApplyOrder = 0;
                            RequestSelect = true;
                        }
                        else
                            Sender.ApplyOrder = Int32.MinValue;
                        // The sort descriptions depend on IsAppliedTo and ApplyOrder, so the view
                        // must be re-sorted by hand after either changes.
                        OrderedServices.AllItemsView.Refresh();
                        if (!IsTogglingAllOrderedSelect && RequestSelect)
                            Events.RaiseEvent(this, RequestViewOrderedService, Sender);
                    }
                    break;
                case "ApplyOrder":
                    {
                        // Max/Min are computed properties, so their notifications are raised
                        // whenever an order changes. This also updates anything bound to them.
                        RaiseOrderedSortIndexEvents();
                        if (!IsTogglingAllOrderedSelect && Sender.IsAppliedTo)
                            Events.RaiseEvent(this, RequestViewOrderedService, Sender);
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors the ordered-services handler for the calculation list. It subscribes the
        /// separate calculation handler to each added association and unsubscribes each removed
        /// one.
        /// </summary>
        private void CalculationServices_AllItemsCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var Item in e.NewItems.Cast<RecurringItemServiceAssociationViewModel>())
                        AttachCalculationService(Item);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var Item in e.OldItems.Cast<RecurringItemServiceAssociationViewModel>())
                        DetachCalculationService(Item);
                    break;
            }
        }

        private void CalculationServiceViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {

        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns at once. Loading runs on a background thread, and IsBackground means an
        /// unfinished load does not keep the process alive when the app exits.
        /// </summary>
        internal void Initialize()
        {
            var Thread = new Thread(TryInitializeCore)
            {
                IsBackground = true
            };
            Thread.Start();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Thread entry point. Any failure is reported in a message box instead of being thrown on
        /// the worker thread. The FacadeException catch must come before the general one, or it
        /// would never be reached.
        /// </summary>
        private void TryInitializeCore()
        {
            try
            {
                InitializeCore();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }

        /// <summary>
        /// Loads every lookup list for the active item's company and links the item's current
        /// selections to the loaded view models. Commands stay disabled until it finishes.
        /// </summary>
        private void InitializeCore()
        {
            IsInitializing = true;
            // Both flags are reset in the finally block, so a thrown exception still re-enables
            // the commands and clears the wait cursor.
            UseWaitCursor = true;
            try
            {
                // The lists are cleared before the checks below, so a failed initialization leaves
                // them empty rather than holding stale data.
                GLAccounts.ClearItems();
                OrderedServices.ClearItems();
                CalculationServices.ClearItems();
                ConditionServices.ClearItems();
                CCMs.ClearItems();
                ConditionAttributes.ClearItems();
                LogicalOperators.ClearItems();

                var ActiveItem = this.ActiveItem;
                if (ActiveItem is null)
                    throw new InvalidOperationException("Cannot initialize without an active item.");
                // A CompanyID of zero or less means the item has no company whose lookup data
                // could be loaded.
                if (ActiveItem.CompanyID <= 0)
                    throw new InvalidOperationException("Active item is not associated with a company.");

                // One round trip returns the GL accounts, services, rate-usage services, CCMs,
                // condition attributes, logical operators and prorate options used below.
                var Prepopulate = RemoteObjects.Invoke((ICompany r) =>
                    r.EditRecurringItemPrepopulate(ActiveItem.CompanyID));

                // Only populate the GL Accounts if the accounting interface is enabled
                if (LicensingManager.Instance.IsAccountingInterfaceLicensed)
                {
                    // DeferUpdate batches the additions. The filter is applied after the using
                    // block ends, so it runs once on the complete list.
                    using (GLAccounts.DeferUpdate())
                    {
                        // Blank first entry with ID 0, so the dropdown can show "no account". Only
                        // the server's accounts are matched against the item's GLAccountID below,
                        // so this entry is never assigned to GLAccount.
                        GLAccounts.AllItems.Add(new GLAccountViewModel(new GLAccount
                        {
                            GLAccountID = 0,
                            GLAccountNo = String.Empty,
                            Description = String.Empty
                        }));
                        foreach (var Item in Prepopulate.GLAccounts)
                        {
                            var ViewModel = new GLAccountViewModel(Item);
                            // The item's GLAccount is pointed at the same instance stored in the
                            // list, so the selection matches an entry in the list.
                            if (Item.GLAccountID == ActiveItem.GLAccountID)
                                ActiveItem.GLAccount = ViewModel;
                            GLAccounts.AllItems.Add(ViewModel);
                        }
                    }
                    GLAccounts.ApplyFilter();
                }

                // Build out some unselected services for recurring item.
                // This adds any current services the recurring item has.
                foreach (var Item in Prepopulate.Services)
                {
                    // Existing associations keep their flags and order and only get a fresh
                    // Service view model. Services the item has never used get a new association
                    // with default flags. Associations whose service is not in the server list
                    // stay as they are.
                    var Association = ActiveItem.ServiceAssociations
                        .Where(o => o.Service != null && o.Service.ServiceID == Item.ServiceID)
                        .FirstOrDefault();
                    if (Association != null)
                        Association.Service = new ServiceViewModel(Item);
                    else
                        ActiveItem.ServiceAssociations.Add(new RecurringItemServiceAssociationViewModel(new RecurringItemServiceAssociation() { Service = Item }));
                }

                using (OrderedServices.DeferUpdate())
                using (CalculationServices.DeferUpdate())
                {
                    // The same association object goes into both lists, so toggling it in one list
                    // changes the same object the other list shows.
                    foreach (var Item in ActiveItem.ServiceAssociations)
                    {
                        OrderedServices.AllItems.Add(Item);
                        CalculationServices.AllItems.Add(Item);
                    }
                }
                CalculationServices.ApplyFilter();
                OrderedServices.ApplyFilter();

                using (ConditionServices.DeferUpdate())
                {
                    foreach (var Item in Prepopulate.Services)
                    {
                        // Condition services get their own ServiceViewModel instances, separate
                        // from those inside the associations. The item's ConditionService is
                        // matched by ServiceID to the instance shown in this list.
                        var ViewModel = new ServiceViewModel(Item);
                        if (ActiveItem.ConditionServiceID == Item.ServiceID)
                            ActiveItem.ConditionService = ViewModel;
                        // For example, a service whose ID also appears in RateUsageServices is
                        // flagged IsRateUsage; all others are false.
                        ViewModel.IsRateUsage = Prepopulate.RateUsageServices.Any(o => o.ServiceID == Item.ServiceID);
                        ConditionServices.AllItems.Add(ViewModel);
                    }
                }
                ConditionServices.ApplyFilter();

                using (CCMs.DeferUpdate())
                    foreach (var Item in Prepopulate.CCMs)
                    {
                        var ViewModel = new CoreCommon.CCMViewModel(Item);
                        // CCMs, attributes and operators follow the same pattern: the item's
                        // reference is replaced by the list's instance when the ID or enum value
                        // matches.
                        if (ActiveItem.CCMID == Item.CCMID)
                            ActiveItem.CCM = ViewModel;
                        CCMs.AllItems.Add(ViewModel);
                    }
                CCMs.ApplyFilter();

                using (ConditionAttributes.DeferUpdate())
                    foreach (var Item in Prepopulate.ConditionAttributes)
                    {
                        var ViewModel = new CoreCommon.ConditionAttributeViewModel(Item);
                        if (ActiveItem.ConditionAttributeEnum == ViewModel.ConditionAttributeEnum)
                            ActiveItem.ConditionAttribute = ViewModel;
                        ConditionAttributes.AllItems.Add(ViewModel);
                    }
                ConditionAttributes.ApplyFilter();

                using (LogicalOperators.DeferUpdate())
                    foreach (var Item in Prepopulate.LogicalOperators)
                    {
                        var ViewModel = new CoreCommon.LogicalOperatorViewModel(Item);
                        if (ActiveItem.LogicalOperatorEnum == ViewModel.LogicalOperatorEnum)
                            ActiveItem.LogicalOperator = ViewModel;
                        LogicalOperators.AllItems.Add(ViewModel);
                    }
                LogicalOperators.ApplyFilter();

                // Prepopulate is already known to be non-null here. The fallback only covers a
                // null ProrateOptions, leaving an empty collection instead of null for bindings.
                ProrateOptions = Prepopulate?.ProrateOptions ?? new ModelCollection<ProrateOption>();
            }
            finally
            {
                UseWaitCursor = false;
                IsInitializing = false;
            }
        }

        /// <summary>
        /// Swaps the selected applied service with its nearest applied neighbour of lower
        /// ApplyOrder. With applied orders 0, 2 and 5 and the item at 5 selected, the partner is
        /// the item at 2.
        /// </summary>
        private void DoMoveUpCommand()
        {
            // The guard is repeated because the command may run after its CanExecute state has
            // gone stale.
            if (!CanDoMoveUpCommand())
                return;
            var SelectedItem = OrderedServices.SelectedItem;
            if (SelectedItem is null || !CanMoveUpService(SelectedItem))
                return;

            var OtherItem = OrderedServices.AllItems
                .Where(o => o.IsAppliedTo && o.ApplyOrder < SelectedItem.ApplyOrder)
                .OrderByDescending(o => o.ApplyOrder)
                .FirstOrDefault();
            if (OtherItem is null)
                return;
            SwapSortIndex(SelectedItem, OtherItem);
        }

        /// <summary>
        /// False while loading or with no selection. Otherwise the item must be applied and not
        /// already hold the minimum order.
        /// </summary>
        private Boolean CanDoMoveUpCommand()
        {
            if (IsInitializing)
                return false;
            var SelectedItem = OrderedServices.SelectedItem;
            return SelectedItem is null ? false : CanMoveUpService(SelectedItem);
        }

        /// <summary>
        /// Counterpart of MoveUp: the partner is the applied service with the smallest ApplyOrder
        /// above the selected one. With orders 0, 2 and 5 and 0 selected, the partner is the item
        /// at 2.
        /// </summary>
        private void DoMoveDownCommand()
        {
            if (!CanDoMoveDownCommand())
                return;
            var SelectedItem = OrderedServices.SelectedItem;
            if (SelectedItem is null || !CanMoveDownService(SelectedItem))
                return;

            var OtherItem = OrderedServices.AllItems
                .Where(o => o.IsAppliedTo && o.ApplyOrder > SelectedItem.ApplyOrder)
                .OrderBy(o => o.ApplyOrder)
                .FirstOrDefault();
            if (OtherItem is null)
                return;
            SwapSortIndex(SelectedItem, OtherItem);
        }

        private Boolean CanDoMoveDownCommand()
        {
            if (IsInitializing)
                return false;
            var SelectedItem = OrderedServices.SelectedItem;
            return SelectedItem is null ? false : CanMoveDownService(SelectedItem);
        }

        /// <summary>
        /// Applies every unapplied ordered service. Each assignment goes through the property
        /// handler, so the services are appended one after another in the order AllItems lists
        /// them.
        /// </summary>
        private void DoSelectAllOrderedServicesCommand()
        {
            if (!CanDoSelectAllOrderedServicesCommand())
                return;
            // The flag stays set through the whole loop and is cleared in finally, so one bulk
            // action does not ask the view to show each service in turn.
            IsTogglingAllOrderedSelect = true;
            try
            {
                foreach (var Item in OrderedServices.AllItems.Where(o => !o.IsAppliedTo))
                    Item.IsAppliedTo = true;
            }
            finally { IsTogglingAllOrderedSelect = false; }
        }

        private Boolean CanDoSelectAllOrderedServicesCommand()
        {
            return IsInitializing ? false : OrderedServices.AllItems.Where(o => !o.IsAppliedTo).Any();
        }

        /// <summary>
        /// Un-applies every applied ordered service. The handler resets each one's ApplyOrder to
        /// Int32.MinValue, and the flag suppresses the view requests.
        /// </summary>
        private void DoUnselectAllOrderedServicesCommand()
        {
            if (!CanDoUnselectAllOrderedServicesCommand())
                return;
            IsTogglingAllOrderedSelect = true;
            try
            {
                foreach (var Item in OrderedServices.AllItems.Where(o => o.IsAppliedTo))
                    Item.IsAppliedTo = false;
            }
            finally { IsTogglingAllOrderedSelect = false; }
        }

        private Boolean CanDoUnselectAllOrderedServicesCommand()
        {
            return IsInitializing ? false : OrderedServices.AllItems.Where(o => o.IsAppliedTo).Any();
        }

        /// <summary>
        /// Calculation flags do not feed the ordering handler, so no suppression flag is needed
        /// here.
        /// </summary>
        private void DoSelectAllCalculationServicesCommand()
        {
            if (!CanDoSelectAllCalculationServicesCommand())
                return;
            foreach (var Item in CalculationServices.AllItems.Where(o => !o.IsCalculatedFrom))
                Item.IsCalculatedFrom = true;
        }

        /// <summary>
        /// Enabled only when loading has finished and at least one service is not yet calculated
        /// from.
        /// </summary>
        private Boolean CanDoSelectAllCalculationServicesCommand()
        {
            return IsInitializing ? false : CalculationServices.AllItems.Where(o => !o.IsCalculatedFrom).Any();
        }

        private void DoUnselectAllCalculationServicesCommand()
        {
            if (!CanDoUnselectAllCalculationServicesCommand())
                return;
            foreach (var Item in CalculationServices.AllItems.Where(o => o.IsCalculatedFrom))
                Item.IsCalculatedFrom = false;
        }

        private Boolean CanDoUnselectAllCalculationServicesCommand()
        {
            return IsInitializing ? false : CalculationServices.AllItems.Where(o => o.IsCalculatedFrom).Any();
        }

        /// <summary>
        /// Validates and saves the item, then closes the dialog with a positive result. If the item
        /// is invalid or saving fails, the dialog stays open.
        /// </summary>
        private void DoOKCommand()
        {
            if (!CanDoOKCommand())
                return;
            var ActiveItem = this.ActiveItem;
            if (ActiveItem is null)
                return;
            // Validation is switched on at the first OK only. NotifyAllPropertiesChanged makes
            // bindings re-read every property so the errors appear at once.
            if (!ActiveItem.IsDataAnnotationValidationEnabled)
            {
                ActiveItem.IsDataAnnotationValidationEnabled = true;
                ActiveItem.NotifyAllPropertiesChanged();
            }
            if (!ActiveItem.IsValid)
                return;
            try
            {
                // Stamps the current user on the model before it is sent to the server.
                ActiveItem.Model.UserAlteredID = AccessManager.UserIDNo;
                RemoteObjects.Invoke((ICompany r) =>
                {
                    r.PersistRecurringItem(ActiveItem.Model);
                });
                // Reached only when PersistRecurringItem returned without throwing.
                RaiseRequestClose(true);
            }
            catch (FacadeException fex)
            {
                // The server's exception lists the failing columns; passing them to the item lets
                // it mark those fields.
                ActiveItem.NotifyExceptions(fex.ListColumns);
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }

        /// <summary>
        /// OK is unavailable while loading or when there is no item to save.
        /// </summary>
        private Boolean CanDoOKCommand()
        {
            return IsInitializing ? false : ActiveItem != null;
        }

        /// <summary>
        /// Closes with a negative result without saving. It is always enabled, even during
        /// initialization.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;
            RaiseRequestClose(false);
        }

        private Boolean CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// Swaps the SortIndex values of two ISortIndex objects and re-sorts the ordered view.
        /// Either argument being null throws before anything changes.
        /// </summary>
        private void SwapSortIndex(ISortIndex op1, ISortIndex op2)
        {
            if (op1 is null)
                throw new ArgumentNullException(nameof(op1));
            if (op2 is null)
                throw new ArgumentNullException(nameof(op2));
            var Temp = op1.SortIndex;
            op1.SortIndex = op2.SortIndex;
            op2.SortIndex = Temp;
            OrderedServices.AllItemsView.Refresh();
        }

        /// <summary>
        /// An item can move up only when applied and not already at the lowest applied order. With
        /// applied orders 0, 2 and 5, the item at 0 cannot move.
        /// </summary>
        private Boolean CanMoveUpService(RecurringItemServiceAssociationViewModel serviceViewModel)
        {
            if (serviceViewModel is null)
                throw new ArgumentNullException(nameof(serviceViewModel));
            return serviceViewModel.IsAppliedTo && serviceViewModel.ApplyOrder > MinOrderedServiceSortIndex;
        }

        /// <summary>
        /// Requires the item to be applied with an order below the current maximum. With orders 0,
        /// 2 and 5, only the item at 5 is blocked.
        /// </summary>
        private Boolean CanMoveDownService(RecurringItemServiceAssociationViewModel serviceViewModel)
        {
            if (serviceViewModel is null)
                throw new ArgumentNullException(nameof(serviceViewModel));
            return serviceViewModel.IsAppliedTo && serviceViewModel.ApplyOrder < MaxOrderedServiceSortIndex;
        }

        /// <summary>
        /// A null entry in the added items throws here, inside the collection-change handler.
        /// </summary>
        private void AttachOrderedService(RecurringItemServiceAssociationViewModel serviceViewModel)
        {
            if (serviceViewModel is null)
                throw new ArgumentNullException(nameof(serviceViewModel));
            serviceViewModel.PropertyChanged += OrderedServiceViewModel_PropertyChanged;
        }

        private void DetachOrderedService(RecurringItemServiceAssociationViewModel serviceViewModel)
        {
            if (serviceViewModel is null)
                throw new ArgumentNullException(nameof(serviceViewModel));
            serviceViewModel.PropertyChanged -= OrderedServiceViewModel_PropertyChanged;
        }

        private void AttachCalculationService(RecurringItemServiceAssociationViewModel serviceViewModel)
        {
            if (serviceViewModel is null)
                throw new ArgumentNullException(nameof(serviceViewModel));
            serviceViewModel.PropertyChanged += CalculationServiceViewModel_PropertyChanged;
        }

        private void DetachCalculationService(RecurringItemServiceAssociationViewModel serviceViewModel)
        {
            if (serviceViewModel is null)
                throw new ArgumentNullException(nameof(serviceViewModel));
            serviceViewModel.PropertyChanged -= CalculationServiceViewModel_PropertyChanged;
        }

        /// <summary>
        /// Raised by hand because both properties are computed from the items and have no setters
        /// to raise it.
        /// </summary>
        private void RaiseOrderedSortIndexEvents()
        {
            OnPropertyChanged(() => MaxOrderedServiceSortIndex);
            OnPropertyChanged(() => MinOrderedServiceSortIndex);
        }

        #endregion

        /// <summary>
        /// Uses the Edit title for a saved item (RecurringItemID above zero). A new item, or no
        /// item at all, gets the Add title.
        /// </summary>
        protected override String GetFormText()
        {
            var Item = ActiveItem;
            if (Item != null && Item.RecurringItemID > 0)
                return AccessManager.GetFormText("EditRecurringItem", FormMode.Edit);
            return AccessManager.GetFormText("EditRecurringItem", FormMode.Add);
        }
    }
}
