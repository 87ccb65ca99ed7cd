/*
 * Event data for list sorting. BeginListSortEventArgs announces a sort by property and direction
 * and lets a handler cancel it; SortingEventArgs<T> carries the same pair plus a ListComparer.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI
{
    public class BeginListSortEventArgs : CancelEventArgs
    {
        public readonly PropertyDescriptor PropertyDescriptor;
        public readonly ListSortDirection SortDirection;
        public BeginListSortEventArgs(PropertyDescriptor propertyDescriptor, ListSortDirection sortDirection)
        {
            this.PropertyDescriptor = propertyDescriptor;
            this.SortDirection = sortDirection;
        }
    }

    public class SortingEventArgs<T> : CancelEventArgs
    {
        /// <summary>
        /// Settable so a handler can supply the comparer, while Property and Direction are fixed by
        /// the constructor.
        /// </summary>
        public IComparer<T> ListComparer { get; set; }
        
        public PropertyDescriptor Property { get; private set; }
        
        public ListSortDirection Direction { get; private set; }

        public SortingEventArgs(PropertyDescriptor prop, ListSortDirection direction)
        {
            Property = prop;
            Direction = direction;
        }
    }
}
