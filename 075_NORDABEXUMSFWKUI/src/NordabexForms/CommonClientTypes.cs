namespace NORDABEX.UMS.FWK.UI.NordabexForms
{
    /// <summary>
    /// Types the client's forms share, under the names the company setup forms use.
    /// </summary>
    public static class CommonClientTypes
    {
        /// <summary>
        /// The int values a form's FormMode holds.
        /// </summary>
        public class FormModeConstants : NordabexBaseForm.FormModes
        {
        }
    }
}
