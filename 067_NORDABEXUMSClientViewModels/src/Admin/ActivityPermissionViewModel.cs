/*
 * Shows an activity permission as read-only values taken from the wrapped model, and adds a typed
 * enum view of its numeric ID.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class ActivityPermissionViewModel : ViewModelBase<ActivityPermission>
    {
        #region Constructors

        public ActivityPermissionViewModel(ActivityPermission ActivityPermission)
            : base(ActivityPermission)
        {
        }

        #region Properties

        public int PermissionID
        {
            get { return this.Model.PermissionID; }
        }

        public string Permission
        {
            get { return this.Model.Permission; }
        }

        /// <summary>
        /// Converted from PermissionID through the ToEnum extension on every read, so the enum
        /// value is derived from the ID and never stored.
        /// </summary>
        public PermissionLevel PermissionLevel
        {
            get { return this.PermissionID.ToEnum<PermissionLevel>(); }
        }

        #endregion
        #endregion
    }
}
