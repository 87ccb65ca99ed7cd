/*
 * Formats a subtotal's share of a total as a string for multi bindings. The last bound value is
 * the total, and every earlier convertible value is added into the subtotal. The subtotal is
 * divided by the total and formatted with the converter parameter, or "P" by default.
 */
using System;
using System.Globalization;
using System.Windows;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class ProgressPercentageConverter : ValueMultiConverterMarkupExtension<ProgressPercentageConverter>
    {
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length <= 0)
                return DependencyProperty.UnsetValue;
            // The total must be IConvertible, otherwise the result is UnsetValue.
            var totalObj = values[values.Length - 1];
            if (!(totalObj is IConvertible))
                return DependencyProperty.UnsetValue;

            var total = System.Convert.ToDouble(totalObj);
            double subtotal = 0;

            for (var i = 0; i < values.Length - 1; i++)
            {
                var valueOjb = values[i];
                // Non-IConvertible entries such as UnsetValue are skipped instead of failing the
                // sum.
                if (valueOjb is IConvertible)
                    subtotal += System.Convert.ToDouble(valueOjb);
            }

            var format = "P";
            if (parameter != null)
                format = parameter.ToString();

            // Values 25, 25 and 200 give 50 / 200 = 0.25, shown as a percentage; a total near
            // zero, as judged by AlmostEquals, formats 0 instead of dividing. ToString uses the
            // current culture, not the culture argument.
            return !total.AlmostEquals(0) ? (subtotal / total).ToString(format) : 0.0.ToString(format);
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
