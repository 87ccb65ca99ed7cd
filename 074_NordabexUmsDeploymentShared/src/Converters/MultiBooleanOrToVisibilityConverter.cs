/*
 * Combines the values of a multi-binding with logical OR and returns Visible or Collapsed. The
 * conversion is one-way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class MultiBooleanOrToVisibilityConverter : MultiValueConverterMarkupExtension<MultiBooleanOrToVisibilityConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting from false means an empty array gives Collapsed. For example, [false, true]
            // gives Visible.
            var result = false;

            foreach (var value in values)
            {
                // Any entry that is not a bool, such as an unresolved binding value, collapses the
                // element even when another entry is true.
                if (value is not bool)
                {
                    return Visibility.Collapsed;
                }
                result |= (bool)value;
            }
            return result ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
