/*
 * Computes factor times (value minus offset) for single and multi bindings, following the same
 * argument scheme as the logarithm converter. Single bindings take factor and offset from a
 * comma-separated parameter, and multi bindings take them from the second and third values, with
 * defaults of 1 and 0. Reverse conversion throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class MultiplicationConverter : ValueSingleMultiConverterMarkupExtension<MultiplicationConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-IConvertible values yield UnsetValue, so the binding falls back instead
            // of showing a number.
            if (value == null || !(value is IConvertible))
                return DependencyProperty.UnsetValue;

            var valueIn = System.Convert.ToDouble(value);
            var factorIn = 1.0;
            var offsetIn = 0.0;

            var parameterString = System.Convert.ToString(parameter);
            if (!string.IsNullOrEmpty(parameterString))
            {
                double paramDouble;
                // Empty entries are removed before indexing, so ",3" makes 3 the factor, not the
                // offset; each part is parsed with the current culture, and a part that fails
                // keeps its default.
                var parameters = parameterString.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (parameters.Length > 0 && double.TryParse(parameters[0], out paramDouble))
                    factorIn = paramDouble;
                if (parameters.Length > 1 && double.TryParse(parameters[1], out paramDouble))
                    offsetIn = paramDouble;
            }

            // Example: value 10 with parameter "0.5,2" gives 0.5 * (10 - 2) = 4.
            return factorIn * (valueIn - offsetIn);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // All values must be IConvertible; the multi form of the same example binds 10, 0.5
            // and 2, and any fourth or later value is ignored.
            if (values == null || values.Length == 0 || !values.All(o => o is IConvertible))
                return DependencyProperty.UnsetValue;

            var valueIn = System.Convert.ToDouble(values[0]);
            var factorIn = 1.0;
            var offsetIn = 0.0;
            if (values.Length > 1)
                factorIn = System.Convert.ToDouble(values[1]);
            if (values.Length > 2)
                offsetIn = System.Convert.ToDouble(values[2]);

            return factorIn * (valueIn - offsetIn);
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
