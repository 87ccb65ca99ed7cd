/*
 * Drives a customer-location search dialog: it loads the available search types, sends a criterion
 * to a remote process that runs the search asynchronously, and polls that process on a timer until
 * it stops processing, streaming results into a filterable, sortable binding list. StartSearchCore
 * starts a run and stores its Guid in ActiveRefreshGuid, and QueryStatusTimer_Elapsed uses that
 * Guid to build grid columns and filter fields from the first column set it receives, append rows
 * and end the run. Items checked before a new search are pinned and re-added ahead of the new
 * rows. Commands and the close override decide which results SelectedResults hands back.
 */
namespace NORDABEX.UMS.Client.ViewModels.Common
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Timers;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Input;
    using Nordabex.Ums.Security.Cryptography;
    using NORDABEX.UMS.Client.Common;
    using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
    using NORDABEX.UMS.Client.ViewModels.Collections;
    using NORDABEX.UMS.Client.ViewModels.Models;
    using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
    using NORDABEX.UMS.FWK.UI;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
    using NORDABEX.UMS.FWK.UI.DataGridView;
    using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Shared.Models.Search;
    using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
    using NORDABEX.UMS.SDK.Common;
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;
    using NORDABEX.UMS.ExceptionManager;
    using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;
    using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using NordabexDataGridView = NORDABEX.UMS.Client.Presentation.Controls.DataGridView.NordabexDataGridView;


    #endregion Using Directives

    public class SearchViewModel
        : FormViewModelBase
    {
        #region Constants

        /// <summary>
        /// Above this many items DoSelectAllCommand asks for Yes/No confirmation before checking
        /// them: 10 items pass without a prompt, while 11 trigger it.
        /// </summary>
        const int SELECTALL_WARNING_COUNT = 10;

        #endregion Constants

        #region Fields

        /// <summary>
        /// Built once in the static constructor: each encrypted byte[] property of
        /// CustomerLocationResult maps to the properties that DecryptItem fills with its masked
        /// plain text.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, PropertyInfo[]> EncryptedPropertyMap;

        /// <summary>
        /// These three are counters, not flags: the bool setters of IsInitializing, IsRefreshing
        /// and IsStartingSearch increment or decrement them with Interlocked, and the getters
        /// report true while the count is above zero. Each true must therefore be paired with
        /// exactly one false; two trues followed by one false still read as true.
        /// </summary>
        private int _IsInitializing;
        private int _IsRefreshing;
        private int _IsStartingSearch;

        /// <summary>
        /// Held by InitializeCore for the whole load of the search types.
        /// </summary>
        private readonly object RefreshLock = new object();

        /// <summary>
        /// Backing state for the active remote run: Guid.Empty means no run is being polled, and
        /// ActiveStartTime is the moment the run was started, from which the progress messages
        /// count elapsed seconds.
        /// </summary>
        private Guid _ActiveRefreshGuid = Guid.Empty;
        private DateTime ActiveStartTime = DateTime.MinValue;

        private readonly BindingListFilterConditionsViewModel<CustomerLocationResult> _SearchResultsFilterConditions;
        /// <summary>
        /// Guards reads and additions on SearchResultsFilterConditions.AllItems, which the polling
        /// timer thread fills while other code reads it.
        /// </summary>
        private readonly object ItemsLock = new object();
        /// <summary>
        /// Items that were checked when a new search started, renumbered with ResultIndex 0..n-1 so
        /// QueryStatusTimer_Elapsed can put them back into the fresh list and skip duplicates among
        /// the new rows. The list is locked on itself and cleared when a run ends.
        /// </summary>
        private readonly List<CustomerLocationResult> PinnedItems;

        private readonly ObservableCollectionFilterConditionsViewModel<SearchTypeViewModel> _AvailableSearchTypes;
        private readonly ObservableCollectionFilterConditionsViewModel<WildcardTypeInfo> _AvailableWildcardTypes;
        /// <summary>
        /// Sort column and direction last requested on either list, reapplied by
        /// ApplyBindingListSort after a run or a check change; a null property means no sort was
        /// requested since the last ClearBindingListsSort.
        /// </summary>
        private PropertyDescriptor LastSortProperty;
        private ListSortDirection LastSortDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Set by any change to the search text, the limit settings, the search type or the
        /// wildcard, and cleared when a search starts; DoEnterDownSearchCommand uses it to choose
        /// between searching again and closing.
        /// </summary>
        private bool HasChangedSearchText;
        private bool _HasSearchedOnce;
        /// <summary>
        /// Volatile because the UI thread sets it while the polling timer thread reads it between
        /// result items.
        /// </summary>
        private volatile bool _IsCancelingSearch;

        private DataGridViewColumns _GridColumns;

        private string _SearchText;

        /// <summary>
        /// Sent as the result limit only while IsLimitResults is true; otherwise the criterion
        /// carries 0.
        /// </summary>
        private int _LimitResults = 1;

        private bool _IsLimitResults = false;
        private bool _IsMultiSelect;
        private SearchType _AdditionalSearchType;
        private string _AdditionalSearchText;
        /// <summary>
        /// Selection captured when the dialog closes with a positive result; SelectedResult returns
        /// it in preference to the live selection.
        /// </summary>
        private CustomerLocationResult ClosingSelectedItem;

        private string _ProgressMessage;

        /// <summary>
        /// Polls the remote process every 250 ms. The Elapsed handler stops it on entry and
        /// restarts it only while the run is still processing, so polls never overlap.
        /// </summary>
        private readonly System.Timers.Timer QueryStatusTimer;

        private readonly DelegateCommand _SearchCommand;
        private readonly DelegateCommand _EnterDownSearchCommand;
        private readonly DelegateCommand _CancelSearchCommand;
        private readonly DelegateCommand<object> _DoubleClickGridCommand;
        private readonly DelegateCommand _SelectAllCommand;
        private readonly DelegateCommand _OKCommand;
        private readonly DelegateCommand _CloseCommand;
        private readonly DelegateCommand _RequestFilterFocusCommand;
        private readonly DelegateCommand _RequestSearchTextFocusCommand;
        private readonly DelegateCommand _RequestGridFocusCommand;
        private readonly DelegateCommand _RequestCycleNextSearchTypeCommand;
        private readonly DelegateCommand _RequestCyclePreviousSearchTypeCommand;


        #endregion Fields

        #region Constructors

        /// <summary>
        /// ContainsKey is checked before Add so a property reported more than once by
        /// GetEncryptedProperties is mapped once instead of throwing on a duplicate key.
        /// </summary>
        static SearchViewModel()
        {
            SearchViewModel.EncryptedPropertyMap = new Dictionary<PropertyInfo, PropertyInfo[]>();

            var encryptedProperties = SearchResultBase.GetEncryptedProperties(typeof(CustomerLocationResult));

            foreach (var encryptedProperty in encryptedProperties)
            {
                if (!SearchViewModel.EncryptedPropertyMap.ContainsKey(encryptedProperty))
                {
                    var decryptTargetProperties = SearchResultBase.GetDecryptTargetProperties(encryptedProperty);
                    SearchViewModel.EncryptedPropertyMap.Add(encryptedProperty, decryptTargetProperties.ToArray());
                }
            }
        }

        /// <summary>
        /// Wires each command to its Do/CanDo pair, subscribes to the result list's collection,
        /// selection, item, filter and sort events, and fills the fixed wildcard choices. Search
        /// types are loaded later by Initialize, and the timer is created stopped until a search
        /// starts it.
        /// </summary>
        public SearchViewModel()
        {
            this.PinnedItems = new List<CustomerLocationResult>();

            this._EnterDownSearchCommand = new DelegateCommand(this.DoEnterDownSearchCommand, this.CanDoEnterDownSearchCommand);
            this._SearchCommand = new DelegateCommand(this.DoSearchCommand, this.CanDoSearchCommand);
            this._CancelSearchCommand = new DelegateCommand(this.DoCancelSearchCommand, this.CanDoCancelSearchCommand);
            this._DoubleClickGridCommand = new DelegateCommand<object>(this.DoDoubleClickGridCommand, this.CanDoDoubleClickGridCommand);
            this._SelectAllCommand = new DelegateCommand(this.DoSelectAllCommand, this.CanDoSelectAllCommand);
            this._OKCommand = new DelegateCommand(this.DoOKCommand, this.CanDoOKCommand);
            this._CloseCommand = new DelegateCommand(this.DoCloseCommand, this.CanDoCloseCommand);
            this._RequestFilterFocusCommand = new DelegateCommand(this.DoRequestFilterFocusCommand, this.CanDoRequestFilterFocusCommand);
            this._RequestSearchTextFocusCommand = new DelegateCommand(this.DoRequestSearchTextFocusCommand, this.CanDoRequestSearchTextFocusCommand);
            this._RequestGridFocusCommand = new DelegateCommand(this.DoRequestGridFocusCommand, this.CanDoRequestGridFocusCommand);
            this._RequestCycleNextSearchTypeCommand = new DelegateCommand(this.DoRequestCycleNextSearchTypeCommand, this.CanDoRequestCycleNextSearchTypeCommand);
            this._RequestCyclePreviousSearchTypeCommand = new DelegateCommand(this.DoRequestCyclePreviousSearchTypeCommand, this.CanDoRequestCyclePreviousSearchTypeCommand);

            this._SearchResultsFilterConditions = new BindingListFilterConditionsViewModel<CustomerLocationResult>();
            this._SearchResultsFilterConditions.AllItemsCollectionChanged += new NotifyCollectionChangedEventHandler(this.SearchResultsFilterConditions_AllItemsCollectionChanged);
            this._SearchResultsFilterConditions.PropertyChanged += new PropertyChangedEventHandler(this.SearchResultsFilterConditions_PropertyChanged);
            (this._SearchResultsFilterConditions.AllItems as SortableBindingList<CustomerLocationResult>).BeginListSort += new EventHandler<BeginListSortEventArgs>(this.SearchResultsFilterConditions_BeginListSort);
            (this._SearchResultsFilterConditions.AllItems as SortableBindingList<CustomerLocationResult>).PropertyCompare += new PropertyCompareEventHandler(this.SearchResultsFilterConditions_PropertyCompare);
            (this._SearchResultsFilterConditions.DisplayItems as SortableBindingList<CustomerLocationResult>).BeginListSort += new EventHandler<BeginListSortEventArgs>(this.SearchResultsFilterConditions_BeginListSort);
            (this._SearchResultsFilterConditions.DisplayItems as SortableBindingList<CustomerLocationResult>).PropertyCompare += new PropertyCompareEventHandler(this.SearchResultsFilterConditions_PropertyCompare);
            this._SearchResultsFilterConditions.AbsoluteFilter = this.SearchResultsFilterConditions_AbsoluteFilter;
            this._SearchResultsFilterConditions.SelectedItemChanged += new EventHandler(this.SearchResultsFilterConditions_SelectedItemChanged);
            this._SearchResultsFilterConditions.ItemPropertyChanged += new EventHandler<PropertyChangedEventArgs<CustomerLocationResult>>(this.SearchResultsFilterConditions_ItemPropertyChanged);
            this._SearchResultsFilterConditions.FilterApplied += new EventHandler(this.SearchResultsFilterConditions_FilterApplied);

            this._AvailableSearchTypes = new ObservableCollectionFilterConditionsViewModel<SearchTypeViewModel>();
            this._AvailableSearchTypes.SelectedItemChanged += new EventHandler(this.AvailableSearchTypes_SelectedItemChanged);

            this._AvailableWildcardTypes = new ObservableCollectionFilterConditionsViewModel<WildcardTypeInfo>();
            this._AvailableWildcardTypes.SelectedItemChanged += new EventHandler(this.AvailableWildcardTypes_SelectedItemChanged);
            // Wildcard choices are filled once here; InitializeCore only selects BeginsWith among
            // them.
            this._AvailableWildcardTypes.AllItems.AddRange(WildcardTypeInfo.CreateItems());

            this.QueryStatusTimer = new System.Timers.Timer(250);
            // AutoReset would make the timer fire repeatedly, but the handler stops it itself on
            // each tick.
            this.QueryStatusTimer.AutoReset = true;
            this.QueryStatusTimer.Elapsed += new ElapsedEventHandler(this.QueryStatusTimer_Elapsed);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// True while any InitializeCore is running; the search-type cycling commands are disabled
        /// during that time.
        /// </summary>
        public bool IsInitializing
        {
            get
            {
                return (this._IsInitializing > 0);
            }

            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._IsInitializing);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsInitializing);
                }

                this.OnPropertyChanged(() => this.IsInitializing);
            }
        }

        /// <summary>
        /// Covers both the initial load and a polling run. The setter also raises CanExecuteChanged
        /// on the double-click command, which is disabled while this is true.
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return (this._IsRefreshing > 0);
            }

            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._IsRefreshing);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsRefreshing);
                }

                this.OnPropertyChanged(() => this.IsRefreshing);
                this.RaiseDoubleClickEvents();
            }
        }

        /// <summary>
        /// Counts StartSearchCore calls in progress; it blocks re-entry there and makes
        /// ApplyBindingListSort do nothing while the list is being reset.
        /// </summary>
        public bool IsStartingSearch
        {
            get
            {
                return (this._IsStartingSearch > 0);
            }

            private set
            {
                if (value)
                {
                    Interlocked.Increment(ref this._IsStartingSearch);
                }
                else
                {
                    Interlocked.Decrement(ref this._IsStartingSearch);
                }

                this.OnPropertyChanged(() => this.IsStartingSearch);
            }
        }

        public Guid ActiveRefreshGuid
        {
            get
            {
                return this._ActiveRefreshGuid;
            }

            set
            {
                if (this._ActiveRefreshGuid == value)
                {
                    return;
                }

                this._ActiveRefreshGuid = value;
                this.OnPropertyChanged(() => this.ActiveRefreshGuid);
            }
        }

        /// <summary>
        /// Only ever set to true, on the first started search; it enables the Enter-to-close path
        /// and the clearing of the additional criteria when the text changes.
        /// </summary>
        public bool HasSearchedOnce
        {
            get
            {
                return this._HasSearchedOnce;
            }

            private set
            {
                if (this._HasSearchedOnce == value)
                {
                    return;
                }

                this._HasSearchedOnce = value;
                this.OnPropertyChanged(() => this.HasSearchedOnce);
            }
        }

        public bool IsCancelingSearch
        {
            get
            {
                return this._IsCancelingSearch;
            }

            private set
            {
                if (this._IsCancelingSearch == value)
                {
                    return;
                }

                this._IsCancelingSearch = value;
                this.OnPropertyChanged(() => this.IsCancelingSearch);
            }
        }

        /// <summary>
        /// Cancelling is possible only while a polled run is active (refreshing with a non-empty
        /// Guid) and no cancel is already pending. After DoCancelSearchCommand sets
        /// IsCancelingSearch this turns false until the timer ends the run.
        /// </summary>
        public bool CanCancelSearch
        {
            get
            {
                return (this.IsRefreshing && (this.ActiveRefreshGuid != Guid.Empty) && !this.IsCancelingSearch);
            }
        }

        public BindingListFilterConditionsViewModel<CustomerLocationResult> SearchResultsFilterConditions
        {
            get
            {
                return this._SearchResultsFilterConditions;
            }
        }

        private IBindingList AllItemsBindingList
        {
            get
            {
                return (this.SearchResultsFilterConditions.AllItems as IBindingList);
            }
        }

        private IBindingList DisplayItemsBindingList
        {
            get
            {
                return (this.SearchResultsFilterConditions.DisplayItems as IBindingList);
            }
        }

        /// <summary>
        /// Without filter values the full list is counted directly; with them, the filtered
        /// DisplayItems sequence is enumerated and counted.
        /// </summary>
        public int DisplayResultsCount
        {
            get
            {
                if (!this.SearchResultsFilterConditions.HasFilterConditionValues)
                {
                    return this.SearchResultsFilterConditions.AllItems.Count;
                }

                return this.SearchResultsFilterConditions.DisplayItems.Count();
            }
        }

        /// <summary>
        /// Once a positive close has captured ClosingSelectedItem, that item takes priority over
        /// the list's current selection.
        /// </summary>
        public CustomerLocationResult SelectedResult
        {
            get
            {
                var closingSelectedItem = this.ClosingSelectedItem;
                if (closingSelectedItem != null)
                {
                    return closingSelectedItem;
                }

                return this.SearchResultsFilterConditions.SelectedItem;
            }
        }

        /// <summary>
        /// Checked items take priority; only when none are checked does the single selected item
        /// become a one-element array, and with neither the array is empty. Unlike CheckedResults,
        /// this reads the checks in single-select mode as well.
        /// </summary>
        public CustomerLocationResult[] SelectedResults
        {
            get
            {
                var selectedResults = this.SelectedResult;
                if (!this.CheckedResultsPrivate.Any() && (selectedResults != null))
                {
                    return new CustomerLocationResult[] { selectedResults };
                }

                return this.CheckedResultsPrivate.ToArray();
            }
        }

        /// <summary>
        /// Empty in single-select mode, whatever IsSelected flags the items carry.
        /// </summary>
        public CustomerLocationResult[] CheckedResults
        {
            get
            {
                if (!this.IsMultiSelect)
                {
                    return new CustomerLocationResult[] { };
                }

                return this.CheckedResultsPrivate.ToArray();
            }
        }

        /// <summary>
        /// Converts SelectedResults through the ToDataTable extension, with CustomerLocationResult
        /// as the row type.
        /// </summary>
        public DataTable SearchResult
        {
            get
            {
                return SelectedResults.ToDataTable(typeof(CustomerLocationResult));
            }
        }

        /// <summary>
        /// Scans every item in AllItems, not only the displayed ones, so checked rows hidden by a
        /// filter still count.
        /// </summary>
        private IEnumerable<CustomerLocationResult> CheckedResultsPrivate
        {
            get
            {
                return this.SearchResultsFilterConditions.AllItems.Where(o => o.IsSelected);
            }
        }

        public ObservableCollectionFilterConditionsViewModel<SearchTypeViewModel> AvailableSearchTypes
        {
            get
            {
                return this._AvailableSearchTypes;
            }
        }

        /// <summary>
        /// Maps between the SearchType enum and the loaded SearchTypeViewModel entries. Reading
        /// with no selection gives SearchType.None, and setting a value that no loaded entry has
        /// leaves the selection unchanged.
        /// </summary>
        public SearchType SelectedSearchType
        {
            get
            {
                var item = this.AvailableSearchTypes.SelectedItem;
                if (item == null)
                {
                    return SearchType.None;
                }

                return item.SearchType;
            }

            set
            {
                var item = this.AvailableSearchTypes.AllItems.Where(o => o.SearchType == value).FirstOrDefault();
                if (item != null)
                {
                    this.AvailableSearchTypes.SelectedItem = item;
                }
            }
        }

        public bool IsEncryptedSelectedSearchType
        {
            get
            {
                return this.SelectedSearchType.IsEncryptedSearchType();
            }
        }

        public ObservableCollectionFilterConditionsViewModel<WildcardTypeInfo> AvailableWildcardTypes
        {
            get
            {
                return this._AvailableWildcardTypes;
            }
        }

        /// <summary>
        /// Same lookup as SelectedSearchType: None with no selection, and a value with no matching
        /// entry is ignored on set.
        /// </summary>
        public SearchWildcard SelectedSearchWildcard
        {
            get
            {
                var item = this.AvailableWildcardTypes.SelectedItem;
                if (item == null)
                {
                    return SearchWildcard.None;
                }

                return item.SearchWildcard;
            }

            set
            {
                var item = this.AvailableWildcardTypes.AllItems.Where(o => o.SearchWildcard == value).FirstOrDefault();
                if (item != null)
                {
                    this.AvailableWildcardTypes.SelectedItem = item;
                }
            }
        }

        /// <summary>
        /// Null from the start of a search until the first status reply that carries columns;
        /// QueryStatusTimer_Elapsed treats null as its signal to build the columns and filter
        /// fields. HasGridColumns is raised along with it.
        /// </summary>
        public DataGridViewColumns GridColumns
        {
            get
            {
                return this._GridColumns;
            }

            private set
            {
                if (this._GridColumns == value)
                {
                    return;
                }

                this._GridColumns = value;
                this.OnPropertyChanged(() => this.GridColumns);
                this.OnPropertyChanged(() => this.HasGridColumns);
            }
        }

        public bool HasGridColumns
        {
            get
            {
                return (this.GridColumns != null);
            }
        }

        /// <summary>
        /// Any real change marks the criteria as edited. After the first search, typing also drops
        /// the additional search type and text, so the next search uses only the main criterion.
        /// </summary>
        public string SearchText
        {
            get
            {
                return this._SearchText;
            }

            set
            {
                if (this._SearchText == value)
                {
                    return;
                }

                this._SearchText = value;

                if (!this.HasChangedSearchText)
                {
                    this.HasChangedSearchText = true;
                }

                if ((this.AdditionalSearchType != SearchType.None) && (this.HasSearchedOnce))
                {
                    this.AdditionalSearchType = SearchType.None;
                    this.AdditionalSearchText = string.Empty;
                }

                this.OnPropertyChanged(() => this.SearchText);
            }
        }

        /// <summary>
        /// Both limit settings mark the criteria as edited, so Enter starts a new search instead of
        /// closing.
        /// </summary>
        public bool IsLimitResults
        {
            get
            {
                return _IsLimitResults;
            }
            set
            {
                if (this._IsLimitResults == value)
                {
                    return;
                }

                _IsLimitResults = value;

                if (!this.HasChangedSearchText)
                {
                    this.HasChangedSearchText = true;
                }

                this.OnPropertyChanged(() => this.IsLimitResults);
            }
        }

        public int LimitResults {
            get
            {
                return _LimitResults;
            }
            set
            {
                if (this._LimitResults == value)
                {
                    return;
                }

                _LimitResults = value;

                if (!this.HasChangedSearchText)
                {
                    this.HasChangedSearchText = true;
                }

                this.OnPropertyChanged(() => this.LimitResults);
            }
        }

        public bool IsMultiSelect
        {
            get
            {
                return this._IsMultiSelect;
            }

            set
            {
                if (this._IsMultiSelect == value)
                {
                    return;
                }

                this._IsMultiSelect = value;
                this.OnPropertyChanged(() => this.IsMultiSelect);
            }
        }

        public string ProgressMessage
        {
            get
            {
                return this._ProgressMessage;
            }

            private set
            {
                if (this._ProgressMessage == value)
                {
                    return;
                }

                this._ProgressMessage = value;
                this.OnPropertyChanged(() => this.ProgressMessage);
            }
        }

        /// <summary>
        /// Sent as AltFilterBy and AltFilterText in the criterion; the SearchText setter clears
        /// both once a search has run.
        /// </summary>
        public SearchType AdditionalSearchType
        {
            get
            {
                return this._AdditionalSearchType;
            }

            set
            {
                if (this._AdditionalSearchType == value)
                {
                    return;
                }

                this._AdditionalSearchType = value;
                this.OnPropertyChanged(() => this.AdditionalSearchType);
            }
        }

        public string AdditionalSearchText
        {
            get
            {
                return this._AdditionalSearchText;
            }

            set
            {
                if (this._AdditionalSearchText == value)
                {
                    return;
                }

                this._AdditionalSearchText = value;
                this.OnPropertyChanged(() => this.AdditionalSearchText);
            }
        }

        public ICommand SearchCommand
        {
            get
            {
                return this._SearchCommand;
            }
        }

        public ICommand EnterDownSearchCommand
        {
            get
            {
                return this._EnterDownSearchCommand;
            }
        }

        public ICommand CancelSearchCommand
        {
            get
            {
                return this._CancelSearchCommand;
            }
        }

        public ICommand DoubleClickGridCommand
        {
            get
            {
                return this._DoubleClickGridCommand;
            }
        }

        public ICommand SelectAllCommand
        {
            get
            {
                return this._SelectAllCommand;
            }
        }

        public ICommand OKCommand
        {
            get
            {
                return this._OKCommand;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return this._CloseCommand;
            }
        }

        public ICommand RequestFilterFocusCommand
        {
            get
            {
                return this._RequestFilterFocusCommand;
            }
        }

        public ICommand RequestSearchTextFocusCommand
        {
            get
            {
                return this._RequestSearchTextFocusCommand;
            }
        }

        public ICommand RequestGridFocusCommand
        {
            get
            {
                return this._RequestGridFocusCommand;
            }
        }

        public ICommand RequestCycleNextSearchTypeCommand
        {
            get
            {
                return this._RequestCycleNextSearchTypeCommand;
            }
        }

        public ICommand RequestCyclePreviousSearchTypeCommand
        {
            get
            {
                return this._RequestCyclePreviousSearchTypeCommand;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Raised at the end of a successful InitializeCore, outside RefreshLock.
        /// </summary>
        public event EventHandler Initialized;

        /// <summary>
        /// Raised with an item when it becomes checked in multi-select mode.
        /// </summary>
        public event EventHandler<EventArgs<CustomerLocationResult>> RequestDisplayItem;

        public event EventHandler RequestFilterFocus;

        public event EventHandler RequestSearchTextFocus;

        public event EventHandler RequestGridFocus;

        #endregion Events

        #region Methods

        /// <summary>
        /// Records the requested sort even when it is refused, so ApplyBindingListSort can apply it
        /// once the run ends; sorting is cancelled while rows are still streaming in.
        /// </summary>
        private void SearchResultsFilterConditions_BeginListSort(object sender, BeginListSortEventArgs e)
        {
            this.LastSortProperty = e.PropertyDescriptor;
            this.LastSortDirection = e.SortDirection;

            if (this.IsRefreshing)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// In multi-select mode every comparison goes through CompareItems, which groups checked
        /// items apart from the rest; in single-select mode the list's own comparison result is
        /// left untouched.
        /// </summary>
        private void SearchResultsFilterConditions_PropertyCompare(object sender, PropertyCompareEventArgs e)
        {
            if (!this.IsMultiSelect)
            {
                return;
            }

            e.Value = this.CompareItems(e.X as CustomerLocationResult, e.Y as CustomerLocationResult, e.SortDirection, e.DefaultValue);
        }

        /// <summary>
        /// Returns true only for CustomerLocationResult items whose IsSelected is set; anything
        /// else gives false.
        /// </summary>
        private bool SearchResultsFilterConditions_AbsoluteFilter(object item)
        {
            var searchResult = item as CustomerLocationResult;
            if (searchResult == null)
            {
                return false;
            }

            return searchResult.IsSelected;
        }

        /// <summary>
        /// Turning filter values on or off switches which list ApplyBindingListSort sorts, so the
        /// sort is reapplied to the list now shown.
        /// </summary>
        private void SearchResultsFilterConditions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasFilterConditionValues")
            {
                this.ApplyBindingListSort();
            }
        }

        /// <summary>
        /// Updates the displayed count on every filter pass, but writes the summary message only
        /// when no run is streaming and the list is not empty, so the timer's progress text is not
        /// overwritten mid-run. Example: 120 results of which 15 match the filter give the summary
        /// formatted with "15" and "120".
        /// </summary>
        private void SearchResultsFilterConditions_FilterApplied(object sender, EventArgs e)
        {
            this.RaiseDisplayCountEvents();

            if (this.IsRefreshing)
            {
                return;
            }

            int resultCount;
            lock (this.ItemsLock)
            {
                resultCount = this.SearchResultsFilterConditions.AllItems.Count;
            }

            if (resultCount == 0)
            {
                return;
            }

            int displayResultCount;
            if (this.SearchResultsFilterConditions.HasFilterConditionValues)
            {
                displayResultCount = this.DisplayResultsCount;
            }
            else
            {
                displayResultCount = resultCount;
            }

            this.ProgressMessage = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.PROCESS_STATUS_SEARCH_RESULT), displayResultCount.ToString(CultureInfo.InvariantCulture), resultCount.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Only adds, removes and resets can change which items are checked or selected; Move and
        /// Replace actions are ignored.
        /// </summary>
        private void SearchResultsFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var action = e.Action;
            if ((action == NotifyCollectionChangedAction.Add)
                || (action == NotifyCollectionChangedAction.Remove)
                || (action == NotifyCollectionChangedAction.Reset))
            {
                this.RaiseSelectedResultsEvents();
            }
        }

        private void SearchResultsFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            this.RaiseSelectedResultsEvents();
        }

        /// <summary>
        /// Checking or unchecking an item in multi-select mode re-raises the selection properties
        /// and reapplies the sort so checked items are regrouped; a newly checked item is also
        /// announced through RequestDisplayItem and made the current selection.
        /// </summary>
        private void SearchResultsFilterConditions_ItemPropertyChanged(object sender, PropertyChangedEventArgs<CustomerLocationResult> e)
        {
            if (!this.IsMultiSelect)
            {
                return;
            }

            if (e.PropertyName == "IsSelected")
            {
                this.RaiseSelectedResultsEvents();
                this.ApplyBindingListSort();

                if (e.Object.IsSelected)
                {
                    this.OnRequestDisplayItem(e.Object);
                    this.SearchResultsFilterConditions.SelectedItem = e.Object;
                }
            }
        }

        /// <summary>
        /// Changing the search type or the wildcard counts as editing the criteria, just like
        /// typing, and re-raises the derived properties.
        /// </summary>
        private void AvailableSearchTypes_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!this.HasChangedSearchText)
            {
                this.HasChangedSearchText = true;
            }

            this.OnPropertyChanged(() => this.SelectedSearchType);
            this.OnPropertyChanged(() => this.IsEncryptedSelectedSearchType);
        }

        private void AvailableWildcardTypes_SelectedItemChanged(object sender, EventArgs e)
        {
            if (!this.HasChangedSearchText)
            {
                this.HasChangedSearchText = true;
            }

            this.OnPropertyChanged(() => this.SelectedSearchWildcard);
        }

        /// <summary>
        /// One poll of the remote run. It stops the timer first, queries the status with the
        /// current cancel flag, turns a reply into columns, filter fields and result rows, and then
        /// either restarts the timer or ends the run. If ActiveRefreshGuid is empty it returns with
        /// the timer stopped, which is how an ended run stays idle.
        /// </summary>
        private void QueryStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var queryStatusTimer = sender as System.Timers.Timer;
            if (this.IsDisposed || (queryStatusTimer == null) || (!queryStatusTimer.Enabled))
            {
                return;
            }

            // Stopped before any work; from here the timer runs again only through the Start call
            // near the end of this method.
            queryStatusTimer.Stop();

            lock (this.QueryStatusTimer)
            {
                var refreshGuid = this.ActiveRefreshGuid;
                if (refreshGuid == Guid.Empty)
                {
                    return;
                }

                var gridColumns = this.GridColumns;

                // Tells the status query whether columns are already known here and whether a
                // cancel was requested.
                var searchProcessStatus = new SearchProcessStatus
                {
                    HasSearchColumns = (gridColumns != null),
                    Cancel = this.IsCancelingSearch
                };

                ProcessStatus processStatus = null;
                // Any failure of the query is shown as the progress message; processStatus then
                // stays null and the run is ended below.
                try
                {
                    processStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(r => r.QueryStatusEx(refreshGuid, searchProcessStatus));
                }
                catch (global::NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    this.ProgressMessage = CustomMessage.Get(ex as Exception);
                }
                catch (Exception ex)
                {
                    this.ProgressMessage = CustomMessage.Get(ex, ErrorType.Error);
                }


                if (processStatus != null)
                {
                    var searchResultBundle = processStatus.Result as SearchResultBundle;
                    if (searchResultBundle != null)
                    {
                        // An error reported inside the bundle is shown as the progress message,
                        // and no rows are added from that reply.
                        if (searchResultBundle.Error != null)
                        {
                            if (searchResultBundle.Error is global::NORDABEX.UMS.ExceptionManager.FacadeException)
                            {
                                this.ProgressMessage = CustomMessage.Get(searchResultBundle.Error);
                            }
                            else
                            {
                                this.ProgressMessage = CustomMessage.Get(searchResultBundle.Error, ErrorType.Error);
                            }
                        }
                        else
                        {
                            var addItemAction = new Action<CustomerLocationResult>(this.SearchResultsFilterConditions.AllItems.Add);

                            if (gridColumns == null)
                            {
                                // Configure the columns if the grid columns are not available
                                if (searchResultBundle.SearchColumns != null)
                                {
                                    // Columns are built once per run, from the first reply that
                                    // carries them; later replies skip this block because
                                    // GridColumns is no longer null.
                                    var newGridColumns = new SearchDataGridViewColumns(searchResultBundle.SearchColumns, this.IsMultiSelect);

                                    foreach (var item in searchResultBundle.SearchColumns)
                                    {
                                        // Each column's filter field is typed from the result
                                        // property it maps to: string and unmatched types use the
                                        // default comparison, while bool, integer types, decimal
                                        // and DateTime get their own compare type. Columns with no
                                        // mapped property get no filter field.
                                        var propertyInfo = SearchDataGridViewColumns.GetPropertyMapInfo(item.CONST_VAL);
                                        if (propertyInfo != null)
                                        {
                                            if (propertyInfo.PropertyType.Equals(typeof(string)))
                                            {
                                                this.SearchResultsFilterConditions.AddFilterField(item.CONST_NAME, item.CONST_VAL);
                                            }
                                            else if (propertyInfo.PropertyType.Equals(typeof(bool)))
                                            {
                                                this.SearchResultsFilterConditions.AddFilterField(item.CONST_NAME, item.CONST_VAL, FieldPropertyCompareType.Boolean);
                                            }
                                            else if (propertyInfo.PropertyType.IsIntegerType())
                                            {
                                                this.SearchResultsFilterConditions.AddFilterField(item.CONST_NAME, item.CONST_VAL, FieldPropertyCompareType.Integer);
                                            }
                                            else if (propertyInfo.PropertyType.Equals(typeof(decimal)))
                                            {
                                                this.SearchResultsFilterConditions.AddFilterField(item.CONST_NAME, item.CONST_VAL, FieldPropertyCompareType.Decimal);
                                            }
                                            else if (propertyInfo.PropertyType.Equals(typeof(DateTime)))
                                            {
                                                this.SearchResultsFilterConditions.AddFilterField(item.CONST_NAME, item.CONST_VAL, FieldPropertyCompareType.DateTime);
                                            }
                                            else
                                            {
                                                this.SearchResultsFilterConditions.AddFilterField(item.CONST_NAME, item.CONST_VAL);
                                            }
                                        }
                                    }

                                    // GridColumns is set before the pinned items are re-added, so
                                    // the grid has its columns when the first rows arrive.
                                    this.GridColumns = newGridColumns;

                                    IEnumerable<CustomerLocationResult> pinnedItems;
                                    // The pins are copied under their own lock and added
                                    // afterwards under ItemsLock, so this block never holds both
                                    // locks at once.
                                    lock (this.PinnedItems)
                                    {
                                        pinnedItems = this.PinnedItems.ToArray();
                                    }

                                    lock (this.ItemsLock)
                                    {
                                        foreach (var by in pinnedItems)
                                        {
                                            this.Invoke(addItemAction, by);
                                        }
                                    }
                                }
                            }

                            // Update results
                            var resultProcessTickCount = 0;
                            if (searchResultBundle.SearchResults != null)
                            {
                                var resultProcessTickCountPrevious = -1;
                                using (this.SearchResultsFilterConditions.DeferUpdate())
                                {
                                    // Despite its name this is the number of pinned items; it
                                    // offsets the new rows' ResultIndex and lets the duplicate
                                    // check be skipped when nothing is pinned.
                                    var resultCount = this.PinnedItems.Count;
                                    var addedResultCount = 0;

                                    foreach (CustomerLocationResult item in searchResultBundle.SearchResults.Cast<CustomerLocationResult>())
                                    {
                                        // Checked before each item: on a cancel or disposal the
                                        // remote side is told once more with Cancel set, failures
                                        // are only published, and the loop stops while rows
                                        // already added stay in the list.
                                        if (this.IsCancelingSearch || this.IsDisposed)
                                        {
                                            try
                                            {
                                                searchProcessStatus.Cancel = true;
                                                RemoteObjects.Invoke<IProcess>(r => r.QueryStatusEx(refreshGuid, searchProcessStatus));
                                            }
                                            catch (global::NORDABEX.UMS.ExceptionManager.FacadeException ex)
                                            {
                                                Publisher.Publish(ex);
                                            }
                                            catch (Exception ex)
                                            {
                                                Publisher.Publish(ex);
                                            }

                                            break;
                                        }

                                        bool containsResult = false;
                                        if (resultCount > 0)
                                        {
                                            lock (this.PinnedItems)
                                            {
                                                containsResult = this.PinnedItems.Any(o => o.Equals(item));
                                            }
                                        }

                                        // Items equal to a pinned item are skipped because the
                                        // pinned copy is already in the list. New items are
                                        // shifted past the pins: with 3 pinned items, a server
                                        // ResultIndex of 0 becomes 3.
                                        if (!containsResult)
                                        {
                                            var noPinIndex = item.ResultIndex;
                                            item.ResultIndex = noPinIndex + resultCount;
                                            // Decrypted and masked before being added, so the list
                                            // only ever holds the masked text in the target
                                            // properties.
                                            DecryptItem(item);

                                            // Add the item using the provided add item action
                                            lock (this.ItemsLock)
                                            {
                                                this.Invoke(addItemAction, item);
                                                addedResultCount = this.SearchResultsFilterConditions.AllItems.Count;
                                            }
                                        }

                                        // Convert.ToInt32 rounds the elapsed seconds to a whole
                                        // number, so the message is rewritten only when that
                                        // number changes rather than for each item.
                                        // addedResultCount is the list size after the last add,
                                        // pins included.
                                        resultProcessTickCount = Convert.ToInt32((DateTime.Now - this.ActiveStartTime).TotalSeconds);
                                        if (resultProcessTickCount != resultProcessTickCountPrevious)
                                        {
                                            this.ProgressMessage = GetResultProgressMessage(resultProcessTickCount, addedResultCount);
                                        }

                                        resultProcessTickCountPrevious = resultProcessTickCount;
                                    }
                                }

                                // After the batch the filter is applied and the message switches
                                // to the server's TotalRecordsCount instead of the local count.
                                this.SearchResultsFilterConditions.ApplyFilter();
                                resultProcessTickCount = Convert.ToInt32((DateTime.Now - this.ActiveStartTime).TotalSeconds);
                                this.ProgressMessage = GetResultProgressMessage(resultProcessTickCount, processStatus.TotalRecordsCount);

                            }
                        }
                    }
                }

                // Polling continues only while the process reports it is still working and no
                // cancel is pending.
                if ((processStatus != null) && processStatus.IsProcessing && !this.IsCancelingSearch)
                {
                    queryStatusTimer.Start();
                }

                // End of run, reached on a failed query, a finished process or a cancel: the
                // remote process is freed with failures ignored, the pins and Guid are cleared and
                // the busy state ends. ApplyBindingListSort runs last because it does nothing
                // while IsRefreshing is true.
                if ((processStatus == null) || (!processStatus.IsProcessing) || (this.IsCancelingSearch))
                {
                    try
                    {
                        // Free the process explicitly
                        RemoteObjects.Invoke<IProcess>(r => r.FreeProcessEx(refreshGuid));
                    }
                    catch
                    { }

                    lock (this.PinnedItems)
                    {
                        this.PinnedItems.Clear();
                    }

                    this.ActiveRefreshGuid = Guid.Empty;
                    this.IsCancelingSearch = false;

                    this.UseWaitCursor = false;

                    this.IsRefreshing = false;

                    // Process sorting operation
                    this.ApplyBindingListSort();
                } 
            }
        }

        /// <summary>
        /// Decrypts each mapped byte[] property and writes the result to all its target properties,
        /// masked so only the last four characters remain. Example: a nine-character plain value
        /// "123456789" becomes "XXXXX6789"; values of four characters or fewer are written
        /// unchanged, and a null or empty byte array writes an empty string.
        /// </summary>
        private static void DecryptItem(CustomerLocationResult searchResult)
        {
            foreach (var encryptedProperty in SearchViewModel.EncryptedPropertyMap)
            {
                var encryptedValue = encryptedProperty.Key.GetValue(searchResult, null) as byte[];

                string decrypteValue;
                if ((encryptedValue != null) && (encryptedValue.Length > 0))
                {
                    using (var cryptageTripleDES = new TripleDesCryptography())
                    {
                        decrypteValue = cryptageTripleDES.Decrypt(encryptedValue);
                    }
                }
                else
                {
                    decrypteValue = string.Empty;
                }

                if (!string.IsNullOrEmpty(decrypteValue))
                {
                    if (decrypteValue.Length > 4)
                    {
                        var pattern = string.Empty;

                        for (var index = 0; index < decrypteValue.Length - 4; index++)
                        {
                            pattern += 'X';
                        }

                        pattern += decrypteValue.Substring(decrypteValue.Length - 4, 4);
                        decrypteValue = pattern;
                    }
                }

                var extraDecryptProperties = encryptedProperty.Value;
                foreach (var extraEncryptedProperty in extraDecryptProperties)
                {
                    extraEncryptedProperty.SetValue(searchResult, decrypteValue, null);
                }
            }
        }

        /// <summary>
        /// Runs the load on a background thread and returns at once; callers learn of completion
        /// through the Initialized event.
        /// </summary>
        public void Initialize()
        {
            var thread = new Thread(this.TryInitialize);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Load errors are shown in a message box; Initialized is not raised in that case because
        /// the exception leaves InitializeCore before that call.
        /// </summary>
        private void TryInitialize()
        {
            try
            {
                this.InitializeCore();
            }
            catch (global::NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                this.ShowMessageBox(ex as Exception);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Sets the three busy states before the remote call so commands stay disabled during the
        /// load, and resets them in finally even when the call fails. When any search types were
        /// loaded the first one becomes current in the view, and BeginsWith becomes the default
        /// wildcard.
        /// </summary>
        private void InitializeCore()
        {
            lock (this.RefreshLock)
            {
                this.IsInitializing = true;
                this.IsRefreshing = true;
                this.UseWaitCursor = true;

                try
                {
                    this.AvailableSearchTypes.ClearItems();


                    var searchData = RemoteObjects.Invoke<ICommonUtils, PrepopulateSearch>(r => r.PrepopulateSearch());

                    using (this.AvailableSearchTypes.DeferUpdate())
                    {
                        this.AvailableSearchTypes.AllItems.AddRange(searchData.SearchTypes.Select(o => new SearchTypeViewModel(o)));
                    }

                    this.AvailableSearchTypes.ApplyFilter();
                    if (!this.AvailableSearchTypes.AllItemsView.IsEmpty)
                    {
                        this.AvailableSearchTypes.AllItemsView.MoveCurrentToFirst();
                    }

                    this.SelectedSearchWildcard = SearchWildcard.BeginsWith;
                }
                finally
                {
                    this.UseWaitCursor = false;
                    this.IsRefreshing = false;
                    this.IsInitializing = false;

                    this.ProgressMessage = ResourceHolder.GetMessage(ClientExceptionName.SEARCH_PRESEARCH);
                }
            }

            this.Initialized.RaiseEvent(this);
        }

        /// <summary>
        /// Public entry that applies the same guard as the search command before starting.
        /// </summary>
        public void StartSearch()
        {
            if (!this.CanDoSearchCommand())
            {
                return;
            }

            this.StartSearchCore();
        }

        /// <summary>
        /// Starts a remote run. The new Guid is obtained first, then the checked items are
        /// captured, the list, filter values, filter fields and columns are cleared, and only then
        /// are IsRefreshing set and the timer started, so the first poll finds an empty list with
        /// null columns and rebuilds both. Failures are shown in a message box, and
        /// IsStartingSearch is reset in finally.
        /// </summary>
        private void StartSearchCore()
        {
            if (this.IsStartingSearch)
            {
                return;
            }

            this.IsStartingSearch = true;
            try
            {
                var selectedSearchType = this.SelectedSearchType;
                if (selectedSearchType == SearchType.None)
                {
                    return;
                }

                var searchType = this.SelectedSearchType;
                if (searchType == SearchType.None)
                {
                    return;
                }

                // Clearing the edit flag here lets a following Enter close the dialog with this
                // search's results instead of searching again.
                this.HasChangedSearchText = false;
                this.IsCancelingSearch = false;
                this.ActiveStartTime = DateTime.MinValue;
                this.ActiveRefreshGuid = Guid.Empty;

                var searchText = this.SearchText;
                string filterText;
                // For CustomerLocationID only the last four characters are sent, so "1234567"
                // becomes "4567" and shorter text goes as is. Encrypted search types send the text
                // encrypted to a hex string; all other types, and null or empty text, are sent
                // unchanged.
                if ((this.SelectedSearchType == SearchType.CustomerLocationID) && (!string.IsNullOrEmpty(searchText)))
                {
                    if (searchText.Length > 4)
                    {
                        filterText = searchText.Substring(searchText.Length - 4, 4);
                    }
                    else
                    {
                        filterText = searchText;
                    }
                }
                else
                {
                    if (searchType.IsEncryptedSearchType() && (!string.IsNullOrEmpty(searchText)))
                    {
                        using (var cryptageTripleDES = new TripleDesCryptography())
                        {
                            filterText = cryptageTripleDES.EncryptToHexString(searchText);
                        }
                    }
                    else
                    {
                        filterText = searchText;
                    }
                }

                // A LimitResults of 0 is sent when limiting is off.
                CustomerLocationSearchCriterion Criterion = new CustomerLocationSearchCriterion
                {
                    FilterText = filterText,
                    FilterBy = selectedSearchType,
                    UserID = AccessManager.UserIDNo,
                    CompanyID = AccessManager.CompanyID,
                    WildcardSearchID = (int)SelectedSearchWildcard,
                    LimitResults = IsLimitResults ? LimitResults : 0,
                    AltFilterBy = this.AdditionalSearchType,
                    AltFilterText = this.AdditionalSearchText
                };


                try
                {
                    this.ProgressMessage = string.Empty;

                    this.ActiveRefreshGuid = RemoteObjects.Invoke<IProcess, Guid>(r => r.ListCustomerLocationsAsync(Criterion));
                    // Stamped after the remote call returns, so the elapsed seconds in progress
                    // messages count from that point.
                    this.ActiveStartTime = DateTime.Now;

                    // Checked items are captured before the reset below discards the list's
                    // contents.
                    CustomerLocationResult[] pinnedItems;
                    lock (this.ItemsLock)
                    {
                        pinnedItems = this.SearchResultsFilterConditions.AllItems.Where(o => o.IsSelected).ToArray();
                    }

                    this.ClearBindingListsSort();

                    this.Invoke(() => this.SearchResultsFilterConditions.ResetItems());
                    this.Invoke(() => this.SearchResultsFilterConditions.ClearFilterConditionValues());
                    this.Invoke(() => this.SearchResultsFilterConditions.ClearFilterFields());

                    lock (this.PinnedItems)
                    {
                        this.PinnedItems.Clear();

                        // Pins are renumbered 0..n-1 in their current order, so new rows, offset
                        // by n, sort after them by ResultIndex.
                        for (var pinIndex = 0; pinIndex < pinnedItems.Length; pinIndex++)
                        {
                            var pinnedItem = pinnedItems[pinIndex];
                            pinnedItem.ResultIndex = pinIndex;
                            this.PinnedItems.Add(pinnedItem);
                        }
                    }

                    // The old columns are disposed and GridColumns set to null, which is the
                    // signal for the next poll to rebuild columns and filter fields.
                    var gridColumns = this.GridColumns;
                    this.GridColumns = null;
                    if (gridColumns != null)
                    {
                        gridColumns.Dispose();
                    }

                    if (!this.HasSearchedOnce)
                    {
                        this.HasSearchedOnce = true;
                    }

                    // IsRefreshing must be true before the timer starts so sorts are refused while
                    // rows stream in.
                    this.IsRefreshing = true;
                    this.UseWaitCursor = true;

                    this.QueryStatusTimer.Start();
                }
                catch (global::NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    this.ShowMessageBox(ex as Exception);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
            }
            finally
            {
                this.IsStartingSearch = false;
            }
        }

        private void DoSearchCommand()
        {
            if (!this.CanDoSearchCommand())
            {
                return;
            }

            this.StartSearchCore();
        }

        /// <summary>
        /// A search needs a selected search type and no load or run in progress.
        /// </summary>
        private bool CanDoSearchCommand()
        {
            return !this.IsRefreshing
                && (this.SelectedSearchType != SearchType.None);
        }


        /// <summary>
        /// Enter closes with a positive result only when a search has run, the criteria are
        /// unchanged since then and there is a selection; otherwise it starts a search. Example:
        /// after searching and selecting a row, Enter closes, but editing the text first makes
        /// Enter search again.
        /// </summary>
        private void DoEnterDownSearchCommand()
        {
            if (!this.CanDoEnterDownSearchCommand())
            {
                return;
            }

            var selectedItems = this.SelectedResults;
            if (!(this.HasSearchedOnce && (!this.HasChangedSearchText) && selectedItems.Any()))
            {
                this.StartSearchCore();
            }
            else
            {
                if (selectedItems.Any())
                {
                    this.RaiseRequestClose(true);
                }
            }
        }

        private bool CanDoEnterDownSearchCommand()
        {
            return !this.IsRefreshing
                && (this.SelectedSearchType != SearchType.None);
        }

        /// <summary>
        /// Checks every displayed item (all items when no filter values are set), asking first when
        /// there are more than SELECTALL_WARNING_COUNT, then closes with a positive result.
        /// Declining the prompt leaves every check as it was.
        /// </summary>
        private void DoSelectAllCommand()
        {
            if (!this.CanDoSelectAllCommand())
            {
                return;
            }

            IEnumerable<CustomerLocationResult> items;

            lock (this.ItemsLock)
            {
                if (!this.SearchResultsFilterConditions.HasFilterConditionValues)
                {
                    items = this.SearchResultsFilterConditions.AllItems.ToArray();
                }
                else
                {
                    items = this.SearchResultsFilterConditions.DisplayItems.ToArray();
                }
            }

            if (!items.Any())
            {
                return;
            }

            if (items.Count() > SELECTALL_WARNING_COUNT)
            {
                var message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.CFG_SEARCH_SELECTALL_WARNING), items.Count().ToString(CultureInfo.InvariantCulture));

                var result = this.ShowMessageBox(message, MessageBoxButton.YesNo, MessageBoxImage.Warning);

                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            foreach (var item in items)
            {
                item.IsSelected = true;
            }

            this.RaiseRequestClose(true);
        }

        /// <summary>
        /// Enabled only in multi-select mode and only when something is already checked or
        /// selected.
        /// </summary>
        private bool CanDoSelectAllCommand()
        {
            return this.IsMultiSelect && (this.SelectedResults.Any());
        }

        /// <summary>
        /// Only raises the flag; the timer thread sees it on its next poll or between items, tells
        /// the remote process and ends the run.
        /// </summary>
        private void DoCancelSearchCommand()
        {
            if (!this.CanDoCancelSearchCommand())
            {
                return;
            }

            this.IsCancelingSearch = true;

            this.RequestSearchTextFocus.RaiseEvent(this);
        }

        private bool CanDoCancelSearchCommand()
        {
            return this.CanCancelSearch;
        }

        /// <summary>
        /// Acts on the row under the mouse, found by hit-testing the current cursor position. In
        /// multi-select mode a double-click on a cell closes with a positive result, while header
        /// hits (index -1) are ignored. In single-select mode it toggles the row's check when
        /// something is already checked, and otherwise checks the row and closes.
        /// </summary>
        private void DoDoubleClickGridCommand(object sender)
        {
            if (!this.CanDoDoubleClickGridCommand(sender))
            {
                return;
            }

            var nordabexDataGridView = sender as NordabexDataGridView;
            if (nordabexDataGridView == null)
            {
                return;
            }



            var clientPoint = nordabexDataGridView.DataGridView.PointToClient(Control.MousePosition);
            var result = nordabexDataGridView.DataGridView.HitTest(clientPoint.X, clientPoint.Y);
            if (this.IsMultiSelect)
            {
                if ((result.RowIndex > -1) && (result.ColumnIndex > -1))
                {
                    this.RaiseRequestClose(true);
                }
            }
            else
            {
                if (result.RowIndex > -1)
                {
                    var item = nordabexDataGridView.DataGridView.Rows[result.RowIndex].SafeGetDataBoundItem() as CustomerLocationResult;
                    if (item != null)
                    {
                        if (this.CheckedResultsPrivate.Any())
                        {
                            item.IsSelected = !item.IsSelected;
                        }
                        else
                        {
                            item.IsSelected = true;
                            this.RaiseRequestClose(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disabled while refreshing; the IsRefreshing setter raises CanExecuteChanged for this
        /// command.
        /// </summary>
        private bool CanDoDoubleClickGridCommand(object sender)
        {
            return !this.IsRefreshing;
        }

        private void DoOKCommand()
        {
            if (!this.CanDoOKCommand())
            {
                return;
            }

            this.RaiseRequestClose(true);
        }

        /// <summary>
        /// OK is enabled whenever SelectedResults is non-empty, whether from checks or from the
        /// single selection.
        /// </summary>
        private bool CanDoOKCommand()
        {
            return this.SelectedResults.Any();
        }

        /// <summary>
        /// Close is always available and closes with a negative result, so no selection is
        /// captured.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!this.CanDoCloseCommand())
            {
                return;
            }

            this.RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        private void DoRequestFilterFocusCommand()
        {
            if (!this.CanDoRequestFilterFocusCommand())
            {
                return;
            }

            this.RequestFilterFocus.RaiseEvent(this);
        }

        private bool CanDoRequestFilterFocusCommand()
        {
            return true;
        }

        private void DoRequestSearchTextFocusCommand()
        {
            if (!this.CanDoRequestSearchTextFocusCommand())
            {
                return;
            }

            this.RequestSearchTextFocus.RaiseEvent(this);
        }

        private bool CanDoRequestSearchTextFocusCommand()
        {
            return true;
        }

        private void DoRequestGridFocusCommand()
        {
            if (!this.CanDoRequestGridFocusCommand())
            {
                return;
            }

            this.RequestGridFocus.RaiseEvent(this);
        }

        private bool CanDoRequestGridFocusCommand()
        {
            return true;
        }

        /// <summary>
        /// Moves the current search type forward in the view and wraps from the last entry back to
        /// the first; with three types, position 2 wraps to 0.
        /// </summary>
        private void DoRequestCycleNextSearchTypeCommand()
        {
            if (!this.CanDoRequestCycleNextSearchTypeCommand())
            {
                return;
            }

            if (this.AvailableSearchTypes.AllItemsView.IsEmpty)
            {
                return;
            }

            var selectedItem = this.AvailableSearchTypes.SelectedItem;

            if (this.AvailableSearchTypes.AllItemsView.CurrentPosition == (this.AvailableSearchTypes.AllItemsView.Cast<SearchTypeViewModel>().Count() - 1))
            {
                this.AvailableSearchTypes.AllItemsView.MoveCurrentToFirst();
                return;
            }
            else
            {
                this.AvailableSearchTypes.AllItemsView.MoveCurrentToNext();
                return;
            }            
        }

        private bool CanDoRequestCycleNextSearchTypeCommand()
        {
            return !this.IsInitializing;
        }

        /// <summary>
        /// Mirror of the forward cycle: from position 0 it wraps to the last entry.
        /// </summary>
        private void DoRequestCyclePreviousSearchTypeCommand()
        {
            if (!this.CanDoRequestCyclePreviousSearchTypeCommand())
            {
                return;
            }

            if (this.AvailableSearchTypes.AllItemsView.IsEmpty)
            {
                return;
            }

            var selectedItem = this.AvailableSearchTypes.SelectedItem;

            if (this.AvailableSearchTypes.AllItemsView.CurrentPosition == 0)
            {
                this.AvailableSearchTypes.AllItemsView.MoveCurrentToLast();
                return;
            }
            else
            {
                this.AvailableSearchTypes.AllItemsView.MoveCurrentToPrevious();
                return;
            }
        }

        private bool CanDoRequestCyclePreviousSearchTypeCommand()
        {
            return !this.IsInitializing;
        }

        /// <summary>
        /// Builds the progress text from two resource messages, using the singular wording for
        /// exactly one result or one second and the formatted plural message otherwise. Example: 0
        /// results after 1 second gives the plural result text filled with "0" followed by the
        /// singular second text.
        /// </summary>
        private string GetResultProgressMessage(int ElaspedSeconds, int resultCount)
        {
            var progressMessageBuilder = new System.Text.StringBuilder();

            if (resultCount != 1)
            {
                progressMessageBuilder.Append(CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.PROCESS_STATUS_ELAPSED_RESULT), resultCount.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                progressMessageBuilder.Append(ResourceHolder.GetMessage(ClientExceptionName.PROCESS_STATUS_ELAPSED_RESULT_SINGULAR));
            }

            if (ElaspedSeconds != 1)
            {
                progressMessageBuilder.Append(CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.PROCESS_STATUS_ELAPSED_SECONDS), ElaspedSeconds.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                progressMessageBuilder.Append(ResourceHolder.GetMessage(ClientExceptionName.PROCESS_STATUS_ELAPSED_SECOND));
            }

            return progressMessageBuilder.ToString();
        }

        /// <summary>
        /// Reapplies the last requested sort to whichever list is shown, falling back to that
        /// list's own sort property and finally to ResultIndex ascending, which puts pins first and
        /// then server order. Skipped while a search is starting or running.
        /// </summary>
        private void ApplyBindingListSort()
        {
            if ((this.IsRefreshing) || (this.IsStartingSearch))
            {
                return;
            }

            IBindingList bindingList;
            if (!this.SearchResultsFilterConditions.HasFilterConditionValues)
            {
                bindingList = this.AllItemsBindingList;
            }
            else
            {
                bindingList = this.DisplayItemsBindingList;
            }

            var sortProperty = this.LastSortProperty;
            var sortDirection = this.LastSortDirection;

            if (sortProperty == null)
            {
                sortProperty = bindingList.SortProperty;
            }

            if (sortProperty == null)
            {
                sortProperty = typeof(CustomerLocationResult).GetPropertyDescriptor("ResultIndex");
                sortDirection = ListSortDirection.Ascending;
            }

            this.Invoke(bindingList.ApplySort, sortProperty, sortDirection);
        }

        /// <summary>
        /// Forgets the remembered sort and removes the sort from both lists, so a new run starts
        /// unsorted.
        /// </summary>
        private void ClearBindingListsSort()
        {
            this.LastSortDirection = ListSortDirection.Ascending;
            this.LastSortProperty = null;
            this.AllItemsBindingList.RemoveSort();
            this.DisplayItemsBindingList.RemoveSort();
        }

        /// <summary>
        /// Puts checked items ahead of unchecked ones for ascending sorts and behind them for
        /// descending; two checked items compare by ResultIndex in the sort direction, and two
        /// unchecked items keep the list's own result. Example, ascending: checked vs unchecked
        /// gives -1, and checked index 5 vs checked index 2 gives 1.
        /// </summary>
        private int CompareItems(CustomerLocationResult x, CustomerLocationResult y, ListSortDirection sortDirection, int defaultValue)
        {
            if ((!x.IsSelected) && (!y.IsSelected))
            {
                return defaultValue;
            }

            if ((x.IsSelected) && (y.IsSelected))
            {
                if (sortDirection == ListSortDirection.Ascending)
                {
                    return x.ResultIndex.CompareTo(y.ResultIndex);
                }
                else
                {
                    return y.ResultIndex.CompareTo(x.ResultIndex);
                }
            }

            if ((x.IsSelected) && (!y.IsSelected))
            {
                if (sortDirection == ListSortDirection.Ascending)
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }

            if (sortDirection == ListSortDirection.Ascending)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        private void RaiseDisplayCountEvents()
        {
            this.OnPropertyChanged(() => this.DisplayResultsCount);
        }

        /// <summary>
        /// Both selection properties are raised together because they derive from the same
        /// IsSelected flags.
        /// </summary>
        private void RaiseSelectedResultsEvents()
        {
            this.OnPropertyChanged(() => this.SelectedResults);
            this.OnPropertyChanged(() => this.CheckedResults);
        }

        private void RaiseDoubleClickEvents()
        {
            this._DoubleClickGridCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Throws ArgumentNullException on null, so RequestDisplayItem is never raised with a null
        /// item.
        /// </summary>
        private void OnRequestDisplayItem(CustomerLocationResult item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            this.RaiseEvent(this.RequestDisplayItem, item);
        }

        /// <summary>
        /// A positive close captures the current selection before the base raises the close, so
        /// SelectedResult still returns it afterwards.
        /// </summary>
        protected override void RaiseRequestClose(bool? DialogResult)
        {
            if ((DialogResult != null) && (DialogResult.Value))
            {
                this.ClosingSelectedItem = this.SearchResultsFilterConditions.SelectedItem;
            }

            base.RaiseRequestClose(DialogResult);
        }

        /// <summary>
        /// Closing during a run only sets the cancel flag; the timer's next poll passes it on and
        /// frees the remote process.
        /// </summary>
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            if (this.IsRefreshing)
            {
                this.IsCancelingSearch = true;
            }

            base.OnFormClosed(sender, e);
        }

        /// <summary>
        /// The window title comes from the "Search" resource string.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("Search");
        }

        #endregion Methods

    }
}
