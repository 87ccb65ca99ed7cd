/*
 * Combines the values of a multi-binding with logical AND and returns Visible or Collapsed. The
 * conversion is one-way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class MultiBooleanAndToVisibilityConverter : MultiValueConverterMarkupExtension<MultiBooleanAndToVisibilityConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Starting from true means an empty values array gives Visible. For example, [true,
            // false] gives Collapsed.
            var result = true;

            foreach (var value in values)
            {
                // Any entry that is not a bool collapses the element at once. This includes
                // DependencyProperty.UnsetValue, which a multi-binding passes while a source is
                // unresolved.
                if (value is not bool)
                {
                    return Visibility.Collapsed;
                }
                result &= (bool)value;
            }
            return result ? Visibility.Visible : Visibility.Collapsed;
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
