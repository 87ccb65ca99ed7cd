/*
 * Tells whether a time zone is one of the North American zones, gives its UTC offsets in minutes,
 * and converts a wall-clock time from a North American zone to local time. The check and the
 * conversion both map enum values to time zone ids through
 * DescriptiveEnum<NorthAmericanTimeZone>.Entries, and GetDstUtcOffset runs the check first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils.Extensions
{
    public static class TimeZoneInfoEx
    {
        public static bool IsNorthAmericanTimeZone(this TimeZoneInfo timeZoneInfo)
        {
            return DescriptiveEnum<NorthAmericanTimeZone>.Entries
                .Any(entry => timeZoneInfo?.Id?.Equals(entry.Value) ?? false);
        }

        public static double GetBaseUtcOffset(this TimeZoneInfo timeZoneInfo)
        {
            if (timeZoneInfo == null) return 0;

            return timeZoneInfo.BaseUtcOffset.TotalMinutes;
        }

        public static double? GetDstUtcOffset(this TimeZoneInfo timeZoneInfo)
        {
            // A null zone, a zone outside the North American set or one without daylight saving
            // gives null. If no rule ends after now, the base offset alone comes back, e.g. -300
            // rather than -240 for a base of -300 and a delta of 60.
            if (timeZoneInfo?.IsNorthAmericanTimeZone() != true || timeZoneInfo.SupportsDaylightSavingTime != true) return null;

            var now = DateTime.Now;
            var adjustmentRule = timeZoneInfo.GetAdjustmentRules()?
                .FirstOrDefault(rule => DateTime.Compare(rule.DateEnd, now) > 0);
            var dstOffset = adjustmentRule?.DaylightDelta.TotalMinutes;

            return timeZoneInfo.BaseUtcOffset.TotalMinutes + dstOffset.GetValueOrDefault();
        }

        public static DateTime ConvertToLocalTime(this DateTime date, NorthAmericanTimeZone sourceTimeZone)
        {
            var sourceTimeZoneId = DescriptiveEnum<NorthAmericanTimeZone>.Entries[sourceTimeZone];

            // Marking the value Unspecified lets ConvertTime read it as wall-clock time in the
            // source zone; a Local or Utc kind that did not match the source zone would make it
            // throw.
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(date, DateTimeKind.Unspecified),
                TimeZoneInfo.FindSystemTimeZoneById(sourceTimeZoneId), TimeZoneInfo.Local);
        }
    }
}
