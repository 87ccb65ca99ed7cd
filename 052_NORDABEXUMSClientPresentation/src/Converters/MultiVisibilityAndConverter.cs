/*
 * Combines several Visibility values with AND logic for multi bindings: the result is Visible when
 * no bound Visibility differs from Visible, and Collapsed otherwise.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class MultiVisibilityAndConverter : ValueMultiConverterMarkupExtension<MultiVisibilityAndConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A target of any type other than Visibility gets UnsetValue.
            if (targetType != typeof(Visibility))
                return DependencyProperty.UnsetValue;

            // Entries that are not Visibility values, such as UnsetValue, are skipped, and a
            // Hidden input also yields Collapsed; with no Visibility entries left, the result is
            // Visible.
            if (values.OfType<Visibility>().Any(p => p != Visibility.Visible))
                return Visibility.Collapsed;

            return Visibility.Visible;
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
