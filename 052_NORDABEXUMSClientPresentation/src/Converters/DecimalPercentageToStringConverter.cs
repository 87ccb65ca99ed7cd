/*
 * Shows a number held in percent units as percent text and parses such text back into a decimal,
 * using the binding's culture. The format defaults to "P" and can be replaced through the
 * parameter.
 */
using System;
using System.Globalization;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  public class DecimalPercentageToStringConverter : ValueConverterMarkupExtension<DecimalPercentageToStringConverter>
  {
    //
    // Public Methods
    //

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Only string targets are served; others get UnsetValue so the binding falls back.
      if (targetType != typeof(string))
        return DependencyProperty.UnsetValue;

      var format = "P";
      if (parameter != null)
        format = parameter.ToString();

      try
      {
        // Divided by 100 because "P" multiplies by 100: 12.5 becomes 0.125, shown as "12.50 %" in
        // the invariant culture.
        var number = System.Convert.ToDecimal(value) / 100;
        return number.ToString(format, culture.NumberFormat);
      }
      catch
      {
      }

      return DependencyProperty.UnsetValue;
    }

    public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (targetType != typeof(decimal)) return DependencyProperty.UnsetValue;

      var result = new decimal(0, 0, 0, false, 2);

      // The percent symbol is stripped and the result is not divided back, so "12.5 %" returns
      // 12.5, the same units Convert reads.
      if (value != null && decimal.TryParse(value.ToString().Replace(culture.NumberFormat.PercentSymbol, ""),
            NumberStyles.Any, culture.NumberFormat, out result))
      {
        return result;
      }

      // Null or unparsable text gives zero.
      return decimal.Zero;
    }
  }
}
