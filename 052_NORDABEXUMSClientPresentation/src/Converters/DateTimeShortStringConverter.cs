/*
 * Shows a date as the current culture's short date string and parses edited text back into a
 * DateTime with the current culture.
 */
using System;
using System.Globalization;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class DateTimeShortStringConverter : ValueConverterMarkupExtension<DateTimeShortStringConverter>
  {
    //
    // Public Methods
    //

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        // Convert.ToDateTime returns DateTime.MinValue for null, so an unset value shows the
        // minimum date; only a FormatException gives an empty string.
        var date = System.Convert.ToDateTime(value);

        return date.ToShortDateString();
      }
      catch (FormatException)
      {
        return string.Empty;
      }
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        var date = System.Convert.ToString(value);

        return DateTime.Parse(date, CultureInfo.CurrentCulture);
      }
      catch (FormatException)
      {
        // Empty or unparsable text falls back to the current time instead of failing the binding.
        return DateTime.Now;
      }
    }
  }
}
