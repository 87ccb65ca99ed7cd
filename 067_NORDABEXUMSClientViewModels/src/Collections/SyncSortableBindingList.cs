using NORDABEX.UMS.Client.ViewModels.Utils;
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    //
    // Summary:
    //     Sync bindinglist used for synchronizer between multiple threads
    public class SyncSortableBindingList<T> : SortableBindingList<T>
        where T : IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Marshalling target for list changes; null runs each change on the calling thread.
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
        public SyncSortableBindingList()
        {
            // Only a parameterless constructor exists, so every list starts with the shared
            // default sync object.
            _SyncObject = ViewModelUtils.DefaultSyncObject;
        }

        #region Override Methods

        // override which is a wrapper around base member
        // to execute in a synchronized context
        protected override void InsertItem(int index, T item)
        {
            // Wraps the base call so both the change and its ListChanged event happen on the
            // target thread.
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
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // Raising ListChanged is marshalled too, so changes reported by items from other
            // threads still reach binders on the target thread.
            Invoke(new Action<ListChangedEventArgs>(base.OnListChanged), e);
        }

        #endregion

        #region Invoke Methods

        // invoke function based on context
        // refactored to prevent closure boxing
        protected internal object Invoke(Delegate method, params object[] args)
        {
            // The sync object is read once, so a change made on another thread cannot split the
            // check from the call.
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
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
                // Synchronous: the caller waits until the action has finished on the target
                // thread.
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
