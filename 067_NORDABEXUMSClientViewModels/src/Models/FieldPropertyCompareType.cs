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
		DateRange = DateTime
	}
}
