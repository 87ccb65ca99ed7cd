/*
 * Adds a selection flag and a display name to a pay method detail, so it can appear in pickable
 * lists. The flag starts selected, and setting the same value again raises no notification.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class SelectablePayMethodDetailViewModel : PayMethodDetailViewModel, ISelectable, IDisplayName
    {
        private bool _IsSelected;

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected == value) return;

                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// The display name is the pay method's description.
        /// </summary>
        public string DisplayName => PayMethodDescription;

        public SelectablePayMethodDetailViewModel(PayMethodDetail PayMethodDetail)
            : base(PayMethodDetail)
        {
            // Starts selected; the field is set directly, so construction raises no change
            // notification.
            _IsSelected = true;
        }
    }
}
