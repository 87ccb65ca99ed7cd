/*
 * Implements the moves of the dual-list base so that the left list acts as a fixed source. Moving
 * right adds one new item per moved item to the right list and leaves the left list untouched.
 * Moving left only removes items from the right list. The items added on the right come from
 * RequestNewItem handlers, which receive each source item and supply the value to add.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.SDK.Common;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    /// <summary>
    /// Take the movements, cloning the objects and leaving the selection always on the left side.
    /// </summary>
    public class MoveLeftRightFixedViewModel<T>
        : MoveLeftRightViewModelBase<T>
        where T : class, IDataErrorInfo, INotifyPropertyChanged, Client.ViewModels.Interfaces.ISelectable
    {
        // - Events...........................................................................
        public event EventHandler<SetEventArgs<T>> RequestNewItem;

        // - Methods..........................................................................

        // -------------------------------------------------------------------
        public MoveLeftRightFixedViewModel()
        {
        }

        #region Commands

        #region MoveAllLeft

        /// <summary>
        /// Removes each item from the right list only. Nothing is returned to the left list,
        /// because its items were never taken from it. The input array is returned unchanged,
        /// whatever each Remove did.
        /// </summary>
        protected override T[] MoveLeftCore(T[] movingItems)
        {
            if (movingItems == null)
            {
                throw new ArgumentNullException("movingItems");
            }

            foreach (var item in movingItems)
            {
                RightSideItemsFilterConditions.AllItems.Remove(item);
            }

            return movingItems;
        }

        #endregion

        #region MoveAllRight

        /// <summary>
        /// Asks RequestNewItem handlers for the value to add for each source item, and a null
        /// result skips that item. The returned array holds only the items actually added, so it
        /// can be shorter than the input: three items with one null result give two.
        /// </summary>
        protected override T[] MoveRightCore(T[] movingItems)
        {
            if (movingItems == null)
            {
                throw new ArgumentNullException("movingItems");
            }

            var r = new List<T>();

            foreach (var item in movingItems)
            {
                var newItem = RaiseRequestNewItem(item);
                if (newItem != null)
                {
                    RightSideItemsFilterConditions.AllItems.Add(newItem);
                    r.Add(newItem);
                }
            }

            return r.ToArray();
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns whatever Value the event args hold after every handler has run, so handlers
        /// decide the item by setting Value.
        /// </summary>
        private T RaiseRequestNewItem(T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            var e = new SetEventArgs<T>(item);

            RequestNewItem?.Invoke(this, e);

            return e.Value;
        }
    }
}
