namespace NORDABEX.UMS.Client.ViewModels.Wizards
{
    /// <summary>
    /// Enumeration of Override Page Visibility. The default is None, indicating
    /// you want the publisher to use defaults.
    /// </summary>
    public enum PageVisibilityOverride
    {
        /// <summary>
        /// None is zero, so unless set otherwise the publisher keeps its default visibility.
        /// </summary>
        None,
        Visible,
        Hidden,
        // The statement wizard's end page names Visible so.
        AlwaysDisplayed = Visible,
        // The deposit wizard's pages name them so.
        Show = Visible,
        Hide = Hidden,
        // The miscellaneous transaction review page names Hidden so.
        Collapsed = Hidden,
        // The transactions wizard's start page hides its Next button so.
        ForceHide = Hidden,
        // The auto-payment draft page shows or hides its Next button so.
        ShowButton = Visible,
        HideButton = Hidden
    }
}
