/*
 * Edits which roles and which users are associated with a menu group, using two move-left/right
 * lists held by a ChooseRolesAndUsersViewModel. Initialization takes a MenuPrepopulate state
 * holding all users and roles and builds one selectable item per ID. For a saved group it fetches
 * the existing associations from the server; a new group starts with the current user associated.
 * Associated items go to the right list and all others to the left. The left lists are further
 * filtered to active roles, and to active users with HasUMSUI. CanMove events from both lists are
 * re-raised through this class, and moves raise LayoutChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


namespace NORDABEX.UMS.Client.Common.ViewModels.UI.MenuGroup
{
	public class EditMenuGroupUserRolesViewModel
		: EditMenuGroupViewModelBase
	{
		/// <summary>
		/// Set from the state in InitializeCore before InitializeRoles and InitializeUsers
		/// enumerate them.
		/// </summary>
		private IEnumerable<User> AllUsers;
		private IEnumerable<NORDABEX.UMS.Shared.Models.Admin.Role> AllRoles;
		/// <summary>
		/// The associations loaded at initialization, exposed through read-only properties.
		/// </summary>
		private IEnumerable<MenuGroupRoleAssociation> _OriginalRoleAssociations;
		private IEnumerable<MenuGroupUserAssociation> _OriginalUserAssociations;

		public IEnumerable<MenuGroupRoleAssociation> OriginalRoleAssociations
		{
			get
			{
				return _OriginalRoleAssociations;
			}

			private set
			{
				// Compares references, so assigning the same collection object again raises no
				// notification.
				if (_OriginalRoleAssociations == value)
					return;

				_OriginalRoleAssociations = value;
				OnPropertyChanged(() => OriginalRoleAssociations);
			}
		}

		public IEnumerable<MenuGroupUserAssociation> OriginalUserAssociations
		{
			get
			{
				return _OriginalUserAssociations;
			}

			private set
			{
				if (_OriginalUserAssociations == value)
					return;

				_OriginalUserAssociations = value;
				OnPropertyChanged(() => OriginalUserAssociations);
			}
		}

		/// <summary>
		/// The single chooser instance, created in the constructor; the list properties below
		/// delegate to it.
		/// </summary>
		private readonly ChooseRolesAndUsersViewModel _ChooseRolesAndUsersViewModel;
		public ChooseRolesAndUsersViewModel ChooseRolesAndUsersViewModel
		{
			get
			{
				return _ChooseRolesAndUsersViewModel;
			}
		}
		/// <summary>
		/// Mirrors the chooser's value and is kept in step by
		/// ChooseRolesAndUsersViewModel_PropertyChanged.
		/// </summary>
		public bool IsActiveUserOnlyAssignedUser
		{
			get
			{
				return ChooseRolesAndUsersViewModel.IsActiveUserOnlyAssignedUser;
			}
		}
		public MoveLeftRightViewModel<SelectableRoleViewModel>
			RolesMoveLeftRightViewModel
		{
			get
			{
				return ChooseRolesAndUsersViewModel.RolesMoveLeftRightViewModel;
			}
		}
		public MoveLeftRightViewModel<SelectableUserViewModel>
			UsersMoveLeftRightViewModel
		{
			get
			{
				return ChooseRolesAndUsersViewModel.UsersMoveLeftRightViewModel;
			}
		}

		/// <summary>
		/// Both lists share one CanMove handler and one Moved handler, and each list's left side
		/// gets an extra filter on top of its own filter conditions.
		/// </summary>
		public EditMenuGroupUserRolesViewModel(MenuGroupViewModel menuGroupViewModel)
			: base(menuGroupViewModel)
		{
			// Roles / users
			_ChooseRolesAndUsersViewModel = new ChooseRolesAndUsersViewModel();
			_ChooseRolesAndUsersViewModel.PropertyChanged 
				+= ChooseRolesAndUsersViewModel_PropertyChanged;
			_ChooseRolesAndUsersViewModel.RolesMoveLeftRightViewModel.CanMove
				+= MoveLeftRightViewModel_CanMove;
			_ChooseRolesAndUsersViewModel.UsersMoveLeftRightViewModel.CanMove
				+= MoveLeftRightViewModel_CanMove;

			// Roles
			_ChooseRolesAndUsersViewModel.RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.AdditionalFilter = RolesMoveLeftRightViewModel_Left_Filter;
			_ChooseRolesAndUsersViewModel.RolesMoved += MoveLeftRightViewModel_Moved;

			// Users
			_ChooseRolesAndUsersViewModel.UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.AdditionalFilter = UsersMoveLeftRightViewModel_Left_Filter;
			_ChooseRolesAndUsersViewModel.UsersMoved += MoveLeftRightViewModel_Moved;
		}

		private void ChooseRolesAndUsersViewModel_PropertyChanged
			(object sender, PropertyChangedEventArgs e)
		{
			// The property name is matched as a literal string, so renaming the chooser's property
			// would stop this forwarding without a compile error.
			if (e.PropertyName == "IsActiveUserOnlyAssignedUser")
			{
				OnPropertyChanged(() => IsActiveUserOnlyAssignedUser);
			}
		}

		/// <summary>
		/// Left-side role filter: items that are not a RoleViewModel are hidden; otherwise only
		/// active roles are shown.
		/// </summary>
		private bool RolesMoveLeftRightViewModel_Left_Filter(object item)
		{
			RoleViewModel roleViewModel = item as RoleViewModel;

			if (roleViewModel == null)
				return false;

			return roleViewModel.IsActive;
		}
		/// <summary>
		/// Left-side user filter: both conditions must hold, so an active user without HasUMSUI
		/// stays hidden.
		/// </summary>
		private bool UsersMoveLeftRightViewModel_Left_Filter(object item)
		{
			UserViewModel userViewModel = item as UserViewModel;

			if (userViewModel == null)
				return false;

			return userViewModel.IsActive
					&& userViewModel.HasUMSUI;
		}

		/// <summary>
		/// Re-raised with this view model as the sender but with the same args object, so changes a
		/// subscriber makes to the args are seen by the list that raised it.
		/// </summary>
		public event EventHandler<CancelMoveLeftRightEventArgs> CanMove;
		private void MoveLeftRightViewModel_CanMove(object sender, CancelMoveLeftRightEventArgs e)
		{
			// Copying to a local means a handler that unsubscribes between the null check and the
			// call cannot cause a null invocation.
			EventHandler<CancelMoveLeftRightEventArgs> canMove = CanMove;
			if (canMove != null)
				canMove(this, e);
		}

		/// <summary>
		/// Any role or user move is reported as a layout change through the base class.
		/// </summary>
		private void MoveLeftRightViewModel_Moved(object sender, EventArgs e)
		{
			RaiseLayoutChanged();
		}

		/// <summary>
		/// Any state that is not a MenuPrepopulate, including null, throws. Both lists are cleared
		/// before refilling, so a second initialization does not duplicate items. Roles are
		/// initialized before users.
		/// </summary>
		protected override void InitializeCore(object state)
		{
			base.InitializeCore(state);
			MenuPrepopulate menuPrepopulate = state as MenuPrepopulate;

			if (menuPrepopulate == null)
				throw new ArgumentException("Invalid state provided.", "state");

			AllUsers = menuPrepopulate.AllUsers;
			AllRoles = menuPrepopulate.AllRoles;

			RolesMoveLeftRightViewModel.ClearAllItems();
			UsersMoveLeftRightViewModel.ClearAllItems();

			InitializeRoles(menuPrepopulate);
			InitializeUsers(menuPrepopulate);
		}
		private void InitializeRoles(MenuPrepopulate menuPrepopulate)
		{
			if (menuPrepopulate == null)
				throw new ArgumentNullException("menuPrepopulate");
			// Guards against calls outside initialization, since the method rebuilds the list
			// contents.
			if (!IsInitializing)
				throw new InvalidOperationException("This method can only be called during initialization.");
			// One selectable item per RoleID; if AllRoles repeats an ID, the first role wins.
			Dictionary<int, SelectableRoleViewModel> allSelectableRoles = new Dictionary<int, SelectableRoleViewModel>();

			foreach (var role in AllRoles)
			{
				if (!allSelectableRoles.ContainsKey(role.RoleID))
					allSelectableRoles.Add(role.RoleID, new SelectableRoleViewModel(role));
			}

			Dictionary<int, SelectableRoleViewModel> AssociatedRolesCache = new Dictionary<int, SelectableRoleViewModel>();
			ModelCollection<MenuGroupRoleAssociation> modelCollection;
			// Only a saved group (ID above zero) is read from the server; any other ID gets an
			// empty collection and no remote call.
			if (MenuGroupViewModel.MenuGroupID > 0)
			{
				modelCollection = RemoteObjects.Invoke((IAdministration r) => r.ReadRoleAssociation(MenuGroupViewModel.MenuGroupID));
			}
			else
			{
				modelCollection = new ModelCollection<MenuGroupRoleAssociation>();
			}

			OriginalRoleAssociations = modelCollection;

			// Both sides defer filter updates while they are filled; filters are then applied
			// explicitly once the deferral ends.
			using (RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.DeferUpdate())
			{
				using (RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.DeferUpdate())
				{
					foreach (MenuGroupRoleAssociation association in modelCollection)
					{
						SelectableRoleViewModel selectableRoleViewModel;

						// Associations with no role, repeated RoleIDs and RoleIDs missing from
						// AllRoles are skipped. Example: associations for roles 3, 3 and 9 with
						// AllRoles 1 and 3 put role 3 on the right and role 1 on the left, and
						// role 9 is dropped.
						if (association.Role == null)
							continue;
						if (AssociatedRolesCache.ContainsKey(association.Role.RoleID))
							continue;

						if (allSelectableRoles.TryGetValue(association.Role.RoleID, out selectableRoleViewModel))
						{
							RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(selectableRoleViewModel);
							AssociatedRolesCache.Add(association.Role.RoleID, selectableRoleViewModel);
						}
					}

					// Every role not placed on the right; the query is evaluated by AddRange after
					// the loop has filled the cache.
					IEnumerable<SelectableRoleViewModel> rolesNoAssociations = (from o in allSelectableRoles
																				where !AssociatedRolesCache.ContainsKey(o.Key)
																				select o.Value);

					RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(rolesNoAssociations);
				}
			}

			// Applied after both deferral scopes close, so each side filters its completed item
			// set once.
			RolesMoveLeftRightViewModel.LeftSideItemsFilterConditions.ApplyFilter();
			RolesMoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
		}
		private void InitializeUsers(MenuPrepopulate menuPrepopulate)
		{
			if (menuPrepopulate == null)
				throw new ArgumentNullException("menuPrepopulate");
			if (!IsInitializing)
				throw new InvalidOperationException("This method can only be called during initialization.");

			// One selectable item per UserIDNo; if AllUsers repeats an ID, the first user wins.
			Dictionary<int, SelectableUserViewModel> allSelectableUsers = new Dictionary<int, SelectableUserViewModel>();
			foreach (User user in AllUsers)
			{
				if (!allSelectableUsers.ContainsKey(user.UserIDNo))
					allSelectableUsers.Add(user.UserIDNo, new SelectableUserViewModel(user));
			}

			Dictionary<int, SelectableUserViewModel> AssociatedUsersCache = new Dictionary<int, SelectableUserViewModel>();
			ModelCollection<MenuGroupUserAssociation> modelCollection;

			if (MenuGroupViewModel.MenuGroupID > 0)
			{
				// For a saved group, the originals are exactly the fetched associations.
				modelCollection = RemoteObjects.Invoke((IAdministration r) => r.ReadUserAssociation(MenuGroupViewModel.MenuGroupID));
				OriginalUserAssociations = modelCollection;
			}
			else
			{
				// A new group has no original associations, but the list starts with one
				// association for a clone of the current user, so that user appears on the right
				// only if their UserIDNo is in AllUsers.
				OriginalUserAssociations = new MenuGroupUserAssociation[0];

				MenuGroupUserAssociation menuGroupUserAssociation = new MenuGroupUserAssociation()
				{
					MenuGroup = MenuGroupViewModel.Model,
					User = AccessManager.User.CloneEx()
				};

				modelCollection = new ModelCollection<MenuGroupUserAssociation>(new[] { menuGroupUserAssociation });
			}

			using (UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.DeferUpdate())
			{
				using (UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.DeferUpdate())
				{
					foreach (MenuGroupUserAssociation association in modelCollection)
					{
						SelectableUserViewModel selectableUserViewModel;

						// The same skipping rules as for roles apply: no user, a repeated
						// UserIDNo, or a UserIDNo not in AllUsers.
						if (association.User == null)
							continue;
						if (AssociatedUsersCache.ContainsKey(association.User.UserIDNo))
							continue;

						if (allSelectableUsers.TryGetValue(association.User.UserIDNo, out selectableUserViewModel))
						{
							UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add(selectableUserViewModel);
							AssociatedUsersCache.Add(association.User.UserIDNo, selectableUserViewModel);
						}
					}

					IEnumerable<SelectableUserViewModel> usersNoAssociations = (from o in allSelectableUsers
																				where !AssociatedUsersCache.ContainsKey(o.Key)
																				select o.Value);

					UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.AddRange(usersNoAssociations);
				}
			}

			UsersMoveLeftRightViewModel.LeftSideItemsFilterConditions.ApplyFilter();
			UsersMoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();
		}
	}
}
