/*
 * Adds a selection flag and a display name to a deposit code view model, so codes can be ticked on
 * and off in a list and shown by their description.
 */
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    public class SelectableDepositCodesViewModel : CodeLibraryBaseViewModel<DepositCode>, ISelectable, IDisplayName
    {
        /// <summary>
        /// Selection is held only in this view model and is not written to the DepositCode model.
        /// </summary>
        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public string DisplayName
        {
            get
            {
                return this.Description;
            }
        }

        public SelectableDepositCodesViewModel(DepositCode code) : base(code)
        {
        }
    }
}
