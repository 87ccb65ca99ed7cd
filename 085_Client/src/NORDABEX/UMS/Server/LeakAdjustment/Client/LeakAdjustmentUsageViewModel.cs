using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Server.LeakAdjustment.Client
{
    /// <summary>
    /// One month's usage amount in the current or previous usage grid. Editing Amount or ticking
    /// IgnoreAmount raises PropertyChanged, so the grid's collection recalculates the averages.
    /// </summary>
    public class LeakAdjustmentUsageViewModel : ViewModelBase
    {
        private decimal _amount;
        private string _monthName;
        private bool _ignoreAmount;

        public decimal Amount
        {
            get { return _amount; }
            set
            {
                if (_amount == value) return;
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }

        public string MonthName
        {
            get { return _monthName; }
            set
            {
                if (_monthName == value) return;
                _monthName = value;
                OnPropertyChanged("MonthName");
            }
        }

        public bool IgnoreAmount
        {
            get { return _ignoreAmount; }
            set
            {
                if (_ignoreAmount == value) return;
                _ignoreAmount = value;
                OnPropertyChanged("IgnoreAmount");
            }
        }
    }
}
