using NORDABEX.UMS.Client.ViewModels.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    //
    // Summary:
    //     Sync observable collection used for synchronizer between multiple threads
    public class SyncObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// When null, mutations run on whichever thread calls them.
        /// </summary>
        private ISynchronizeInvoke _SyncObject;

        public virtual ISynchronizeInvoke SyncObject
        {
            get
            {
                return _SyncObject;
            }
            set
            {
                _SyncObject = value;
            }
        }

        // default constructor
        public SyncObservableCollection()
        {
            // Every constructor sets the same default so no instance is left without a marshalling
            // target.
            _SyncObject = ViewModelUtils.DefaultSyncObject;
        }

        // collection based constructor overload
        public SyncObservableCollection(IEnumerable<T> collection) : base(collection)
        {
            _SyncObject = ViewModelUtils.DefaultSyncObject;
        }

        // list based constructor overload
        public SyncObservableCollection(List<T> list) : base(list)
        {
            _SyncObject = ViewModelUtils.DefaultSyncObject;
        }

        #region Override Methods

        // override which is a wrapper around base member
        // to execute in a synchronized context
        protected override void InsertItem(int index, T item)
        {
            // Marshalling the insert also moves the CollectionChanged event raised inside
            // base.InsertItem onto the target thread, which WPF bindings require.
            Invoke(new Action<int, T>(base.InsertItem), index, item);
        }

        // override which is a wrapper around base member
        // to execute in a synchronized context
        protected override void RemoveItem(int index)
        {
            Invoke(new Action<int>(base.RemoveItem), index);
        }

        // override which is a wrapper around base member
        // to execute in a synchronized context
        protected override void ClearItems()
        {
            Invoke(new Action(base.ClearItems));
        }

        // override which is a wrapper around base member
        // to execute in a synchronized context
        protected override void SetItem(int index, T item)
        {
            Invoke(new Action<int, T>(base.SetItem), index, item);
        }

        // override which is a wrapper around base member
        // to execute in a synchronized context
        protected override void MoveItem(int oldIndex, int newIndex)
        {
            Invoke(new Action<int, int>(base.MoveItem), oldIndex, newIndex);
        }

        #endregion

        #region Custom Methods

        // custom implementation of AddRangeExplicit which is a wrapper around
        // base member to execute in a synchronized context
        // since we are using CollectionViewSource to filter based on Criteria we
        // need to use this override instead of the AddRange implementation since that implementation
        // uses the CollectionChanged.NotifyAction.Reset signal to get around firing the event for each
        // item added to the collection.

        public void AddRangeExplicit(IEnumerable<T> collection)
        {
            // The whole batch runs on the target thread, so the items are added and the single
            // notification is raised with no interleaving.
            Invoke(new Action<IEnumerable<T>>(AddRangeExplicitCore), collection);
        }

        // refactored to prevent closure boxing
        private void AddRangeExplicitCore(IEnumerable<T> collection)
        {
            // Throws if a CollectionChanged handler tries to change the collection while it is
            // being notified.
            CheckReentrancy();
            IList<T> items = this.Items;
            // Adds go to the inner Items list, so no per-item CollectionChanged event is raised.
            foreach (T item in collection) items.Add(item);
            // These names match the ones ObservableCollection itself raises, so bindings on Count
            // and the indexer are updated.
            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");
            System.Collections.IList notifyActionList;
            // A list argument is used as is; any other sequence is enumerated a second time, so it
            // must give the same items again.
            if (collection is System.Collections.IList)
                notifyActionList = (System.Collections.IList)collection;
            else
                notifyActionList = collection.ToList();
            // One Add event carries all the items; its starting index is left unset.
            OnCollectionChangedMultiItem(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(
                System.Collections.Specialized.NotifyCollectionChangedAction.Add, notifyActionList));
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnCollectionChangedMultiItem(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Reads the private backing field of the CollectionChanged event by reflection; if the
            // field is not found, no notification is sent at all.
            FieldInfo _field = typeof(System.Collections.ObjectModel.ObservableCollection<T>).GetField("CollectionChanged", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            if (_field == null)
                return;
            MulticastDelegate _handlers = (MulticastDelegate)_field.GetValue(this);
            if (_handlers == null)
                return;
            // CollectionView handlers reject multi-item Add events, so each view is refreshed
            // instead and every other handler gets the event as is.
            foreach (System.Collections.Specialized.NotifyCollectionChangedEventHandler nh in _handlers.GetInvocationList())
            {
                if (nh.Target is CollectionView)
                    ((CollectionView)nh.Target).Refresh();
                else
                    nh(this, e);
            }
        }

        #endregion

        #region Invoke Methods

        // invoke function based on context
        // refactored to prevent closure boxing
        protected internal object Invoke(Delegate method, params object[] args)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                // Blocks until the target thread has finished, so the caller sees the changed
                // collection on return.
                return syncObject.Invoke(method, args);
            }
            return method.DynamicInvoke(args);
        }

        // invoke action based on context
        // refactored to prevent closure boxing
        protected internal void Invoke(Action method)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                syncObject.Invoke(method, (object[])null);
            }
            else
            {
                method();
            }
        }

        // invoke action<type> based on context
        // refactored to prevent closure boxing
        protected internal void Invoke<T1>(Action<T1> method, T1 args)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                syncObject.Invoke(method, new object[1] { args });
            }
            else
            {
                method(args);
            }
        }

        // invoke action<type, type> based on context
        // refactored to prevent closure boxing
        protected internal void Invoke<T1, T2>(Action<T1, T2> method, T1 args1, T2 args2)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                syncObject.Invoke(method, new object[2] { args1, args2 });
            }
            else
            {
                method(args1, args2);
            }
        }

        #endregion
    }
}
