/*
 * Compares monthly usage amounts in a current set against the per-month averages of a previous
 * set, for a leak adjustment screen bound through WPF. Two collections of usage view models feed
 * two computed average lists. Previous averages are the mean amount per month name over rows not
 * flagged IgnoreAmount. Current averages are each month's current amount minus that rounded mean.
 * Computing the current averages also sets TotalAdjustment as a side effect. Setters and the
 * change handler raise notices for the computed properties, so bindings read them again, and those
 * reads are when the calculations run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Server.LeakAdjustment.Common;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Server.LeakAdjustment.Client
{
    public class LeakAdjustmentViewModel : ViewModelBase
    {
        private ModelCollection<LeakAdjustmentYear> _previousYears;
        private ModelCollection<LeakAdjustmentAverage> _previousAverages;
        private DeepObservableCollection<LeakAdjustmentUsageViewModel> _previousUsages;
        private ModelCollection<LeakAdjustmentYear> _currentYears;
        private ModelCollection<LeakAdjustmentAverage> _currentAverages;
        private DeepObservableCollection<LeakAdjustmentUsageViewModel> _currentUsages;
        private decimal _totalAdjustment;

        public LeakAdjustmentViewModel()
        {
            // Both bounds are counted back from the local clock at construction and are not
            // refreshed afterwards.
            var from = DateTime.Now.AddMonths(-4);
            var to = DateTime.Now.AddMonths(-1);

            // The day is forced to 1 so both bounds are month starts; with Now in mid-June,
            // FromDate becomes 1 February and ToDate becomes 1 May.
            FromDate = new DateTime(from.Year,from.Month,1);

            ToDate = new DateTime(to.Year,to.Month,1);
        }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public string RateCode { get; set; }

        /// <summary>
        /// The symbol follows the thread's current culture at each read.
        /// </summary>
        public string Currency => CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;

        public void _SomeItem_PropertyChanged(object sender, EventHandler e)
        {
            // The notice makes bindings read PreviousAverages again, which recomputes it in its
            // getter.
            OnPropertyChanged("PreviousAverages");
        }

        public ModelCollection<LeakAdjustmentYear> PreviousYears
        {
            get { return _previousYears; }
            set
            {
                if (_previousYears == value) return;
                _previousYears = value;
                OnPropertyChanged("PreviousYears");
            }
        }

        /// <summary>
        /// This is the default view WPF keeps for the collection, so every binding to the same
        /// source shares its sorting and filtering; the cast yields null if that view is not a
        /// ListCollectionView.
        /// </summary>
        public ListCollectionView PreviousCollection => CollectionViewSource.GetDefaultView(PreviousUsages) as ListCollectionView;

        public DeepObservableCollection<LeakAdjustmentUsageViewModel> PreviousUsages
        {
            get { return _previousUsages; }
            set
            {
                if (_previousUsages == value) return;
                _previousUsages = value;
                OnPropertyChanged("PreviousUsages");
                OnPropertyChanged("PreviousCollection");
                // PreviousAverages is computed from this collection, so its notice is raised here
                // to force a recalculation.
                OnPropertyChanged("PreviousAverages");
            }
        }

        public void LeakAdjustmentViewModel_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            OnPropertyChanged("PreviousUsages");
            OnPropertyChanged("PreviousAverages");
            OnPropertyChanged("CurrentAverages");
            // TotalAdjustment only changes when CurrentAverages is read, so its notice comes after
            // that one.
            OnPropertyChanged("TotalAdjustment");
        }

        public ModelCollection<LeakAdjustmentAverage> PreviousAverages
        {
            get
            {
                // The getter recalculates on every read and overwrites the field, so a value
                // assigned through the setter lasts only until the next read.
                _previousAverages = CalculatePreviousAverages();
                return _previousAverages;
            }
            set
            {
                if (_previousAverages == value) return;
                _previousAverages = value;
                OnPropertyChanged("PreviousAverages");
                OnPropertyChanged("CurrentAverages");
            }
        }

        public ModelCollection<LeakAdjustmentYear> CurrentYears
        {
            get { return _currentYears; }
            set
            {
                if (_currentYears == value) return;
                _currentYears = value;
                OnPropertyChanged("CurrentYears");
            }
        }

        public ListCollectionView CurrentCollection => CollectionViewSource.GetDefaultView(CurrentUsages) as ListCollectionView;

        public DeepObservableCollection<LeakAdjustmentUsageViewModel> CurrentUsages
        {
            get { return _currentUsages; }
            set
            {
                if (_currentUsages == value) return;
                // Change notices are raised here, so bindings see a replaced collection.
                _currentUsages = value;
                OnPropertyChanged("CurrentUsages");
                OnPropertyChanged("CurrentCollection");
                OnPropertyChanged("CurrentAverages");
                OnPropertyChanged("TotalAdjustment");
            }
        }

        public ModelCollection<LeakAdjustmentAverage> CurrentAverages
        {
            get
            {
                // The calculation also updates TotalAdjustment, which may raise its own notice.
                _currentAverages = CalculateCurrentAverages();
                return _currentAverages;
            }
            set
            {
                if (_currentAverages == value) return;
                _currentAverages = value;
                OnPropertyChanged("CurrentAverages");
            }
        }

        public ModelCollection<LeakAdjustmentAverage> CalculateCurrentAverages()
        {
            var totalAdjust = 0m;
            var result = new ModelCollection<LeakAdjustmentAverage>();
            // An empty result here leaves TotalAdjustment at its last value.
            if (CurrentCollection == null) return result;
            var original = CurrentCollection.SourceCollection as IList<LeakAdjustmentUsageViewModel>;
            // Rows with IgnoreAmount set are left out of both the month list and the averages.
            var previousUsages = PreviousUsages.Where(x=> x.IgnoreAmount == false).ToList();
            var quarterly = previousUsages
                .GroupBy(s => s.MonthName)
                .Select(g => new { MonthName = g.Key, Avg = g.Average(s => s.Amount) });
            var previousMonths = previousUsages.Select(x => x.MonthName).Distinct().ToList();
            foreach (var month in previousMonths)
            {

                // A previous month with no current row adds no entry, but it is still counted in
                // the divisor below.
                if (original.Any(x => x.MonthName == month) && quarterly.Any(x => x.MonthName == month))
                {
                    // Only the first current row for the month is used, and the mean is rounded to
                    // 2 places first; for a current amount of 130 and previous amounts 100 and
                    // 100.01, the mean 100.005 rounds to 100.00 (banker's rounding), giving 30.
                    var differenceCurrent = original.FirstOrDefault(x => x.MonthName == month).Amount - Math.Round(quarterly.FirstOrDefault(x => x.MonthName == month).Avg, 2);

                    result.Add(new LeakAdjustmentAverage { Avg = Math.Round(differenceCurrent,2), MonthName = month });
                    totalAdjust += differenceCurrent;
                  

                }
            }
            // The total is divided by the number of previous months, not by the number of matches;
            // differences of 30 and -10 with three previous months give 20 / 3 = 6.67.
            TotalAdjustment = previousMonths.Count() > 0 ? Math.Round(totalAdjust / previousMonths.Count(),2) : 0.00m;
            return result;
        }

        public ModelCollection<LeakAdjustmentAverage> CalculatePreviousAverages()
        {
            var result = new ModelCollection<LeakAdjustmentAverage>();
            if (PreviousUsages == null) return result;

            var previousUsages = PreviousUsages.Where(x => x.IgnoreAmount == false).ToList();
            var previousQuarterly = previousUsages.GroupBy(x => x.MonthName).Select(g => new { MonthName = g.Key, Avg = g.Average(s => s.Amount) });

            var previousMonths = previousUsages.Select(x => x.MonthName).Distinct().ToList();
            foreach (var month in previousMonths)
            {

                // Each month comes from the same filtered list, so its group always exists and
                // FirstOrDefault finds it.
                result.Add(new LeakAdjustmentAverage { Avg = Math.Round(previousQuarterly.FirstOrDefault(x => x.MonthName == month).Avg,2), MonthName = month });

            }
            return result;
        }

        public decimal TotalAdjustment
        {
            get { return _totalAdjustment; }
            set
            {
                // Assigning an equal value raises no notice, so repeated recalculations to the
                // same total do not trigger bindings again.
                if (_totalAdjustment == value) return;
                _totalAdjustment = value;
                OnPropertyChanged("TotalAdjustment");
            }
        }
    }
}
