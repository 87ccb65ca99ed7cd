/*
 * Wraps a generic comparer so it can also be used through the non-generic IComparer. The object
 * overload casts both arguments to T and forwards them.
 */
using System.Collections.Generic;

namespace NORDABEX.UMS.SDK.Common.Utils
{
	public class ComparisonComparer<T> : IComparer<T>, System.Collections.IComparer
	{
		private IComparer<T> _comparer;

		public ComparisonComparer(IComparer<T> comparer)
		{
			_comparer = comparer;
		}

		public int Compare(T x, T y)
		{
			return _comparer.Compare(x, y);
		}

		public int Compare(object x, object y)
		{
			return Compare((T)x, (T)y);
		}
	}
}
