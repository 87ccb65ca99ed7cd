using AutoMapper;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// Backflow data for one inventory item: the backflow model it uses and an optional per-item
    /// test interval.
    /// </summary>
    public class InventoryItemBackflowViewModel : ViewModelBase
    {
        private int inventoryItemBackflowID;
        private InventoryItem inventoryItem;
        private InventoryBackflowModelViewModel inventoryBackflowModel;
        /// <summary>
        /// The override flag and TestMonths are stored separately; nothing in this class clears or
        /// checks one against the other.
        /// </summary>
        private bool isOverrideTestMonths;
        /// <summary>
        /// Nullable, unlike the model's byte TestMonths, so an item can hold no own interval value.
        /// </summary>
        private byte? testMonths;

        /// <summary>
        /// Gets or sets the inventory item backflow identifier.
        /// </summary>
        /// <value>
        /// The inventory item backflow identifier.
        /// </value>
        public int InventoryItemBackflowID
        {
            get
            {
                return inventoryItemBackflowID;
            }
            set
            {
                if (inventoryItemBackflowID != value)
                {
                    OnPropertyChanging(() => InventoryItemBackflowID);
                    inventoryItemBackflowID = value;
                    OnPropertyChanged(() => InventoryItemBackflowID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the inventory item.
        /// </summary>
        /// <value>
        /// The inventory item.
        /// </value>
        public InventoryItem InventoryItem
        {
            get
            {
                return inventoryItem;
            }
            set
            {
                if (inventoryItem != value)
                {
                    OnPropertyChanging(() => InventoryItem);
                    inventoryItem = value;
                    OnPropertyChanged(() => InventoryItem);
                }
            }
        }

        /// <summary>
        /// Gets or sets the inventory backflow model.
        /// </summary>
        /// <value>
        /// The inventory backflow model.
        /// </value>
        public InventoryBackflowModelViewModel InventoryBackflowModel
        {
            get
            {
                return inventoryBackflowModel;
            }
            set
            {
                if (inventoryBackflowModel != value)
                {
                    OnPropertyChanging(() => InventoryBackflowModel);
                    inventoryBackflowModel = value;
                    OnPropertyChanged(() => InventoryBackflowModel);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is override test months.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is override test months; otherwise, <c>false</c>.
        /// </value>
        public bool IsOverrideTestMonths
        {
            get
            {
                return isOverrideTestMonths;
            }
            set
            {
                if (isOverrideTestMonths != value)
                {
                    OnPropertyChanging(() => IsOverrideTestMonths);
                    isOverrideTestMonths = value;
                    OnPropertyChanged(() => IsOverrideTestMonths);
                }
            }
        }

        /// <summary>
        /// Gets or sets the test months.
        /// </summary>
        /// <value>
        /// The test months.
        /// </value>
        public byte? TestMonths
        {
            get
            {
                return testMonths;
            }
            set
            {
                if (testMonths != value)
                {
                    OnPropertyChanging(() => TestMonths);
                    testMonths = value;
                    OnPropertyChanged(() => TestMonths);
                }
            }
        }

        /// <summary>
        /// Returns the model
        /// </summary>
        /// <returns></returns>
        public InventoryItemBackflow ToModel()
        {
            return Mapper.Map<InventoryItemBackflowViewModel, InventoryItemBackflow>(this);
        }

        /// <summary>
        /// Returns the inventoryItemBackflowViewModel from the model
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public static InventoryItemBackflowViewModel FromModel(InventoryItemBackflow model)
        {
            // HasChanges is not reset after mapping, so a caller that needs a clean state must
            // reset it.
            return Mapper.Map<InventoryItemBackflow, InventoryItemBackflowViewModel>(model);
        }
    }
}
