using System;
using System.Globalization;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
  /// <summary>
  /// Checks a radio button when the bound enum value is the one named by the converter parameter,
  /// and sets that value when the button is checked (an unchecked button leaves the value alone).
  /// </summary>
  public sealed class EnumValueCheckedConverter : IValueConverter
  {
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return value != null && string.Equals(value.ToString(), parameter as string, StringComparison.Ordinal);
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return value is bool isChecked && isChecked
        ? Enum.Parse(targetType, (string)parameter)
        : Binding.DoNothing;
    }
  }
}
