using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// The modes in which InventoryItemUDCController opens the UDC code library form (EditUserDefinedCode):
    /// a new caption opens it to add a code, new values for the selected caption open that code to edit.
    /// </summary>
    public enum CaptionFormMode
    {
        Captions = NordabexBaseForm.FormModes.Add,
        Values = NordabexBaseForm.FormModes.Edit
    }
}
