/*
 * Wraps one activity type's permission choices for editing role security. An ICollectionView holds
 * the permission levels on offer, and its current item is the selected permission. Every change of
 * that current item is written into the attached RoleSecurity's PermissionID. SelectedPermission
 * and SelectedPermissionLevel both read and move the same cursor, so binding to either one stays
 * in step with the other, and the view's CurrentChanged event raises change notices for both.
 */
using System;
using System.ComponentModel;
using System.Linq;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    public class ActivityPermissionHelper : ViewModelBase
    {
        #region Members

        /// <summary>
        /// May be null; while it is, selection changes only raise property notices and nothing is
        /// written back.
        /// </summary>
        private RoleSecurity _RoleSecurity;

        private readonly GroupPermissionHelper _GroupHelper;
        private readonly ActivityTypeViewModel _ActivityType;
        private readonly ICollectionView _ActivityPermissionsView;

        #endregion

        #region Properties
        public RoleSecurity RoleSecurity
        {
            get { return _RoleSecurity; }
            set
            {
                // Skips the notice when the same instance is assigned again. Assigning does not
                // push the current selection into the new RoleSecurity; that only happens on the
                // next cursor move.
                if (_RoleSecurity == value)
                { return; }

                _RoleSecurity = value;
                OnPropertyChanged(() => RoleSecurity);
            }
        }

        public GroupPermissionHelper GroupHelper
        { get { return _GroupHelper; } }
        public ActivityTypeViewModel ActivityType
        { get { return _ActivityType; } }

        public string Activity
        { get { return ActivityType.Activity; } }

        public string GroupDesc
        {
            get
            {
                // An activity type with no group yields an empty description instead of a null
                // dereference.
                if (ActivityType.ActivityGroup == null)
                {
                    return String.Empty;
                }
                return ActivityType.ActivityGroup.GroupDesc;
            }
        }

        public ICollectionView ActivityPermissionsView
        { get { return _ActivityPermissionsView; } }

        public ActivityPermissionViewModel SelectedPermission
        {
            // Null when the view has no current item or the item is not an
            // ActivityPermissionViewModel.
            get { return ActivityPermissionsView.CurrentItem as ActivityPermissionViewModel; }
            set { ActivityPermissionsView.MoveCurrentTo(value); }
        }

        public PermissionLevel SelectedPermissionLevel
        {
            get
            {
                var current = SelectedPermission;
                // PermissionLevel.None stands for no selection.
                if (current == null)
                { return PermissionLevel.None; }

                return current.PermissionLevel;
            }
            set
            {
                if (value == PermissionLevel.None)
                { ActivityPermissionsView.MoveCurrentTo(null); }

                // Picks the first item in view order whose level matches. If none matches, item is
                // null and the cursor is cleared, so an unknown level reads back as None.
                var item = ActivityPermissionsView.Cast<ActivityPermissionViewModel>().Where(o => (o.PermissionLevel == value)).FirstOrDefault();
                ActivityPermissionsView.MoveCurrentTo(item);
            }
        }
        #endregion

        #region Initialization

        public ActivityPermissionHelper(GroupPermissionHelper GroupHelper, ActivityTypeViewModel ActivityType, ICollectionView ActivityPermissionsView)
        {
            if (GroupHelper == null)
            { throw new ArgumentNullException("GroupHelper"); }

            if (ActivityType == null)
            { throw new ArgumentNullException("Activity"); }

            if (ActivityPermissionsView == null)
            { throw new ArgumentNullException("ActivityPermissionsView"); }

            _GroupHelper = GroupHelper;
            _ActivityType = ActivityType;
            _ActivityPermissionsView = ActivityPermissionsView;

            // All syncing to RoleSecurity is driven by this subscription.
            _ActivityPermissionsView.CurrentChanged += new EventHandler(ActivityPermissionsView_CurrentChanged);
        }

        #endregion

        #region Permission Event Handlers

        private void ActivityPermissionsView_CurrentChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedPermission);
            OnPropertyChanged(() => SelectedPermissionLevel);

            var current = RoleSecurity;

            if (current != null)
            {
                // Stores the level of the new current item, or None when the cursor was cleared.
                current.PermissionID = SelectedPermissionLevel;
            }
        }

        #endregion
    }
}
