using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// The int values a form's FormMode holds, under the names the customer control panel's
    /// history tab and document grid give them.
    /// </summary>
    public class UMSConstants : NordabexBaseForm.FormModes
    {
        public static class Enumerations
        {
            public enum Action
            {
                Add = NordabexBaseForm.FormModes.Add,
                Update = NordabexBaseForm.FormModes.Edit
            }
        }
    }

    /// <summary>
    /// Resource ids of the messages the customer control panel's grids show.
    /// </summary>
    public static class MessageItems
    {
        // The delete confirmation, as the account wizard's customer document grid asks it (the
        // grids' default message id).
        public const int CustomerDocumentDeleteConfirm = 132;
    }
}
