/*
 * Holds the user's choice of how to limit a query and converts it to and from DataSets and
 * LimitOption models. The choice is a limit option plus either the selected cycles, routes or
 * communities, a validated customer/location or bill group, and a set of code filters. Create
 * builds the model from a server DataSet and can reapply the last-used settings, which are kept in
 * a lock-guarded static shared by all instances. Each of the cycle, route and community lists is
 * wrapped by two views: an "All" view filtered by FilterText and a "Selected" view filtered by
 * IsSelected, and any item's IsSelected change re-applies the selected filters and re-raises the
 * option-related notifications. Account, location and bill group entry and lookups are handed to
 * an AccountLookupViewModelEx whose events feed the lookup result properties, while code filters
 * are handed to a CodeFiltersViewModel; the validation indexer only reports errors once
 * IsValidating is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.Windows.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Represents the BaseLimitOptions
    /// </summary>
    public class BaseLimitOptionsViewModel : ViewModelBase<BaseLimitOptions>
    {
        /// <summary>
        /// Guards GlobalBaseLimitOptions; SaveGlobalLimitOptions and LoadGlobalLimitOptions both
        /// take it, so a save and a load from different threads never interleave.
        /// </summary>
        private static readonly object GlobalBaseLimitOptionsLock = new object();
        /// <summary>
        /// Last-saved settings shared by every instance in the process. It is null until the first
        /// save, and loading then does nothing. It carries a company ID so settings from one
        /// company are not applied to another.
        /// </summary>
        private static SavedBaseLimitOptions GlobalBaseLimitOptions;

        /// <summary>
        /// The current item of this view is the selected limit option; its CurrentChanged event
        /// drives the option-related notifications.
        /// </summary>
        private readonly ListCollectionView _LimitOptionsView;
        /// <summary>
        /// The three All views show every item narrowed by FilterText through ApplyFilterText; the
        /// three Selected views wrap the same lists but show only items whose IsSelected is true.
        /// </summary>
        private readonly ListCollectionView _AllCyclesView;
        private readonly ListCollectionView _AllRoutesView;
        private readonly ListCollectionView _AllCommunitiesView;
        private readonly ListCollectionView _SelectedCyclesView;
        private readonly ListCollectionView _SelectedRoutesView;
        private readonly ListCollectionView _SelectedCommunitiesView;
        private readonly DelegateCommand _SelectLimitItemsCommand;
        private readonly DelegateCommand _ClearCommand;
        private readonly DelegateCommand _ClearFilterCommand;
        private readonly DelegateCommand _SearchAccountNumberCommand;
        private readonly DelegateCommand _SearchLocationNumberCommand;
        private readonly DelegateCommand _SearchBillGroupCommand;

        private readonly DelegateCommand _AddCodeFilterCommand;
        private readonly DelegateCommand _DeleteCodeFilterCommand;
        private readonly DelegateCommand _DeleteAllCodeFiltersCommand;

        private readonly DelegateCommand _SelectAllCommand;
        private readonly DelegateCommand _DeselectAllCommand;

        /// <summary>
        /// Owns account, location and bill group entry and lookups. Several properties below pass
        /// straight through to it, and its events update the lookup results held here.
        /// </summary>
        private readonly AccountLookupViewModelEx AccountLookupViewModelEx;
        /// <summary>
        /// Owns the code filter list; Export, Load, Import and GetLimitOptions all delegate their
        /// code filter part to it.
        /// </summary>
        private readonly CodeFiltersViewModel CodeFiltersViewModel;

        /// <summary>
        /// Validated customer/location, set from a lookup, saved settings or an import. Null means
        /// not validated, which the indexer reports as an error while the CustomerLocation option
        /// is selected.
        /// </summary>
        private CustomerLocationResult _CustomerLocationLookupResult;
        private CustomerLocationResult _BillGroupLookupResult;
        private string _FilterText;
        private IWin32Window _Owner;
        /// <summary>
        /// A counter rather than a flag, so overlapping lookups keep the wait cursor until the last
        /// one ends; it is changed only through Interlocked.
        /// </summary>
        private int _UseWaitCursor;
        /// <summary>
        /// Validation stays off until this is set, so the indexer returns no errors during
        /// construction and loading.
        /// </summary>
        private bool _IsValidating;


        /// <summary>
        /// Creates a new instance of <see cref="BaseLimitOptionsViewModel"/>
        /// using the default values
        /// </summary>
        public static BaseLimitOptionsViewModel Create()
        {
            // Uses the logged-in company and reapplies the last-used settings.
            return Create(AccessManager.CompanyID, true);
        }


        /// <summary>
        /// Creates a new instance of <see cref="BaseLimitOptionsViewModel"/>
        /// using the default values for the given <paramref name="CompanyID"/>
        /// </summary>
        public static BaseLimitOptionsViewModel Create(int CompanyID, bool LoadGlobalBaseLimits)
        {
            // The constructor needs the fully built model, so the server round trip in
            // CreateBaseLimitOptions happens first and any exception it throws propagates out of
            // Create.
            BaseLimitOptionsViewModel VM = new BaseLimitOptionsViewModel(CreateBaseLimitOptions(CompanyID));
            // Loading runs after construction so the item handlers are already attached and the
            // views and notifications follow the restored selections.
            if (LoadGlobalBaseLimits)
                VM.LoadGlobalLimitOptions(); // load the global limit options - the last used ones
            return VM;
        }


        /// <summary>
        /// Builds the model from the PrePopulateLimitOptions DataSet. The company and limit option
        /// tables are required and cause an InvalidOperationException when missing or empty; the
        /// cycle, route and community tables are optional and become empty arrays when absent.
        /// </summary>
        private static BaseLimitOptions CreateBaseLimitOptions(int CompanyID)
        {
            BaseLimitOptions Result = new BaseLimitOptions();

            DataSet BaseLimitOptionsDataSet = RemoteObjects.Invoke<ICommonUtils, DataSet>(r => r.PrePopulateLimitOptions(CompanyID));
            if (BaseLimitOptionsDataSet == null)
                throw new InvalidOperationException("BaseLimitOptionsDataSet null");

            DataTable CompanyTable = BaseLimitOptionsDataSet.Tables["tblCompany"];
            if (CompanyTable == null || CompanyTable.Rows.Count == 0)
                throw new InvalidOperationException("CompanyTable empty");

            // Only the first company row is read; any further rows are ignored.
            DataRow DownloadSettingsRow = CompanyTable.Rows[0];
            Result.CompanyID = DownloadSettingsRow.GetValue<int>("CompanyID");
            Result.AccountNoLength = DownloadSettingsRow.GetValue<int>("AccountNoLength");
            Result.LocationNoLength = DownloadSettingsRow.GetValue<int>("LocationNoLength");

            DataTable LimitOptionTable = BaseLimitOptionsDataSet.Tables["LimitOption"];
            if (LimitOptionTable == null || LimitOptionTable.Rows.Count == 0)
                throw new InvalidOperationException("LimitOptionTable empty");

            // Each row gives a LimitOptionInfo from its const_val and const_name columns. Row
            // order is kept, so the first row becomes the initial current option in the
            // constructor.
            IEnumerable<LimitOptionInfo> LimitOptions =
                from r in LimitOptionTable.Rows.Cast<DataRow>()
                select new LimitOptionInfo(r.GetValue<int>("const_val"), r.GetValue<string>("const_name"));

            // ToArray gives a fixed-size array, which the constructor wraps in a
            // ListCollectionView through its IList interface.
            Result.LimitOptions = LimitOptions.ToArray();

            DataTable CycleTable = BaseLimitOptionsDataSet.Tables["Cycle"];
            if (CycleTable != null)
            {
                IEnumerable<CycleInfo> Cycles =
                    from r in CycleTable.Rows.Cast<DataRow>()
                    select new CycleInfo(r.GetValue<int>("CycleID"), r.GetValue<string>("Cycle"), r.GetValue<string>("CycleCode"));

                Result.Cycles = Cycles.ToArray();
            }
            else
            {
                // An empty array instead of null lets later Count checks, views and enumerations
                // work without null checks.
                Result.Cycles = new CycleInfo[0];
            }

            DataTable RouteTable = BaseLimitOptionsDataSet.Tables["Route"];
            if (RouteTable != null)
            {
                IEnumerable<RouteInfo> Routes =
                    from r in RouteTable.Rows.Cast<DataRow>()
                    select new RouteInfo(r.GetValue<int>("RouteID"), r.GetValue<string>("Route"), r.GetValue<string>("RouteNo"));

                Result.Routes = Routes.ToArray();
            }
            else
            {
                Result.Routes = new RouteInfo[0];
            }

            DataTable CommunityTable = BaseLimitOptionsDataSet.Tables["Community"];
            if (CommunityTable != null)
            {
                IEnumerable<CommunityInfo> Communities =
                    from r in CommunityTable.Rows.Cast<DataRow>()
                    select new CommunityInfo(r.GetValue<int>("PropertyID"), r.GetValue<string>("PropertyName"));

                Result.Communities = Communities.ToArray();
            }
            else
            {
                Result.Communities = new CommunityInfo[0];
            }
            return Result;
        }

        public int CompanyID { get { return Model.CompanyID; } }

        public int AccountNoLength { get { return Model.AccountNoLength; } }

        public int LocationNoLength { get { return Model.LocationNoLength; } }

        /// <summary>
        /// Limit Options
        /// </summary>
        public IList<LimitOptionInfo> LimitOptions { get { return Model.LimitOptions; } }

        /// <summary>
        /// Limit Options view
        /// </summary>
        public ICollectionView LimitOptionsView { get { return _LimitOptionsView; } }

        public LimitOptionInfo SelectedLimitOptionInfo
        {
            // Null when the view has no current item, as when the limit option list is empty.
            get { return LimitOptionsView.CurrentItem as LimitOptionInfo; }
            // MoveCurrentTo raises CurrentChanged when the item actually changes, which re-raises
            // the option notifications through LimitOptionsView_CurrentChanged.
            set { LimitOptionsView.MoveCurrentTo(value); }
        }

        public LimitOptions SelectedLimitOption
        {
            get
            {
                LimitOptionInfo Info = SelectedLimitOptionInfo;
                // With no current option this yields 0 cast to LimitOptions; the switches below
                // treat it like any value not listed in their cases.
                return Info == null ? 0 : Info.LimitOptions;
            }
        }

        public IList<CycleInfo> Cycles { get { return Model.Cycles; } }

        public ICollectionView AllCyclesView { get { return _AllCyclesView; } }

        public ICollectionView SelectedCyclesView { get { return _SelectedCyclesView; } }

        public IEnumerable<CycleInfo> SelectedCycles
        {
            get
            {
                // A deferred query, re-evaluated on each enumeration, so every read reflects the
                // current IsSelected flags; Count() in the indexer walks the whole list each time.
                return from o in Cycles
                       where o.IsSelected
                       select o;
            }
        }

        public IList<RouteInfo> Routes { get { return Model.Routes; } }

        public ICollectionView AllRoutesView { get { return _AllRoutesView; } }

        public ICollectionView SelectedRoutesView { get { return _SelectedRoutesView; } }

        public IEnumerable<RouteInfo> SelectedRoutes
        {
            get
            {
                return from o in Routes
                       where o.IsSelected
                       select o;
            }
        }

        public IList<CommunityInfo> Communities { get { return Model.Communities; } }

        public ICollectionView AllCommunitiesView { get { return _AllCommunitiesView; } }

        public ICollectionView SelectedCommunitiesView { get { return _SelectedCommunitiesView; } }

        public IEnumerable<CommunityInfo> SelectedCommunities
        {
            get
            {
                return from o in Communities
                       where o.IsSelected
                       select o;
            }
        }

        public IEnumerable<ISelectable> AllSelectableItems
        {
            get
            {
                // Union drops duplicates by the items' default equality, so an object appearing in
                // more than one list is attached only once.
                return
                    Cycles.Cast<ISelectable>().Union(
                    Routes.Cast<ISelectable>()).Union(
                    Communities.Cast<ISelectable>());
            }
        }

        public CustomerLocationResult CustomerLocationLookupResult
        {
            get { return _CustomerLocationLookupResult; }
            internal set
            {
                // Compared by reference: assigning the same object again raises nothing, and
                // in-place edits of the current object, as made in
                // AccountLookupViewModelEx_PropertyChanged, are not announced.
                if (!ReferenceEquals(_CustomerLocationLookupResult, value))
                {
                    _CustomerLocationLookupResult = value;

                    // if Editor is null it is on purpose (see AccountLookupViewModelEx)
                    AccountLookupViewModelEx?.SetAccountLocationFromSearchResult(_CustomerLocationLookupResult);

                    OnPropertyChanged(() => CustomerLocationLookupResult);
                    OnPropertyChanged(() => HasCustomerLocationLookupResult);
                }
            }
        }

        public CustomerLocationResult BillGroupLookupResult
        {
            get { return _BillGroupLookupResult; }
            private set
            {
                if (!ReferenceEquals(_BillGroupLookupResult, value))
                {
                    _BillGroupLookupResult = value;
                    OnPropertyChanged(() => BillGroupLookupResult);
                    OnPropertyChanged(() => HasBillGroupLookupResult);
                    // Keeps the displayed bill group number in step with the result; clearing the
                    // result blanks the display.
                    if (value != null)
                    {
                        AccountLookupViewModelEx.DisplayBillGroupNumber = value.AccountNo;
                    }
                    else
                    {
                        AccountLookupViewModelEx.DisplayBillGroupNumber = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Used by the indexer to decide whether the CustomerLocation option has been validated.
        /// </summary>
        public bool HasCustomerLocationLookupResult { get { return (CustomerLocationLookupResult != null); } }

        public bool HasBillGroupLookupResult { get { return (BillGroupLookupResult != null); } }

        public string FilterText
        {
            get { return _FilterText; }
            set
            {
                // Views are only re-filtered on a real change; assigning the same text does
                // nothing.
                if (_FilterText != value)
                {
                    OnPropertyChanging(() => FilterText);
                    _FilterText = value;
                    OnPropertyChanged(() => FilterText);

                    // Only the All view of the current option is refreshed; the other All views
                    // keep the filter result from their last refresh.
                    switch (SelectedLimitOption)
                    {
                        case ControlEnumerations.LimitOptions.Cycle:
                            _AllCyclesView.Refresh();
                            break;

                        case ControlEnumerations.LimitOptions.Route:
                            _AllRoutesView.Refresh();
                            break;

                        case ControlEnumerations.LimitOptions.Community:
                            _AllCommunitiesView.Refresh();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the code filter entries.
        /// </summary>
        public IEnumerable<CodeFilterEntryViewModel> CodeFilterEntries
        {
            get { return CodeFiltersViewModel.CodeFilterEntries; }
        }
        /// <summary>
        /// Gets the code filter entries view.
        /// </summary>
        public ICollectionView CodeFilterEntriesView
        {
            get { return CodeFiltersViewModel.CodeFilterEntriesView; }
        }
        /// <summary>
        /// Gets the selected code filter entry.
        /// </summary>
        public CodeFilterEntryViewModel SelectedCodeFilterEntry
        {
            get { return CodeFiltersViewModel.SelectedCodeFilterEntry; }
        }

        /// <summary>
        /// The required rule is checked by data annotation support;
        /// DataAnnotationSupport_PropertyError then keeps or cancels the resulting error depending
        /// on the current option and lookup state.
        /// </summary>
        [NordabexRequired("account number")]
        public string AccountNumber
        {
            get { return AccountLookupViewModelEx.AccountNumber; }
            set { AccountLookupViewModelEx.AccountNumber = value; }
        }

        /// <summary>
        /// Same arrangement as AccountNumber: stored in AccountLookupViewModelEx, its required
        /// error filtered in DataAnnotationSupport_PropertyError.
        /// </summary>
        [NordabexRequired("location number")]
        public string LocationNumber
        {
            get { return AccountLookupViewModelEx.LocationNumber; }
            set { AccountLookupViewModelEx.LocationNumber = value; }
        }

        /// <summary>
        /// Its required error is kept only while the BillGroup option is current and a bill group
        /// result exists.
        /// </summary>
        [NordabexRequired("bill group account")]
        public string BillGroupNumber
        {
            get { return AccountLookupViewModelEx.BillGroupNumber; }
            set { AccountLookupViewModelEx.BillGroupNumber = value; }
        }

        /// <summary>
        /// The Display properties are pass-throughs used for what the user sees, separate from the
        /// typed numbers above.
        /// </summary>
        public string DisplayAccountNumber
        {
            get { return AccountLookupViewModelEx.DisplayAccountNumber; }
            set { AccountLookupViewModelEx.DisplayAccountNumber = value; }
        }

        public string DisplayLocationNumber
        {
            get { return AccountLookupViewModelEx.DisplayLocationNumber; }
            set { AccountLookupViewModelEx.DisplayLocationNumber = value; }
        }

        public string DisplayBillGroupNumber
        {
            get { return AccountLookupViewModelEx.DisplayBillGroupNumber; }
            set { AccountLookupViewModelEx.DisplayBillGroupNumber = value; }
        }

        /// <summary>
        /// Indicates whether the view model is currently looking up a customer
        /// </summary>
        public bool IsLookingUpAccount
        {
            // Change notifications for this arrive through the relay in
            // AccountLookupViewModelEx_PropertyChanged.
            get { return AccountLookupViewModelEx.IsLookingUpAccount; }
        }

        public bool IsCustomerStatusCodeFilterEnabled
        {
            get { return CodeFiltersViewModel.IsCustomerStatusCodeFilterEnabled; }
            set { CodeFiltersViewModel.IsCustomerStatusCodeFilterEnabled = value; }
        }

        public ICommand SelectLimitItemsCommand { get { return _SelectLimitItemsCommand; } }

        public ICommand ClearCommand { get { return _ClearCommand; } }

        public ICommand ClearFilterCommand { get { return _ClearFilterCommand; } }

        public ICommand SearchAccountNumberCommand { get { return _SearchAccountNumberCommand; } }

        public ICommand SearchLocationNumberCommand { get { return _SearchLocationNumberCommand; } }

        public ICommand SearchBillGroupCommand { get { return _SearchBillGroupCommand; } }

        /// <summary>
        /// Gets the add code filter command.
        /// </summary>
        public ICommand AddCodeFilterCommand
        {
            get { return _AddCodeFilterCommand; }
        }
        /// <summary>
        /// Gets the delete code filter command.
        /// </summary>
        public ICommand DeleteCodeFilterCommand
        {
            get { return _DeleteCodeFilterCommand; }
        }
        /// <summary>
        /// Gets the delete all code filters command.
        /// </summary>
        public ICommand DeleteAllCodeFiltersCommand
        {
            get { return _DeleteAllCodeFiltersCommand; }
        }
        /// <summary>
        /// Gets the select all command.
        /// </summary>
        public ICommand SelectAllCommand
        {
            get { return _SelectAllCommand; }
        }
        /// <summary>
        /// Gets the deselect all command.
        /// </summary>
        public ICommand DeselectAllCommand
        {
            get { return _DeselectAllCommand; }
        }
        
        /// <summary>
        /// Gets or sets the owner form.
        /// </summary>
        /// <value>The owner form.</value>
        public IWin32Window Owner
        {
            get { return _Owner; }
            // Setting the owner also hands it to both child view models so their dialogs are
            // parented to the same window.
            set
            {
                _Owner = value;
                AccountLookupViewModelEx.OwnerForm = value;
                CodeFiltersViewModel.Owner = value;
            }
        }

        public override System.ComponentModel.ISynchronizeInvoke SyncObject
        {
            get { return base.SyncObject; }
            // Also set on AccountLookupViewModelEx so both view models share the same
            // synchronising object.
            set
            {
                base.SyncObject = value;
                AccountLookupViewModelEx.SyncObject = value;
            }
        }

        public bool UseWaitCursor
        {
            // Two lookups started give a count of 2; one finishing drops it to 1 and the cursor
            // stays; this returns false only once the count is back to 0.
            get { return _UseWaitCursor > 0; }
            set
            {
                if (value) Interlocked.Increment(ref _UseWaitCursor);
                else Interlocked.Decrement(ref _UseWaitCursor);
                OnPropertyChanged(() => UseWaitCursor);
            }
        }

        /// <summary>
        /// Set true in the constructor; while true, Export also stores these settings as the global
        /// last-used ones.
        /// </summary>
        public bool SaveGlobalSettingsOnExport { get; set; }

        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                // Every property is re-announced so bound controls re-query the indexer and show
                // or drop their errors at once.
                _IsValidating = value;
                NotifyAllPropertiesChanged();
            }
        }

        /// <seealso cref="ViewModelBase{BaseModel}"/>
        public override string this[string columnName]
        {
            get
            {
                // only validate if IsValidating=true
                // this selectively activates validation so it does not cause trouble
                // while still initializing
                if (!IsValidating)
                    return string.Empty;

                // Starts from the base class errors for the column and appends option-specific
                // messages, each on its own line.
                StringBuilder Result = new StringBuilder(base[columnName]);

                switch (SelectedLimitOption)
                {
                    case ControlEnumerations.LimitOptions.BillGroup:
                        // An empty column name asks for the whole object's errors, so each option
                        // check runs for it as well as for its own bound property.
                        if (string.IsNullOrEmpty(columnName) || columnName == "BillGroupNumber")
                        {
                            if (!HasBillGroupLookupResult)
                            {
                                Result.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AT__BILL_GROUP_ACCOUNT_WAS_NOT_VALIDATED));
                            }
                        }
                        break;

                    case ControlEnumerations.LimitOptions.CustomerLocation:
                        if (string.IsNullOrEmpty(columnName) || columnName == "LocationNumber" || columnName == "AccountNumber")
                        {
                            if (!HasCustomerLocationLookupResult)
                            {
                                Result.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AT__CUSTOMER_LOCATION_NOT_VALIDATED));
                            }
                        }
                        break;

                    case ControlEnumerations.LimitOptions.Cycle:
                        if (string.IsNullOrEmpty(columnName) || columnName == "SelectedCyclesView")
                        {
                            // Cycle, route and community errors are reported against the
                            // Selected…View property names, so the controls bound to those views
                            // are the ones that show them.
                            if (SelectedCycles.Count() == 0)
                            {
                                Result.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AT__THERE_IS_NO_CYCLE_SELECTED));
                            }
                        }
                        break;

                    case ControlEnumerations.LimitOptions.Route:
                        if (string.IsNullOrEmpty(columnName) || columnName == "SelectedRoutesView")
                        {
                            if (SelectedRoutes.Count() == 0)
                            {
                                Result.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AT__THERE_IS_NO_ROUTE_SELECTED));
                            }
                        }
                        break;

                    case ControlEnumerations.LimitOptions.Community:
                        if (string.IsNullOrEmpty(columnName) || columnName == "SelectedCommunitiesView")
                        {
                            if (SelectedCommunities.Count() == 0)
                            {
                                Result.AppendInNewLine(ResourceHolder.GetMessage(ClientExceptionName.AT__THERE_IS_NO_COMMUNITY_SELECTED));
                            }
                        }
                        break;
                }
                return Result.ToString();
            }
        }

        /// <summary>
        /// IsExcludeEnabled
        /// </summary>
        public bool IsExcludeEnabled
        {
            // Copied into CodeFiltersViewModel each time code filters are added, not when this
            // property is set.
            get { return blnIsExcludeEnabled; }
            set { blnIsExcludeEnabled = value; }
        }

        /// <summary>
        /// True by default, so excluding is allowed unless a caller turns it off.
        /// </summary>
        private bool blnIsExcludeEnabled = true;

        private BaseLimitOptionsViewModel(BaseLimitOptions Model)
            : base(Model)
        {
            // Hooks the base class's data annotation error event so required-field errors can be
            // cancelled in DataAnnotationSupport_PropertyError.
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;

            // Created here, so it exists for the life of the instance; Owner and SyncObject later
            // propagate into it.
            AccountLookupViewModelEx = new AccountLookupViewModelEx();
            AccountLookupViewModelEx.AccountLookupStarted += AccountLookupViewModelEx_AccountLookupStarted;
            AccountLookupViewModelEx.PropertyChanged += AccountLookupViewModelEx_PropertyChanged;
            AccountLookupViewModelEx.AccountLookupFinished += AccountLookupViewModelEx_AccountLookupFinished;

            CodeFiltersViewModel = new CodeFiltersViewModel();
            CodeFiltersViewModel.CodeFilterEntriesCollectionChanged += CodeFiltersViewModel_CodeFilterEntriesCollectionChanged;
            CodeFiltersViewModel.PropertyChanged += CodeFiltersViewModel_PropertyChanged;

            // Arrays implement IList, so the as-casts succeed for models built by
            // CreateBaseLimitOptions.
            _LimitOptionsView = new ListCollectionView(Model.LimitOptions as IList);
            // The first option becomes current before CurrentChanged is hooked, so no
            // notifications fire during construction.
            if (Model.LimitOptions.Count > 0)
                _LimitOptionsView.MoveCurrentToFirst();
            _LimitOptionsView.CurrentChanged += LimitOptionsView_CurrentChanged;

            _AllCyclesView = new ListCollectionView(Model.Cycles as IList);
            if (Model.Cycles.Count > 0)
                _AllCyclesView.MoveCurrentToFirst();
            // Assigning a filter refreshes the view at once; ApplyFilterText shows everything
            // while FilterText is still null.
            _AllCyclesView.Filter = ApplyFilterText;

            // A second view on the same array: it shares its items with the All view but has its
            // own current item and filter, set in RefreshFilters.
            _SelectedCyclesView = new ListCollectionView(Model.Cycles as IList);

            _AllRoutesView = new ListCollectionView(Model.Routes as IList);
            if (Model.Routes.Count > 0)
                _AllRoutesView.MoveCurrentToFirst();
            _AllRoutesView.Filter = ApplyFilterText;

            _SelectedRoutesView = new ListCollectionView(Model.Routes as IList);

            _AllCommunitiesView = new ListCollectionView(Model.Communities as IList);
            if (Model.Communities.Count > 0)
                _AllCommunitiesView.MoveCurrentToFirst();
            _AllCommunitiesView.Filter = ApplyFilterText;

            _SelectedCommunitiesView = new ListCollectionView(Model.Communities as IList);

            // Applies SelectedView_Filter to the three selected views, so it must run after they
            // are created.
            RefreshFilters();

            _SelectLimitItemsCommand = new DelegateCommand(DoSelectLimitItems, CanDoSelectLimitItems);
            _ClearCommand = new DelegateCommand(DoClear, CanDoClear);
            _ClearFilterCommand = new DelegateCommand(DoClearFilter, CanDoClearFilter);

            _SearchAccountNumberCommand = new DelegateCommand(DoAccountNumberSearch, CanDoAccountNumberSearch);
            _SearchLocationNumberCommand = new DelegateCommand(DoLocationNumberSearch, CanDoLocationNumberSearch);
            _SearchBillGroupCommand = new DelegateCommand(DoBillGroupSearch, CanDoBillGroupSearch);

            _AddCodeFilterCommand = new DelegateCommand(DoAddCodeFilters, CanDoAddCodeFilters);
            _DeleteCodeFilterCommand = new DelegateCommand(DoDeleteCodeFilter, CanDoDeleteCodeFilter);
            _DeleteAllCodeFiltersCommand = new DelegateCommand(DoDeleteAllCodeFilters, CanDoDeleteAllCodeFilters);

            // Select all and deselect all share one method pair, the flag choosing the direction
            // for both execution and enablement.
            _SelectAllCommand = new DelegateCommand(() => DoSelectDeselectAll(true), () => CanDoSelectDeselectAll(true));
            _DeselectAllCommand = new DelegateCommand(() => DoSelectDeselectAll(false), () => CanDoSelectDeselectAll(false));

            // Hooks each cycle, route and community so IsSelected changes refresh the selected
            // views; OnDispose undoes this.
            AttachSelectables(this.AllSelectableItems);

            // Set after CodeFiltersViewModel is created, because the setter forwards to it.
            IsCustomerStatusCodeFilterEnabled = true;
            SaveGlobalSettingsOnExport = true;
        }

        private void AccountLookupViewModelEx_AccountLookupStarted(object sender, AccountLookupCancelEventArgs e)
        {
            // A cancelled lookup does not raise the wait cursor count.
            if (e.Cancel) return; // someone canceled the event
            UseWaitCursor = true;
        }

        private void AccountLookupViewModelEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "AccountNumber":
                    // Clearing the account number after a lookup: if the location is also empty
                    // the whole result is dropped, otherwise only the account part is blanked in
                    // place. Example: a result for account A and location L, user clears the
                    // account, and the result keeps L with AccountNo empty and CustomerID 0.
                    if (string.IsNullOrWhiteSpace(AccountNumber) && _CustomerLocationLookupResult != null)
                    {
                        if (string.IsNullOrWhiteSpace(LocationNumber))
                            CustomerLocationLookupResult = null; // reset lookup result
                        else
                        {
                            // These in-place edits bypass the CustomerLocationLookupResult setter,
                            // so no notification for it or for HasCustomerLocationLookupResult is
                            // raised here.
                            _CustomerLocationLookupResult.AccountNo = string.Empty;
                            _CustomerLocationLookupResult.CustomerID = 0;
                        }
                    }
                    OnPropertyChanged(() => AccountNumber);
                    break;
                case "LocationNumber":
                    // Mirror of the account case: clearing the location drops the result if the
                    // account is empty too, otherwise blanks only the location part.
                    if (string.IsNullOrWhiteSpace(LocationNumber) && _CustomerLocationLookupResult != null)
                    {
                        if (string.IsNullOrWhiteSpace(AccountNumber))
                            CustomerLocationLookupResult = null; // reset lookup result
                        else
                        {
                            _CustomerLocationLookupResult.LocationNo = string.Empty;
                            _CustomerLocationLookupResult.LocationID = 0;
                        }
                    }
                    OnPropertyChanged(() => LocationNumber);
                    break;
                case "BillGroupNumber":
                    // Clearing the bill group number always drops the bill group result;
                    // IsNullOrEmpty is used here, so a value of only spaces keeps it.
                    if (string.IsNullOrEmpty(BillGroupNumber))
                    {
                        BillGroupLookupResult = null; // reset lookup result
                    }
                    OnPropertyChanged(() => BillGroupNumber);
                    break;
                case "IsLookingUpAccount":
                // These names match properties on this view model, so the notification is relayed
                // unchanged.
                case "DisplayAccountNumber":
                case "DisplayLocationNumber":
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        private void AccountLookupViewModelEx_AccountLookupFinished(object sender, AccountLookupEventArgs e)
        {
            // The finally block lowers the wait cursor count whether the lookup failed or not.
            try
            {
                if (e.Error != null) return; // user does not get to see the error (see Editor for error handling)
                // Lookups started inside AccountLookupViewModelEx report back here; the commands'
                // DoSearch applies results through the same method.
                SetSearchResult(e.CustomerLocationResults, e.AccountLookupType);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void CodeFiltersViewModel_CodeFilterEntriesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only adds and removes re-announce the selected entry; replace, move and reset
            // actions are ignored.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    RaiseCodeFilterEvents();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    RaiseCodeFilterEvents();
                    break;
            }
        }

        private void CodeFiltersViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-announces SelectedCodeFilterEntry so the delete command and bindings see the new
            // selection.
            if (e.PropertyName == "SelectedCodeFilterEntry")
                RaiseCodeFilterEvents();
        }

        private void LimitOptionsView_CurrentChanged(object sender, EventArgs e)
        {
            RaiseLimitOptionEvents();
        }

        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            // if customer location lookup result is set, fields AccountNumber and LocationNumber
            // are not needed and we may mark the validation error as solved
            switch (e.PropertyName)
            {
                // By the code, the account number error is kept only when the CustomerLocation
                // option is current, a lookup result exists and the location number is empty; in
                // every other state it is cancelled. Example: with the Cycle option current the
                // error is always cancelled.
                case "AccountNumber":
                    if (SelectedLimitOption == ControlEnumerations.LimitOptions.CustomerLocation && CustomerLocationLookupResult != null && string.IsNullOrEmpty(LocationNumber))
                        break;
                    e.Cancel = true;
                    break;

                case "LocationNumber":
                    // Mirror of the account case with the roles of account and location numbers
                    // swapped.
                    if (SelectedLimitOption == ControlEnumerations.LimitOptions.CustomerLocation && CustomerLocationLookupResult != null && string.IsNullOrEmpty(AccountNumber))
                        break;
                    e.Cancel = true;
                    break;

                case "BillGroupNumber":
                    // The bill group error is cancelled when there is no bill group result or
                    // another option is current.
                    if (BillGroupLookupResult == null || SelectedLimitOption != ControlEnumerations.LimitOptions.BillGroup)
                        e.Cancel = true;
                    break;
            }
        }

        private bool SelectedView_Filter(object Item)
        {
            // Items that are not ISelectable never appear in a selected view.
            ISelectable S = Item as ISelectable;
            return S != null && S.IsSelected;
        }

        private void SelectableItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only selectable items are handled; other senders are ignored.
            if (!(sender is ISelectable))
                return;

            if (e.PropertyName == "IsSelected")
            {
                // update filtered lists
                RefreshFilters();
                // Re-raises the Selected…View notifications so empty-selection errors appear or
                // clear as items are ticked.
                RaiseLimitOptionEvents();
            }
        }

        public void SaveGlobalLimitOptions()
        {
            // The new snapshot replaces the previous one as a whole.
            lock (GlobalBaseLimitOptionsLock)
            {
                GlobalBaseLimitOptions = SaveLimitOptions();
            }
        }

        private SavedBaseLimitOptions SaveLimitOptions()
        {
            // The company ID comes from AccessManager rather than the model, matching the check in
            // Load. Selections are stored as ID arrays and code filters as their exported DataSet.
            return new SavedBaseLimitOptions
            {
                CompanyID = AccessManager.CompanyID,
                SelectedLimitOption = SelectedLimitOption,
                CustomerLocation = CustomerLocationLookupResult,
                BillGroupCustomer = BillGroupLookupResult,
                CycleIDs = (from o in SelectedCycles
                            select o.ID).ToArray(),
                RouteIDs = (from o in SelectedRoutes
                            select o.ID).ToArray(),
                CommunityIDs = (from o in SelectedCommunities
                                select o.ID).ToArray(),
                CodeFilters = CodeFiltersViewModel.Export()
            };
        }

        public void LoadGlobalLimitOptions()
        {
            // Load runs inside the lock, so every property change handler it triggers also runs
            // while the lock is held.
            lock (GlobalBaseLimitOptionsLock)
            {
                Load(GlobalBaseLimitOptions);
            }
        }

        private void Load(SavedBaseLimitOptions SavedBaseLimitOptions)
        {
            // Nothing is applied when there is no saved state or when it belongs to another
            // company.
            if (SavedBaseLimitOptions == null || SavedBaseLimitOptions.CompanyID != AccessManager.CompanyID)
                return;

            // If the saved option is no longer offered, the current option stays as it is.
            LimitOptionInfo SelectedLimitOption = (from o in LimitOptions
                                                   where o.LimitOptions == SavedBaseLimitOptions.SelectedLimitOption
                                                   select o).FirstOrDefault();
            if (SelectedLimitOption != null)
                SelectedLimitOptionInfo = SelectedLimitOption;

            // Null saved results leave the current ones in place rather than clearing them.
            if (SavedBaseLimitOptions.CustomerLocation != null)
                CustomerLocationLookupResult = SavedBaseLimitOptions.CustomerLocation;

            if (SavedBaseLimitOptions.BillGroupCustomer != null)
                BillGroupLookupResult = SavedBaseLimitOptions.BillGroupCustomer;

            // Saved IDs only set items to selected; items already selected stay selected, and IDs
            // without a matching item are ignored. Each Contains is a linear scan of the array.
            if (SavedBaseLimitOptions.CycleIDs != null)
                foreach (CycleInfo Cycle in Cycles)
                    if (SavedBaseLimitOptions.CycleIDs.Contains(Cycle.ID))
                        Cycle.IsSelected = true;

            if (SavedBaseLimitOptions.RouteIDs != null)
                foreach (RouteInfo Route in Routes)
                    if (SavedBaseLimitOptions.RouteIDs.Contains(Route.ID))
                        Route.IsSelected = true;

            if (SavedBaseLimitOptions.CommunityIDs != null)
                foreach (CommunityInfo Community in Communities)
                    if (SavedBaseLimitOptions.CommunityIDs.Contains(Community.ID))
                        Community.IsSelected = true;

            // Code filters are restored through the child view model only when some were saved.
            if (SavedBaseLimitOptions.CodeFilters != null)
                CodeFiltersViewModel.Import(SavedBaseLimitOptions.CodeFilters);
        }

        /// <summary>
        /// Imports the specified dataset.
        /// </summary>
        /// <param name="dataset">The dataset.</param>
        public void Import(DataSet dataset)
        {
            // Code filters are imported first from the same DataSet, whichever limit option the
            // rest selects.
            CodeFiltersViewModel.Import(dataset);

            // Each chain yields null when its table is missing; Convert.ToInt32 throws for a
            // DBNull or non-numeric ID.
            var selectedRouteIds = dataset.Tables["tblRoute"]?.Rows?.Cast<DataRow>()?.Select(x => x["RouteID"])?.Select(y => Convert.ToInt32(y))?.ToList();
            var selectedCycleIds = dataset.Tables["tblCycle"]?.Rows?.Cast<DataRow>()?.Select(x => x["CycleID"])?.Select(y => Convert.ToInt32(y))?.ToList();
            var selectedCommunityIds = dataset.Tables["tblLocation"]?.Rows?.Cast<DataRow>()?.Select(x => x["PropertyID"])?.Select(y => Convert.ToInt32(y))?.ToList();

            // When the column exists, Single throws unless CustLoc has exactly one row; a missing
            // table or column gives null.
            string AccountNumber = dataset.Tables["CustLoc"]?.Columns?.Contains("AccountNo") == true ? dataset.Tables["CustLoc"].Rows.Cast<DataRow>().Select(x => x["AccountNo"].ToString()).Single() : null,
                LocationNumber = dataset.Tables["CustLoc"]?.Columns?.Contains("LocationNo") == true ? dataset.Tables["CustLoc"].Rows.Cast<DataRow>().Select(x => x["LocationNo"].ToString()).Single() : null;

            // Null when there is no BillGroup table; only the text "1" counts as true, matching
            // the byte Export writes.
            bool? IsBillGroup = dataset.Tables["BillGroup"]?.Rows?.Cast<DataRow>()?.Select(x => x["IsBillGroup"].ToString() == "1" ? true : false).Single();

            // The branches choose the option by precedence: routes, then cycles, then communities,
            // then customer/location, then bill group, and Property otherwise. Example: a DataSet
            // with rows in both tblRoute and tblCycle selects Route and ignores the cycles.
            if (selectedRouteIds?.Any() == true)
            {
                // Single throws if LimitOptions lacks this option or holds it twice. Selections
                // are only set true, never cleared.
                SelectedLimitOptionInfo = LimitOptions.Single(x => x.LimitOptions == ControlEnumerations.LimitOptions.Route);
                foreach (RouteInfo info in Routes.Where(x => selectedRouteIds.Contains(x.ID)))
                {
                    info.IsSelected = true;
                }
            }
            else if (selectedCycleIds?.Any() == true)
            {
                SelectedLimitOptionInfo = LimitOptions.Single(x => x.LimitOptions == ControlEnumerations.LimitOptions.Cycle);
                foreach (CycleInfo info in Cycles.Where(x => selectedCycleIds.Contains(x.ID)))
                {
                    info.IsSelected = true;
                }
            }
            else if (selectedCommunityIds?.Any() == true)
            {
                SelectedLimitOptionInfo = LimitOptions.Single(x => x.LimitOptions == ControlEnumerations.LimitOptions.Community);
                foreach (CommunityInfo info in Communities.Where(x => selectedCommunityIds.Contains(x.ID)))
                {
                    info.IsSelected = true;
                }
            }
            else if (IsBillGroup != true && (!string.IsNullOrEmpty(AccountNumber) || !string.IsNullOrEmpty(LocationNumber)))
            {
                // Reached when the flag is false or absent and at least one number is present; a
                // missing number becomes an empty string. The result carries no IDs, only the
                // numbers read from the DataSet.
                SelectedLimitOptionInfo = LimitOptions.Single(x => x.LimitOptions == ControlEnumerations.LimitOptions.CustomerLocation);
                CustomerLocationLookupResult = new CustomerLocationResult() { AccountNo = AccountNumber ?? string.Empty, LocationNo = LocationNumber ?? string.Empty };
            }
            else if (IsBillGroup == true && AccountNumber != null)
            {
                SelectedLimitOptionInfo = LimitOptions.Single(x => x.LimitOptions == ControlEnumerations.LimitOptions.BillGroup);
                // Needs both the flag and an AccountNo column; the setter also copies the number
                // into the bill group display.
                BillGroupLookupResult = new CustomerLocationResult { AccountNo = AccountNumber };
            }
            else
            {
                // Fallback when no other branch matched, including a DataSet with none of these
                // tables.
                SelectedLimitOptionInfo = LimitOptions.Single(x => x.LimitOptions == ControlEnumerations.LimitOptions.Property);
            }
        }

        /// <summary>
        /// Exports this instance.
        /// </summary>
        public DataSet Export()
        {
            // Starts from the code filters DataSet and adds tables to it, so the caller gets one
            // DataSet carrying all limits.
            DataSet ExportedData = CodeFiltersViewModel.Export();

            DataTable CompanyTable = new DataTable("tblCompany");
            CompanyTable.Columns.Add("CompanyID", typeof(int));
            CompanyTable.Rows.Add(Model.CompanyID);
            ExportedData.Tables.Add(CompanyTable);

            // Written into the BillGroup flag table at the end; it is 1 only for the BillGroup
            // option.
            byte IsBillGroup = 0;

            switch (SelectedLimitOption)
            {
                case ControlEnumerations.LimitOptions.Property:
                    break;

                case ControlEnumerations.LimitOptions.BillGroup:
                    IsBillGroup = 1;
                    // Bill group export reuses the CustLoc table name with only AccountNo; Import
                    // tells it apart from a customer/location by the flag. No table is added when
                    // there is no result.
                    DataTable BillGroupTable = new DataTable("CustLoc");
                    BillGroupTable.Columns.Add("AccountNo", typeof(string));
                    if (BillGroupLookupResult != null)
                    {
                        // Single quotes are doubled, so O'Neil becomes O''Neil.
                        BillGroupTable.Rows.Add(BillGroupLookupResult.AccountNo.Replace("'", "''"));
                        ExportedData.Tables.Add(BillGroupTable);
                    }
                    break;

                case ControlEnumerations.LimitOptions.CustomerLocation:
                    // Only non-empty numbers get a column, so the table may hold AccountNo,
                    // LocationNo or both, matching the column checks in Import.
                    DataTable CustomerLocationTable = new DataTable("CustLoc");
                    if (CustomerLocationLookupResult != null)
                    {
                        List<object> Columns = new List<object>();
                        if (!string.IsNullOrEmpty(CustomerLocationLookupResult.AccountNo))
                        {
                            CustomerLocationTable.Columns.Add("AccountNo", typeof(string));
                            Columns.Add(CustomerLocationLookupResult.AccountNo.Replace("'", "''"));
                        }
                        if (!string.IsNullOrEmpty(CustomerLocationLookupResult.LocationNo))
                        {
                            CustomerLocationTable.Columns.Add("LocationNo", typeof(string));
                            Columns.Add(CustomerLocationLookupResult.LocationNo.Replace("'", "''"));
                        }
                        // Values were added in the same order as the columns, so the single row
                        // lines up with them.
                        CustomerLocationTable.Rows.Add(Columns.ToArray());
                        ExportedData.Tables.Add(CustomerLocationTable);
                    }
                    break;

                case ControlEnumerations.LimitOptions.Cycle:
                    DataTable CycleTable = new DataTable("tblCycle");
                    CycleTable.Columns.Add("CycleID", typeof(int));
                    CycleTable.Columns.Add("Cycle", typeof(string));
                    CycleTable.Columns.Add("CycleCode", typeof(string));
                    foreach (CycleInfo Cycle in SelectedCycles)
                    {
                        CycleTable.Rows.Add(Cycle.ID, Cycle.Name, Cycle.Code);
                    }
                    // A selection with no items adds no table, so Import falls through to its
                    // later branches for such a DataSet.
                    if (CycleTable.Rows.Count > 0)
                        ExportedData.Tables.Add(CycleTable);
                    break;

                case ControlEnumerations.LimitOptions.Route:
                    DataTable RouteTable = new DataTable("tblRoute");
                    RouteTable.Columns.Add("RouteID", typeof(int));
                    RouteTable.Columns.Add("Route", typeof(string));
                    RouteTable.Columns.Add("RouteNo", typeof(string));
                    foreach (RouteInfo Route in SelectedRoutes)
                    {
                        RouteTable.Rows.Add(Route.ID, Route.Name, Route.Number);
                    }
                    if (RouteTable.Rows.Count > 0)
                        ExportedData.Tables.Add(RouteTable);
                    break;

                case ControlEnumerations.LimitOptions.Community:
                    DataTable LocationTable = new DataTable("tblLocation");
                    LocationTable.Columns.Add("PropertyID", typeof(int));
                    LocationTable.Columns.Add("PropertyName", typeof(string));
                    foreach (CommunityInfo Community in SelectedCommunities)
                    {
                        LocationTable.Rows.Add(Community.ID, Community.Name);
                    }
                    if (LocationTable.Rows.Count > 0)
                        ExportedData.Tables.Add(LocationTable);
                    break;

                default:
                    // Any option not listed above throws.
                    throw new NotImplementedException(SelectedLimitOption.ToString());
            }

            // The flag table is always added, so Import can tell a bill group from a
            // customer/location export.
            DataTable BillGroupFlagTable = new DataTable("BillGroup");
            BillGroupFlagTable.Columns.Add("IsBillGroup", typeof(Byte));
            BillGroupFlagTable.Rows.Add(IsBillGroup);
            ExportedData.Tables.Add(BillGroupFlagTable);

            // For community users a copy of AccessManager.AdditionalInfo is added unless a table
            // of that name is present; a copy is needed because a DataTable can belong to only one
            // DataSet.
            if (AccessManager.UserType == UserTypeType.CommunityUser)
            {
                DataTable Administrators = AccessManager.AdditionalInfo != null ? AccessManager.AdditionalInfo.Copy() : null;
                if (Administrators != null && !ExportedData.Tables.Contains(Administrators.TableName))
                    ExportedData.Tables.Add(Administrators);
            }

            // Exporting also records these settings as the last-used ones while the flag is set.
            if (SaveGlobalSettingsOnExport)
                SaveGlobalLimitOptions();

            return ExportedData;
        }

        /// <summary>
        /// Converts the view model into a new LimitOption
        /// </summary>
        public T GetLimitOptions<T>() where T : LimitOption, new()
        {
            // Requires a parameterless constructor; the new object is filled by the overload
            // below.
            T NewModel = new T();
            return GetLimitOptions(NewModel);
        }

        /// <summary>
        /// Converts the view model into a LimitOption
        /// </summary>
        public T GetLimitOptions<T>(T l) where T : LimitOption
        {
            if (l == null)
                throw new ArgumentNullException(nameof(l));
            // Every type gets the company first; only the Company type clears it again.
            l.Company = new Shared.Models.Company { CompanyID = Model.CompanyID };
            // A direct cast, so it relies on LimitType and LimitOptions sharing numeric values.
            l.LimitOptionType = (LimitType)SelectedLimitOption;
            switch (l.LimitOptionType)
            {
                case LimitType.Company:
                    l.Company = null;
                    break;

                case LimitType.BillGroup:
                    var bgLoRes = BillGroupLookupResult;
                    if (bgLoRes != null)
                        l.Billgroup = new Customer { AccountNo = bgLoRes.AccountNo.Replace("'", "''"), CustomerID = bgLoRes.CustomerID };
                    break;

                case LimitType.CustomerLocation:
                    // A customer/location limit always gets an Account, with Customer and Location
                    // only when a result exists; null numbers become empty strings before their
                    // quotes are doubled.
                    l.CustomerLocation = new Account();
                    var clLoRes = CustomerLocationLookupResult;
                    if (clLoRes != null)
                        l.CustomerLocation.Customer = new Customer { AccountNo = (clLoRes.AccountNo ?? string.Empty).Replace("'", "''"), CustomerID = clLoRes.CustomerID };
                    if (clLoRes != null)
                        l.CustomerLocation.Location = new Location { LocationNo = (clLoRes.LocationNo ?? string.Empty).Replace("'", "''"), LocationID = clLoRes.LocationID };
                    break;

                case LimitType.Cycle:
                    // A new collection replaces any cycles already on the object, filled with the
                    // IDs of the selected cycles.
                    l.Cycles = new ModelCollection<Shared.Models.Cycle>();
                    foreach (CycleInfo cycle in SelectedCycles)
                    {
                        Shared.Models.Cycle item = new Shared.Models.Cycle { CycleID = cycle.ID };
                        l.Cycles.Add(item);
                    }
                    break;

                case LimitType.Route:
                    // Same pattern for routes: a fresh collection of the selected route IDs.
                    l.Routes = new ModelCollection<Route>();
                    foreach (RouteInfo route in SelectedRoutes)
                    {
                        Route item = new Route { RouteID = route.ID };
                        l.Routes.Add(item);
                    }
                    break;

                case LimitType.Community:
                    // Same pattern for communities: a fresh collection of the selected community
                    // IDs.
                    l.Communities = new ModelCollection<Shared.Models.Property>();
                    foreach (CommunityInfo community in SelectedCommunities)
                    {
                        Shared.Models.Property item = new Shared.Models.Property { PropertyID = community.ID };
                        l.Communities.Add(item);
                    }
                    break;
            }
            // Community users also get the selected communities added to every other limit
            // type. This relies on the Communities collection of the passed object already
            // existing, because only the Community case creates one here.
            if (AccessManager.UserType == UserTypeType.CommunityUser && l.LimitOptionType != LimitType.Community)
            {
                foreach (CommunityInfo community in SelectedCommunities)
                {
                    Shared.Models.Property item = new Shared.Models.Property { PropertyID = community.ID };
                    l.Communities.Add(item);
                }
            }

            // Code filters are attached for every limit type.
            l.CodeFilter = CodeFiltersViewModel.GetCodeFilters();
            return l;
        }

        #region Commands

        private void DoSelectLimitItems()
        {
            // Commands re-check their own CanDo method, so a direct call behaves like the bound
            // command.
            if (!CanDoSelectLimitItems())
                return;

            // Shown modally; the using block disposes the window after it closes.
            using (ChooseLimitItemsWindow Editor = new ChooseLimitItemsWindow())
            {
                // The filter is cleared before opening so the dialog starts with full lists; only
                // the current option's view is refreshed by this.
                FilterText = string.Empty;
                Editor.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                Editor.OwnerForm = Owner;
                // The window binds to this same instance, so changes made in it apply here
                // directly.
                Editor.ViewModel = this;

                Editor.ShowDialog();
            }
        }

        private bool CanDoSelectLimitItems()
        {
            return true;
        }

        private void DoClear()
        {
            if (!CanDoClear())
                return;

            // Only the state of the current option is cleared; the others keep theirs.
            switch (SelectedLimitOption)
            {
                case ControlEnumerations.LimitOptions.BillGroup:
                    // The display is blanked before the result; the result setter blanks it again
                    // when the result was not already null.
                    DisplayBillGroupNumber = string.Empty;
                    BillGroupLookupResult = null;
                    break;

                case ControlEnumerations.LimitOptions.CustomerLocation:
                    // The setter also passes null to AccountLookupViewModelEx through
                    // SetAccountLocationFromSearchResult.
                    CustomerLocationLookupResult = null;
                    break;

                case ControlEnumerations.LimitOptions.Cycle:
                    // Each item change refreshes the selected views through
                    // SelectableItem_PropertyChanged.
                    foreach (CycleInfo Cycle in Cycles)
                        Cycle.IsSelected = false;
                    break;

                case ControlEnumerations.LimitOptions.Route:
                    foreach (RouteInfo Route in Routes)
                        Route.IsSelected = false;
                    break;

                case ControlEnumerations.LimitOptions.Community:
                    foreach (CommunityInfo Community in Communities)
                        Community.IsSelected = false;
                    break;
            }
        }

        private bool CanDoClear()
        {
            return true;
        }

        private void DoClearFilter()
        {
            if (!CanDoClearFilter())
                return;

            // Goes through the FilterText setter, so the current option's view is refreshed.
            FilterText = "";
        }

        private bool CanDoClearFilter()
        {
            return true;
        }

        private void DoAccountNumberSearch()
        {
            if (!CanDoAccountNumberSearch())
                return;

            // Account, location and bill group searches differ only in the lookup type passed on.
            DoSearch(AccountLookupType.ByAccountNumber);
        }

        private bool CanDoAccountNumberSearch()
        {
            return true;
        }

        private void DoLocationNumberSearch()
        {
            if (!CanDoLocationNumberSearch())
                return;

            DoSearch(AccountLookupType.ByLocationNumber);
        }

        private bool CanDoLocationNumberSearch()
        {
            return true;
        }

        private void DoBillGroupSearch()
        {
            if (!CanDoBillGroupSearch())
                return;

            DoSearch(AccountLookupType.BillGroup);
        }

        private bool CanDoBillGroupSearch()
        {
            return true;
        }

        /// <summary>
        /// Runs the lookup through AccountLookupViewModelEx and applies its results straight away.
        /// </summary>
        private void DoSearch(AccountLookupType LookupType)
        {
            IEnumerable<CustomerLocationResult> SearchResults = AccountLookupViewModelEx.DoSearch(LookupType);
            SetSearchResult(SearchResults, LookupType);
        }

        private void SetSearchResult(IEnumerable<CustomerLocationResult> SearchResults, AccountLookupType LookupType)
        {
            // get a hit, and display only this one
            CustomerLocationResult SearchResult = SearchResults == null ? null : SearchResults.FirstOrDefault();
            // No results leave the current lookup result unchanged.
            if (SearchResult == null)
                return;

            switch (LookupType)
            {
                case AccountLookupType.ByAccountNumber:
                case AccountLookupType.ByLocationNumber:
                    // Account and location lookups both fill the customer/location result.
                    CustomerLocationLookupResult = SearchResult;
                    break;

                case AccountLookupType.BillGroup:
                    // The bill group setter already updates the display; the line below sets it
                    // once more.
                    BillGroupLookupResult = SearchResult;
                    if (SearchResult != null)
                    {
                        DisplayBillGroupNumber = SearchResult.AccountNo;
                    }
                    break;
            }
        }

        /// <summary>
        /// Reassigning Filter makes each selected view refresh, which is how one item's IsSelected
        /// change updates all three. It runs once per changed item, so selecting 10 items in one go
        /// refreshes the views 30 times.
        /// </summary>
        private void RefreshFilters()
        {
            _SelectedCyclesView.Filter = SelectedView_Filter;
            _SelectedRoutesView.Filter = SelectedView_Filter;
            _SelectedCommunitiesView.Filter = SelectedView_Filter;
        }

        private void AttachSelectables(IEnumerable<ISelectable> Items)
        {
            // Items that do not raise PropertyChanged are skipped, as they are in
            // DetachSelectables.
            foreach (ISelectable Selectable in Items)
            {
                INotifyPropertyChanged SelectableItem = Selectable as INotifyPropertyChanged;
                if (SelectableItem != null)
                    SelectableItem.PropertyChanged += SelectableItem_PropertyChanged;
            }
        }

        private void DetachSelectables(IEnumerable<ISelectable> Items)
        {
            foreach (ISelectable Selectable in Items)
            {
                INotifyPropertyChanged SelectableItem = Selectable as INotifyPropertyChanged;
                if (SelectableItem != null)
                    SelectableItem.PropertyChanged -= SelectableItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Announces every property whose value or validation depends on the current option, so
        /// bound errors are recalculated.
        /// </summary>
        private void RaiseLimitOptionEvents()
        {
            OnPropertyChanged(() => SelectedLimitOptionInfo);
            OnPropertyChanged(() => SelectedLimitOption);
            OnPropertyChanged(() => BillGroupNumber);
            OnPropertyChanged(() => LocationNumber);
            OnPropertyChanged(() => AccountNumber);
            OnPropertyChanged(() => SelectedCyclesView);
            OnPropertyChanged(() => SelectedRoutesView);
            OnPropertyChanged(() => SelectedCommunitiesView);
        }

        private void DoAddCodeFilters()
        {
            if (!CanDoAddCodeFilters())
                return;
            // Pushed just before adding, so the child uses the current IsExcludeEnabled.
            CodeFiltersViewModel.IsExcludeEnabled = IsExcludeEnabled;
            CodeFiltersViewModel.AddCodeFilters();
        }

        private bool CanDoAddCodeFilters()
        {
            return true;
        }

        private void DoDeleteCodeFilter()
        {
            if (!CanDoDeleteCodeFilter())
                return;

            string Text = ResourceHolder.GetMessage("132");
            string Caption = ResourceHolder.GetDeleteTitles(86.ToString());
            // Asks the user for confirmation; only Yes deletes the entry.
            DialogResult Result = System.Windows.Forms.MessageBox.Show(Text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Result == DialogResult.Yes)
            {
                CodeFiltersViewModel.DeleteCodeFilter(SelectedCodeFilterEntry);
            }
        }

        private bool CanDoDeleteCodeFilter()
        {
            // Delete needs a selected entry; RaiseCodeFilterEvents keeps this check current when
            // the selection changes.
            return SelectedCodeFilterEntry != null;
        }

        private void DoDeleteAllCodeFilters()
        {
            if (!CanDoDeleteAllCodeFilters())
                return;

            string Text = ResourceHolder.GetMessage("187");
            string Caption = ResourceHolder.GetDeleteTitles(87.ToString());
            // Asks the user for confirmation; only Yes clears all entries.
            DialogResult Result = System.Windows.Forms.MessageBox.Show(Text, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (Result == DialogResult.Yes)
            {
                CodeFiltersViewModel.Clear();
            }
        }

        private bool CanDoDeleteAllCodeFilters()
        {
            // Count() walks the entries; the command is enabled with at least one.
            return CodeFilterEntries.Count() > 0;
        }

        private void DoSelectDeselectAll(bool select)
        {
            if (!CanDoSelectDeselectAll(select))
                return;

            // Iterating the All view visits only items passing FilterText, so select all and
            // deselect all affect only the visible items. The view is null for other options, but
            // CanDoSelectDeselectAll returns false for those first.
            foreach (ISelectable selectable in GetSelectableRoutesCycles())
            {
                selectable.IsSelected = select;
            }
        }

        private bool CanDoSelectDeselectAll(bool select)
        {
            IList<ISelectable> Items = null;
            ListCollectionView SelectedItems = null;
            // Example: 5 cycles with 3 selected enable both select all (3 < 5) and deselect all (3
            // > 0); with all 5 selected only deselect all is enabled. The counts use the full list
            // and the selected view, not the FilterText view.
            switch (this.SelectedLimitOption)
            {
                case ControlEnumerations.LimitOptions.Cycle:
                    Items = Cycles.Cast<ISelectable>().ToList();
                    SelectedItems = _SelectedCyclesView;
                    break;

                case ControlEnumerations.LimitOptions.Route:
                    Items = Routes.Cast<ISelectable>().ToList();
                    SelectedItems = _SelectedRoutesView;
                    break;

                case ControlEnumerations.LimitOptions.Community:
                    Items = Communities.Cast<ISelectable>().ToList();
                    SelectedItems = _SelectedCommunitiesView;
                    break;

                default: // other limit options don't support select all
                    return false;
            }
            // An empty list disables both commands.
            if (Items.Count > 0)
            {
                if (select)
                    return SelectedItems.Count < Items.Count;
                else
                    return SelectedItems.Count > 0;
            }
            return false;
        }

        /// <summary>
        /// Gets the selectable routes cycles.
        /// </summary>
        private ListCollectionView GetSelectableRoutesCycles()
        {
            // Returns the FilterText-filtered All view for the current option, or null when the
            // option has no item list.
            switch (SelectedLimitOption)
            {
                case ControlEnumerations.LimitOptions.Cycle:
                    return _AllCyclesView;

                case ControlEnumerations.LimitOptions.Route:
                    return _AllRoutesView;

                case ControlEnumerations.LimitOptions.Community:
                    return _AllCommunitiesView;

                default: // other limit options don't support select all
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// Raises the code filter events.
        /// </summary>
        private void RaiseCodeFilterEvents()
        {
            // Only SelectedCodeFilterEntry is re-announced; the entry list itself notifies through
            // its own view.
            this.OnPropertyChanged(() => SelectedCodeFilterEntry);
        }

        /// <seealso cref="ViewModelBase"/>
        protected override void OnDispose()
        {
            // Unhooks the item handlers attached in the constructor before the base cleanup runs.
            DetachSelectables(this.AllSelectableItems);
            base.OnDispose();
        }

        private bool ApplyFilterText(object item)
        {
            // An empty or whitespace-only filter shows every item.
            if (string.IsNullOrWhiteSpace(FilterText))
                return true;
            if (item == null)
                return false;
            // Matches on the item's ToString text, ignoring case in the current culture; for
            // example filter "nor" keeps an item whose text is "North Zone", and a null ToString
            // result hides the item.
            return (item.ToString()?.Contains(FilterText, StringComparison.CurrentCultureIgnoreCase)).GetValueOrDefault();
        }
    }
}
