/*
 * Holds one usage based rate changer rule for editing. The rule has a read measurement type code,
 * a from and to rate, optional minimum and maximum usage with an inclusive flag for each end, and
 * a display range string. State lives in private auto-properties. Every public property guards on
 * inequality, raises changing, assigns and raises changed. ToModel and FromModel move the whole
 * rule to and from the shared model through the static AutoMapper Mapper.
 */
using AutoMapper;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    public class UsageBasedRateChangerRuleViewModel
        : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Private auto-properties serve as backing storage; assigning them directly from inside
        /// the class bypasses both notifications.
        /// </summary>
        private int usageBasedRateChangerRuleID { get; set; }
        private string readMeasurementTypeCode { get; set; }
        private string fromRateCode { get; set; }
        private string toRateCode { get; set; }
        private int toRateID { get; set; }
        private decimal? minUsage { get; set; }
        private decimal? maxUsage { get; set; }
        private bool minIsInclusive { get; set; }
        private bool maxIsInclusive { get; set; }
        private string range { get; set; }

        public int UsageBasedRateChangerRuleID
        {
            get { return usageBasedRateChangerRuleID; }
            set
            {
                // An equal ID raises neither event, so listeners hear only real changes.
                if (usageBasedRateChangerRuleID != value)
                {
                    OnPropertyChanging(() => UsageBasedRateChangerRuleID);
                    usageBasedRateChangerRuleID = value;
                    OnPropertyChanged(() => UsageBasedRateChangerRuleID);
                }
            }
        }

        public string ReadMeasurementTypeCode
        {
            get { return readMeasurementTypeCode; }
            set
            {
                // String != is ordinal and case-sensitive, so a change in letter case alone raises
                // both events.
                if (readMeasurementTypeCode != value)
                {
                    OnPropertyChanging(() => ReadMeasurementTypeCode);
                    readMeasurementTypeCode = value;
                    OnPropertyChanged(() => ReadMeasurementTypeCode);
                }
            }
        }

        public string FromRateCode
        {
            get { return fromRateCode; }
            set
            {
                if (fromRateCode != value)
                {
                    OnPropertyChanging(() => FromRateCode);
                    fromRateCode = value;
                    OnPropertyChanged(() => FromRateCode);
                }
            }
        }

        public string ToRateCode
        {
            get { return toRateCode; }
            set
            {
                if (toRateCode != value)
                {
                    OnPropertyChanging(() => ToRateCode);
                    toRateCode = value;
                    OnPropertyChanged(() => ToRateCode);
                }
            }
        }

        public int ToRateID
        {
            get { return toRateID; }
            set
            {
                if (toRateID != value)
                {
                    OnPropertyChanging(() => ToRateID);
                    toRateID = value;
                    OnPropertyChanged(() => ToRateID);
                }
            }
        }

        /// <summary>
        /// Nullable comparison: null against 0 counts as a change, while null against null does
        /// not, so clearing an already empty minimum raises nothing.
        /// </summary>
        public decimal? MinUsage
        {
            get { return minUsage; }
            set
            {
                if (minUsage != value)
                {
                    OnPropertyChanging(() => MinUsage);
                    minUsage = value;
                    OnPropertyChanged(() => MinUsage);
                }
            }
        }

        /// <summary>
        /// MaxUsage is not checked against MinUsage; a maximum below the minimum is stored as
        /// given.
        /// </summary>
        public decimal? MaxUsage
        {
            get { return maxUsage; }
            set
            {
                if (maxUsage != value)
                {
                    OnPropertyChanging(() => MaxUsage);
                    maxUsage = value;
                    OnPropertyChanged(() => MaxUsage);
                }
            }
        }

        /// <summary>
        /// The inclusive flags are stored apart from the bounds and keep their value even while the
        /// matching bound is null.
        /// </summary>
        public bool MinIsInclusive
        {
            get { return minIsInclusive; }
            set
            {
                if (minIsInclusive != value)
                {
                    OnPropertyChanging(() => MinIsInclusive);
                    minIsInclusive = value;
                    OnPropertyChanged(() => MinIsInclusive);
                }
            }
        }

        public bool MaxIsInclusive
        {
            get { return maxIsInclusive; }
            set
            {
                if (maxIsInclusive != value)
                {
                    OnPropertyChanging(() => MaxIsInclusive);
                    maxIsInclusive = value;
                    OnPropertyChanged(() => MaxIsInclusive);
                }
            }
        }

        /// <summary>
        /// Range is stored text. Nothing here derives it from MinUsage, MaxUsage or the inclusive
        /// flags, so editing a bound leaves Range unchanged.
        /// </summary>
        public string Range
        {
            get { return range; }
            set
            {
                if (range != value)
                {
                    OnPropertyChanging(() => Range);
                    range = value;
                    OnPropertyChanged(() => Range);
                }
            }
        }

        #endregion

        #region MappingFunc

        /// <summary>
        /// Returns a new model built from the current values; it needs a configured map for this
        /// type pair.
        /// </summary>
        public UsageBasedRateChangerRule ToModel() => Mapper.Map<UsageBasedRateChangerRuleViewModel, UsageBasedRateChangerRule>(this);
        /// <summary>
        /// Static factory building a fresh view model from the model without changing the model.
        /// </summary>
        public static UsageBasedRateChangerRuleViewModel FromModel(UsageBasedRateChangerRule model) => Mapper.Map<UsageBasedRateChangerRule, UsageBasedRateChangerRuleViewModel>(model);

        #endregion
    }
}
