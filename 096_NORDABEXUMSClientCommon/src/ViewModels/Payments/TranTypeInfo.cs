/*
 * A selectable list entry that wraps one transaction type string and shows that string as its
 * display name and ToString text.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Interfaces;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class TranTypeInfo : ViewModelBase, ISelectable, IDisplayName
    {
        readonly string _tranType;
        bool _isSelected;

        /// <summary>
        /// A null type becomes "[None]", so TranType, DisplayName and ToString never return null;
        /// every new entry starts out selected.
        /// </summary>
        public TranTypeInfo(string tranType)
        {
            _tranType = tranType ?? "[None]";
            _isSelected = true;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Change notification is raised only when the value actually changes.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }

        public string TranType
        {
            get { return _tranType; }
        }

        public string DisplayName
        {
            get { return ToString(); }
        }

        public override string ToString()
        {
            return TranType;
        }
    }
}
