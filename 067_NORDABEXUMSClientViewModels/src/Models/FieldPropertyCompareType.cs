using System;

namespace NORDABEX.UMS.Client.ViewModels.Models
{
    public enum FieldPropertyCompareType
	{
		/// <summary>
		/// Default comes first, so a zero or unset value compares the default way.
		/// </summary>
		Default,
		DateTime,
		Integer,
		Decimal,
		Currency,
		MonthYear,
		Boolean,
		Custom,
		/// <summary>
		/// The filter conditions name the default, text comparison String.
		/// </summary>
		String = Default,
		/// <summary>
		/// The recurring items' effective-date filter names the date comparison DateRange.
		/// </summary>
		DateRange = DateTime,
		/// <summary>
		/// Other names the grids' filter fields use for the comparisons above.
		/// </summary>
		Text = Default,
		AsBoolean = Boolean,
		AsDate = DateTime,
		AsDateTime = DateTime,
		Date = DateTime,
		EqualDate = DateTime,
		Number = Decimal,
		Numeric = Decimal,
		EqualNumeric = Decimal,
		/// <summary>
		/// The conservation grids' names: text that starts with the filter, a date equal to it,
		/// a bill period (month and year) up to it.
		/// </summary>
		StartsWith = Default,
		IsEqual = DateTime,
		IsLessThanOrEqual = MonthYear
	}
}
