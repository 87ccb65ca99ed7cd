/*
 * Maps each named date/time format choice to its .NET format string, optionally with a leading
 * colon, which is the form that follows the argument index in a composite format item such as
 * {0:yyyyMMdd}.
 */
namespace NORDABEX.UMS.FCL.Resource.Utils
{
    public enum DateTimeFormatSpecifier
    {
        /// <summary>
        /// None has no case in the switch below, so it maps to an empty string.
        /// </summary>
        None,
        DefaultDate,        // yyyyMMdd
        /// <summary>
        /// The single-letter values are .NET standard format strings: o, s and u give
        /// culture-invariant output, while D, d, G and g follow the current culture.
        /// </summary>
        RoundTrip,          // o
        Sortable,           // s
        UniversalSortable,  // u
        LongDate,           // D
        ShortDate,          // d
        GeneralLongDateTime,// G
        GeneralShortDateTime,// g
        /// <summary>
        /// Yields the same string as DefaultDate, so the two members format identically.
        /// </summary>
        DateMask,           // yyyyMMdd
        DateTimeMask,       // yyyyMMdd HH:mm:ss
        /// <summary>
        /// In .NET the slashes here act as the culture's date separator, not literal slashes.
        /// </summary>
        FullDateTime24HourPattern // MM/dd/yyyy HH:mm:ss
    }

    public static class DateTimeFormatSpecifierEx
    {
        /// <summary>
        /// For example, DateTimeMask gives ":yyyyMMdd HH:mm:ss" when includeColon is true, and
        /// "yyyyMMdd HH:mm:ss" otherwise.
        /// </summary>
        public static string ToFormatSpecifierString(this DateTimeFormatSpecifier formatSpecifier, bool includeColon = false)
        {
            switch (formatSpecifier)
            {
                case DateTimeFormatSpecifier.DefaultDate:
                    return (includeColon ? ":" : string.Empty) + "yyyyMMdd";
                case DateTimeFormatSpecifier.RoundTrip:
                    return (includeColon ? ":" : string.Empty) + "o";
                case DateTimeFormatSpecifier.Sortable:
                    return (includeColon ? ":" : string.Empty) + "s";
                case DateTimeFormatSpecifier.UniversalSortable:
                    return (includeColon ? ":" : string.Empty) + "u";
                case DateTimeFormatSpecifier.LongDate:
                    return (includeColon ? ":" : string.Empty) + "D";
                case DateTimeFormatSpecifier.ShortDate:
                    return (includeColon ? ":" : string.Empty) + "d";
                case DateTimeFormatSpecifier.GeneralLongDateTime:
                    return (includeColon ? ":" : string.Empty) + "G";
                case DateTimeFormatSpecifier.GeneralShortDateTime:
                    return (includeColon ? ":" : string.Empty) + "g";
                // The masks that SQL date literals and 24-hour grid columns are written with.
                case DateTimeFormatSpecifier.DateMask:
                    return (includeColon ? ":" : string.Empty) + "yyyyMMdd";
                case DateTimeFormatSpecifier.DateTimeMask:
                    return (includeColon ? ":" : string.Empty) + "yyyyMMdd HH:mm:ss";
                case DateTimeFormatSpecifier.FullDateTime24HourPattern:
                    return (includeColon ? ":" : string.Empty) + "MM/dd/yyyy HH:mm:ss";
                // None and any undefined value cast to the enum land here and return an empty
                // string with no colon, even when includeColon is true.
                default:
                    return string.Empty;
            }
        }
    }
}
