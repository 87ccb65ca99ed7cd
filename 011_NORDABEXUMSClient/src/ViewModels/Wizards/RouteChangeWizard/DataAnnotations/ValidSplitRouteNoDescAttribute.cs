/*
 * Validates a route number or description entered on AddEditRouteInfoPageViewModel. It rejects a
 * value already in that page's staging lists, or a new route whose number or description matches
 * the host route's, ignoring case. The SplitRouteValidationType given to the constructor picks
 * which pair of properties is checked, and the failing rule's message is left in ErrorMessage.
 */
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages;
using System.ComponentModel.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.DataAnnotations
{
    public class ValidSplitRouteNoDescAttribute : ValidationAttribute, IInstanceValidationAttribute
    {
        #region Private Members
        private SplitRouteValidationType _validationType;
        #endregion

        #region Constructor
        public ValidSplitRouteNoDescAttribute(SplitRouteValidationType validationType)
        {
            this._validationType = validationType;
        }
        #endregion

        #region Public Methods
        public bool IsValid(object instance, object value)
        {
            // Anything other than a non-blank string validated against that page model passes
            // here.
            if (!(instance is AddEditRouteInfoPageViewModel addEditRouteInfoPageViewModel && value is string propertyValue && !string.IsNullOrWhiteSpace(propertyValue)))
                return true;

            bool isInSplitStaging = false;
            bool isSameAsHostRouteInfo = false;

            switch (_validationType)
            {
                case SplitRouteValidationType.Number:
                    isInSplitStaging = addEditRouteInfoPageViewModel.RouteNumbers?.Contains(propertyValue) ?? false;
                    // The host check compares the page's NewRouteNumber with HostRouteNumber
                    // rather than the value passed in.
                    isSameAsHostRouteInfo = string.Equals(addEditRouteInfoPageViewModel.HostRouteNumber, addEditRouteInfoPageViewModel.NewRouteNumber, System.StringComparison.OrdinalIgnoreCase);
                    break;
                case SplitRouteValidationType.Description:
                    isInSplitStaging = addEditRouteInfoPageViewModel.RouteDescriptions?.Contains(propertyValue) ?? false;
                    // Likewise, this compares the page's NewRouteDesc, not the value passed in.
                    isSameAsHostRouteInfo = string.Equals(addEditRouteInfoPageViewModel.HostRouteDesc, addEditRouteInfoPageViewModel.NewRouteDesc, System.StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    return true;
            }

            ErrorMessage = string.Empty;
            // The staging check takes priority: if both rules fail, only the staging message is
            // set.
            if (isInSplitStaging)
                SetErrorMessage(ClientExceptionName.ValidateRouteInSplitStaging);
            else if (isSameAsHostRouteInfo)
                SetErrorMessage(ClientExceptionName.SplitDestinationMatchesSource);

            // Validity rests on ErrorMessage being blank; it is cleared above on each call.
            return string.IsNullOrWhiteSpace(ErrorMessage);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Passes the lower-cased validation type as the format argument; for example, Number gives
        /// "number".
        /// </summary>
        private void SetErrorMessage(ClientExceptionName exceptionName)
        {
            ErrorMessage = string.Format(Client.Utils.Globalization.GetMessage(exceptionName), _validationType.ToString().ToLower());
        }
        #endregion
    }
}
