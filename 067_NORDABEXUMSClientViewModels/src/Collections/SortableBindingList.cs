using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    /// <summary>
    /// Sort property descriptors cannot be serialized, so a deserialized list has no sort property
    /// while still reporting the stored sort flags.
    /// </summary>
    [Serializable]
    public class SortableBindingList<T> : BindingList<T>, IListSort<T>, IListSort, IPropertyCompare, INotifyCollectionChanged, INotifyPropertyChanged where T : IDataErrorInfo, INotifyPropertyChanged
    {
        #region Virtual Members
        private bool _IsSorted;
        private ListSortDirection _ListSortDirection;
        [NonSerialized]
        private PropertyDescriptor _SortProperty;

        protected override ListSortDirection SortDirectionCore {
            get { return _ListSortDirection; }
        }
        protected override PropertyDescriptor SortPropertyCore {
            get { return _SortProperty; }
        }
        protected override bool IsSortedCore {
            get { return _IsSorted; }
        }
        protected override bool SupportsSortingCore {
            get { return true; }
        }
        #endregion

        #region Public Events
        [field: NonSerialized]
        public event EventHandler<BeginListSortEventArgs> BeginListSort;
        [field: NonSerialized]
        public event SortingEventHandler<T> ListSorting;
        [field: NonSerialized]
        public event EventHandler ListSorted;
        [field: NonSerialized]
        public event PropertyCompareEventHandler PropertyCompare;
        #endregion

        public SortableBindingList(IList<T> list)
            : base(list) {
            // Items supplied at construction raise no InsertItem, so they are hooked here to feed
            // change tracking and re-sorting.
            foreach (var item in list) {
                item.PropertyChanged += ListItemPropertyChanged;
            }
        }

        public SortableBindingList() : this(new List<T>()) {
        }

        #region Overrides
        protected override void RemoveSortCore() {
            _IsSorted = false;
            _SortProperty = null;
            _ListSortDirection = ListSortDirection.Ascending;
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction) {
            // While a defer-sort scope is open, sort requests are dropped, not queued; the list
            // stays in its current order after the scope ends.
            if (IsDeferSort) {
                return;
            }

            if (OnBeginListSort(prop, direction)) {
                // A ListSorting listener may supply its own comparer; otherwise ordering falls
                // back to the named property.
                var listComparer = OnListSorting(prop, direction);
                if (listComparer == null) {
                    if (prop == null) {
                        return;
                    }
                    listComparer = new PropertyComparer<T>(prop.Name, direction);
                }
                var comparer = listComparer as IPropertyCompare;
                if (comparer != null) {
                    // The comparer's per-pair events are relayed through this list only for the
                    // duration of this sort, then detached so the comparer holds no reference
                    // back.
                    comparer.PropertyCompare += PropertyComparer_PropertyCompare;
                }

                // Sorting the inner list directly avoids raising one ListChanged event per moved
                // element; a single Reset follows instead.
                Items.Sort(listComparer);

                if (comparer != null) {
                    comparer.PropertyCompare -= PropertyComparer_PropertyCompare;
                }

                _IsSorted = true;

                _SortProperty = prop;
                _ListSortDirection = direction;
                // Reset with index -1 tells bound controls to reload everything because every
                // position may have changed.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));

                this.RaiseEvent(ListSorted);
            }
        }

        protected override void OnListChanged(ListChangedEventArgs e) {
            if (ThreadingHelper.DefaultSyncContext != null) {
                try {
                    // Notifications are marshalled to the captured synchronization context so
                    // bound controls are updated on their own thread; a NullReferenceException
                    // there is swallowed and the notification is lost.
                    ThreadingHelper.SyncInvoke(() => base.OnListChanged(e));
                } catch (NullReferenceException) {
                }

            } else {
                base.OnListChanged(e);
            }
        }


        #endregion

        #region Event Firing

        #region OnBeginListSort

        protected virtual bool OnBeginListSort(PropertyDescriptor propertyDescriptor, ListSortDirection sortDirection) {
            BeginListSortEventArgs e = new BeginListSortEventArgs(propertyDescriptor, sortDirection);
            EventHandler<BeginListSortEventArgs> handler = BeginListSort;
            if (handler != null) {
                handler(this, e);
            }
            // Any BeginListSort listener setting Cancel stops the sort before a comparer is
            // created.
            return (!e.Cancel);
        }
        #endregion

        protected virtual IComparer<T> OnListSorting(PropertyDescriptor prop, ListSortDirection direction) {
            var eventArgs = new SortingEventArgs<T>(prop, direction);
            var handler = ListSorting;
            if (handler != null) {
                handler(this, eventArgs);
            }
            return eventArgs.ListComparer;
        }

        private void PropertyComparer_PropertyCompare(object sender, PropertyCompareEventArgs e) {
            PropertyCompareEventHandler handler = this.PropertyCompare;
            if (handler != null) handler(this, e);
        }
        #endregion

        #region INotifyCollectionChanged Members
        [field: NonSerialized]
        public event NotifyCollectionChangedEventHandler CollectionChanged;
        protected virtual void OnNotifyCollectionChanged(NotifyCollectionChangedEventArgs ne) {
            NotifyCollectionChangedEventHandler handler = this.CollectionChanged;
            if (handler != null) handler(this, ne);
            // Every collection change also marks the list as changed, unless an update is in
            // progress.
            SetHasChanges();
        }

        #endregion

        #region INotifyPropertyChanged Members
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Overrides

        protected override void ClearItems() {
            // Handlers are detached before the base clear, because afterwards the items can no
            // longer be enumerated.
            foreach (var item in this.Items) {
                item.PropertyChanged -= ListItemPropertyChanged;
            }
            base.ClearItems();

            this.OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void InsertItem(int index, T item) {
            base.InsertItem(index, item);

            // The Add notice carries the insertion index, which may be stale once the resort below
            // moves the item.
            this.OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));

            // A sorted list resorts on every insert, so adding many items one by one costs a full
            // sort each; DeferSort skips these sorts.
            if (_IsSorted) ApplySortCore(_SortProperty, _ListSortDirection);

            // The item is hooked only after sorting, so a sort-triggered property change cannot
            // re-enter this handler for it.
            item.PropertyChanged += ListItemPropertyChanged;
        }

        protected override void RemoveItem(int index) {
            // The item is captured before removal because afterwards the index refers to a
            // different element.
            T item = this[index];
            item.PropertyChanged -= ListItemPropertyChanged;
            base.RemoveItem(index);

            this.OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void SetItem(int index, T item) {
            var oldItem = this[index];
            base.SetItem(index, item);

            this.OnNotifyCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));

            // The old item is detached so edits to it no longer mark this list changed or trigger
            // sorting.
            oldItem.PropertyChanged -= ListItemPropertyChanged;
            item.PropertyChanged += ListItemPropertyChanged;
        }
        #endregion

        #region Property Notifications
        protected virtual void OnPropertyChanged<V>(Expression<Func<V>> propertyExpression) {
            OnPropertyChanged(propertyExpression.GetPropertyName());
        }

        /// <summary>
        /// Notifies listeners that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property used to notify listeners.</param>
        protected virtual void OnPropertyChanged(string propertyName) {
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Managing Changes
        private bool _hasChanges;
        /// <summary>
        /// Gets a value indicating whether a type within this instance has changes during its component lifetime
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has changes during its component lifetime beyond null assignment and construction, otherwise, <c>false</c>.
        /// </value>        
        public virtual Boolean HasChanges {
            get {
                return _hasChanges;
            }
            protected set {
                if (_hasChanges != value) {
                    _hasChanges = value;
                    // HasChanges is raised only on real transitions, so repeated edits produce one
                    // notification.
                    OnPropertyChanged(() => HasChanges);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has been updated since construction or object reset.
        /// Prevents the changes flag from being turned on until the object is completely loaded.
        /// </summary>
        /// <value>
        /// No updates are occurring in this instance.
        /// </value>
        protected virtual Boolean IsUpdating { get; set; }


        /// <summary>
        /// Gets a value indicating whether [defer sort] is supported. This support allows an object to not be sorted/sorted in random while building a large number of un-needed collection events.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is defer sort support]; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsDeferSort { get; private set; }

        /// <summary>
        /// Prevents events from returning while performing the requesting action and only continues after the object has been released by being disposed.
        /// </summary>
        /// <returns>Returns a disopable object that when disposed, will resume with generating events.  Implements using keyword for easy bracket usage.</returns>
        public IDisposable DeferSort() {
            if (IsDeferSort) {
                // Scopes do not nest; a second DeferSort before the first is disposed throws.
                throw new InvalidOperationException("Cannot defer sort when an deferrence is in progress");
            }

            IsDeferSort = true;

            var result = new ViewModelBase.HaltUpdate();
            result.OnDisposed += () => {
                // Leaving the scope does not resort, so callers must request a sort again if order
                // matters.
                IsDeferSort = false;
            };

            return result;
        }

        /// <summary>
        /// Prevents events from returning while performing the requesting action and only continues after the object has been released by being disposed.
        /// </summary>
        /// <returns>Returns a disopable object that when disposed, will resume with generating events.  Implements using keyword for easy bracket usage.</returns>
        public IDisposable DeferUpdate() {
            if (IsUpdating) {
                // Update scopes do not nest either; a second DeferUpdate while one is open throws.
                throw new InvalidOperationException("Cannot defer update when an update is in progress");
            }

            IsUpdating = true;

            ViewModelBase.HaltUpdate result = new ViewModelBase.HaltUpdate();
            result.OnDisposed += () => {
                IsUpdating = false;
            };

            return result;
        }

        /// <summary>
        /// Sets the HasChanges field to true
        /// </summary>
        private void SetHasChanges() {
            if (!IsUpdating) {
                HasChanges = true;
            }
        }

        /// <summary>
        /// Resets the HasChanges field to false
        /// </summary>
        public void ResetHasChanges() {
            if (!IsUpdating) {
                // The field is set directly, so clearing raises no PropertyChanged for HasChanges;
                // a reset inside an update scope is ignored.
                _hasChanges = false;
            }
        }
        #endregion

        private void ListItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Items echoing their own HasChanges flag are ignored so that resetting an item does
            // not mark the list changed again.
            if (!String.Equals(e.PropertyName, "HasChanges")) {
                SetHasChanges();
            }

            // Only an edit to the current sort property triggers a resort, queued through
            // ThreadingHelper rather than run inside the item's notification.
            if (_IsSorted && _SortProperty != null && String.Equals(e.PropertyName, _SortProperty.Name)) {
                ThreadingHelper.QueueWork(
                    () => ApplySortCore(
                        _SortProperty,
                        _ListSortDirection
                        )
                    );
            }
        }

        /// <summary>
        /// Checks implementations of IDataErrorInfo and reports true if any of the implementations have an error.
        /// </summary>
        public virtual Boolean HasErrors {
            get {
                // Any item whose Error string is non-empty counts; an empty list reports no
                // errors.
                return this.Items.FirstOrDefault(p => !String.IsNullOrEmpty(p.Error)) != null;
            }
        }
    }
}
