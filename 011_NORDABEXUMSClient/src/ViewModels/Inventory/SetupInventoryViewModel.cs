/*
 * Presents inventory items for setup with filtering and a selection. The constructor copies the
 * given items into a filter-conditions object, whose full and displayed lists are exposed
 * directly.
 */
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Diagnostics.CodeAnalysis;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [System.Serializable()]
    public class SetupInventoryViewModel : ViewModelBase
    {
        private InventoryItemViewModelCollection _inventoryItems;
        private InventoryItemViewModel _selectedInventoryItem;

        private readonly BindingListFilterConditionsViewModel<InventoryItemViewModel> _FilterConditions;

        public BindingListFilterConditionsViewModel<InventoryItemViewModel> FilterConditions => _FilterConditions;
        public IEnumerable<InventoryItemViewModel> AllItems => FilterConditions.AllItems;
        public IEnumerable<InventoryItemViewModel> DisplayItems => FilterConditions.DisplayItems;

        public SetupInventoryViewModel(InventoryItemViewModelCollection items)
        {
            _inventoryItems = items;
            IsInventoryModelContext = false;

            _FilterConditions = new BindingListFilterConditionsViewModel<InventoryItemViewModel>();
            // Goes through the InventoryItems getter, so a null argument gives the filter an empty
            // collection instead of null. Items are copied at construction, so later changes to
            // InventoryItems are not passed on by this class.
            _FilterConditions.AllItems.AddRange(InventoryItems);
        }

        public bool IsInventoryModelContext { get; set; }

        public InventoryItemViewModelCollection InventoryItems
        {
            get
            {
                return _inventoryItems ?? (_inventoryItems = new InventoryItemViewModelCollection(new InventoryItemViewModel[0]));
            }
        }

        public InventoryItemViewModel SelectedInventoryItem
        {
            get
            {
                return _selectedInventoryItem;
            }
            set
            {
                // Assigning the current item again returns early without notification.
                if (_selectedInventoryItem == value)
                    return;
                _selectedInventoryItem = value;
                this.OnPropertyChanged(() => SelectedInventoryItem);
            }
        }
    }
}
