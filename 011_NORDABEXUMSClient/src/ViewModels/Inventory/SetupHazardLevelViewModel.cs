/*
 * Holds hazard levels for a setup screen along with a selected item. A plain sequence is wrapped
 * in a new collection, and a null collection is replaced by an empty one when first read.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Diagnostics.CodeAnalysis;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [System.Serializable()]
    public class SetupHazardLevelViewModel : ViewModelBase
    {
        private HazardLevelViewModelCollection _list;
        private HazardLevelViewModel _selectedItem;

        public SetupHazardLevelViewModel(HazardLevelViewModelCollection list)
        {
            _list = list;
        }

        public SetupHazardLevelViewModel(IEnumerable<HazardLevelViewModel> list)
            : this(new HazardLevelViewModelCollection(list))
        {
        }

        public HazardLevelViewModelCollection HazardLevels
        {
            get
            {
                // Created lazily so that bindings never see null when the constructor was given
                // null.
                if (_list == null)
                    _list = new HazardLevelViewModelCollection(new HazardLevelViewModel[0]);
                return _list;
            }
        }

        public HazardLevelViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Only a changed selection raises PropertyChanged, and no changing event is sent
                // before the swap.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    this.OnPropertyChanged(() => SelectedItem);
                }
            }
        }
    }
}
