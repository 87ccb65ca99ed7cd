namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.DataAnnotations
{
    /// <summary>
    /// Determines the type of validation to apply to a SplitRouteViewModel
    /// </summary>
    public enum SplitRouteValidationType
    {
        /// <summary>
        /// Specifies that the validation should apply to the route number
        /// </summary>
        Number,

        /// <summary>
        /// Specifies that the validation should apply to the route description
        /// </summary>
        Description
    }
}
