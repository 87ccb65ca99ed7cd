/*
 * Holds the locations offered for deleting a web login and tracks which one the user has selected,
 * raising a change notification only when the selection actually changes. A null list is replaced
 * by an empty collection on first read, so Locations never returns null.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq.Expressions;

using NORDABEX.UMS.Client.ViewModels.Locations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    internal class DeleteWebLoginViewModel : ViewModelBase
    {
        #region Fields

        private LocationByAssociationViewModelCollection _listLocations;
        private LocationByAssociationViewModel _selectedItem;

        #endregion

        #region Constructors

        public DeleteWebLoginViewModel(LocationByAssociationViewModelCollection list) : base() {
            _listLocations = list;
        }


        /// <summary>
        /// Wraps any sequence in a new collection and hands it to the main constructor, so both
        /// constructors store the same collection type.
        /// </summary>
        public DeleteWebLoginViewModel(IEnumerable<LocationByAssociationViewModel> list) : this(new LocationByAssociationViewModelCollection(list)) {}

        #endregion

        #region Properties

        public LocationByAssociationViewModelCollection Locations {
            get {
                // Creates the empty collection once and keeps it in the field, so later reads
                // return that same instance.
                if(_listLocations is null ) {
                    _listLocations = new LocationByAssociationViewModelCollection(new LocationByAssociationViewModel[0]);
                }
                return _listLocations;
            }
        }

        public LocationByAssociationViewModel SelectedItem {
            get => _selectedItem;

            set {
                // Assigning the item that is already selected raises no PropertyChanged event.
                if(_selectedItem != value) {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }

        #endregion

    }
}
