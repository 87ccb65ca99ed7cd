using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Models;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions
{
    /// <summary>
    /// Convenience form that uses SortableBindingList&lt;T&gt; as the store for all items.
    /// </summary>
    public class BindingListFilterConditionsViewModel<T> : BindingListFilterConditionsViewModel<T, SortableBindingList<T>>
        where T : class, IDataErrorInfo, INotifyPropertyChanged
    {

    }

    /// <summary>
    /// A specific List view model that has everything in a "List" view model, but instead of an ObservableCollection for AllItems,
    /// we use a "DeepObservableCollection," which goes deeper and actually tracks changes for the items that are put in this list.
    /// </summary>
    /// <typeparam name="T">The type of model or viewmodel that we are displaying.</typeparam>
    public class DeepObservableCollectionFilterConditionsViewModel<T> : ObservableCollectionFilterConditionsViewModel<T, DeepObservableCollection<T>>
        where T : ViewModelBase
    {
    }

    /// <summary>
    /// A specific List view model that has everything in a "List" view model, but instead of an ObservableCollection for AllItems,
    /// we use a "BindingList," which doesn't call BeginInit on the ListCollectionView's SortDescriptions, apparently this crashes it.
    /// </summary>
    /// <typeparam name="T">The type of model or viewmodel that we are displaying.</typeparam>
    public class BindingListFilterConditionsViewModel<T, U> : FilterConditionsViewModel
        where T : class, IDataErrorInfo, INotifyPropertyChanged
        where U : BindingList<T>, INotifyCollectionChanged, new()
    {
        #region Fields

        /// <summary>
        /// Holds every item. _DisplayItems holds only the items that passed the last
        /// ApplyFilterCore and is rebuilt in full on each filter.
        /// </summary>
        private U _AllItems;
        private SyncSortableBindingList<T> _DisplayItems;
        private T _SelectedItem;
        private Predicate<object> _AdditionalFilter;
        private Predicate<object> _AbsoluteFilter;

        /// <summary>
        /// Set during ClearItems and ResetItems, so that item-by-item removals do not refilter the
        /// list once for each removed item.
        /// </summary>
        private bool IsClearing;

        #endregion

        #region Properties

        // All Items can be set in inherited classes.
        public IList<T> AllItems { get { return _AllItems; } }
        public IEnumerable<T> DisplayItems { get { return _DisplayItems; } }

        /// <summary>
        /// The currently selected item given to and used by this list.
        /// </summary>
        public T SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                // Setting the same instance again raises no events. A SelectedItemChanging handler
                // can veto the change, in which case the old value stays.
                if (_SelectedItem == value)
                    return;
                if (!RaiseSelectedItemChanging(_SelectedItem, value))
                    return;

                OnPropertyChanging(() => SelectedItem);
                _SelectedItem = value;
                OnPropertyChanged(() => SelectedItem);
                Events.RaiseEvent(this, SelectedItemChanged);
            }
        }

        /// <summary>
        /// Sets the filter used by this List View Model. The filter cannot be used by any other List View Model.
        /// Setting this property overwrites the Filter (previously set via keyword). However, it does not overwrite the PredicateFilter.
        /// </summary>
        public Predicate<object> AdditionalFilter
        {
            get { return _AdditionalFilter; }
            set
            {
                _AdditionalFilter = value;
                ApplyFilter();
            }
        }

        /// <summary>
        /// Filter that, if an item passes all filters, it is displayed without checking any other filter.
        /// </summary>
        public Predicate<object> AbsoluteFilter
        {
            get { return _AbsoluteFilter; }
            set
            {
                _AbsoluteFilter = value;
                ApplyFilter();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when AllItems's collection has changed (added to or removed from).
        /// </summary>
        public event NotifyCollectionChangedEventHandler AllItemsCollectionChanged;

        /// <summary>
        /// Raised when the property of an item that is affected by the filter is set.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<T>> ItemPropertyChanged;

        /// <summary>
        /// Raised when the selected item is changing to a new item. The event arguments have the opportunity to cancel the change.
        /// </summary>
        public event EventHandler<CancelChangingEventArgs<T>> SelectedItemChanging;

        /// <summary>
        /// Raised when the selected item has changed to a new item.
        /// </summary>
        public event EventHandler SelectedItemChanged;

        /// <summary>
        /// Raised when the filter is about to be applied. If any of the handlers cancel the operation, the filter will not be applied.
        /// </summary>
        public event CancelEventHandler ApplyingFilter;

        #endregion

        #region Locks

        private readonly object DisplayLock = new object();
        private readonly object FilterConditionsLock = new object();
        private readonly object FilterFieldsLock = new object();
        private readonly object ClearLock = new object();

        #endregion

        public BindingListFilterConditionsViewModel()
        {
            _AllItems = new U();
            _AllItems.CollectionChanged += AllItems_CollectionChanged;

            _DisplayItems = new SyncSortableBindingList<T>();
        }

        #region Methods

        #region List View Model Handlers

        private void AllItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (T item in e.NewItems)
                    {
                        AttachItem(item);
                    }
                    // During bulk updates or clears the filter is not run for each change. Callers
                    // are expected to apply it once afterwards.
                    if (!IsUpdating && !IsClearing)
                        ApplyFilter();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (T item in e.OldItems)
                    {
                        DetachItem(item);
                    }
                    if (!IsUpdating && !IsClearing)
                        ApplyFilter();
                    break;
            }

            // Listeners are notified for every action, including Reset, Replace and Move. Items
            // are attached and detached only on Add and Remove.
            AllItemsCollectionChanged?.Invoke(this, e);
        }

        #endregion

        #region FilterCondition Handlers

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Item notifications are not forwarded while IsUpdating is set.
            if (sender == null)
                return;
            if (this.IsUpdating)
                return;

            // Forwards the PropertyChanged notification to the item.
            ItemPropertyChanged?.Invoke(this, new PropertyChangedEventArgs<T>(e.PropertyName, sender as T));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        public void ClearItems()
        {
            // ClearLock stops ClearItems and ResetItems from overlapping, since both share the
            // IsClearing flag.
            lock (ClearLock)
            {
                IsClearing = true;

                try
                {
                    // Lock and remove the items first so there aren't any issues with the Linq ".ToArray()" below, which could 
                    // get options from AllItems that we don't want.
                    lock (DisplayLock)
                    {
                        // The selection is cleared inside DisplayLock, so it can never point to an
                        // item that is no longer displayed. A SelectedItemChanging handler can
                        // still veto this.
                        SelectedItem = default(T);
                        _DisplayItems.Clear();
                    }

                    // Remove all the items in the collection one at a time. This ensures that the
                    // INotifyCollectionChanged notification is raised for every item removed.
                    foreach (T item in _AllItems.ToArray())
                    {
                        _AllItems.Remove(item);
                    }
                }
                finally
                {
                    IsClearing = false;
                }
            }
        }
        /// <summary>
        /// Removes all items from the collection without raising INotifyCollectionChanged event.
        /// </summary>
        public void ResetItems()
        {
            lock (ClearLock)
            {
                IsClearing = true;

                try
                {
                    // Doing this lock here lets us lose all the elements without triggering that evil OnCollectionChanged event.
                    // Lock and remove the items first so there aren't any issues with the Linq ".ToArray()" below, which could 
                    // get options from AllItems that we don't want.
                    lock (DisplayLock)
                    {
                        SelectedItem = default(T);
                        _DisplayItems.Clear();
                    }

                    // Handlers are detached by hand because Clear raises a single Reset
                    // notification without OldItems, so AllItems_CollectionChanged cannot detach
                    // them.
                    foreach (T item in _AllItems.ToArray())
                    {
                        DetachItem(item);
                    }
                    _AllItems.Clear();
                }
                finally
                {
                    IsClearing = false;
                }
            }
        }

        public override void AddFilterCondition(FilterConditionViewModel FilterCondition)
        {
            lock (FilterConditionsLock)
                base.AddFilterCondition(FilterCondition);
        }

        public override void RemoveFilterCondition(FilterConditionViewModel FilterCondition)
        {
            lock (FilterConditionsLock)
                base.RemoveFilterCondition(FilterCondition);
        }

        protected override IEnumerable<FilterConditionViewModel> GetNewFilterConditions()
        {
            lock (FilterConditionsLock)
                return base.GetNewFilterConditions();
        }

        public override FilterFieldInfo AddFilterField(String DisplayName, String PropertyName, FieldPropertyCompareType compareType, IFormatProvider formatProvider, Func<FilterFieldInfo, String, object, SearchWildcard, bool> customPredicate)
        {
            lock (FilterFieldsLock)
                return base.AddFilterField(DisplayName, PropertyName, compareType, formatProvider, customPredicate);
        }

        public override void RemoveFilterField(FilterFieldInfo FilterField)
        {
            lock (FilterFieldsLock)
                base.RemoveFilterField(FilterField);
        }

        public override void ClearFilterFields()
        {
            lock (FilterFieldsLock)
                base.ClearFilterFields();
        }

        protected override void ApplyFilterCore()
        {
            // Local copies are taken so the lambdas below keep the filters as they were read, even
            // if the properties change during filtering.
            Predicate<object> AdditionalFilter;
            Predicate<object> AbsoluteFilter;
            lock (DisplayLock)
            {
                // Sorting is deferred while the list is rebuilt. ApplySort then runs once, after
                // the deferral ends but still inside DisplayLock.
                using (_DisplayItems.DeferSort())
                {
                    if (_DisplayItems.Count > 0)
                        _DisplayItems.Clear();

                    if (_AllItems.Count > 0)
                    {
                        // A snapshot of AllItems is taken so that additions from other threads
                        // cannot break the enumeration.
                        var items = AllItems.ToArray().AsEnumerable();

                        // Apply the supplied additional filter, if any.
                        lock (FilterConditionsLock)
                        {
                            AdditionalFilter = this.AdditionalFilter;
                            if (AdditionalFilter != null)
                                items = items.Where(o => AdditionalFilter(o));

                            // Apply the new FilterConditions. Only keep the items that pass all conditions.
                            AbsoluteFilter = this.AbsoluteFilter;
                            foreach (var FilterCondition in AllFilterConditions)
                            {
                                // An item that passes AbsoluteFilter counts as passing every
                                // condition. It still has to pass AdditionalFilter, which was
                                // applied above.
                                var oldItems = items.Where(o => (AbsoluteFilter != null && AbsoluteFilter(o)) ||
                                    ApplyFilterCondition(o, FilterCondition));
                                // ToArray evaluates each step at once, inside
                                // FilterConditionsLock. Intersect also removes duplicate
                                // references, so an item added twice is shown once.
                                items = items.Intersect(oldItems).ToArray();
                            }
                        }

                        _DisplayItems.AddRange(items);
                    }
                }
                
                _DisplayItems.ApplySort();
            }
        }

        protected override bool CanDoApplyFilterCommand()
        {
            // A handler of ApplyingFilter can block the apply-filter command.
            return base.CanDoApplyFilterCommand() && RaiseApplyingFilter();
        }

        public IEnumerable<T> GetFilteredItems()
        {
            return DisplayItems.AsReadOnly();
        }

        #endregion

        #region Subscribe/Unsubscribe

        protected virtual void AttachItem(T item)
        {
            // Null items are rejected, so adding null to AllItems throws from the
            // collection-changed handler.
            if (item == null)
                throw new ArgumentNullException("item");
            
            item.PropertyChanged += Item_PropertyChanged;
        }

        protected virtual void DetachItem(T item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            item.PropertyChanged -= Item_PropertyChanged;
        }

        #endregion

        #region Event Raiser Methods

        private bool RaiseApplyingFilter()
        {
            var Handler = this.ApplyingFilter;
            // With no handlers the filter is always allowed.
            if (Handler == null)
                return true;

            var e = new CancelEventArgs();
            Handler(this, e);
            return !e.Cancel;
        }

        private bool RaiseSelectedItemChanging(T OldValue, T NewValue)
        {
            var e = new CancelChangingEventArgs<T>(OldValue, NewValue);
            SelectedItemChanging?.Invoke(this, e);
            return !e.Cancel;
        }

        #endregion
        #endregion
    }

    /// <summary>
    /// A specific List view model that has everything in a "List" view model, but instead of a BindingList for AllItems,
    /// we use an "ObservableCollection," which needs to be in sync with Linq entities.
    /// </summary>
    /// <typeparam name="T">The type of model or viewmodel that we are displaying.</typeparam>
    public class ObservableCollectionFilterConditionsViewModel<T, U> : FilterConditionsViewModel
        where T : class, IDataErrorInfo, INotifyPropertyChanged
        where U : ObservableCollection<T>, new()
    {
        #region Fields

        private readonly U _AllItems;
        private readonly SyncListCollectionView _AllItemsView;
        private Predicate<object> _AdditionalFilter;
        private Predicate<object> _AbsoluteFilter;

        #endregion

        #region Properties

        public IList<T> AllItems { get { return _AllItems; } }

        public ICollectionView AllItemsView { get { return _AllItemsView; } }

        /// <summary>
        /// The selection is the current item of the view. Moving to an item that the filter hides
        /// leaves no current item.
        /// </summary>
        public virtual T SelectedItem
        {
            get { return _AllItemsView.CurrentItem as T; }
            set { _AllItemsView.MoveCurrentTo(value); }
        }

        /// <summary>
        /// Sets the filter used by this List View Model. The filter cannot be used by any other List View Model.
        /// Setting this property overwrites the Filter (previously set via keyword). However, it does not overwrite the PredicateFilter.
        /// </summary>
        public Predicate<object> AdditionalFilter
        {
            get { return _AdditionalFilter; }
            set
            {
                _AdditionalFilter = value;
                // Unlike AbsoluteFilter, this setter refreshes the view directly and bypasses
                // ApplyFilter and its locks.
                _AllItemsView.Refresh();
            }
        }

        /// <summary>
        /// Filter that, if an item passes all filters, it is displayed without checking any other filter.
        /// </summary>
        public Predicate<object> AbsoluteFilter
        {
            get { return _AbsoluteFilter; }
            set
            {
                _AbsoluteFilter = value;
                ApplyFilter();
            }
        }

        /// <summary>
        /// The custom comparer used to sort AllItemsView.
        /// </summary>
        public IComparer AllItemsViewCustomSort
        {
            get { return _AllItemsView.CustomSort; }
            set { _AllItemsView.CustomSort = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when AllItems's collection has changed (added to or removed from).
        /// </summary>
        public event NotifyCollectionChangedEventHandler AllItemsCollectionChanged;

        /// <summary>
        /// Raised when the property of an item that is affected by the filter is set.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<T>> ItemPropertyChanged;

        /// <summary>
        /// Raised when the selected item has changed to a new item.
        /// </summary>
        public virtual event EventHandler SelectedItemChanged;

        #endregion

        #region Locks

        private readonly object FilterConditionsLock = new object();
        private readonly object FilterFieldsLock = new object();

        #endregion

        public ObservableCollectionFilterConditionsViewModel()
        {
            _AllItems = new U();
            _AllItems.CollectionChanged += AllItems_CollectionChanged;

            // The view filters lazily through AllItemsView_Filter, so items added later are
            // filtered without a full refresh.
            _AllItemsView = new SyncListCollectionView(_AllItems);
            _AllItemsView.CurrentChanged += AllItemsView_CurrentChanged;
            _AllItemsView.Filter = AllItemsView_Filter;
        }

        #region Methods

        #region List View Model Handlers

        private void AllItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (T item in e.NewItems)
                    {
                        AttachItem(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (T item in e.OldItems)
                    {
                        DetachItem(item);
                    }
                    break;
            }

            AllItemsCollectionChanged?.Invoke(this, e);
        }

        #endregion

        #region ViewModel Item Handlers

        private void AllItemsView_CurrentChanged(object sender, EventArgs e)
        {
            OnSelectedItemChanged();
        }

        private bool AllItemsView_Filter(object item)
        {
            return GetIsItemFiltered(item);
        }

        #endregion

        #region FilterCondition Handlers

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == null)
                return;
            if (this.IsUpdating)
                return;

            // Forwards the PropertyChanged notification to the item.
            OnItemPropertyChanged(sender as T, e);
        }

        #endregion

        #region Public Methods

        public IEnumerable<T> GetFilteredItems()
        {
            return AllItems.Where(o => GetIsItemFiltered(o));
        }

        /// <summary>
        /// Checks run in a fixed order. AdditionalFilter can exclude an item, then AbsoluteFilter
        /// can include it, and only then are the filter conditions checked. While IsUpdating is
        /// set, any non-null item that gets past the first two checks is shown.
        /// </summary>
        public bool GetIsItemFiltered(object item)
        {
            Predicate<object> AdditionalFilter = this.AdditionalFilter;
            if (AdditionalFilter != null && !AdditionalFilter(item))
                return false;

            Predicate<object> AbsoluteFilter = this.AbsoluteFilter;
            if (AbsoluteFilter != null && AbsoluteFilter(item))
                return true;

            if (item == null)
                return false;
            if (IsUpdating)
                return true;

            foreach (var FilterCondition in AllFilterConditions)
            {
                if (!ApplyFilterCondition(item, FilterCondition))
                    return false;
            }
            return true;
        }

        public void ClearItems()
        {
            // Remove all the items in the collection one at a time. This ensures that the
            // INotifyCollectionChanged notification is raised for every item removed.
            foreach (T item in _AllItems.ToArray())
            {
                _AllItems.Remove(item);
            }
        }

        public void ResetItems()
        {
            // Clear raises Reset without OldItems, so handlers must be detached before it runs or
            // items would keep this view model alive.
            foreach (T item in _AllItems.ToArray())
            {
                DetachItem(item);
            }
            _AllItems.Clear();
        }

        public override void AddFilterCondition(FilterConditionViewModel FilterCondition)
        {
            lock (FilterConditionsLock)
                base.AddFilterCondition(FilterCondition);
        }

        public override void RemoveFilterCondition(FilterConditionViewModel FilterCondition)
        {
            lock (FilterConditionsLock)
                base.RemoveFilterCondition(FilterCondition);
        }

        protected override IEnumerable<FilterConditionViewModel> GetNewFilterConditions()
        {
            lock (FilterConditionsLock)
                return base.GetNewFilterConditions();
        }

        public override FilterFieldInfo AddFilterField(String DisplayName, String PropertyName, FieldPropertyCompareType compareType, IFormatProvider formatProvider, Func<FilterFieldInfo, String, object, SearchWildcard, bool> customPredicate)
        {
            lock (FilterFieldsLock)
                return base.AddFilterField(DisplayName, PropertyName, compareType, formatProvider, customPredicate);
        }

        public override void RemoveFilterField(FilterFieldInfo FilterField)
        {
            lock (FilterFieldsLock)
                base.RemoveFilterField(FilterField);
        }

        public override void ClearFilterFields()
        {
            lock (FilterFieldsLock)
                base.ClearFilterFields();
        }

        protected override void ApplyFilterCore()
        {
            // Refresh calls GetIsItemFiltered for each item, which reads AllFilterConditions. The
            // lock stops conditions being added or removed during that pass.
            lock (FilterConditionsLock)
            {
                _AllItemsView.Refresh();
            }
        }

        #endregion

        #region Subscribe/Unsubscribe

        protected virtual void AttachItem(T item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            item.PropertyChanged += Item_PropertyChanged;
        }

        protected virtual void DetachItem(T item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            item.PropertyChanged -= Item_PropertyChanged;
        }

        #endregion

        #region Event Raiser Methods

        protected virtual void OnItemPropertyChanged(T Item, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(this, new PropertyChangedEventArgs<T>(e.PropertyName, Item));
        }

        protected virtual void OnSelectedItemChanged()
        {
            OnPropertyChanged(() => SelectedItem);
            Events.RaiseEvent(this, this.SelectedItemChanged);
        }

        #endregion
        #endregion
    }
}
