/*
 * Carries two values to compare, with the property and sort direction, in a cancelable event.
 * Value starts as DefaultValue, so a handler that leaves it alone keeps the default comparison
 * result.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.FWK.UI
{
    public class PropertyCompareEventArgs : CancelEventArgs 
    {
        public readonly PropertyDescriptor PropertyDescriptor;
        public readonly object X;
        public readonly object Y;
        public readonly ListSortDirection SortDirection;
        public readonly int DefaultValue;
        public int Value { get; set; }

        public PropertyCompareEventArgs(object X, object Y, PropertyDescriptor PropertyDescriptor, ListSortDirection SortDirection, int DefaultValue)
        {
            this.PropertyDescriptor = PropertyDescriptor;
            this.X = X;
            this.Y = Y;
            this.SortDirection = SortDirection;
            this.DefaultValue = DefaultValue;
            this.Value = DefaultValue;
        }
    }
}
