/*
 * Lets a ListCollectionView be used from several threads by routing state reads, Refresh and the
 * MoveCurrentTo methods through an ISynchronizeInvoke. Each override hands a delegate for the base
 * member to an Invoke helper. The helper runs the call synchronously on the sync object's thread
 * when InvokeRequired is true, and otherwise on the caller's thread. Private getters give each
 * base property a method that a delegate can point at. The sync object starts as the shared
 * default and can be replaced through SyncObject.
 */
using NORDABEX.UMS.Client.ViewModels.Utils;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    //
    // Summary:
    //     Sync CollectionView used for synchronizer between multiple threads
    public class SyncListCollectionView : ListCollectionView
    {
        /// <summary>
        /// The object that decides whether calls must be marshalled; when it is null, every call
        /// runs directly.
        /// </summary>
        private ISynchronizeInvoke _SyncObject;

        /// <summary>
        /// Because this is virtual, a subclass can supply another object. Each helper reads it once
        /// per call, so swapping it affects only later calls.
        /// </summary>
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

        /// <summary>
        /// Marshals a call to a private getter that reads the base value, so the read happens on
        /// the sync thread when required; the result comes back typed as the property.
        /// </summary>
        public override bool IsEmpty => Invoke(new Func<bool>(GetIsEmpty));

        public override int Count => Invoke(new Func<int>(GetCount));

        /// <summary>
        /// CurrentItem is read through the same path, so callers on any thread get the value as
        /// read on the owning thread.
        /// </summary>
        public override object CurrentItem => Invoke(new Func<object>(GetCurrentItem));

        public override int CurrentPosition => Invoke(new Func<int>(GetCurrentPosition));

        public override bool IsCurrentAfterLast => Invoke(new Func<bool>(GetIsCurrentAfterLast));

        public override bool IsCurrentBeforeFirst => Invoke(new Func<bool>(GetIsCurrentBeforeFirst));

        public override bool NeedsRefresh => Invoke(new Func<bool>(GetNeedsRefresh));

        // default constructor
        public SyncListCollectionView(IList List)
            : base(List)
        {
            // Starts with the shared default from ViewModelUtils; assign SyncObject to change it.
            _SyncObject = ViewModelUtils.DefaultSyncObject;
        }

        // override which is a wrapper around base member
        // to execute in a synchronized context
        public override void Refresh()
        {
            // When marshalled, the caller blocks until the base Refresh has finished on the sync
            // thread.
            Invoke(new Action(base.Refresh));
        }

        public override bool MoveCurrentTo(object item)
        {
            // The item is passed as an argument rather than captured, and the base result is cast
            // back to bool.
            return Invoke(new Func<object, bool>(base.MoveCurrentTo), item);
        }

        public override bool MoveCurrentToFirst()
        {
            return Invoke(new Func<bool>(base.MoveCurrentToFirst));
        }

        public override bool MoveCurrentToLast()
        {
            return Invoke(new Func<bool>(base.MoveCurrentToLast));
        }

        public override bool MoveCurrentToNext()
        {
            return Invoke(new Func<bool>(base.MoveCurrentToNext));
        }

        public override bool MoveCurrentToPosition(int position)
        {
            // The position is passed through unchanged, so the base class's range handling
            // applies.
            return Invoke(new Func<int, bool>(base.MoveCurrentToPosition), position);
        }

        public override bool MoveCurrentToPrevious()
        {
            return Invoke(new Func<bool>(base.MoveCurrentToPrevious));
        }

        // below are getters
        private bool GetIsEmpty()
        {
            // Reads the base value directly; only the property overrides above call this, through
            // Invoke.
            return base.IsEmpty;
        }

        private int GetCount()
        {
            return base.Count;
        }

        private object GetCurrentItem()
        {
            return base.CurrentItem;
        }

        private int GetCurrentPosition()
        {
            return base.CurrentPosition;
        }

        private bool GetIsCurrentAfterLast()
        {
            return base.IsCurrentAfterLast;
        }

        private bool GetIsCurrentBeforeFirst()
        {
            return base.IsCurrentBeforeFirst;
        }

        private bool GetNeedsRefresh()
        {
            return base.NeedsRefresh;
        }

        // invoke function based on context
        // refactored to prevent closure boxing
        protected internal object Invoke(Delegate method, params object[] args)
        {
            // Reads the virtual property once, so the null test and the call use the same object.
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                // ISynchronizeInvoke.Invoke waits for the call to finish and returns its result.
                return syncObject.Invoke(method, args);
            }
            // DynamicInvoke goes through reflection, so an exception from the target arrives
            // wrapped in TargetInvocationException.
            return method.DynamicInvoke(args);
        }

        // invoke action based on context
        protected internal void Invoke(Action method)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                // The action takes no arguments, so a null argument array is passed.
                syncObject.Invoke(method, (object[])null);
            }
            else
            {
                method();
            }
        }

        // invoke action<type> based on context
        protected internal void Invoke<T1>(Action<T1> method, T1 args)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                // The argument is packed into an object array only on the marshalled path; the
                // direct path calls the typed delegate.
                syncObject.Invoke(method, new object[1] { args });
            }
            else
            {
                method(args);
            }
        }

        // invoke action<type, type> based on context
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

        // invoke function based on context
        protected internal TResult Invoke<TResult>(Func<TResult> function)
        {
            // Forwards to InvokeExpression, which holds the marshalling logic for parameterless
            // functions.
            return InvokeExpression(function);
        }

        // invoke function based on context
        protected internal TResult InvokeExpression<TResult>(Func<TResult> function)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                // The marshalled result comes back as object and is cast to TResult, which unboxes
                // value types such as bool and int.
                return (TResult)syncObject.Invoke(function, (object[])null);
            }
            return function.Invoke();
        }

        // invoke function<type, result> based on context
        // refactored to prevent closure boxing
        protected internal TResult Invoke<T1, TResult>(Func<T1, TResult> function, T1 args)
        {
            ISynchronizeInvoke syncObject = SyncObject;
            if (syncObject != null && syncObject.InvokeRequired)
            {
                // Same cast as InvokeExpression, with the single argument packed into an array.
                return (TResult)syncObject.Invoke(function, new object[1] { args });
            }
            // The direct call keeps both the argument and the result typed, with no array or
            // boxing.
            return function(args);
        }
    }
}
