/*
 * Backs a screen that picks a month and year for expiring recurring cards and filters them by
 * utility status. The constructor fills the month and year pick lists and then selects the month
 * after today. Both lists are filled before the selection is set. The filter list may be null, and
 * the two derived filter properties treat null as "nothing selected". The card collection is only
 * stored and announced here; nothing in this class fills it.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class ExpiringRecurringCreditCardsMasterViewModel : ViewModelBase
    {
        #region member variables

        int _selectedMonth;
        int _selectedYear;
        ObservableCollection<PickListItem> _months;
        ObservableCollection<PickListItem> _years;
        ObservableCollection<ExpiringRecurringCreditCardViewModel> _expiringCreditCards;

        #endregion member variables

        #region ctors

        public ExpiringRecurringCreditCardsMasterViewModel()
            : base()
        {
            //set the months and years, by default monthToProcess will be todays month + 1
            DateTime monthToProcess = DateTime.Today.AddMonths(1);

            // The generator yields 13 entries. For calendars with 12 months, DateTimeFormatInfo
            // returns an empty name for the 13th, so this filter drops it and leaves one entry per
            // real month.
            Months = GenerateMonths().Where(p => !string.IsNullOrEmpty(p.Description)).ToDeepObservableCollection();
            // The years start at the year of the month to process. When today is in December,
            // adding one month rolls into the next year, so the current year is not offered.
            Years = GenerateYears(monthToProcess.Year, 10).ToDeepObservableCollection();

            // The month and year are taken from the same DateTime, so a December rollover selects
            // January of the following year as a consistent pair.
            SelectedMonth = monthToProcess.Month;
            SelectedYear = monthToProcess.Year;
        }

        #endregion ctors

        #region properties

        /// <summary>
        /// This list is never assigned here. It stays null until a caller sets it, and the two
        /// properties below handle that case.
        /// </summary>
        public List<SelectableViewModel<Shared.Models.Common.CodeFilters.UtilityStatusCodeFilter>> UtilityStatusCodeFilters { get; set; }

        /// <summary>
        /// Null counts as having no selection. Otherwise the result is true if at least one wrapped
        /// filter is marked selected.
        /// </summary>
        public bool HasSelectedUtilityStatuses
        {
            get
            {
                if (UtilityStatusCodeFilters == null) return false;

                return UtilityStatusCodeFilters.Any(selectable => selectable.IsSelected);
            }
        }

        public IEnumerable<Shared.Models.Common.CodeFilters.UtilityStatusCodeFilter> SelectedUtilityStatusCodeFilters
        {
            get
            {
                // The filters are unwrapped to their items. A null list gives an empty sequence
                // rather than null, so callers can enumerate without a check.
                return UtilityStatusCodeFilters?.Where(selectable => selectable.IsSelected).Select(selectable => selectable.Item)
                    ?? Enumerable.Empty<Shared.Models.Common.CodeFilters.UtilityStatusCodeFilter>();
            }
        }

        public int SelectedMonth
        {
            get { return _selectedMonth; }
            set
            {
                if (_selectedMonth != value)
                {
                    OnPropertyChanging(() => this.SelectedMonth);

                    _selectedMonth = value;

                    OnPropertyChanged(() => this.SelectedMonth);
                }
            }
        }

        public int SelectedYear
        {
            get { return _selectedYear; }
            set
            {
                if (_selectedYear != value)
                {
                    OnPropertyChanging(() => this.SelectedYear);
                    _selectedYear = value;
                    OnPropertyChanged(() => this.SelectedYear);
                }

            }
        }

        public ObservableCollection<PickListItem> Months
        {
            get { return _months; }
            set
            {
                if (_months != value)
                {
                    OnPropertyChanging(() => this.Months);
                    _months = value;
                    OnPropertyChanged(() => this.Months);
                }
            }
        }

        public ObservableCollection<PickListItem> Years
        {
            get { return _years; }
            set
            {
                if (_years != value)
                {
                    OnPropertyChanging(() => this.Years);
                    _years = value;
                    OnPropertyChanged(() => this.Years);
                }
            }
        }

        public ObservableCollection<ExpiringRecurringCreditCardViewModel> ExpiringCreditCards
        {
            get { return _expiringCreditCards; }
            set
            {
                if (_expiringCreditCards != value)
                {
                    OnPropertyChanging(() => ExpiringCreditCards);
                    _expiringCreditCards = value;
                    OnPropertyChanged(() => ExpiringCreditCards);
                }
            }
        }

        #endregion properties

        #region methods

        IEnumerable<PickListItem> GenerateMonths()
        {
            // The loop runs from 0 to 12, and ItemID is one more than the index. That makes the
            // IDs 1 to 13, which match month numbers and the SelectedMonth value.
            for (int i = 0; i < 13; i++)
            {
                yield return new PickListItem
                {
                    ItemID = i + 1,
                    Description = DateTimeFormatInfo.CurrentInfo.GetMonthName(i + 1)
                };
            }
        }

        IEnumerable<PickListItem> GenerateYears(int startYear, int numYears = 10)
        {
            // The year itself is used as both the ID and the text. A start of Y with the default
            // count gives Y through Y+9.
            for (int i = startYear; i < startYear + numYears; i++)
            {
                yield return new PickListItem
                {
                    ItemID = i,
                    Description = i.ToString()
                };
            }
        }

        #endregion methods
    }
}
