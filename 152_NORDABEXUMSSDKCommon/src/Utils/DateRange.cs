namespace NORDABEX.UMS.SDK.Common.Utils {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using NORDABEX.UMS.SDK.Common.Utils;
    /// <summary>
    /// Helper class for handling daterange iterating over a date range
    /// </summary>
    public class DateRange {
        /// <summary>
        /// The From Date
        /// </summary>
        public DateTime FromDate { get; set; }
        /// <summary>
        /// The To Date
        /// </summary>
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Tries to Split a DateRange in a number of date ranges based on an interval
        /// </summary>
        /// <param name="interval">The interval to generate. This must be greater than 1 tick length</param>
        /// <param name="dateRanges">When the function returns this variable will contain an array of all dates generated</param>
        /// <returns>returns a list of date ranges if split has been successful otherwise the list will be empty</returns>
        public bool TrySplitDateRange(TimeSpan interval, out IEnumerable<DateRange> dateRanges,TimeSpan separationInterval = default(TimeSpan)) {
            // Fails for intervals of one millisecond or less, for empty or reversed ranges, for a
            // range that fits in one interval, and for a gap longer than the interval.
            if(interval.Ticks <= TimeSpan.TicksPerMillisecond
				|| FromDate >= ToDate
				|| (FromDate + interval) >= ToDate
				|| separationInterval > interval) {
                dateRanges = Enumerable.Empty<DateRange>();
                return false;
            }
            dateRanges = SplitDateRange(interval, separationInterval);
            return true;
        }

        /// <summary>
        /// Splits a DateRange in a number of date ranges based on an interval
        /// </summary>
        /// <param name="interval">The interval to generate. This must be greater than 1 tick length</param>
        /// <returns>returns a list of date ranges if split has been successful otherwise the list will be empty</returns>
        public IEnumerable<DateRange> SplitDateRange(TimeSpan interval, TimeSpan separationInterval = default(TimeSpan)) {
            var dateRanges = new List<DateRange>();
            // Pieces start at FromDate + k·interval. For example, 0:00 to 2:30 with a 1-hour
            // interval gives pieces starting at 0:00, 1:00 and 2:00.
            for(var dt =FromDate; dt < ToDate; dt = dt+ interval) {
                var to = dt + interval;
                // Each piece ends the gap's length before the next piece starts, leaving a space
                // between pieces.
                dateRanges.Add(new DateRange { FromDate = dt, ToDate = to.Subtract(separationInterval) });
            }   
            if(dateRanges.Any()) {
                // The last piece is cut back to the overall ToDate, so in the example above it
                // ends at 2:30, not 3:00.
                dateRanges.Last().ToDate = ToDate;
            }
            return dateRanges;
        }
    }
}
