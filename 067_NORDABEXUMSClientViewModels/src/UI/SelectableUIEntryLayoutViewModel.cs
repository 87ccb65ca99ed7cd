/*
 * Adds a selection flag to the entry layout view model so a layout can be picked from a list; the
 * flag lives only in the view model and is never written to the UIEntryLayout model.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.UI;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.UI
{
    public class SelectableUIEntryLayoutViewModel : UIEntryLayoutViewModel, ISelectable, IDisplayName
    {
        #region Public properties

        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected == value) return;
                _IsSelected = value;
                OnPropertyChanged(() => IsSelected, true);
            }
        }

        #endregion

        #region Constructor and Clone
        public SelectableUIEntryLayoutViewModel(UIEntryLayout UIEntryLayout)
            : base(UIEntryLayout)
        { 
            RaiseIDataErrorInfoPropertiesOnChange = true;
        }
        #endregion
    }
}
