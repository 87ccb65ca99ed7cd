/*
 * Subtracts the numeric converter parameter from the bound value and clamps the result at zero,
 * and ConvertBack adds the parameter back, also clamping at zero.
 */
using System;
using System.Globalization;

namespace NORDABEX.UMS.Client.Presentation.Converters
{
    public class MinusConverter : ValueConverterMarkupExtension<MinusConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double paameter;
            try
            {
                // A null parameter converts to 0, and a non-numeric string fails with
                // FormatException and also falls back to 0.
                paameter = System.Convert.ToDouble(parameter);
            }
            catch (FormatException)
            {
                paameter = 0;
            }

            try
            {
                var val = System.Convert.ToDouble(value);

                // NaN and the infinities pass through unchanged; otherwise value 10 with parameter
                // 3 gives 7, and value 5 with parameter 8 gives 0.
                return double.IsNaN(val) || double.IsPositiveInfinity(val) || double.IsNegativeInfinity(val)
                    ? val
                    : Math.Max(0, val - paameter);
            }
            catch (FormatException)
            {
                // A non-numeric string value yields a boxed decimal zero rather than a double.
                return decimal.Zero;
            }
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double paameter;
            try
            {
                paameter = System.Convert.ToDouble(parameter);
            }
            catch (FormatException)
            {

                paameter = 0;
            }

            try
            {
                // ConvertBack of 7 with parameter 3 gives 10, but a clamped 0 comes back as 3, so
                // clamped values do not round-trip.
                return Math.Max(0, System.Convert.ToDouble(value) + paameter);
            }
            catch (FormatException)
            {
                return decimal.Zero;
            }
        }
    }
}
