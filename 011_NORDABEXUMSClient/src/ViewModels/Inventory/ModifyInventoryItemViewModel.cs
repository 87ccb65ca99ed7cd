/*
 * Form state for changing an inventory item: the item being edited, the list of models offered,
 * the chosen model (marked as required) and a warning text taken from resources.
 */
namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    using System.Collections.Generic;
    using NORDABEX.UMS.Client.Common.Utils;
    using NORDABEX.UMS.Client.Presentation.Common;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models.Inventory;

    public class ModifyInventoryItemViewModel : FormViewModelBase
    {
        private InventoryItem currentInventoryItem;
        private InventoryModel selectedInventoryModel;

        public ModifyInventoryItemViewModel()
        {
        }

        public InventoryItem CurrentInventoryItem
        {
            get => currentInventoryItem;
            set
            {
                // Raises the change notification on every assignment, even when the same item is
                // set again.
                currentInventoryItem = value;
                OnPropertyChanged(() => CurrentInventoryItem);
            }
        }

        [NordabexRequired("inventory model")]
        public InventoryModel SelectedInventoryModel
        {
            get => selectedInventoryModel;
            set
            {
                // Compares the new value with the current one read through the getter. Assigning
                // an equal model raises neither the changing nor the changed event.
                if (SelectedInventoryModel != value)
                {
                    OnPropertyChanging(() => SelectedInventoryModel);
                    selectedInventoryModel = value;
                    OnPropertyChanged(() => SelectedInventoryModel);
                }
            }
        }

        public IEnumerable<InventoryModel> InventoryModels { get; set; }

        public string WarningMessage
        {
            // Read from the resource holder on every access rather than stored.
            get { return ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.SameTypeWarningMessage); }
        }
    }
}
