/*
 * Returns Hidden for null or for any value whose string form is empty, and Visible otherwise.
 * Hidden keeps the element's layout slot, so surrounding controls do not move when the text
 * appears. A whitespace string such as " " is not empty and therefore shows. The conversion is
 * one-way, because ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class StringToVisibilityLayoutConverter : ValueConverterMarkupExtension<StringToVisibilityLayoutConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || string.IsNullOrEmpty(System.Convert.ToString(value)))
                return Visibility.Hidden;

            return Visibility.Visible;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
