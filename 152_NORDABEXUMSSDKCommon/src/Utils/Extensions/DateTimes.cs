using System;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    /// <summary>
    /// DateTime extension methods.
    /// </summary>
    public static class DateTimes
    {
        /// <summary>
        /// True when both dates fall in the same month of the year; the year itself is not compared.
        /// </summary>
        public static bool IsSameMonth(this DateTime value, DateTime other)
        {
            return value.Month == other.Month;
        }

        /// <summary>
        /// True when both dates fall in the same year.
        /// </summary>
        public static bool IsSameYear(this DateTime value, DateTime other)
        {
            return value.Year == other.Year;
        }

        /// <summary>
        /// The first whole hour after the value (10:15 gives 11:00), the default start of a new event.
        /// </summary>
        public static DateTime GetNextRoundedHour(this DateTime value)
        {
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, 0, 0, value.Kind).AddHours(1);
        }

        /// <summary>
        /// True when the value lies strictly between the two bounds (either order); a value equal to a bound is not between.
        /// </summary>
        public static bool Between(this DateTime value, DateTime first, DateTime second)
        {
            DateTime low = first <= second ? first : second;
            DateTime high = first <= second ? second : first;
            return value > low && value < high;
        }
    }
}
