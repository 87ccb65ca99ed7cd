using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.SDK.Common
{
    /// <summary>
    /// Form modes and permission levels under the names the account wizard's name and phone page gives them.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// A form's FormMode values: a record added or edited.
        /// </summary>
        public enum FormMode
        {
            ADD = NordabexBaseForm.FormModes.Add,
            EDIT = NordabexBaseForm.FormModes.Edit
        }

        /// <summary>
        /// A permission level: read only is viewing.
        /// </summary>
        public enum PermissionTypes
        {
            ReadOnly = (int)AccessPermission.View
        }
    }
}
