/*
 * Maps true to Visible and false to Hidden, so a hidden element still reserves its layout space
 * and the controls around it do not shift. Converting back yields true only for Visible, so both
 * Hidden and Collapsed become false.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class BooleanToVisibilityLayoutConverter : ValueConverterMarkupExtension<BooleanToVisibilityLayoutConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Hidden;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (Visibility)value == Visibility.Visible;
        }
    }
}
