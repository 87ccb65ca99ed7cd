namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    /// <summary>
    /// Represents a <see cref="System.Windows.Data.IValueConverter"/> that converts a <see cref="System.DateTime"/> value into a <see cref="string"/> value.
    /// </summary>
    /// <remarks>
    /// If the <see cref="System.DateTime.Date"/> property of the converted <see cref="System.DateTime"/> value is <see cref="System.DateTime.Today"/>, the result is <c>"Today"</c>.
    /// Else, if the <see cref="System.DateTime.Date"/> property of the converted <see cref="System.DateTime"/> value is the day after today, the result is <c>"Tomorrow"</c>.
    /// Else, if the <see cref="System.DateTime.Date"/> property of the converted <see cref="System.DateTime"/> value falls within the next seven days after today, the result will be the long name of the day of the week being used in the specified culture; otherwise, the result will be the date being converted.
    /// </remarks>
    public class UserEventsUpcomingEventDateTimeConverter
        : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-date value shows as blank text rather than failing the binding.
            if (!(value is System.DateTime))
                return string.Empty;
            // The time of day is dropped so the checks below compare whole days against Today.
            var result_DateTime = ((System.DateTime)value).Date;

            if (result_DateTime == System.DateTime.Today)
            {
                // The label is upper-cased with the binding culture so casing rules follow that
                // culture.
                return NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("Today").ToUpper(culture);
            }

            if (result_DateTime == System.DateTime.Today.AddDays(1))
            {
                return NORDABEX.UMS.FWK.UI.ResourceHolder.GetString("Tomorrow").ToUpper(culture);
            }

            // Today and tomorrow are already handled above, so this range only ever yields day
            // names for 2 to 6 days ahead; for example, on a Monday, Wednesday through Sunday show
            // their names and the next Monday shows a full date.
            if ((System.DateTime.Today < result_DateTime) // <- This ensures we don't show "Yesterday".
                && (result_DateTime < System.DateTime.Today.AddDays(7)))
            {
                // Show day of the week.
                return result_DateTime.ToString("dddd", culture).ToUpper(culture);
            }

            // Show the date.
            return result_DateTime.ToString("D", culture).ToUpper(culture);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
