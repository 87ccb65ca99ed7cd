/*
 * Wraps a generic IComparer<T> so it can also be used wherever the non-generic IComparer is
 * required.
 */
namespace NORDABEX.UMS.SDK.Common.Utils {
    using System.Collections.Generic;
    using System.Collections;

    public class ComparisonComparer<T> : IComparer<T>, IComparer {
        private IComparer<T> _comparer;
        public ComparisonComparer(IComparer<T> comparer) { _comparer = comparer; }
        public int Compare(T x, T y) { return _comparer.Compare(x, y); }
        /// <summary>
        /// Both arguments must cast to T.
        /// </summary>
        public int Compare(object x, object y) { return Compare((T)x, (T)y); }
    }
}
