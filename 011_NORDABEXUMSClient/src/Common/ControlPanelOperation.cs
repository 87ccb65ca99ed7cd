namespace NORDABEX.UMS.Client.Common
{
    /// <summary>
    /// Values for different control panel operations
    /// </summary>
    public enum ControlPanelOperation
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Customer
        /// </summary>
        Customer = 1,
        /// <summary>
        /// Location
        /// </summary>
        Location = 2,
        /// <summary>
        /// CustomerLocation
        /// </summary>
        CustomerLocation = 3,
    }
}
