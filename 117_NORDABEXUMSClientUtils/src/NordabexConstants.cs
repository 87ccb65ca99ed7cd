using NORDABEX.UMS.FWK.UI.NordabexForms;

namespace NORDABEX.UMS.Client.Utils
{
    /// <summary>
    /// The form modes and error kinds under the names the setup forms give them.
    /// </summary>
    public static class NordabexConstants
    {
        // A form's mode written as text: the int value of the matching FormMode ("0" is no mode).
        public static readonly string AddMode = ((int)NORDABEX.UMS.FWK.UI.FormMode.Add).ToString();
        public static readonly string EditMode = ((int)NORDABEX.UMS.FWK.UI.FormMode.Edit).ToString();
        public static readonly string DeleteMode = ((int)NORDABEX.UMS.FWK.UI.FormMode.Delete).ToString();

        /// <summary>
        /// The int values a form's FormMode holds.
        /// </summary>
        public class FormModes : NordabexBaseForm.FormModes
        {
        }

        public static class ErrorTypes
        {
            // Mandatory data that is missing is a validation error.
            public const Enumerations.ErrorType MandatoryData = Enumerations.ErrorType.Validation;
        }
    }
}
