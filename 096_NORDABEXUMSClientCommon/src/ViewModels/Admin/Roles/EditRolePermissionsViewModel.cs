/*
 * Builds a grouped, filterable list of per-activity permission rows for the role being edited,
 * then turns those rows back into RoleSecurity records. InitializeCore runs after the base class
 * has set ActiveRole. It creates one ActivityPermissionHelper per activity that has a positive
 * group ID and links it to a GroupPermissionHelper shared by that group. It then loads the rows
 * into the filter-conditions view model and applies saved levels from the role, then from any
 * clone source. Expand, collapse and the filter handler act only on groups whose rows the filtered
 * view currently shows. InitializeCore and GetRoleSecurity take the same lock, so the list is
 * never read while it is being rebuilt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers.Admin.Security;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Roles
{
    public class EditRolePermissionsViewModel : EditRoleViewModelBase
    {
        /// <summary>
        /// Holds one GroupPermissionHelper per activity group created in InitializeCore, and is
        /// cleared at the start of each initialization.
        /// </summary>
        private readonly ObservableCollection<GroupPermissionHelper> AllGroupHelpers;

        /// <summary>
        /// Owns the full row list, the filtered view and the selection; AllPermissions,
        /// AllPermissionsView and SelectedPermission all read through to it.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<ActivityPermissionHelper> _PermissionsFilterConditions;
        public ObservableCollectionFilterConditionsViewModel<ActivityPermissionHelper> PermissionsFilterConditions { get { return _PermissionsFilterConditions; } }

        public IEnumerable<ActivityPermissionHelper> AllPermissions { get { return PermissionsFilterConditions.AllItems; } }
        public ICollectionView AllPermissionsView { get { return PermissionsFilterConditions.AllItemsView; } }

        public ActivityPermissionHelper SelectedPermission
        {
            get { return PermissionsFilterConditions.SelectedItem; }
            set { PermissionsFilterConditions.SelectedItem = value; }
        }

        /// <summary>
        /// Raised with empty EventArgs each time RequestFilterFocusCommand runs; that command can
        /// always execute.
        /// </summary>
        public event EventHandler RequestFilterFocus;
        private readonly DelegateCommand _RequestFilterFocusCommand;
        public ICommand RequestFilterFocusCommand { get { return _RequestFilterFocusCommand; } }

        private readonly DelegateCommand _ExpandAllCommand;
        public ICommand ExpandAllCommand { get { return _ExpandAllCommand; } }
        private readonly DelegateCommand _CollapseAllCommand;
        public ICommand CollapseAllCommand { get { return _CollapseAllCommand; } }

        public EditRolePermissionsViewModel()
        {
            _RequestFilterFocusCommand = new DelegateCommand(()=>DoRequestFilterFocusCommand(),()=>CanDoRequestFilterFocusCommand());
            _ExpandAllCommand = new DelegateCommand(() => DoExpandAllCommand(), () => CanDoExpandAllCommand());
            _CollapseAllCommand = new DelegateCommand(() => DoCollapseAllCommand(), () => CanDoCollapseAllCommand());

            AllGroupHelpers = new ObservableCollection<GroupPermissionHelper>();

            _PermissionsFilterConditions = new ObservableCollectionFilterConditionsViewModel<ActivityPermissionHelper>();
            PermissionsFilterConditions.FilterApplied += PermissionsFilterConditions_FilterApplied;
            // Rows are grouped by the group ID reached through each row's ActivityType. Sorting by
            // GroupDesc and then Activity orders the groups by description and the rows
            // alphabetically within each group.
            AllPermissionsView.GroupDescriptions.Add(new PropertyGroupDescription("ActivityType.ActivityGroup.GroupID"));
            AllPermissionsView.SortDescriptions.Add(new SortDescription("GroupDesc",ListSortDirection.Ascending));
            AllPermissionsView.SortDescriptions.Add(new SortDescription("Activity",ListSortDirection.Ascending));

            // Runs last, after grouping, sorting and the FilterApplied handler are already in
            // place on the view.
            SecurityHelper.SetupPermissionsFilterConditions(_PermissionsFilterConditions);
        }
        /// <summary>
        /// When an applied filter has values, every group that still has a visible row is expanded
        /// so that matches are not left hidden inside collapsed groups. If no condition has a
        /// value, it returns early and leaves expansion state alone.
        /// </summary>
        private void PermissionsFilterConditions_FilterApplied(object sender, EventArgs e)
        {
            ObservableCollectionFilterConditionsViewModel<ActivityPermissionHelper> ActivityPermissionFilterConditions = sender as ObservableCollectionFilterConditionsViewModel<ActivityPermissionHelper>;
            if (ActivityPermissionFilterConditions == null || !ActivityPermissionFilterConditions.HasFilterConditionValues) return;

            // Distinct reduces, for example, five visible rows from two groups to two helpers;
            // ToArray materializes that list before any IsExpanded is changed.
            foreach (GroupPermissionHelper aGroupHelper in ((ICollectionView)ActivityPermissionFilterConditions.AllItemsView).Cast<ActivityPermissionHelper>().Select(o => o.GroupHelper).Distinct().ToArray())
            {
                aGroupHelper.IsExpanded = true;
            }
        }

        #region Setup Overrides
        private readonly object InitializeLock = new object();

        /// <summary>
        /// Requires base.InitializeCore to set ActiveRole, otherwise it throws. Clearing both
        /// collections first lets a repeated call rebuild the rows without duplicating them.
        /// </summary>
        protected override void InitializeCore(PrePopulateEditRole Prepopulate)
        {
            base.InitializeCore(Prepopulate);

            lock (InitializeLock)
            {
                RoleViewModel ActiveRole = base.ActiveRole;
                if (ActiveRole == null) throw new InvalidOperationException("ActiveRole has not been set.");

                AllGroupHelpers.Clear();
                _PermissionsFilterConditions.ClearItems();

                Dictionary<int, ActivityTypeViewModel> ActivityTypes = new Dictionary<int, ActivityTypeViewModel>();
                foreach (ActivityType Activity in Prepopulate.Activities)
                {
                    // When ActivityIDs are duplicated, the first activity wins and later ones are
                    // ignored.
                    if (!ActivityTypes.ContainsKey(Activity.ActivityID)) ActivityTypes.Add(Activity.ActivityID, new ActivityTypeViewModel(Activity));
                }

                // One shared list of permission levels; every group view and every row view below
                // wraps this same list.
                ObservableCollection<ActivityPermissionViewModel> Permissions = new ObservableCollection<ActivityPermissionViewModel>();
                foreach (ActivityPermission aPermission in Prepopulate.Permissions)
                {
                    ActivityPermissionViewModel aActivityPermission = new ActivityPermissionViewModel(aPermission);
                    Permissions.Add(aActivityPermission);
                }

                Dictionary<int, ActivityPermissionHelper> HelpersByActivityID = new Dictionary<int, ActivityPermissionHelper>();
                Dictionary<int, GroupPermissionHelper> HelpersByGroupID = new Dictionary<int, GroupPermissionHelper>();
                Dictionary<int, ObservableCollection<ActivityPermissionHelper>> PermissionsByGroupID = new Dictionary<int, ObservableCollection<ActivityPermissionHelper>>();
                Dictionary<int, ICollectionView> ViewsByGroupID = new Dictionary<int, ICollectionView>();

                foreach (ActivityTypeViewModel Activity in ActivityTypes.Values)
                {
                    int ActivityGroupID = Activity.GroupID;
                    // Activities with a group ID of zero or less get no row, so they are absent
                    // from GetRoleSecurity output. For example, four activities in groups 3, 3, 5
                    // and 0 give two group helpers and three rows.
                    if (ActivityGroupID > 0 && !HelpersByActivityID.ContainsKey(Activity.ActivityID))
                    {
                        //Get the common list for the group membership, or create it if necessary
                        ICollectionView Permissions_SortedView;
                        if (!ViewsByGroupID.TryGetValue(ActivityGroupID, out Permissions_SortedView))
                        {
                            // The first activity seen for a group creates that group's view, list
                            // and helper; later activities in the group reuse them.
                            Permissions_SortedView = new SyncListCollectionView(Permissions);
                            ViewsByGroupID.Add(ActivityGroupID, Permissions_SortedView);
                        }
                        ObservableCollection<ActivityPermissionHelper> Permissions_ByGroup;
                        if (!PermissionsByGroupID.TryGetValue(ActivityGroupID, out Permissions_ByGroup))
                        {
                            Permissions_ByGroup = new ObservableCollection<ActivityPermissionHelper>();
                            PermissionsByGroupID.Add(ActivityGroupID, Permissions_ByGroup);
                        }

                        GroupPermissionHelper Group_Helper;
                        if (!HelpersByGroupID.TryGetValue(ActivityGroupID, out Group_Helper))
                        {
                            Group_Helper = new GroupPermissionHelper(Permissions_SortedView, Permissions_ByGroup);
                            
                            HelpersByGroupID.Add(ActivityGroupID, Group_Helper);
                            AllGroupHelpers.Add(Group_Helper);
                        }

                        // Each row gets its own view instance over the same Permissions list
                        // rather than sharing the group's view, so rows do not share a current
                        // position.
                        SyncListCollectionView Permissions_AllView = new SyncListCollectionView(Permissions);
                        ActivityPermissionHelper Helper = new ActivityPermissionHelper(Group_Helper,Activity, Permissions_AllView);

                        Permissions_ByGroup.Add(Helper);
                        HelpersByActivityID.Add(Activity.ActivityID, Helper);
                    }
                }
                
                // The rows are added inside the deferral scope, and ApplyFilter runs the current
                // conditions after the scope is disposed.
                using (PermissionsFilterConditions.DeferUpdate())
                {
                    PermissionsFilterConditions.AllItems.AddRange(HelpersByActivityID.Values);
                }
                PermissionsFilterConditions.ApplyFilter();

                // Only a role with a positive RoleID has its saved security read from the server.
                if (ActiveRole.RoleID > 0)
                {
                    foreach (RoleSecurity ARoleSecurity in RemoteObjects.Invoke<IAdministration, ModelCollection<RoleSecurity>>(r=>r.ReadRoleSecurity(ActiveRole.RoleID)))
                    {
                        if (ARoleSecurity.Activity != null)
                        {
                            // Each record is stamped with the active role's ID. Records whose
                            // activity has no row are skipped.
                            ARoleSecurity.RoleID = ActiveRole.RoleID;

                            ActivityPermissionHelper APH;
                            if (HelpersByActivityID.TryGetValue(ARoleSecurity.Activity.ActivityID, out APH))
                            {
                                // Keeping the loaded record makes GetRoleSecurity return this
                                // object instead of building a new one for the row.
                                APH.RoleSecurity = ARoleSecurity;
                                APH.SelectedPermissionLevel = ARoleSecurity.PermissionID;
                            }
                        }
                    }
                }

                //Apply clone for selected role
                RoleViewModel CloneSource = base.CloneSource;
                // Clone-source levels are applied after the role's own levels, so for an activity
                // in both, the clone's level ends up in SelectedPermissionLevel. RoleSecurity is
                // left unchanged here.
                if (CloneSource != null)
                {
                    foreach (RoleSecurity ARoleSecurity in RemoteObjects.Invoke<IAdministration, ModelCollection<RoleSecurity>>(r => r.ReadRoleSecurity(CloneSource.RoleID)))
                    {
                        ActivityPermissionHelper APH;
                        if (ARoleSecurity.Activity != null && HelpersByActivityID.TryGetValue(ARoleSecurity.Activity.ActivityID, out APH))
                        {
                            APH.SelectedPermissionLevel = ARoleSecurity.PermissionID;
                        }
                    }
                }
            }
        }
        
        protected override void OnIsInitializingChanged()
        {
            base.OnIsInitializingChanged();
        }
        #endregion Setup Overrides

        private void DoExpandAllCommand()
        {
            if (!CanDoExpandAllCommand()) return;

            // Only groups with at least one row passing the filter are touched; groups that are
            // filtered out entirely keep their state.
            foreach (GroupPermissionHelper aHelper in GetViewGroupHelpers().Where(o => !o.IsExpanded).ToArray())
            {
                aHelper.IsExpanded = true;
            }
        }
        /// <summary>
        /// Disabled while initializing or when the filter leaves no rows; otherwise enabled only if
        /// some visible group is collapsed.
        /// </summary>
        private bool CanDoExpandAllCommand()
        {
            if (IsInitializing) return false;
            if (PermissionsFilterConditions.AllItemsView.IsEmpty) return false;

            return GetViewGroupHelpers().Any(o => !o.IsExpanded);
        }

        private void DoCollapseAllCommand()
        {
            if (!CanDoCollapseAllCommand()) return;

            foreach (GroupPermissionHelper aHelper in GetViewGroupHelpers().Where(o => o.IsExpanded).ToArray())
            {
                aHelper.IsExpanded = false;
            }
        }
        /// <summary>
        /// Mirrors CanDoExpandAllCommand, but is enabled only if some visible group is expanded.
        /// </summary>
        private bool CanDoCollapseAllCommand()
        {
            if (IsInitializing) return false;
            if (PermissionsFilterConditions.AllItemsView.IsEmpty) return false;

            return GetViewGroupHelpers().Any(o => o.IsExpanded);
        }
        private void DoRequestFilterFocusCommand()
        {
            if (!CanDoRequestFilterFocusCommand()) return;

            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler EventHandler = RequestFilterFocus;
            if(EventHandler!=null) EventHandler(this,new EventArgs());
        }
        private bool CanDoRequestFilterFocusCommand()
        {
            return true;
        }

        /// <summary>
        /// Returns one record for every row in AllPermissions, the unfiltered list, so an active
        /// filter does not drop entries. Rows with a loaded record reuse it; other rows get a new
        /// record built from the row's activity, the active role ID and SelectedPermissionLevel.
        /// Every record is marked as altered by the current user. Without an ActiveRole it returns
        /// an empty collection.
        /// </summary>
        public ModelCollection<RoleSecurity> GetRoleSecurity()
        {
            lock (InitializeLock)
            {
                RoleViewModel ActiveRole = base.ActiveRole;
                if (ActiveRole == null) return new ModelCollection<RoleSecurity>();

                User AlteringUser = new User { UserIDNo = AccessManager.UserIDNo };

                ModelCollection<RoleSecurity> RoleSecurity = new ModelCollection<RoleSecurity>();

                foreach (ActivityPermissionHelper APH in AllPermissions)
                {
                    RoleSecurity RS = APH.RoleSecurity ?? new RoleSecurity { Activity = APH.ActivityType.Model, RoleID = ActiveRole.RoleID, PermissionID = APH.SelectedPermissionLevel };
                    RS.UserAltered = AlteringUser;

                    RoleSecurity.Add(RS);
                }

                return RoleSecurity;
            }
        }
        #region Private Methods

        /// <summary>
        /// Yields the distinct group helpers of the rows that pass the filter, in view order. The
        /// query is lazy, so each enumeration reads the view's current contents.
        /// </summary>
        private IEnumerable<GroupPermissionHelper> GetViewGroupHelpers()
        {
            return
                ((IEnumerable) PermissionsFilterConditions.AllItemsView)
                    .Cast<ActivityPermissionHelper>()
                    .Select(o => o.GroupHelper).Distinct();
        }
        #endregion Private Methods
    }
}
