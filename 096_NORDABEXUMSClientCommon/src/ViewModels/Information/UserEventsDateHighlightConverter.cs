namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    /// <summary>
    /// Represents a <see cref="System.Windows.Data.IMultiValueConverter"/> that converts a date value into a <see cref="bool"/> value indicating whether the specified item is in the specified list.
    /// </summary>
    /// <remarks>
    /// This converter expects the following sequence of argument types, as supplied by the bindings of a <see cref="System.Windows.Data.MultiBinding"/>:
    /// <para>1. <see cref="System.DateTime"/></para>
    /// <para>2. <c><see cref="System.Collections.Generic.IEnumerable{T}"/> where T : <see cref="System.DateTime"/></c></para>
    /// </remarks>
    public class UserEventsDateHighlightConverter
        : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expected:
            // 1. <DateTime>
            // 2. <IEnumerable<DateTime>>
            if (values.Length < 2
                || !(values[0] is System.DateTime)
                || !(values[1] is System.Collections.Generic.IEnumerable<System.DateTime>))
                return false;

            // 1. Get value to test
            var result_Date = (System.DateTime)values[0];

            // 2. Intersect dates with other dates
            var result_IEnumerable = values[1] as System.Collections.Generic.IEnumerable<System.DateTime>;
            // An empty sequence yields no match and falls through to false; the first match
            // returns at once, so duplicates cost nothing.
            foreach (var result_Element in result_IEnumerable)
            {
                // Only the calendar day is compared, so 9:00 and 17:30 on the same day count as a
                // match.
                if (result_Date.Date == result_Element.Date)
                {
                    return true;
                }
            }

            // 3. No matches
            return false;
        }

        /// <summary>
        /// Only one-way binding is supported; a two-way binding would throw here.
        /// </summary>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
