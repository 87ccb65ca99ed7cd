using System;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// Equality of computed amounts that allows the tiny differences rounding leaves behind.
    /// </summary>
    public static class NumericEx
    {
        private const double Tolerance = 0.000001;

        public static bool AlmostEquals(this double value, double other)
        {
            return Math.Abs(value - other) < Tolerance;
        }

        public static bool AlmostEquals(this decimal value, decimal other)
        {
            return Math.Abs(value - other) < (decimal)Tolerance;
        }

        /// <summary>
        /// Null when the value equals the given one (an unsaved id of 0 becomes null), else the value.
        /// </summary>
        public static int? NullIf(this int value, int nullValue)
        {
            return value == nullValue ? (int?)null : value;
        }
    }
}
