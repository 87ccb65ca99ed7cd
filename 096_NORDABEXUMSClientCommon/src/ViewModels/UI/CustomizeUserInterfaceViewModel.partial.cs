/*
 * Backs a dialog for customizing menu groups. It loads menu items, menu types, users, roles and
 * menu groups from the administration service. Each group is wrapped in a MenuGroupViewModel and
 * paired with an EditMenuGroupViewModel, kept in a cache keyed by the group view model. Selecting
 * a group in the filter list swaps the active editor. Add and Clone create groups that are not yet
 * saved. OK checks every changed group, raises a view event to lead the user to the first invalid
 * entry, and otherwise saves group fields, layouts and role and user association changes before
 * closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.UI;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.UI;
using FacadeException = NORDABEX.UMS.ExceptionManager.FacadeException;
using EventHandler = System.EventHandler;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
	using UIModels = NORDABEX.UMS.Shared.Models.UI;
	using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

	/// <summary>
	/// Holds the list of menu groups and one editor per group, so moving between groups keeps each
	/// group's unsaved edits in its own editor until OK or close.
	/// </summary>
	public class CustomizeUserInterfaceViewModel : InitFormViewModelBase
	{
		#region Fields

		/// <summary>
		/// Handed to every MenuPrepopulate, so it has to be set before InitializeCore or before
		/// adding a group for editors to receive it.
		/// </summary>
		private IEnumerable<Type> _ResourceTypes;
		/// <summary>
		/// These lookup lists are filled in InitializeCore and shared with every editor through
		/// MenuPrepopulate.
		/// </summary>
		private IEnumerable<MenuItemEntry> AllMenuItems;
		private IEnumerable<MenuType> AllMenuTypes;
		private IEnumerable<User> AllUsers;
		private IEnumerable<Role> AllRoles;
		/// <summary>
		/// Suffix counter for the names of added and cloned groups; both commands increment it and
		/// nothing here resets it. For example, the second group created in the dialog gets the
		/// suffix " 2".
		/// </summary>
		private int AddCount;
		private readonly DelegateCommand _OKCommand;
		private readonly DelegateCommand _CloseCommand;
		private readonly DelegateCommand _AddMenuGroupCommand;
		private readonly DelegateCommand _CloneMenuGroupCommand;
		private readonly DelegateCommand _DeleteMenuGroupCommand;
		private readonly ObservableCollectionFilterConditionsViewModel<MenuGroupViewModel> _MenuGroupFilterConditions;
		private readonly ObservableCollectionFilterConditionsViewModel<MenuItemEntryViewModel> _MenuItemEntryFilterConditions;
		/// <summary>
		/// Maps each group view model instance to its editor. Owner changes and editor setup lock
		/// on it; the other reads and writes do not.
		/// </summary>
		private readonly Dictionary<MenuGroupViewModel, EditMenuGroupViewModel> EditMenuGroupCache;
		private EditMenuGroupViewModel _ActiveEditMenuGroup;
		/// <summary>
		/// Passed through the base class's Invoke in AddEditMenuGroup, so editor construction goes
		/// through that call rather than a direct constructor call.
		/// </summary>
		private readonly Func<MenuGroupViewModel, EditMenuGroupViewModel> CreateEditMenuGroupFunc;

		#endregion

		#region Events

		/// <summary>
		/// These three events ask the view to show the page where a new group or an invalid entry
		/// can be edited.
		/// </summary>
		public event EventHandler RequestViewMainMenu;
		public event EventHandler RequestViewToolBar;
		public event EventHandler RequestViewOptions;

		#endregion

		#region Properties

		public IEnumerable<Type> ResourceTypes
		{
			get { return _ResourceTypes; }
			set
			{
				if (Equals( _ResourceTypes, value ))
					return;

				_ResourceTypes = value;
				OnPropertyChanged( () => ResourceTypes );
			}
		}

		public ObservableCollectionFilterConditionsViewModel<MenuGroupViewModel> MenuGroupFilterConditions
		{
			get { return _MenuGroupFilterConditions; }
		}

		/// <summary>
		/// The getter reads the filter's selected item. The setter stores nothing itself; it moves
		/// the current item of the collection view.
		/// </summary>
		public MenuGroupViewModel SelectedMenuGroup
		{
			get { return MenuGroupFilterConditions.SelectedItem; }
			private set
			{
				MenuGroupFilterConditions.
					AllItemsView.
					MoveCurrentTo( value );
			}
		}

		/// <summary>
		/// Returns 0 when nothing is selected, the same value a group that has never been saved
		/// carries.
		/// </summary>
		public int SelectedMenuGroupID
		{
			get
			{
				MenuGroupViewModel vm = SelectedMenuGroup;
				return ( vm != null )
					? vm.MenuGroupID
					: 0;
			}
		}

		public bool IsStandardMenuGroupSelected
		{
			get
			{
				MenuGroupViewModel vm = SelectedMenuGroup;
				return ( vm != null ) &&
				       vm.IsStandard;
			}
		}

		public ObservableCollectionFilterConditionsViewModel<MenuItemEntryViewModel> MenuItemEntryFilterConditions
		{
			get { return _MenuItemEntryFilterConditions; }
		}

		/// <summary>
		/// Only a different value detaches the old editor, attaches the new one and raises the
		/// change. Null is allowed and means no editor is active.
		/// </summary>
		public EditMenuGroupViewModel ActiveEditMenuGroup
		{
			get { return _ActiveEditMenuGroup; }
			private set
			{
				if (Equals( _ActiveEditMenuGroup, value ))
					return;

				if (_ActiveEditMenuGroup != null)
					DetachEditMenuGroup( _ActiveEditMenuGroup );
				_ActiveEditMenuGroup = value;
				if (_ActiveEditMenuGroup != null)
			    	AttachEditMenuGroup( _ActiveEditMenuGroup );

				OnPropertyChanged( () => ActiveEditMenuGroup );
			}
		}

		public ICommand AddMenuGroupCommand
		{
			get { return _AddMenuGroupCommand; }
		}

		public ICommand CloneMenuGroupCommand
		{
			get { return _CloneMenuGroupCommand; }
		}

		public ICommand DeleteMenuGroupCommand
		{
			get { return _DeleteMenuGroupCommand; }
		}

		public ICommand OKCommand
		{
			get { return _OKCommand; }
		}

		public ICommand CloseCommand
		{
			get { return _CloseCommand; }
		}

		/// <summary>
		/// Pushes the owner form to every cached editor, under the same lock AddEditMenuGroup uses
		/// when it copies owners onto a new editor.
		/// </summary>
		public override System.Windows.Forms.IWin32Window OwnerForm
		{
			get { return base.OwnerForm; }
			set
			{
				base.OwnerForm = value;

				lock (EditMenuGroupCache)
					foreach (EditMenuGroupViewModel vm in EditMenuGroupCache.Values)
						vm.OwnerForm = value;
			}
		}

		/// <summary>
		/// Same propagation as OwnerForm, but for the WPF owner window.
		/// </summary>
		public override Window OwnerWindow
		{
			get { return base.OwnerWindow; }
			set
			{
				base.OwnerWindow = value;

				lock (EditMenuGroupCache)
					foreach (EditMenuGroupViewModel vm in EditMenuGroupCache.Values)
						vm.OwnerWindow = value;
			}
		}

		public bool IsAdmin
		{
			get { return AccessManager.IsAdmin; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Builds the two filter lists, the editor cache and the commands. It then subscribes to
		/// AccessManager.PermissionsChanged, which OnDispose removes again.
		/// </summary>
		public CustomizeUserInterfaceViewModel()
		{
			_MenuGroupFilterConditions = new ObservableCollectionFilterConditionsViewModel<MenuGroupViewModel>();
			_MenuGroupFilterConditions.
				SelectedItemChanged += OnMenuGroupFilterConditionsSelectedItemChanged;

			_MenuItemEntryFilterConditions = new ObservableCollectionFilterConditionsViewModel<MenuItemEntryViewModel>();
			EditMenuGroupCache = new Dictionary<MenuGroupViewModel, EditMenuGroupViewModel>();

			_OKCommand = new DelegateCommand( DoOKCommand, CanDoOKCommand );
			_CloseCommand = new DelegateCommand( DoCloseCommand, CanDoCloseCommand );

			_AddMenuGroupCommand = new DelegateCommand( DoAddMenuGroupCommand, CanDoAddMenuGroupCommand );
			_CloneMenuGroupCommand = new DelegateCommand( DoCloneMenuGroupCommand, CanDoCloneMenuGroupCommand );
			_DeleteMenuGroupCommand = new DelegateCommand( DoDeleteMenuGroupCommand, CanDoDeleteMenuGroupCommand );

			CreateEditMenuGroupFunc = CreateEditMenuGroupViewModel;

			AccessManager.
				PermissionsChanged += OnAccessManagerPermissionsChanged;
		}

		#endregion

		#region AccessManager

		/// <summary>
		/// Only refreshes bindings on IsAdmin. The groups already loaded for an admin stay until
		/// InitializeCore runs again.
		/// </summary>
		private void OnAccessManagerPermissionsChanged( object sender, ChangingEventArgs<System.Data.DataTable> e )
		{
			OnPropertyChanged( () => IsAdmin );
		}

		#endregion

		#region MenuGroupViewModel

		/// <summary>
		/// Re-raises the selection-dependent properties, then looks up the selected group's editor.
		/// With no selection, or no cached editor, ActiveEditMenuGroup becomes null, which also
		/// disables Delete.
		/// </summary>
		private void OnMenuGroupFilterConditionsSelectedItemChanged( object sender, System.EventArgs e )
		{
			OnPropertyChanged( () => SelectedMenuGroup );
			OnPropertyChanged( () => SelectedMenuGroupID );
			OnPropertyChanged( () => IsStandardMenuGroupSelected );

			EditMenuGroupViewModel vm = null;
			MenuGroupViewModel mg = SelectedMenuGroup;
			if ((mg != null) &&
			    !EditMenuGroupCache.TryGetValue( mg, out vm ))
				vm = null;
			ActiveEditMenuGroup = vm;
		}

		#endregion

		#region InitializeCore

		/// <summary>
		/// Clears the cache and both lists, loads the lookups, then loads the current user's
		/// groups. Admins also get every other group. The groups are wrapped inside a deferred
		/// update, and the current application menu group is reselected, or the first group if it
		/// is not found.
		/// </summary>
		protected override void InitializeCore( object state )
		{
			base.InitializeCore( state );

			EditMenuGroupCache.Clear();
			MenuGroupFilterConditions.ClearItems();
			MenuItemEntryFilterConditions.ClearItems();

			// The lookups must be loaded before the group loop, because each editor's
			// MenuPrepopulate captures them.
			AllMenuItems = RemoteObjects.Invoke<IAdministration,
				IEnumerable<MenuItemEntry>>( r => r.ListMenuItems() );
			AllRoles = null;
			AllUsers = null;
			AllRoles = RemoteObjects.Invoke<IAdministration,
				ModelCollection<Role>>( r => r.ListRoles() );
			AllUsers = RemoteObjects.Invoke<IAdministration,
				ModelCollection<User>>( r => r.ListAllUsers() );
			AllMenuTypes = RemoteObjects.Invoke<IAdministration,
				IEnumerable<MenuType>>( r => r.ListMenuTypes() );

			ModelCollection<UIModels.MenuGroup> dbMenuGroups = RemoteObjects.Invoke<IAdministration,
				ModelCollection<UIModels.MenuGroup>>( r => r.ListMenuGroupsByUser( AccessManager.UserIDNo ) );

			if (IsAdmin)
			{
				// Avoids duplicates by ID. For example, user groups {1, 4} and all groups {1, 2,
				// 4} add only group 2.
				int[] UserMenuGroupIDs = dbMenuGroups.Select( o => o.MenuGroupID ).ToArray();

				ModelCollection<UIModels.MenuGroup> mgs = RemoteObjects.Invoke<IAdministration,
					ModelCollection<UIModels.MenuGroup>>( r => r.ListAllMenuGroups() );
				dbMenuGroups.AddRange( mgs.Where( o => !UserMenuGroupIDs.Contains( o.MenuGroupID ) ) );
			}

			// Holds back view refreshes while the groups are added; ApplyFilter runs once after
			// the block.
			using (MenuGroupFilterConditions.DeferUpdate())
			{
				foreach (UIModels.MenuGroup menuGroup in dbMenuGroups)
				{
					// Data-annotation validation stays off until DoOKCommand turns it on for
					// changed groups.
					var vm = new MenuGroupViewModel( menuGroup ) { IsDataAnnotationValidationEnabled = false };

					var menuPrepopulate = new MenuPrepopulate( ResourceTypes, AllMenuItems, AllMenuTypes, AllUsers, AllRoles, null );
					AddEditMenuGroup( vm, menuPrepopulate );

					MenuGroupFilterConditions.AllItems.Add( vm );
				}
			}
			MenuGroupFilterConditions.ApplyFilter();

			// Matches on both type and ID of the group MenuManager currently uses, so the dialog
			// opens on the active menu.
			MenuGroupViewModel selected = MenuGroupFilterConditions.AllItemsView
				.Cast<MenuGroupViewModel>()
				.Where( o => (o.MenuGroupType == MenuManager.Instance.MenuGroupType) &&
				             (o.MenuGroupID == MenuManager.Instance.MenuGroupID) )
				.FirstOrDefault();
			if (selected != null)
				MenuGroupFilterConditions.AllItemsView.MoveCurrentTo( selected );
			else if (!MenuGroupFilterConditions.AllItemsView.IsEmpty)
				MenuGroupFilterConditions.AllItemsView.MoveCurrentToFirst();
		}

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();
		}

		#endregion

		#region AddMenuGroup

		/// <summary>
		/// Creates an empty Menu-type group named from the resource string plus the counter, then
		/// hands it to AddMenuGroup with no layout to copy.
		/// </summary>
		private void DoAddMenuGroupCommand()
		{
			if (!CanDoAddMenuGroupCommand())
				return;

			AddCount++;
			var vm = new MenuGroupViewModel( new UIModels.MenuGroup
				{
					Name = ResourceHolder.GetString( "NewMenuGroupName" ) + " " +
						AddCount.ToString( CultureInfo.InvariantCulture ),
					MenuGroupType = MenuGroupType.Menu
				} ) { IsDataAnnotationValidationEnabled = false };

			AddMenuGroup( vm, null );
		}

		private bool CanDoAddMenuGroupCommand()
		{
			return !IsRefreshing;
		}

		#endregion

		#region CloneMenuGroup

		/// <summary>
		/// Copies the chosen menu and toolbar layouts of the selected group's editor with CloneEx.
		/// If no editor is cached, or copying throws, cloneLayout stays null and no group is added.
		/// </summary>
		private void DoCloneMenuGroupCommand()
		{
			if (!CanDoCloneMenuGroupCommand())
				return;

			MenuGroupViewModel mg = SelectedMenuGroup;
			if (mg == null)
				return;

			IEnumerable<UIEntryLayout> cloneLayout = null;
			try
			{
				EditMenuGroupViewModel editViewModel;
				if (EditMenuGroupCache.TryGetValue( mg, out editViewModel ))
				{
					var list = new List<UIEntryLayout>();
					foreach (UIEntryLayout o in editViewModel.LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select( o => o.Model ))
						list.Add( o.CloneEx() );
					foreach (UIEntryLayout o in editViewModel.ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select( o => o.Model ))
						list.Add( o.CloneEx() );

					cloneLayout = list;
				}
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox( ex );
			}
			catch (Exception ex)
			{
				this.ShowMessageBox( ex );
			}

			if (cloneLayout == null)
				return;

			AddCount++;
			// The clone gets a fresh counter name and the Menu type; it does not take the source
			// group's name.
			var model = new UIModels.MenuGroup
				{
					Name = ResourceHolder.GetString( "NewMenuGroupName" ) + " " +
						AddCount.ToString( CultureInfo.InvariantCulture ),
					MenuGroupType = MenuGroupType.Menu
				};
			var vm = new MenuGroupViewModel( model ) { IsDataAnnotationValidationEnabled = false };

			// Layouts with a menu item get their ID and row version cleared and point at the new
			// model, so they stop referring to the source group's stored rows. Layouts without a
			// menu item are kept as copied.
			foreach (UIEntryLayout layout in cloneLayout)
				if (layout.MenuItemEntry != null)
				{
					layout.ItemLayoutID = 0;
					layout.RowVersion = null;
					layout.MenuGroup = model;
				}

			AddMenuGroup( vm, cloneLayout.ToArray() );
		}

		private bool CanDoCloneMenuGroupCommand()
		{
			return !IsRefreshing &&
			       (SelectedMenuGroup != null);
		}

		/// <summary>
		/// The editor is cached before the group is added and made current, so it already exists
		/// when the group becomes the selection. RequestViewOptions then shows the new group's
		/// options.
		/// </summary>
		private void AddMenuGroup( MenuGroupViewModel menuGroupViewModel, UIEntryLayout[] cloneLayout )
		{
			AddEditMenuGroup( menuGroupViewModel, cloneLayout );

			MenuGroupFilterConditions.AllItems.Add( menuGroupViewModel );
			MenuGroupFilterConditions.AllItemsView.MoveCurrentTo( menuGroupViewModel );
			this.RaiseEvent( RequestViewOptions );
		}

		#endregion

		#region DeleteMenuGroup

		/// <summary>
		/// Standard groups and groups whose editor blocks changes are never deleted, and the user
		/// must confirm with Yes. A saved group (ID above 0) is destroyed on the server first, so a
		/// failing call leaves it in the list. An unsaved group is only removed locally.
		/// </summary>
		private void DoDeleteMenuGroupCommand()
		{
			if (!CanDoDeleteMenuGroupCommand())
				return;

			MenuGroupViewModel menuGroup = SelectedMenuGroup;
			if ((menuGroup == null) ||
				menuGroup.IsStandard)
				return;

			// ActiveEditMenuGroup is dereferenced here; the can-execute check requires it to be
			// non-null.
			if (!ActiveEditMenuGroup.CanChangeMenuGroup)
				return;

			string msg;
			// Uses the named message when the group has a name, and the unnamed variant when the
			// name is null or empty.
			if (!string.IsNullOrEmpty( menuGroup.Name ))
				msg = CustomMessage.Get( ResourceHolder.GetMessage( ClientExceptionName.DeleteMenuGroup ),
					menuGroup.Name );
			else
				msg = ResourceHolder.GetMessage( ClientExceptionName.DeleteUnnamedMenuGroup );

			if (this.ShowMessageBox( msg, MessageBoxButton.YesNo, MessageBoxImage.Warning ) != MessageBoxResult.Yes)
				return;

			try
			{
				if (menuGroup.MenuGroupID > 0)
				{
					RemoteObjects.Invoke<IAdministration>( r => r.MenuGroupDestroy( menuGroup.MenuGroupID ) );
					MenuGroupFilterConditions.AllItems.Remove( menuGroup );
					RemoveEditMenuGroup( menuGroup );

					UIModels.MenuGroup mgModel = null;
					// When the deleted group is the non-standard group now in use, MenuManager
					// switches to the standard group with ID 1. If that group is not in the list,
					// the MDI menu is reloaded instead.
					if (!MenuManager.Instance.IsStandardMenuGroup &&
					    (MenuManager.Instance.MenuGroupID == menuGroup.MenuGroupID))
						mgModel = MenuGroupFilterConditions.AllItems
							.Where( o => (o.IsStandard && (o.MenuGroupID == 1)) )
							.Select( o => o.Model ).FirstOrDefault();

					if (mgModel != null)
						MenuManager.Instance.MenuGroup = mgModel;
					else
					{
						ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;
						if (nordabexMDI != null)
							nordabexMDI.ReloadMenu();
					}
				}
				else
				{
					MenuGroupFilterConditions.AllItems.Remove( menuGroup );
					RemoveEditMenuGroup( menuGroup );
				}
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox( ex );
			}
			catch (Exception ex)
			{
				this.ShowMessageBox( ex );
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		/// <summary>
		/// Delete needs a non-standard selection whose active editor allows changing the group.
		/// </summary>
		private bool CanDoDeleteMenuGroupCommand()
		{
			return !IsRefreshing &&
				!IsStandardMenuGroupSelected &&
				(ActiveEditMenuGroup != null) && ActiveEditMenuGroup.CanChangeMenuGroup;
		}

		#endregion

		#region OKCommand

		/// <summary>
		/// Works in three passes over the changed groups: check group fields, check menu and
		/// toolbar layouts, then save. It returns at the first problem it finds, before anything is
		/// saved.
		/// </summary>
		private void DoOKCommand()
		{
			if (!CanDoOKCommand())
				return;

			// Takes a snapshot because GetChangedGroups is a lazy filter, and the save loop below
			// resets the very flags that filter reads.
			var editMenuGroups = GetChangedGroups().ToArray();

			foreach (MenuGroupViewModel vm in editMenuGroups.Select( o => o.Key ))
			{
				// Turning validation on and re-raising every property makes pending errors appear
				// for groups created with validation off.
				if (!vm.IsDataAnnotationValidationEnabled)
				{
					vm.IsDataAnnotationValidationEnabled = true;
					vm.NotifyAllPropertiesChanged();
				}
				// A new group with a name but no description takes its name as the description, so
				// the description need not be entered by hand.
				if ((vm.MenuGroupID == 0) &&
				    string.IsNullOrEmpty( vm.Description ) &&
				    !string.IsNullOrEmpty( vm.Name ))
					vm.Description = vm.Name;
			}

			MenuGroupViewModel invalidMenuGroup = editMenuGroups
				.Select( o => o.Key ).Where( o => !o.IsValid ).FirstOrDefault();

			// Selects the first invalid group and shows its options page, then re-raises its
			// properties so the errors are displayed.
			if (invalidMenuGroup != null)
			{
				SelectedMenuGroup = invalidMenuGroup;
				this.RaiseEvent( RequestViewOptions );
				invalidMenuGroup.NotifyAllPropertiesChanged();
				return;
			}

			foreach (EditMenuGroupViewModel editVM in editMenuGroups.Select( o => o.Value ))
			{
				SelectableUIEntryLayoutViewModel invalidMenuLayout = editVM.LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
					.Where( o => !o.IsValid ).FirstOrDefault();

				if (invalidMenuLayout != null)
				{
					// Clears the popup filters so the parent popup of the invalid layout can be
					// found among all items. Then it selects that popup and makes the invalid
					// layout the only selected entry.
					editVM.PopupsFilterConditions.ClearFilterConditionValues();
					SelectableUIEntryLayoutViewModel popupMenu = editVM.PopupsFilterConditions.AllItems
						.Where( o => o.IsPopupMenuItemType && (o.MenuItemID == invalidMenuLayout.ParentID) )
						.FirstOrDefault();
					if (popupMenu != null)
					{
						editVM.PopupsFilterConditions.SelectedItem = popupMenu;
						foreach (SelectableUIEntryLayoutViewModel vm in editVM.LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems.ToArray())
							vm.IsSelected = false;
						invalidMenuLayout.IsSelected = true;
					}

					this.RaiseEvent( RequestViewMainMenu );
					return;
				}

				SelectableUIEntryLayoutViewModel invalidToolBarLayout = editVM.ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems
					.Where( o => !o.IsValid ).FirstOrDefault();

				if (invalidToolBarLayout != null)
				{
					// Finds the toolbar panel whose menu type matches the invalid toolbar layout,
					// selects it, and leaves the invalid layout as the only selected entry.
					MenuTypeViewModel toolBarPanel = editVM.ToolBarPanelsFilterConditions.AllItems
						.Where( o => (o.MenuTypeType == invalidToolBarLayout.MenuTypeType) )
						.FirstOrDefault();
					if (toolBarPanel != null)
					{
						editVM.ToolBarPanelsFilterConditions.SelectedItem = toolBarPanel;
						foreach (SelectableUIEntryLayoutViewModel vm in editVM.ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems.ToArray())
						    vm.IsSelected = false;
						invalidToolBarLayout.IsSelected = true;
					}

					this.RaiseEvent( RequestViewToolBar );
					return;
				}
			}

			// The wait cursor stays on through every save, and the finally block turns it off.
			UseWaitCursor = true;
			try
			{
				foreach (KeyValuePair<MenuGroupViewModel, EditMenuGroupViewModel> kvp in editMenuGroups)
				{
					MenuGroupViewModel MenuGroupViewModel = kvp.Key;
					EditMenuGroupViewModel editViewModel = kvp.Value;

					// Returns the group's ID, which a new group only receives here. It is written
					// back to the model, and the local copy feeds the association calls below.
					int MenuGroupID = RemoteObjects.Invoke<IAdministration, int>( r => r.MenuGroupPersist(
						MenuGroupViewModel.MenuGroupID,
						MenuGroupViewModel.Name,
						MenuGroupViewModel.Description,
						AccessManager.UserIDNo ) );

					MenuGroupViewModel.Model.MenuGroupID = MenuGroupID;

					// Menu and toolbar layouts on the chosen (right) side are saved together in
					// one call.
					var LayoutModels = new ModelCollection<UIEntryLayout>();
					LayoutModels.AddRange( editViewModel.LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select( o => o.Model ) );
					LayoutModels.AddRange( editViewModel.ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Select( o => o.Model ) );

					RemoteObjects.Invoke<IAdministration>( r => r.MenuLayoutPersist(
						LayoutModels,
						MenuGroupViewModel.MenuGroupID,
						AccessManager.UserIDNo ) );

					// Right side means assigned and left side means available. New associations
					// are assigned items whose ID was not originally associated. Removed ones are
					// original associations whose role or user now sits on the available side. For
					// example, original roles {3, 5}, assigned {5, 7}, available containing 3: add
					// 7 and remove the association for 3.
					int[] OriginalRoleIDs = editViewModel.
						EditMenuGroupUserRolesViewModel.
						OriginalRoleAssociations.
						Where( o => o.Role != null ).
						Select( o => o.Role.RoleID ).
						ToArray();

					int[] OriginalUserIDNos = editViewModel.
						EditMenuGroupUserRolesViewModel.
						OriginalUserAssociations.
						Where( o => o.User != null ).
						Select( o => o.User.UserIDNo ).
						ToArray();

					int[] AvailableRoleIDs = editViewModel.
						EditMenuGroupUserRolesViewModel.RolesMoveLeftRightViewModel.
						LeftSideItemsFilterConditions.AllItems.
						Select( o => o.RoleID ).
						ToArray();

					int[] AvailableUserIDNos = editViewModel.
						EditMenuGroupUserRolesViewModel.UsersMoveLeftRightViewModel.
						LeftSideItemsFilterConditions.AllItems.
						Select( o => o.UserIDNo ).
						ToArray();

					SelectableRoleViewModel[] NewRoleAssociations = editViewModel.EditMenuGroupUserRolesViewModel.RolesMoveLeftRightViewModel.
					    RightSideItemsFilterConditions.AllItems.
						Where( o => !OriginalRoleIDs.Contains( o.RoleID ) ).
						ToArray();

					SelectableUserViewModel[] NewUserAssociations = editViewModel.EditMenuGroupUserRolesViewModel.UsersMoveLeftRightViewModel.
						RightSideItemsFilterConditions.AllItems.
						Where( o => !OriginalUserIDNos.Contains( o.UserIDNo ) ).
						ToArray();

					MenuGroupRoleAssociation[] RemovedRoleAssociations = editViewModel.
						EditMenuGroupUserRolesViewModel.
						OriginalRoleAssociations.
						Where( o => (o.Role != null) && (AvailableRoleIDs.Contains( o.Role.RoleID )) ).
						ToArray();

					MenuGroupUserAssociation[] RemovedUserAssociations = editViewModel.
						EditMenuGroupUserRolesViewModel.
						OriginalUserAssociations.
						Where( o => (o.User != null) && (AvailableUserIDNos.Contains( o.User.UserIDNo )) ).
						ToArray();

					// Adds send role or user IDs, while removals send the association row IDs.
					// Each call is skipped when its list is empty.
					if (NewRoleAssociations.Length > 0)
						RemoteObjects.Invoke<IAdministration>( r => r.AssociateRole( MenuGroupID,
							NewRoleAssociations.Select( o => o.RoleID ).ToArray() ) );

					if (RemovedRoleAssociations.Length > 0)
						RemoteObjects.Invoke<IAdministration>(
							r => r.RemoveRoleAssociation( RemovedRoleAssociations.
							                              	Select( o => o.MenuGroupRoleID ).
							                              	ToArray() ) );

					if (NewUserAssociations.Length > 0)
						RemoteObjects.Invoke<IAdministration>( r => r.AssociateUser( MenuGroupID,
							NewUserAssociations.Select( o => o.UserIDNo ).ToArray() ) );

					if (RemovedUserAssociations.Length > 0)
					    RemoteObjects.Invoke<IAdministration>(
						    r => r.RemoveUserAssociation( RemovedUserAssociations.
						                                  	Select( o => o.MenuGroupUserID ).
						                                  	ToArray() ) );

					// Resetting these flags takes the group out of GetChangedGroups. If a later
					// group fails, groups saved before it stay saved and are no longer reported as
					// changed.
					MenuGroupViewModel.ResetHasChanges();
					editViewModel.HasChangedLayout = false;
				}

				// Reloads the MDI menu only when something was saved, then closes with true. Any
				// exception shows a message and keeps the dialog open.
				if (editMenuGroups.Length > 0)
				{
					ICUSIMDI nordabexMDI = AccessManager.CUSIMDI;
					if (nordabexMDI != null)
						nordabexMDI.ReloadMenu();
				}

				RaiseRequestClose( true );
			}
			catch (FacadeException ex)
			{
				this.ShowMessageBox( ex );
			}
			catch (Exception ex)
			{
				this.ShowMessageBox( ex );
			}
			finally
			{
				UseWaitCursor = false;
			}
		}

		private bool CanDoOKCommand()
		{
			return !IsRefreshing;
		}

		#endregion

		#region CloseCommand

		/// <summary>
		/// Close is always allowed and closes with false, without saving.
		/// </summary>
		private void DoCloseCommand()
		{
			if (!CanDoCloseCommand())
				return;

			RaiseRequestClose( false );
		}

		private bool CanDoCloseCommand()
		{
			return true;
		}

		#endregion

		#region AddEditMenuGroup

		/// <summary>
		/// Builds a MenuPrepopulate from the shared lookups plus the optional cloned layouts, then
		/// delegates to the other overload.
		/// </summary>
		private void AddEditMenuGroup( MenuGroupViewModel menuGroupViewModel, UIEntryLayout[] cloneLayout )
		{
			if (menuGroupViewModel == null)
				throw new ArgumentNullException( "menuGroupViewModel" );

			var menuPrepopulate = new MenuPrepopulate( ResourceTypes, AllMenuItems, AllMenuTypes, AllUsers, AllRoles, cloneLayout );
			AddEditMenuGroup( menuGroupViewModel, menuPrepopulate );
		}

		/// <summary>
		/// Creates the editor through Invoke, copies the owners under the cache lock, initializes
		/// it, and only then caches it. Dictionary.Add throws if the same group instance is already
		/// cached.
		/// </summary>
		private void AddEditMenuGroup( MenuGroupViewModel menuGroupViewModel, MenuPrepopulate menuPrepopulate )
		{
			if (menuGroupViewModel == null)
				throw new ArgumentNullException( "menuGroupViewModel" );
			if (menuPrepopulate == null)
				throw new ArgumentNullException( "menuPrepopulate" );

			EditMenuGroupViewModel viewModel = Invoke( CreateEditMenuGroupFunc, menuGroupViewModel );

			lock (EditMenuGroupCache)
			{
				viewModel.OwnerForm = OwnerForm;
				viewModel.OwnerWindow = OwnerWindow;
			}

			viewModel.Initialize( menuPrepopulate );
			EditMenuGroupCache.Add( menuGroupViewModel, viewModel );
		}

		private EditMenuGroupViewModel CreateEditMenuGroupViewModel( MenuGroupViewModel menuGroup )
		{
			var vm = new EditMenuGroupViewModel( menuGroup );

			return vm;
		}

		/// <summary>
		/// Clears the owner references before the editor leaves the cache, so later owner changes
		/// no longer reach it. A group with no cached editor is ignored.
		/// </summary>
		private void RemoveEditMenuGroup( MenuGroupViewModel menuGroupViewModel )
		{
			if (menuGroupViewModel == null)
				throw new ArgumentNullException( "menuGroupViewModel" );

			EditMenuGroupViewModel viewModel;
			if (EditMenuGroupCache.TryGetValue( menuGroupViewModel, out viewModel ))
			{
				viewModel.OwnerWindow = null;
				viewModel.OwnerForm = null;
				EditMenuGroupCache.Remove( menuGroupViewModel );
			}
		}

		private void AttachEditMenuGroup( EditMenuGroupViewModel viewModel )
		{
			if (viewModel == null)
				throw new ArgumentNullException( "viewModel" );
		}

		private void DetachEditMenuGroup( EditMenuGroupViewModel viewModel )
		{
			if (viewModel == null)
				throw new ArgumentNullException( "viewModel" );
		}

		/// <summary>
		/// A group counts as changed when its fields changed, it has never been saved (ID 0), or
		/// its layout changed. The result is evaluated lazily on each enumeration.
		/// </summary>
		private IEnumerable<KeyValuePair<MenuGroupViewModel, EditMenuGroupViewModel>> GetChangedGroups()
		{
			return EditMenuGroupCache.Where( o => o.Key.HasChanges ||
			                                      (o.Key.MenuGroupID == 0) ||
			                                      o.Value.HasChangedLayout );
		}

		#endregion

		#region GetFormText

		protected override string GetFormText()
		{
			return ResourceHolder.GetString( "CustomizeUserInterface" );
		}

		#endregion

		#region OnFormClosed

		/// <summary>
		/// Closes that are already cancelled, closes not started by the user, and closes with no
		/// changed groups are handled without a prompt. With changes, any answer other than No
		/// returns at once. Only No marks the close cancelled and forwards it to the base.
		/// </summary>
		protected override void OnFormClosed( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{
			if (e.Cancel)
				return;

			if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
			{
				base.OnFormClosed( sender, e );
				return;
			}

			bool hasChanges = GetChangedGroups().Any();
			if (!hasChanges)
			{
				base.OnFormClosed( sender, e );
				return;
			}

			if (this.ShowFormClosingMessageBox() != MessageBoxResult.No)
				return;

			e.Cancel = true;
			base.OnFormClosed( sender, e );
		}

		#endregion

		#region OnDispose

		/// <summary>
		/// Removes the permissions handler added in the constructor, then disposes and drops every
		/// cached editor before the base disposal.
		/// </summary>
		protected override void OnDispose()
		{
			AccessManager.
				PermissionsChanged -= OnAccessManagerPermissionsChanged;

			foreach (KeyValuePair<MenuGroupViewModel, EditMenuGroupViewModel> kvp in EditMenuGroupCache)
				kvp.Value.Dispose();
			EditMenuGroupCache.Clear();

			base.OnDispose();
		}

		#endregion
	}
}
