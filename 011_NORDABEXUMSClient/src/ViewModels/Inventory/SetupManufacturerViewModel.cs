/*
 * Backs the manufacturer setup screen with the list of manufacturers and the selected row. A null
 * list is replaced on first read by an empty collection, which is then kept.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class SetupManufacturerViewModel : ViewModelBase
    {
        private ManufacturerViewModelCollection _list;
        private ManufacturerViewModel _selectedItem;

        public SetupManufacturerViewModel(ManufacturerViewModelCollection list)
        {
            _list = list;
        }

        /// <summary>
        /// Wraps the sequence in the collection type before delegating to the other constructor.
        /// </summary>
        public SetupManufacturerViewModel(IEnumerable<ManufacturerViewModel> list)
            : this(new ManufacturerViewModelCollection(list))
        {
        }

        public ManufacturerViewModelCollection Manufacturers
        {
            // Creates the empty collection only once, so repeated reads return the same instance
            // and bindings never see null.
            get => _list ?? (_list = new ManufacturerViewModelCollection(new ManufacturerViewModel[0]));
        }

        public ManufacturerViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Skips the notification when the same item is assigned again.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }
    }
}
