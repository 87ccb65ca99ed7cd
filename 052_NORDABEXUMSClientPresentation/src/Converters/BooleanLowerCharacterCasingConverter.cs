/*
 * Maps a bool-convertible value to TextBox character casing, giving Lower for true and Normal
 * otherwise; conversion back is not supported.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class BooleanLowerCharacterCasingConverter : ValueConverterMarkupExtension<BooleanLowerCharacterCasingConverter>
  {
    //
    // Public Methods
    //

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Convert.ToBoolean returns false for null, so an unset binding yields Normal.
      return System.Convert.ToBoolean(value) ? CharacterCasing.Lower : CharacterCasing.Normal;
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotImplementedException();
    }
  }
}
