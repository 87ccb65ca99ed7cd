/*
 * Combines several Visibility values with OR logic for multi bindings, returning Visible when at
 * least one bound value is Visible and Collapsed otherwise.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class MultiVisibilityOrConverter : ValueMultiConverterMarkupExtension<MultiVisibilityOrConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A target of any type other than Visibility gets UnsetValue.
            if (targetType != typeof(Visibility))
                return DependencyProperty.UnsetValue;

            // Non-Visibility entries are ignored, so an empty set, or one holding only Hidden and
            // Collapsed, gives Collapsed.
            if (values.OfType<Visibility>().Any(p => p == Visibility.Visible))
                return Visibility.Visible;

            return Visibility.Collapsed;
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
