/*
 * Holds one selectable list option with display text, a string value and a sort order; only
 * IsSelected raises change notification.
 */
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    public class EnumOptionsAsStringListViewModel : ViewModelBase
    {
        public string Display { get; set; }
        public string Value { get; set; }
        public int Order { get; set; }
        private bool _isSelected;
        public bool IsSelected {
            get
            {
                return _isSelected;
            }

            set
            {
                // Skipping equal values avoids raising redundant PropertyChanged events.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }
    }
}
