/*
 * Defines a selectable option with a numeric ID and a text Value that doubles as its display name,
 * plus a list of such options that can be copied. Copies clear the selection, so a clone starts
 * with nothing chosen whatever the source had.
 */
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;

namespace NORDABEX.UMS.Client.Common.ViewModels.Accounting
{
    public class ItemViewModel : ViewModelBase, ISelectable, IDisplayName
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Value;
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public ItemViewModel(int ID, string Value) { this.ID = ID; this.Value = Value; }

        /// <summary>
        /// Set directly, without raising a change notification.
        /// </summary>
        private bool _Selected;
        public bool IsSelected
        {
            get
            {
                return _Selected;
            }
            set
            {
                _Selected = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// Copies ID and Value, but the copy always starts unselected.
        /// </summary>
        public ItemViewModel Clone()
        {
            return new ItemViewModel(ID, Value) { IsSelected = false };
        }
    }

    public class ItemList : List<ItemViewModel>
    {
        public ItemList Clone()
        {
            ItemList list = new ItemList();
            foreach (ItemViewModel item in this)
            {
                list.Add(item.Clone());
            }
            return list;
        }

        /// <summary>
        /// Orders by DisplayName, which is Value, before cloning. OrderBy is stable, so items with
        /// equal names keep their original order.
        /// </summary>
        public ItemList SortedClone()
        {
            ItemList list = new ItemList();
            foreach (ItemViewModel item in this.OrderBy(o => o.DisplayName).ToList())
            {
                list.Add(item.Clone());
            }
            return list;
        }
    }
}
