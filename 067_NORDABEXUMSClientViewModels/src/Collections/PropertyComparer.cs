/*
 * Compares two items of T by the value of one named property, in ascending or descending order,
 * and lets subscribers override each result. The constructor gets a getter delegate for the
 * property from a static cache shared by every comparer of the same T. On first use of a property
 * name, it builds that getter through reflection under a type-wide lock. Compare reads both values
 * through the getter and computes a default result, reversed for descending order. It then routes
 * that result through OnPropertyCompare, where PropertyCompare handlers may replace it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    /// <summary>
    /// Represents the method that will provide a comparison of two objects to where the property named in Property has differing values.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PropertyComparer<T> : IComparer<T>, IComparer, IPropertyCompare
    {
        PropertyDescriptor PropertyDescriptor;
        /// <summary>
        /// One dictionary exists per closed generic type, so the getters for
        /// PropertyComparer&lt;Customer&gt; and PropertyComparer&lt;Order&gt; never mix; keys match
        /// by culture-sensitive string comparison.
        /// </summary>
        private static Dictionary<String, Func<T, Object>> _properties;

        private Func<T, Object> SelectedPropertyGetter { get; set; }
        protected ListSortDirection SortDirection { get; private set; }
        public event PropertyCompareEventHandler PropertyCompare;

        static PropertyComparer() {
            _properties = new Dictionary<string, Func<T, Object>>(StringComparer.CurrentCulture);
        }

        public PropertyComparer(String propertyName, ListSortDirection SortDirection) {
            // Locking makes the check and Add one step, so two threads building comparers for the
            // same T cannot both try to add the same name, which Dictionary.Add would reject with
            // an exception.
            lock (typeof(PropertyComparer<T>)) {
                if (!_properties.ContainsKey(propertyName)) {
                    // The lookup includes non-public instance properties as well as public ones.
                    var property = typeof(T).GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                    SelectedPropertyGetter = property.Getter<T>();
                    _properties.Add(propertyName, SelectedPropertyGetter);
                } else {
                    SelectedPropertyGetter = _properties[propertyName];
                }
            }
            PropertyDescriptor = typeof(T).GetPropertyDescriptor(propertyName);
            this.SortDirection = SortDirection;
        }

        public virtual int Compare(T x, T y) {
            Object xVal = SelectedPropertyGetter(x);
            Object yVal = SelectedPropertyGetter(y);
            int result;
            // When both values are comparable, descending order swaps the operands; for example, 3
            // and 5 give a negative result ascending and a positive one descending.
            if ((xVal is IComparable) && (yVal is IComparable)) {
                if (SortDirection == ListSortDirection.Ascending)
                    result = ((IComparable)xVal).CompareTo(yVal);
                else
                    result = ((IComparable)yVal).CompareTo(xVal);
                return OnPropertyCompare(x, y, PropertyDescriptor, SortDirection, result);
            } else if ((!(xVal is IComparable)) && (!(yVal is IComparable))) {
                return OnPropertyCompare(x, y, PropertyDescriptor, SortDirection, 0);
            } else {
                if (SortDirection == ListSortDirection.Ascending)
                    result = Comparer.DefaultInvariant.Compare(xVal, yVal);
                else
                    result = Comparer.DefaultInvariant.Compare(yVal, xVal);
                return OnPropertyCompare(x, y, PropertyDescriptor, SortDirection, result);
            }
        }

        private int OnPropertyCompare(
            object X,
            object Y,
            PropertyDescriptor PropertyDescriptor,
            ListSortDirection SortDirection,
            int DefaultValue) {
            // Handlers get the default result and may overwrite Value; with no handlers, the
            // computed default is returned unchanged.
            PropertyCompareEventArgs eventArgs = new PropertyCompareEventArgs(X, Y, PropertyDescriptor, SortDirection, DefaultValue);
            PropertyCompareEventHandler eventHandler = this.PropertyCompare;
            if (eventHandler != null) eventHandler(this, eventArgs);
            return eventArgs.Value;
        }

        /// <summary>
        /// Casts both arguments to T so the non-generic IComparer path shares the typed logic.
        /// </summary>
        public int Compare(object x, object y) {
            return Compare((T)x, (T)y);
        }
    }
}
