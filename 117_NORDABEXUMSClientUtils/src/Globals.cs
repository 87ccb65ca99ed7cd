using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// Names the code-library edit forms give their modes.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// A form's FormMode values; a row is added in Add mode and edited in Edit mode.
        /// </summary>
        public class eFormMode : NordabexBaseForm.FormModes
        {
            public const int AddRow = Add;
            public const int EditRow = Edit;
        }
    }
}
