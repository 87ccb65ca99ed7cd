/*
 * Computes factor times the natural logarithm of (value minus offset) for both single and multi
 * bindings. The single form reads factor and offset from a comma-separated converter parameter,
 * and the multi form reads them from the second and third bound values. Both default to factor 1
 * and offset 0, and both reverse conversions throw.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class LogarithmConverter : ValueSingleMultiConverterMarkupExtension<LogarithmConverter>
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
                // Empty entries are dropped before indexing, so ",3" sets the factor to 3, not the
                // offset; parts are parsed with the current culture, and a part that fails to
                // parse keeps its default.
                var parameters = parameterString.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (parameters.Length > 0 && double.TryParse(parameters[0], out paramDouble))
                    factorIn = paramDouble;
                if (parameters.Length > 1 && double.TryParse(parameters[1], out paramDouble))
                    offsetIn = paramDouble;
            }
            // Example: value 101 with parameter "2,1" gives 2 * ln(100), about 9.21; a value equal
            // to the offset gives negative infinity, and a smaller one gives NaN.
            return factorIn * Math.Log(valueIn - offsetIn);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Every bound value must be IConvertible, otherwise the result is UnsetValue; entries
            // after the third are ignored.
            if (values == null || values.Length == 0 || !values.All(o => o is IConvertible))
                return DependencyProperty.UnsetValue;
            var valueIn = System.Convert.ToDouble(values[0]);
            var factorIn = 1.0;
            var offsetIn = 0.0;
            // Binding 20, 10 and 10 gives 10 * ln(10), about 23.03.
            if (values.Length > 1)
                factorIn = System.Convert.ToDouble(values[1]);
            if (values.Length > 2)
                offsetIn = System.Convert.ToDouble(values[2]);
            return factorIn * Math.Log(valueIn - offsetIn);
        }

        public override object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
