/*
 * Joins an inventory model to a custom field link, keeping both the long key values and the
 * related objects.
 */
namespace NORDABEX.UMS.Shared.Models.Inventory
{
    public class InventoryModelCustom : ModelBase
    {
        public virtual long InventoryModelID { get; set; }

        public virtual long CustomFieldLinkID { get; set; }

        public virtual InventoryModel InventoryModel { get; set; }

        public virtual CustomFieldLink CustomFieldLink { get; set; }
    }
}
