/*
 * Describes one field a filter can match on: its label, property name, compare type, format
 * provider and an optional custom predicate. The setters are private, so all values are fixed at
 * construction.
 */
namespace NORDABEX.UMS.Client.ViewModels.Models
{
	using System;
	using NORDABEX.UMS.FWK.UI;

	public class FilterFieldInfo
	{
		public String DisplayName { get; private set; }
		public String PropertyName { get; private set; }
		public FieldPropertyCompareType CompareType { get; private set; }
		public IFormatProvider FormatProvider { get; private set; }

		public Func<FilterFieldInfo, String, Object, ControlEnumerations.SearchWildcard, Boolean> CustomPredicate { get; private set; }

		public FilterFieldInfo(String displayName, String propertyName, FieldPropertyCompareType compareType, IFormatProvider formatProvider, Func<FilterFieldInfo, String, Object, ControlEnumerations.SearchWildcard, Boolean> customPredicate)
		{
			// A custom comparison cannot work without a predicate, so construction fails at once
			// with an ArgumentException naming customPredicate; other compare types accept a null
			// predicate.
			if (compareType == FieldPropertyCompareType.Custom && customPredicate == null)
				throw new ArgumentException("No custom predicate provided.", "customPredicate");

			this.DisplayName = displayName;
			this.PropertyName = propertyName;
			this.CompareType = compareType;
			this.FormatProvider = formatProvider;
			this.CustomPredicate = customPredicate;
		}

	}
}
