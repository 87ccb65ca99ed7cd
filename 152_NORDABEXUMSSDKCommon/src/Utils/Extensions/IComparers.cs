/*
 * Turns a generic comparer into a non-generic IComparer for APIs such as ArrayList.Sort, reusing
 * the same object when it already implements IComparer and otherwise wrapping it in
 * ComparisonComparer.
 */
using System.Collections;
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class IComparers
    {
        #region ToIComparer

        public static IComparer ToIComparer<T>(this IComparer<T> comparer)
        {
            if (comparer is IComparer)
            {
                return (IComparer)comparer;
            }
            return new ComparisonComparer<T>(comparer);
        }

        #endregion
    }
}
