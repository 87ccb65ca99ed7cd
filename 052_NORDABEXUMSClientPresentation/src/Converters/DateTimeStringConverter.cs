/*
 * Formats a date with a format string passed as the binding parameter in the current culture, and
 * parses text back with the current culture.
 */
using System;
using System.Globalization;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class DateTimeStringConverter : ValueConverterMarkupExtension<DateTimeStringConverter>
  {
    //
    // Public Methods
    //

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      try
      {
        // A null parameter becomes an empty format string, which DateTime.ToString treats as the
        // general "G" pattern.
        var format = System.Convert.ToString(parameter);
        var date = System.Convert.ToDateTime(value);

        return date.ToString(format, CultureInfo.CurrentCulture);
      }
      catch (FormatException)
      {
        // An invalid format string also throws FormatException, so a bad parameter shows an empty
        // string as well.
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
        // Empty or unparsable text falls back to the current time.
        return DateTime.Now;
      }
    }
  }
}
