/*
 * Keeps a collection of phone-type view models together with the currently selected one, raising a
 * change notification when the selection changes.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Common.Information
{
    [System.Serializable]
    public class SetupPhoneTypeViewModel : ViewModelBase
    {
        #region Private Fields
        private PhoneTypeViewModelCollection _list;
        private PhoneTypeViewModel _selectedItem;
      

        #endregion

        #region Constructors

        public SetupPhoneTypeViewModel(PhoneTypeViewModelCollection list)
        {
            _list = list;
        }

        /// <summary>
        /// Wraps any sequence of view models in a new collection before storing it.
        /// </summary>
        public SetupPhoneTypeViewModel(IEnumerable<PhoneTypeViewModel> list)
            : this(new PhoneTypeViewModelCollection(list))
        {

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// A null list turns into an empty collection the first time it is read. The empty
        /// view-model array selects the view-model constructor overload.
        /// </summary>
        public PhoneTypeViewModelCollection PhoneTypes
        {
            get
            {
                if (_list == null)
                {
                    _list = new PhoneTypeViewModelCollection(new PhoneTypeViewModel[0]);
                }
                return _list;
            }
        }

        public PhoneTypeViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            // The != here compares references, not the ID-based Equals, so assigning a different
            // instance with the same ID still raises a notification. The setter does not check
            // that the item belongs to PhoneTypes.
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem); 
                }
            }
        }

        #endregion
    }
}
