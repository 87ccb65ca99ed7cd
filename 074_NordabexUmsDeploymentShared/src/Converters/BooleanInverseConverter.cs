/*
 * Negates a bool in both directions, so a two-way binding can write the inverted flag back to its
 * source. A null or non-bool value makes the cast throw.
 */
using System;
using System.Globalization;

namespace Nordabex.Ums.Deployment.Shared.Converters
{
    public class BooleanInverseConverter : ValueConverterMarkupExtension<BooleanInverseConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
