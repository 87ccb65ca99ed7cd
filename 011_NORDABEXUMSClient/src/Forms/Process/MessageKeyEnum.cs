namespace NORDABEX.UMS.Client.Forms.Process
{
    /// <summary>
    /// Keys of the client messages that SelectServices shows when the services picked for an
    /// export do not match the company's services; the name of each member is the key looked up
    /// with Globalization.GetMessage.
    /// </summary>
    public enum MessageKeyEnum
    {
        /// <summary>Not every service is selected ({0} services, {1} metered).</summary>
        EXPORT_ALL_SERVICES,
        /// <summary>A metered service is left unselected ({0} metered services).</summary>
        EXPORT_METERED_SERVICES,
        /// <summary>The rows marked metered differ from the {0} metered services.</summary>
        EXPORT_METERED_SERVICES_EXCEED
    }
}
