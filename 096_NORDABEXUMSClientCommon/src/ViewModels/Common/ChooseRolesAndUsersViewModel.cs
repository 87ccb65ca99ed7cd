/*
 * Pairs two dual-list pickers, one for roles and one for users, and exposes a flag telling whether
 * the current user is the only assignment. The constructor creates both pickers, sorts all four
 * lists by DisplayName and hooks every list's item changes to one handler. That handler raises
 * change notification for IsActiveUserOnlyAssignedUser after each add or remove, so bound views
 * recompute the flag. Move notifications from each picker are raised again through RolesMoved and
 * UsersMoved, with this view model as the sender.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.Common
{
    public class ChooseRolesAndUsersViewModel : ViewModelBase
    {
        private readonly MoveLeftRightViewModel<SelectableRoleViewModel> _RolesMoveLeftRightViewModel;
        private readonly MoveLeftRightViewModel<SelectableUserViewModel> _UsersMoveLeftRightViewModel;
        
        public MoveLeftRightViewModel<SelectableRoleViewModel> RolesMoveLeftRightViewModel
        {
            get
            {
                return _RolesMoveLeftRightViewModel;
            }
        }

        public MoveLeftRightViewModel<SelectableUserViewModel> UsersMoveLeftRightViewModel
        {
            get
            {
                return _UsersMoveLeftRightViewModel;
            }
        }

        /// <summary>
        /// True only when no role is assigned, exactly one user is assigned, and that user's
        /// UserIDNo equals AccessManager.UserIDNo. It reads AllItems on the right lists rather than
        /// the filtered views, so an active filter does not change the result. Example: zero roles
        /// and one user with the matching id gives true; one role, or two users that include the
        /// current one, gives false.
        /// </summary>
        public bool IsActiveUserOnlyAssignedUser
        {
            get
            {
                var hasRole = RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Any();

                if (hasRole)
                {
                    return false;
                }

                //Buscando el Usuario asignado.
                if (UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Count != 1)
                {
                    return false;
                }

                // The count check above leaves exactly one item, so the null test only matters if
                // that entry is itself null.
                var assignedUser = UsersMoveLeftRightViewModel
                    .RightSideItemsFilterConditions.AllItems.FirstOrDefault();

                return assignedUser != null &&
                       assignedUser.UserIDNo == AccessManager.UserIDNo;
            }
        }

        public event EventHandler<MoveLeftRightEventArgs<IEnumerable<SelectableRoleViewModel>>> RolesMoved;
        public event EventHandler<MoveLeftRightEventArgs<IEnumerable<SelectableUserViewModel>>> UsersMoved;

        public ChooseRolesAndUsersViewModel()
        {
            _RolesMoveLeftRightViewModel = new MoveLeftRightViewModel<SelectableRoleViewModel>();

            _RolesMoveLeftRightViewModel.Moved += RolesMoveLeftRightViewModel_Moved;

            // Sorting goes through the collection view using the property name, so each item type
            // needs a DisplayName property for the order to apply; the underlying list keeps its
            // own order.
            _RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(
                new SortDescription("DisplayName", ListSortDirection.Ascending));
            // The left and right lists of both pickers all feed the same handler, so an add or
            // remove on any of them refreshes the flag.
            _RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsCollectionChanged +=
                FilterConditions_AllItemsCollectionChanged;

            _RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(
                new SortDescription("DisplayName", ListSortDirection.Ascending));
            _RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsCollectionChanged +=
                FilterConditions_AllItemsCollectionChanged;

            _UsersMoveLeftRightViewModel = new MoveLeftRightViewModel<SelectableUserViewModel>();

            _UsersMoveLeftRightViewModel.Moved += UsersMoveLeftRightViewModel_Moved;

            _UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(
                new SortDescription("DisplayName", ListSortDirection.Ascending));
            _UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsCollectionChanged +=
                FilterConditions_AllItemsCollectionChanged;

            _UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add(
                new SortDescription("DisplayName", ListSortDirection.Ascending));
            _UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsCollectionChanged +=
                FilterConditions_AllItemsCollectionChanged;
        }

        #region MoveLeftRightViewModel Event

        /// <summary>
        /// Passes the picker's event args on unchanged and only replaces the sender, so subscribers
        /// do not need to reach into the inner picker.
        /// </summary>
        private void RolesMoveLeftRightViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableRoleViewModel>> e)
        {
            RolesMoved?.Invoke(this, e);
        }

        private void UsersMoveLeftRightViewModel_Moved(object sender, MoveLeftRightEventArgs<IEnumerable<SelectableUserViewModel>> e)
        {
            UsersMoved?.Invoke(this, e);
        }

        #endregion

        #region Filter Conditions

        /// <summary>
        /// Only Add and Remove actions trigger the refresh. Other actions, such as Reset, Replace
        /// or Move, pass through without any notification.
        /// </summary>
        private void FilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    OnPropertyChanged(() => IsActiveUserOnlyAssignedUser);
                    break;
            }
        }

        #endregion
    }
}
