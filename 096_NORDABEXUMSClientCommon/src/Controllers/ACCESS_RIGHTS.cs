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
    }
}
