/*
 * Converts between Unix timestamps in whole seconds and DateTime values, counted from the UTC
 * epoch. ToDate always returns a UTC DateTime, and negative seconds fall before the epoch;
 * ToShortDateString formats that UTC date with the current culture. ToUnixTimestamp treats an
 * Unspecified kind as local time through ToUniversalTime and truncates fractional seconds, so the
 * epoch plus 90.7 seconds gives 90.
 */
using System;

namespace Nordabex.Extensions
{
    public static class DateUtils
    {
        /// <summary>
        /// convert sec to datetime
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static DateTime ToDate(this int value)
            => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(value);

        /// <summary>
        /// convert sec to date
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToShortDateString(this int value)
            => value.ToDate().ToShortDateString();

        /// <summary>
        /// convert date to unix
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static int ToUnixTimestamp(this DateTime date)
         => (int)date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}
