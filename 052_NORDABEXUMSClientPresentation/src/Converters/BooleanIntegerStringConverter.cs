/*
 * Converts between integer text and a bool in both directions: any integer text other than zero
 * reads as true, and a bool goes back as "1" or "0" in invariant culture.
 */
using System;
using System.Globalization;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class BooleanIntegerStringConverter : ValueConverterMarkupExtension<BooleanIntegerStringConverter>
  {
    //
    // Public Methods
    //

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {

      // Null or non-numeric input falls through to false; for example "2" parses to 2, and
      // Convert.ToBoolean(2) is true.
      if (int.TryParse(System.Convert.ToString(value), out var integer))
        return System.Convert.ToBoolean(integer);

      return false;
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null value goes back as "0".
      if (value != null)
        return System.Convert.ToInt32(System.Convert.ToBoolean(value)).ToString(CultureInfo.InvariantCulture);

      return 0.ToString(CultureInfo.InvariantCulture);
    }
  }
}
