namespace NORDABEX.UMS.Client.Settings.Controllers
{
    /// <summary>
    /// Menu group parameters.
    /// </summary>
    public class MenuGroupParameters
    {
        /// <summary>
        /// Immutable after construction; values round-trip through the settings store as invariant
        /// integers.
        /// </summary>
        public int MenuGroupID { get; private set; }
        public int MenuGroupType { get; private set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="menuGroupID">The menu group ID number.</param>
        /// <param name="menuGroupType">The menu group type.</param>
        public MenuGroupParameters(int menuGroupID, int menuGroupType)
        {
            this.MenuGroupID = menuGroupID;
            this.MenuGroupType = menuGroupType;
        }

    }
}
