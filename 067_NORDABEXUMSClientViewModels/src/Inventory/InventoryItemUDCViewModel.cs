/*
 * Edits one user-defined caption and value pair attached to an inventory item, writing each change
 * straight into the wrapped InventoryItemUDC. The caption and value are required and
 * length-limited. The item's serial number and type description are exposed read-only, and the
 * value serves as display text.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryItemUDCViewModel : ViewModelBase<InventoryItemUDC>
    {
        /// <summary>
        /// Required and capped at 50 characters; the last two attribute arguments supply the field
        /// label and the limit shown in the message.
        /// </summary>
        [NordabexRequired("caption")]
        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.FIELDLENGTH, "caption", "50")]
        public string Caption
        {
            get { return Model.Caption; }
            set
            {
                if (Model.Caption != value)
                {
                    OnPropertyChanging(() => Caption);
                    Model.Caption = value;
                    OnPropertyChanged(() => Caption);
                }
            }
        }


        [NordabexRequired("value")]
        [NordabexStringLength(8000, ControlEnumerations.ClientExceptionName.FIELDLENGTH, "value", "8,000")]
        public string Value
        {
            get { return Model.Value; }
            set
            {
                if (Model.Value != value)
                {
                    OnPropertyChanging(() => Value);
                    Model.Value = value;
                    OnPropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// Not validated; false and true are both accepted.
        /// </summary>
        public bool IsMandatory
        {
            get { return Model.IsMandatory; }
            set
            {
                if (Model.IsMandatory != value)
                {
                    OnPropertyChanging(() => IsMandatory);
                    Model.IsMandatory = value;
                    OnPropertyChanged(() => IsMandatory);
                }
            }
        }

        /// <summary>
        /// Reads through Model.InventoryItem, so the wrapped UDC must carry its inventory item.
        /// </summary>
        public string SerialNumber
        {
            get { return Model.InventoryItem.SerialNo;}
        }

        public string InventoryItemType
        {
            // Reads through the item's type as well, so both Model.InventoryItem and its
            // InventoryItemType must be non-null.
            get { return Model.InventoryItem.InventoryItemType.Description; }
        }

        public InventoryItemUDCViewModel(InventoryItemUDC inventoryItemUDC) : base(inventoryItemUDC)
        {
        }

        /// <summary>
        /// Displays the value rather than the caption.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }
}
