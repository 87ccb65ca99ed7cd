/*
 * Extends ServiceViewModel with a selection flag for pickers. The flag lives only in this view
 * model, not in the Service model, and setting it raises a changed notice only when the value
 * flips.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Services
{
    public class SelectableServiceViewModel : ServiceViewModel, ISelectable, IDisplayName
    {
        #region IsSelected

        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value) return;

                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        #endregion


        public SelectableServiceViewModel(Service Service) : base(Service) { }
    }
}
