/*
 * Turns a numeric character code into the one-character string for that code. Null, empty or
 * non-numeric input gives an empty string, and conversion back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class CharacterCodeConverter : ValueConverterMarkupExtension<CharacterCodeConverter>
  {
    //
    // Public Methods
    //

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var stringValue = System.Convert.ToString(value);

      if (string.IsNullOrEmpty(stringValue))
        return string.Empty;

      if (!int.TryParse(stringValue, out var charCode))
        return string.Empty;

      // For example "65" becomes "A"; codes outside 0 to 65535 make Convert.ToChar throw an
      // OverflowException out of the converter.
      return System.Convert.ToChar(charCode).ToString();
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
