using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Form ids (FormID) of client-common dialogs, by the activity whose rights they open under.
    /// </summary>
    public enum NordabexFormID
    {
        // Inventory note attachments are edited from the inventory item, under the inventory setup rights.
        InventoryNoteAttachment = (int)UMSActivity.SetupInventory
    }
}
