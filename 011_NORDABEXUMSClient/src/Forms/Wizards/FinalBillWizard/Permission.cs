using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.Wizards.FinalBillWizard
{
    /// <summary>
    /// The permission levels (a form's PermissionID) under the names the meter readings page compares with:
    /// viewing, adding and updating; only a level above these lets the page estimate a reading.
    /// </summary>
    internal static class Permission
    {
        public const int AccessName = (int)AccessPermission.View;
        public const int Add = (int)AccessPermission.Add;
        public const int Update = (int)AccessPermission.Modify;
    }
}
