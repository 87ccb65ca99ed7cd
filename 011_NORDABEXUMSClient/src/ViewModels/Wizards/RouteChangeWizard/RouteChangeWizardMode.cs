namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard
{
    public enum RouteChangeWizardMode
    {
        /// <summary>
        /// Default None, so a wizard with no mode set does neither combine nor split.
        /// </summary>
        None,
        Combine,
        Split,
        // The welcome page's name for no mode.
        Undefined = None
    }
}
