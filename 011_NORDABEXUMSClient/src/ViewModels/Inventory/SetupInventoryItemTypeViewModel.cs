/*
 * Backs the inventory item type setup screen with the list of types and the selected row. Either
 * constructor stores the list; if it is null, the getter replaces it once with an empty collection
 * and keeps that.
 */
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class SetupInventoryItemTypeViewModel : ViewModelBase
    {
        private InventoryItemTypeViewModelCollection _list;
        private InventoryItemTypeViewModel _selectedItem;

        public SetupInventoryItemTypeViewModel(InventoryItemTypeViewModelCollection list)
        {
            _list = list;
        }

        /// <summary>
        /// Wraps any sequence in the collection type before delegating, so both constructors store
        /// the same kind of list.
        /// </summary>
        public SetupInventoryItemTypeViewModel(IEnumerable<InventoryItemTypeViewModel> list)
            : this(new InventoryItemTypeViewModelCollection(list))
        {
        }

        public InventoryItemTypeViewModelCollection InventoryItemTypes
        {
            // The empty collection is created only on first read and then reused, so bindings
            // never receive null.
            get => _list ?? (_list = new InventoryItemTypeViewModelCollection(new InventoryItemTypeViewModel[0]));
        }
        
        public InventoryItemTypeViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Raises a notification only when the selection actually changes, so setting the
                // same item twice does not refresh the view.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    OnPropertyChanged(() => SelectedItem);
                }
            }
        }
    }
}
