/*
 * Holds the filter settings for a backdated transactions report as bindable properties. These are
 * a from/through date range, a chosen date comparison option, a minimum day gap, a
 * same-month-and-year exclusion flag and a sort order. Each setter does nothing when given the
 * stored value; otherwise it raises a changing notification, stores the value, then raises a
 * changed notification. The constructor sets both dates to today and the day gap to 15.
 * DateComparisonOption is a plain Id/Name pair to choose from.
 */
using System;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions
{
    public class BackdatedTransactionsReportViewModel : ViewModelBase
    {
        private DateTime fromDate;
        public DateTime FromDate
        {
            get { return fromDate; }
            // Changing fires before the field is written and Changed after it, so a listener on
            // Changing still reads the old date.
            set { if (fromDate != value) { OnPropertyChanging(() => FromDate); fromDate = value; OnPropertyChanged(() => FromDate); } }
        }

        private DateTime throughDate;
        public DateTime ThroughDate
        {
            get { return throughDate; }
            set { if (throughDate != value) { OnPropertyChanging(() => ThroughDate); throughDate = value; OnPropertyChanged(() => ThroughDate); } }
        }

        private DateComparisonOption selectedDateComparisonOption;
        public DateComparisonOption SelectedDateComparisonOption
        {
            get { return selectedDateComparisonOption; }
            set { if (selectedDateComparisonOption != value) { OnPropertyChanging(() => SelectedDateComparisonOption); selectedDateComparisonOption = value; OnPropertyChanged(() => SelectedDateComparisonOption); } }
        }

        /// <summary>
        /// No range check is made here; zero or negative values are stored as given.
        /// </summary>
        private int excludeWhenDaysApartUnder;
        public int ExcludeWhenDaysApartUnder
        {
            get { return excludeWhenDaysApartUnder; }
            set { if (excludeWhenDaysApartUnder != value) { OnPropertyChanging(() => ExcludeWhenDaysApartUnder); excludeWhenDaysApartUnder = value; OnPropertyChanged(() => ExcludeWhenDaysApartUnder); } }
        }

        private bool excludeTransFromSameMonthYear;
        public bool ExcludeTransFromSameMonthYear
        {
            get { return excludeTransFromSameMonthYear; }
            set { if (excludeTransFromSameMonthYear != value) { OnPropertyChanging(() => ExcludeTransFromSameMonthYear); excludeTransFromSameMonthYear = value; OnPropertyChanged(() => ExcludeTransFromSameMonthYear); } }
        }

        private NORDABEXConstantEntry selectedSortOrder;
        public NORDABEXConstantEntry SelectedSortOrder
        {
            get { return selectedSortOrder; }
            set { if (selectedSortOrder != value) { OnPropertyChanging(() => SelectedSortOrder); selectedSortOrder = value; OnPropertyChanged(() => SelectedSortOrder); } }
        }

        /// <summary>
        /// Both dates start as today, so the initial range covers one day;
        /// SelectedDateComparisonOption and SelectedSortOrder stay null until something sets them.
        /// </summary>
        public BackdatedTransactionsReportViewModel()
        {
            FromDate = DateTime.Today;
            ThroughDate = DateTime.Today;
            ExcludeWhenDaysApartUnder = 15;
        }
    }

    /// <summary>
    /// Auto-properties only, with no change notification, unlike the view model above.
    /// </summary>
    public class DateComparisonOption
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
