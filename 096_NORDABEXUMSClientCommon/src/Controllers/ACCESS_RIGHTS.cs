using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.Controllers
{
    /// <summary>
    /// The permission levels as the int that AccessManager.GetPermission(UMSActivity) returns, for
    /// the controllers that compare that int directly.
    /// </summary>
    public static class ACCESS_RIGHTS
    {
        public const int NONE = (int)AccessPermission.None;
        public const int READ_ONLY = (int)AccessPermission.View;
        // The company communication preference controller's names: read-only is viewing; the section-particular
        // level may select further preferences (adding) but not clear the selected ones.
        public const int ReadOnly = READ_ONLY;
        public const int Section_Particular = (int)AccessPermission.Add;
    }
}
