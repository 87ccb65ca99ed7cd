/*
 * Edits how a rate estimates usage: an estimate option, a bill status, a date range, a
 * prior-months count, and a no-estimate choice with its fixed usage. Three computed flags compare
 * the chosen option's ID against EstimateOptionEnum or NoEstimateOptionEnum values. Two private
 * validity properties use the date-range flag to decide whether DateFrom and DateTo must be
 * filled. Those flags have no setters, so the two option setters raise the extra change calls for
 * every dependent property, which lets bound views and validation refresh when an option changes.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    public class RateEstimateVM : StatefulViewModelBase<RateEstimate, RateEstimateVM>
    {
        private int _rateEstimateID;
        private EstimateOptionVM _estimateOption;
        private BillStatusVM _billStatus;
        private DateTime? _dateFrom;
        private DateTime? _dateTo;
        /// <summary>
        /// Stored as a decimal, so a fractional count such as 1.5 is kept as given; no rule here
        /// limits its range.
        /// </summary>
        private decimal _priorMonths;
        private NoEstimateOptionVM _noEstimateOption;
        private decimal _noEstimateFixedUsage;

        public int RateEstimateID
        {
            get => _rateEstimateID;
            set
            {
                if (_rateEstimateID == value)
                    return;

                OnPropertyChanging(() => RateEstimateID);
                _rateEstimateID = value;
                OnPropertyChanged(() => RateEstimateID);
            }
        }

        [NordabexRequired("estimate option")]
        public EstimateOptionVM EstimateOption
        {
            get => _estimateOption;
            set
            {
                if (_estimateOption == value)
                    return;

                OnPropertyChanging(() => EstimateOption);
                _estimateOption = value;
                OnPropertyChanged(() => EstimateOption);

                // The flags are computed from EstimateOption and cannot notify for themselves.
                // This setter reports them, then DateFrom, DateTo and their validity, because
                // switching to or from the date-range option changes whether an empty date is
                // valid.
                OnPropertyChanged(() => IsDateRangeEstimateOption);
                OnPropertyChanged(() => IsPriorMonthsEstimateOption);

                OnPropertyChanged(() => DateFrom);
                OnPropertyChanged(() => DateTo);

                OnPropertyChanged(() => DateFromIsValid);
                OnPropertyChanged(() => DateToIsValid);
            }
        }

        public BillStatusVM BillStatus
        {
            get => _billStatus;
            set
            {
                if (_billStatus == value)
                    return;

                OnPropertyChanging(() => BillStatus);
                _billStatus = value;
                OnPropertyChanged(() => BillStatus);
            }
        }

        /// <summary>
        /// The first argument names the private DateFromIsValid property as a string, so it must be
        /// kept in step with that property's name.
        /// </summary>
        [NordabexIsTrueProperty("DateFromIsValid", "Please enter a valid value for date from")]
        public DateTime? DateFrom
        {
            get => _dateFrom;
            set
            {
                if (_dateFrom == value)
                    return;

                OnPropertyChanging(() => DateFrom);
                _dateFrom = value;
                OnPropertyChanged(() => DateFrom);

                OnPropertyChanged(() => DateFromIsValid);
            }
        }

        /// <summary>
        /// True unless the date-range option is chosen and DateFrom is null. For example, with the
        /// prior-months option a null DateFrom is valid, but after switching to the date range it
        /// becomes invalid; this is why the EstimateOption setter re-notifies this property.
        /// </summary>
        private bool DateFromIsValid
        {
            get
            {
                if (this.IsDateRangeEstimateOption)
                    return DateFrom != null;

                return true;
            }
        }

        [NordabexIsTrueProperty("DateToIsValid", "Please enter a valid value for date to")]
        public DateTime? DateTo
        {
            get => _dateTo;
            set
            {
                if (_dateTo == value)
                    return;

                OnPropertyChanging(() => DateTo);
                _dateTo = value;

                OnPropertyChanged(() => DateTo);

                OnPropertyChanged(() => DateToIsValid);
            }
        }

        private bool DateToIsValid
        {
            get
            {
                // Same rule as DateFromIsValid, applied to DateTo. Only null-ness is tested, so
                // any two non-null dates pass whatever their order.
                if (this.IsDateRangeEstimateOption)
                    return DateTo != null;

                return true;
            }
        }

        public decimal PriorMonths
        {
            get => _priorMonths;
            set
            {
                if (_priorMonths == value)
                    return;

                OnPropertyChanging(() => PriorMonths);
                _priorMonths = value;
                OnPropertyChanged(() => PriorMonths);
            }
        }

        [NordabexRequired("no estimate option")]
        public NoEstimateOptionVM NoEstimateOption
        {
            get => _noEstimateOption;
            set
            {
                if (_noEstimateOption == value)
                    return;

                OnPropertyChanging(() => NoEstimateOption);
                _noEstimateOption = value;
                OnPropertyChanged(() => NoEstimateOption);

                // Only the flag depends on this option, so only it is re-notified;
                // NoEstimateFixedUsage keeps its value when the option changes.
                OnPropertyChanged(() => IsFixedNoEstimateOption);
            }
        }

        public decimal NoEstimateFixedUsage
        {
            get => _noEstimateFixedUsage;
            set
            {
                if (_noEstimateFixedUsage == value)
                    return;

                OnPropertyChanging(() => NoEstimateFixedUsage);
                _noEstimateFixedUsage = value;
                OnPropertyChanged(() => NoEstimateFixedUsage);
            }
        }

        /// <summary>
        /// Each flag is false while its option is null, so with no estimate option chosen neither
        /// date is required.
        /// </summary>
        public bool IsDateRangeEstimateOption => EstimateOption != null && EstimateOption.EstimateOptionID == (int)EstimateOptionEnum.DateRange;

        public bool IsPriorMonthsEstimateOption => EstimateOption != null && EstimateOption.EstimateOptionID == (int)EstimateOptionEnum.PriorMonths;

        public bool IsFixedNoEstimateOption => NoEstimateOption != null && NoEstimateOption.NoEstimateOptionID == (int)NoEstimateOptionEnum.Fixed;
    }
}
