/*
 * Holds a rate's averaging settings as view-model state that notifies on change. These settings
 * are the rate ID; method, rounding and usage choices held as nested view models; a date range; a
 * count of prior months; and three decimal amounts. Every value sits in a private field, and a
 * setter raises its changing and changed notifications around the write only when the new value
 * differs. No setter validates a range or a relation between values, such as the order of the date
 * range. Nested option view models are held by reference, not copied.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Defines the <see cref="RateAvgVM" />.
    /// </summary>
    [Serializable]
    public class RateAvgVM : StatefulViewModelBase<RateAvg, RateAvgVM>
    {
        /// <summary>
        /// Defines the rateID.
        /// </summary>
        private int rateID;
        /// <summary>
        /// Defines the avgRangeMethod.
        /// </summary>
        private AvgRangeMethodVM avgRangeMethod;
        /// <summary>
        /// Defines the roundDirection.
        /// </summary>
        private RoundDirectionVM roundDirection;
        /// <summary>
        /// Defines the roundIncrement.
        /// </summary>
        private RoundIncrementVM roundIncrement;
        /// <summary>
        /// Defines the noUsageOption.
        /// </summary>
        private NoUsageOptionVM noUsageOption;
        /// <summary>
        /// Defines the firstUsageOption.
        /// </summary>
        private AverageUsageOptionVM firstUsageOption;
        /// <summary>
        /// Defines the regularUsageOption.
        /// </summary>
        private AverageUsageOptionVM regularUsageOption;
        /// <summary>
        /// Defines the finalUsageOption.
        /// </summary>
        private AverageUsageOptionVM finalUsageOption;
        /// <summary>
        /// Defines the avgCCM.
        /// </summary>
        private AverageCCMVM avgCCM;
        /// <summary>
        /// Defines the dateRangeMax.
        /// </summary>
        private DateTime? dateRangeMax;
        /// <summary>
        /// Defines the dateRangeMin.
        /// </summary>
        private DateTime? dateRangeMin;
        /// <summary>
        /// Defines the priorMonths.
        /// </summary>
        private byte priorMonths;
        /// <summary>
        /// Defines the avgCostNone.
        /// </summary>
        private decimal avgCostNone;
        /// <summary>
        /// Defines the avgPercentNone.
        /// </summary>
        private decimal avgPercentNone;
        /// <summary>
        /// Defines the avgPercentFirst.
        /// </summary>
        private decimal avgPercentFirst;


        /// <summary>
        /// The ID is compared as a plain int, and 0, the field default, is accepted.
        /// </summary>
        public int RateID
        {
            get
            {
                return rateID;
            }
            set
            {
                if (rateID != value)
                {
                    this.OnPropertyChanging(() => this.RateID);
                    rateID = value;
                    this.OnPropertyChanged(() => this.RateID);
                }
            }
        }
        /// <summary>
        /// For these view-model types, != is reference inequality unless the type overloads the
        /// operator. Assigning a different instance with identical contents therefore still counts
        /// as a change and raises both notifications.
        /// </summary>
        public AvgRangeMethodVM AvgRangeMethod
        {
            get
            {
                return avgRangeMethod;
            }
            set
            {
                if (avgRangeMethod != value)
                {
                    this.OnPropertyChanging(() => this.AvgRangeMethod);
                    avgRangeMethod = value;
                    this.OnPropertyChanged(() => this.AvgRangeMethod);
                }
            }
        }
        /// <summary>
        /// Null is accepted and clears the selection. A null-to-null assignment compares equal and
        /// raises nothing.
        /// </summary>
        public RoundDirectionVM RoundDirection
        {
            get
            {
                return roundDirection;
            }
            set
            {
                if (roundDirection != value)
                {
                    this.OnPropertyChanging(() => this.RoundDirection);
                    roundDirection = value;
                    this.OnPropertyChanged(() => this.RoundDirection);
                }
            }
        }
        /// <summary>
        /// The contents are not copied: afterwards this property points at the very object passed
        /// in, so later edits to that object show here without any notification from this class.
        /// </summary>
        public RoundIncrementVM RoundIncrement
        {
            get
            {
                return roundIncrement;
            }
            set
            {
                if (roundIncrement != value)
                {
                    this.OnPropertyChanging(() => this.RoundIncrement);
                    roundIncrement = value;
                    this.OnPropertyChanged(() => this.RoundIncrement);
                }
            }
        }
        /// <summary>
        /// A NoUsageOptionVM raises its ID and Description notifications on itself, not on this
        /// object. Listeners of this class therefore see only replacements of the whole option.
        /// </summary>
        public NoUsageOptionVM NoUsageOption
        {
            get
            {
                return noUsageOption;
            }
            set
            {
                if (noUsageOption != value)
                {
                    this.OnPropertyChanging(() => this.NoUsageOption);
                    noUsageOption = value;
                    this.OnPropertyChanged(() => this.NoUsageOption);
                }
            }
        }
        /// <summary>
        /// The first, regular and final usage options share one type but are independent fields.
        /// The same instance may be assigned to more than one of them, and an edit to it then shows
        /// in each.
        /// </summary>
        public AverageUsageOptionVM FirstUsageOption
        {
            get
            {
                return firstUsageOption;
            }
            set
            {
                if (firstUsageOption != value)
                {
                    this.OnPropertyChanging(() => this.FirstUsageOption);
                    firstUsageOption = value;
                    this.OnPropertyChanged(() => this.FirstUsageOption);
                }
            }
        }
        public AverageUsageOptionVM RegularUsageOption
        {
            get
            {
                return regularUsageOption;
            }
            set
            {
                if (regularUsageOption != value)
                {
                    this.OnPropertyChanging(() => this.RegularUsageOption);
                    regularUsageOption = value;
                    this.OnPropertyChanged(() => this.RegularUsageOption);
                }
            }
        }
        public AverageUsageOptionVM FinalUsageOption
        {
            get
            {
                return finalUsageOption;
            }
            set
            {
                if (finalUsageOption != value)
                {
                    this.OnPropertyChanging(() => this.FinalUsageOption);
                    finalUsageOption = value;
                    this.OnPropertyChanged(() => this.FinalUsageOption);
                }
            }
        }
        /// <summary>
        /// The same reference comparison applies here; setting the instance already held raises
        /// nothing.
        /// </summary>
        public AverageCCMVM AvgCCM
        {
            get
            {
                return avgCCM;
            }
            set
            {
                if (avgCCM != value)
                {
                    this.OnPropertyChanging(() => this.AvgCCM);
                    avgCCM = value;
                    this.OnPropertyChanged(() => this.AvgCCM);
                }
            }
        }
        /// <summary>
        /// DateTime equality compares ticks only. A value with the same ticks but a different Kind
        /// is treated as unchanged, and the stored Kind is kept.
        /// </summary>
        public DateTime? DateRangeMax
        {
            get
            {
                return dateRangeMax;
            }
            set
            {
                if (dateRangeMax != value)
                {
                    this.OnPropertyChanging(() => this.DateRangeMax);
                    dateRangeMax = value;
                    this.OnPropertyChanged(() => this.DateRangeMax);
                }
            }
        }
        /// <summary>
        /// Nothing ties this to DateRangeMax. A minimum later than the maximum, or only one bound
        /// set, is stored as given.
        /// </summary>
        public DateTime? DateRangeMin
        {
            get
            {
                return dateRangeMin;
            }
            set
            {
                if (dateRangeMin != value)
                {
                    this.OnPropertyChanging(() => this.DateRangeMin);
                    dateRangeMin = value;
                    this.OnPropertyChanged(() => this.DateRangeMin);
                }
            }
        }
        /// <summary>
        /// The byte type limits the value to 0 through 255. Callers converting a larger number must
        /// deal with that first; for example, an unchecked cast of 300 gives 44.
        /// </summary>
        public byte PriorMonths
        {
            get
            {
                return priorMonths;
            }
            set
            {
                if (priorMonths != value)
                {
                    this.OnPropertyChanging(() => this.PriorMonths);
                    priorMonths = value;
                    this.OnPropertyChanged(() => this.PriorMonths);
                }
            }
        }
        /// <summary>
        /// Decimal equality ignores scale. With 2.5 stored, setting 2.50 compares equal, leaves 2.5
        /// in place and raises nothing.
        /// </summary>
        public decimal AvgCostNone
        {
            get
            {
                return avgCostNone;
            }
            set
            {
                if (avgCostNone != value)
                {
                    this.OnPropertyChanging(() => this.AvgCostNone);
                    avgCostNone = value;
                    this.OnPropertyChanged(() => this.AvgCostNone);
                }
            }
        }
        /// <summary>
        /// The value is stored as given, with no percentage range enforced here.
        /// </summary>
        public decimal AvgPercentNone
        {
            get
            {
                return avgPercentNone;
            }
            set
            {
                if (avgPercentNone != value)
                {
                    this.OnPropertyChanging(() => this.AvgPercentNone);
                    avgPercentNone = value;
                    this.OnPropertyChanged(() => this.AvgPercentNone);
                }
            }
        }
        /// <summary>
        /// As with the other decimals, only a numerically different value, such as 0.1 changing to
        /// 0.15, raises the notifications.
        /// </summary>
        public decimal AvgPercentFirst
        {
            get
            {
                return avgPercentFirst;
            }
            set
            {
                if (avgPercentFirst != value)
                {
                    this.OnPropertyChanging(() => this.AvgPercentFirst);
                    avgPercentFirst = value;
                    this.OnPropertyChanged(() => this.AvgPercentFirst);
                }
            }
        }
    }
}
