/*
 * Defines the outcome codes that usage calculation and import processing report for each meter.
 * The enum is nested inside a holder class, so callers write Enumerations.CalculationResult.
 */
namespace NORDABEX.UMS.Common.UsageImport
{
    public class Enumerations
    {
        public enum CalculationResult
        {
            /// <summary>
            /// Normal is the first member, so its value is zero and it is the default for any unset
            /// field of this type.
            /// </summary>
            Normal,
            LowAverageUsageWarning,
            HighAverageUsageWarning,
            NoUsageWarning,
            ShortPeriodWarning,
            MeterRolloverWarning,
            AddressMismatchException,
            NoReadingPresent,
            NewReadingNotPresentException,
            PreviousReadingNotPresentException,
            MeterUnknownException,
            MeterRolloverAndNumDialsNotFoundException,
            ErrorException,
            MeterWithNewCustomer,
            // Results the usage import processing step gives when it works out new averages
            MeterNotInUsageImport,
            CustomerMovedIn,
            NotInFiles,
            NotInNewReadFile,
            NotInPreviousReadFile,
            NoMakeEntered,
            Rollover,
            ReadingTooFrequent,
            AverageIncreaseOverLimit,
            AverageDecreaseOverLimit,
            NegativeAverage
        }
    }
}
