/*
 * Wraps each incoming Variance model in a UsageVarianceViewModel and exposes the results as an
 * observable list, plus one selected item for binding. The constructor builds the list once from
 * the given sequence. Both properties raise a changing and a changed notification around each
 * assignment, but only when the new value is a different object reference.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NORDABEX.UMS.Shared.Models.Companies;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class SetupUsageVarianceViewModel : ViewModelBase
    {
        private ObservableCollection<UsageVarianceViewModel> _variances;
        private UsageVarianceViewModel _selectedVariance;

        public SetupUsageVarianceViewModel(IEnumerable<Variance> variances)
        {
            // The input sequence is enumerated once, here; a null sequence makes Select throw
            // before any field is set.
            _variances = new ObservableCollection<UsageVarianceViewModel>(variances.Select(p =>
            {
                var newP = new UsageVarianceViewModel(p);
                return newP;
            }));
        }

        public ObservableCollection<UsageVarianceViewModel> Variances
        {
            get { return _variances; }
            set { if (_variances != value) { OnPropertyChanging("Variances"); _variances = value; OnPropertyChanged("Variances"); } }
        }

        public UsageVarianceViewModel SelectedVariance
        {
            get { return _selectedVariance; }
            set { if (_selectedVariance != value) { OnPropertyChanging("SelectedVariance"); _selectedVariance = value; OnPropertyChanged("SelectedVariance"); } }
        }
    }
}
