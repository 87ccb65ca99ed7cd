/*
 * Maps true to Collapsed and false to Visible, so the element gives up its layout space when it is
 * hidden. Converting back yields true only for Collapsed, so Hidden becomes false. A non-bool
 * input makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class BooleanNotToVisibilityConveter : ValueConverterMarkupExtension<BooleanNotToVisibilityConveter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Visibility)value == Visibility.Collapsed;
        }
    }
}
