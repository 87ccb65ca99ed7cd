using System;
using System.Globalization;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Decimal helpers for the precision and scale of the numeric fields.
    /// </summary>
    public static class Structs
    {
        /// <summary>
        /// True when the value fits a numeric field of the given precision and scale, as a database
        /// decimal(precision, scale) holds it: no more than scale digits after the point and no
        /// more than precision - scale before it. Precision 5 with scale 2 allows up to 999.99.
        /// </summary>
        public static bool IsValidPrecision(this decimal value, uint precision, uint scale)
        {
            decimal absolute = Math.Abs(value);

            // Digits after the point, trailing zeros aside.
            string text = absolute.ToString(CultureInfo.InvariantCulture);
            int point = text.IndexOf('.');
            int fractionDigits = point < 0 ? 0 : text.TrimEnd('0').Length - point - 1;
            if (fractionDigits > scale)
                return false;

            // Digits before the point; a zero integer part takes none.
            decimal integerPart = Math.Truncate(absolute);
            int integerDigits = integerPart == 0 ? 0 : integerPart.ToString(CultureInfo.InvariantCulture).Length;
            return integerDigits <= (long)precision - scale;
        }

        /// <summary>
        /// The value as currency text of the current culture with the given number of decimals.
        /// </summary>
        public static string ToPrecisionCurrencyString(this decimal value, uint scale)
        {
            return value.ToString("C" + scale.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
        }
    }
}
