/*
 * Adds a sort position to a selectable service so lists can order services. The index lives only
 * in this view model, and setting it raises a changed notice only when it differs.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Services
{
    public class SortableSelectableServiceViewModel : SelectableServiceViewModel, ISortIndex
    {
        #region SortIndex

        private int _SortIndex;
        public int SortIndex
        {
            get { return _SortIndex; }
            set
            {
                if (_SortIndex == value) return;

                _SortIndex = value;
                OnPropertyChanged(() => SortIndex);
            }
        }

        #endregion

        public SortableSelectableServiceViewModel(Service Service) : base(Service) { }
    }
}
