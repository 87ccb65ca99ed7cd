namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// Lacks DataContract, so it is not a data contract member list.
    /// </summary>
    public enum ShowImageType
    {
        /// <summary>
        /// Default zero means no image shown.
        /// </summary>
        None = 0,
        Left = 1,
        Right = 2,
        // The entries above under the names their callers use.
        ImageRight = Right,
        // The image shown at its usual place, as the layout editor sets it when an image is picked.
        AlwaysShow = Left
    }
}
