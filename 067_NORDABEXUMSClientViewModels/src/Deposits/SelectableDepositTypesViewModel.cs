/*
 * Wraps a deposit category as a selectable list item, with the same selection flag and
 * description-based display name as the deposit code variant.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.Deposits;

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    public class SelectableDepositTypesViewModel : DepositCategoryViewModel, ISelectable, IDisplayName
    {
        /// <summary>
        /// Kept in this view model alone; the DepositCategory model is not touched when selection
        /// changes.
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

        public SelectableDepositTypesViewModel(DepositCategory category) : base(category)
        {
        }
    }
}
