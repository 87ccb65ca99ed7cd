/*
 * Keeps one group-wide permission choice and a set of per-activity permission choices in step.
 * Picking a level in the group view pushes that level onto every activity helper. Changing any
 * activity helper recomputes the group selection: it shows the shared level when all activities
 * agree and no level when they differ. Three counters record which direction is running, so the
 * property changes one direction causes are ignored by the other handler instead of bouncing back.
 * The constructor subscribes to the view's current-item changes, to the activity collection and to
 * each existing helper, and helpers added or removed later are subscribed or unsubscribed as the
 * collection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Controllers.Admin.Security
{
    public class GroupPermissionHelper : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Supplies the group-level choices. Its current item is the selected group level, and
        /// moving it raises CurrentChanged, which starts the push to all activities.
        /// </summary>
        private readonly ICollectionView _GroupPermissionsView;
        private readonly ObservableCollection<ActivityPermissionHelper> _AllGroupActivities;

        /// <summary>
        /// One lock per direction of propagation, so two pushes in the same direction cannot
        /// interleave; the counters below, not the locks, stop one direction from reacting to the
        /// other.
        /// </summary>
        private readonly object SetGroupLock = new object();
        private readonly object SetActivityLock = new object();

        /// <summary>
        /// These are counters changed with Interlocked rather than bools, so nested or overlapping
        /// sets keep the flag true until every set has been undone; each is read through its
        /// property as count &gt; 0.
        /// </summary>
        private int _IsSettingGroupPermission;
        private int _IsSettingActivityPermission;
        private int _IsSyncingPermission;

        private bool _IsExpanded;

        #endregion Fields


        #region Properties

        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                if (_IsExpanded == value)
                    return;
                _IsExpanded = value;
                OnPropertyChanged(() => IsExpanded);
            }
        }

        public bool IsSettingGroupPermission
        {
            get { return _IsSettingGroupPermission > 0; }
            private set
            {
                if (value)
                    System.Threading.Interlocked.Increment(ref _IsSettingGroupPermission);
                else
                    System.Threading.Interlocked.Decrement(ref _IsSettingGroupPermission);
                OnPropertyChanged(() => IsSettingGroupPermission);
            }
        }

        public bool IsSettingActivityPermission
        {
            get { return _IsSettingActivityPermission > 0; }
            private set
            {
                if (value)
                    System.Threading.Interlocked.Increment(ref _IsSettingActivityPermission);
                else
                    System.Threading.Interlocked.Decrement(ref _IsSettingActivityPermission);
                OnPropertyChanged(() => IsSettingActivityPermission);
            }
        }

        public bool IsSyncingPermission
        {
            get { return _IsSyncingPermission > 0; }
            private set
            {
                if (value)
                    System.Threading.Interlocked.Increment(ref _IsSyncingPermission);
                else
                    System.Threading.Interlocked.Decrement(ref _IsSyncingPermission);
                OnPropertyChanged(() => IsSyncingPermission);
            }
        }

        public ICollectionView GroupPermissionsView { get { return _GroupPermissionsView; } }

        public IEnumerable<ActivityPermissionHelper> AllGroupActivities { get { return _AllGroupActivities; } }

        public ActivityPermissionViewModel SelectedGroupPermission
        {
            // Must do this instead of newing up to allow editing to work
            get { return GroupPermissionsView.CurrentItem as ActivityPermissionViewModel; }
            set { GroupPermissionsView.MoveCurrentTo(value); }
        }

        /// <summary>
        /// Maps between the view's current item and a PermissionLevel, with None standing for no
        /// current item.
        /// </summary>
        public PermissionLevel SelectedGroupPermissionLevel
        {
            get
            {
                // Reads the current item once, so the null check and the level read act on the
                // same object.
                ActivityPermissionViewModel SelectedGroupPermission = this.SelectedGroupPermission;
                if (SelectedGroupPermission == null)
                    return PermissionLevel.None;
                return SelectedGroupPermission.PermissionLevel;
            }
            private set
            {
                // For None the current item is dropped first; the lookup below then searches for
                // an item whose level is None and moves to it, or to no item when there is none.
                if (value == PermissionLevel.None)
                    GroupPermissionsView.MoveCurrentTo(null);
                // Takes the first view item with the requested level. For example, with items at
                // levels A and B and value B, the B item becomes current; if nothing matches,
                // FirstOrDefault gives null and the view is left with no current item.
                ActivityPermissionViewModel NewGroupPermission = GroupPermissionsView
                    .Cast<ActivityPermissionViewModel>()
                    .Where(o => o.PermissionLevel == value)
                    .FirstOrDefault();
                GroupPermissionsView.MoveCurrentTo(NewGroupPermission);
            }
        }

        #endregion Properties


        #region Constructor

        public GroupPermissionHelper(ICollectionView GroupPermissionsView, ObservableCollection<ActivityPermissionHelper> AllGroupActivities)
        {
            // Both arguments are required because the constructor subscribes to events on each.
            if (GroupPermissionsView == null)
                throw new ArgumentNullException(nameof(GroupPermissionsView));
            if (AllGroupActivities == null)
                throw new ArgumentNullException(nameof(AllGroupActivities));

            _GroupPermissionsView = GroupPermissionsView;
            // Hooked before the activities are attached; every later change of the current item
            // runs OnGroupPermissionLevelChanged.
            _GroupPermissionsView.CurrentChanged += GroupPermissionsView_CurrentChanged;
            _AllGroupActivities = AllGroupActivities;
            // Existing helpers are attached before CollectionChanged is hooked, so each starting
            // helper is subscribed once.
            foreach (ActivityPermissionHelper Item in AllGroupActivities)
                AttachHelper(Item);
            _AllGroupActivities.CollectionChanged += AllGroupActivities_CollectionChanged;
        }

        #endregion Constructor


        #region Private Methods

        private void GroupPermissionsView_CurrentChanged(object sender, EventArgs e)
        {
            OnGroupPermissionLevelChanged();
        }

        private void AllGroupActivities_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are acted on; other actions change no subscriptions and trigger
            // no resync.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (ActivityPermissionHelper Item in e.NewItems)
                    {
                        // For each added item the group selection is recomputed from the first
                        // activity's level, and only then is that item attached.
                        SyncGroupPermissions();
                        AttachHelper(Item);
                    }
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (ActivityPermissionHelper Item in e.OldItems)
                    {
                        // Detaches first, so the removed helper stops reporting changes, then
                        // recomputes the group selection from the helpers that remain.
                        DetachHelper(Item);
                        SyncGroupPermissions();
                    }
                    break;
            }
        }

        private void ActivityPermissionHelper_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ActivityPermissionHelper Helper = sender as ActivityPermissionHelper;
            if (Helper == null)
                return;
            // Only a change of SelectedPermissionLevel matters; any other property change on the
            // helper is ignored.
            if (e.PropertyName == nameof(ActivityPermissionHelper.SelectedPermissionLevel))
                OnActivityPermissionLevelChanged(Helper);
        }

        private void OnGroupPermissionLevelChanged()
        {
            // Set while SyncGroupPermissions moves the view, so that move is not pushed back onto
            // the activities.
            if (IsSyncingPermission)
                return;

            lock (SetGroupLock)
            {
                // Marks the push as running, so the PropertyChanged each activity raises is
                // ignored by OnActivityPermissionLevelChanged; the finally block clears the mark
                // even on the early return for None.
                IsSettingGroupPermission = true;
                try
                {
                    PermissionLevel Level = SelectedGroupPermissionLevel;
                    // None means a mixed selection or no selection, so there is no level to push.
                    if (Level == PermissionLevel.None)
                        return;
                    foreach (ActivityPermissionHelper Item in AllGroupActivities)
                        Item.SelectedPermissionLevel = Level;
                }
                finally
                {
                    IsSettingGroupPermission = false;
                }
            }
        }

        private void OnActivityPermissionLevelChanged(ActivityPermissionHelper ActivityHelper)
        {
            // Ignores the changes made by the group push itself.
            if (IsSettingGroupPermission)
                return;

            lock (SetActivityLock)
            {
                IsSettingActivityPermission = true;
                try
                {
                    PermissionLevel Level = ActivityHelper.SelectedPermissionLevel;
                    // An activity set to None leaves the group selection as it is.
                    if (Level == PermissionLevel.None)
                        return;
                    // Example: activities at A, A, B. If the third becomes A, all match and the
                    // group view moves to the A item; if instead the first becomes B, they differ
                    // and the group shows None.
                    SyncGroupPermissions(Level);
                }
                finally
                {
                    IsSettingActivityPermission = false;
                }
            }
        }

        private void SyncGroupPermissions()
        {
            // Uses the first activity's level as the candidate shared level; with no activities
            // nothing changes.
            ActivityPermissionHelper ActivityHelper = AllGroupActivities.FirstOrDefault();
            if (ActivityHelper == null)
                return;

            SyncGroupPermissions(ActivityHelper.SelectedPermissionLevel);
        }

        private void SyncGroupPermissions(PermissionLevel Level)
        {
            // True only when every helper is on the candidate level.
            if (AllGroupActivities.All(o => o.SelectedPermissionLevel == Level))
            {
                // IsSyncingPermission is raised around the view move, so the CurrentChanged it
                // fires does not start a group push.
                IsSyncingPermission = true;
                try
                {
                    SelectedGroupPermissionLevel = Level;
                }
                finally
                {
                    IsSyncingPermission = false;
                }
            }
            else
            {
                IsSyncingPermission = true;
                try
                {
                    SelectedGroupPermissionLevel = PermissionLevel.None;
                }
                finally
                {
                    IsSyncingPermission = false;
                }
            }
        }

        /// <summary>
        /// Pairs with DetachHelper; a helper that is removed without being detached keeps calling
        /// this instance.
        /// </summary>
        private void AttachHelper(ActivityPermissionHelper Item)
        {
            Item.PropertyChanged += ActivityPermissionHelper_PropertyChanged;
        }

        private void DetachHelper(ActivityPermissionHelper Item)
        {
            Item.PropertyChanged -= ActivityPermissionHelper_PropertyChanged;
        }

        #endregion Private Methods
    }
}
