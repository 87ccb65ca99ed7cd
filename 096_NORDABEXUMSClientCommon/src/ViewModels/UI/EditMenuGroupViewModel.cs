/*
 * Backs a dialog that edits one menu group: a menu layout of popups and their child items, toolbar
 * contents per toolbar panel, and the group's user roles through a nested view model.
 * InitializeCore takes a MenuPrepopulate state and loads the group's layout from the server, from
 * a clone source or as empty. It then fills two move-left/right pairs: unassigned catalog items on
 * the left, placed items on the right. The right-hand lists are filtered by the popup or toolbar
 * panel selected in a master list, so changing that selection re-filters them. Moves, reorders and
 * edits stamp MenuType, ParentID and SortOrder onto the layout models and set HasChangedLayout,
 * and every editing action is gated by CanChangeMenuGroup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.UI.MenuGroup;
using NORDABEX.UMS.Client.Common.Windows.UI;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Common.ViewModels.UI
{
	/// <summary>
	/// View model for editing a Menu Group.
	/// </summary>
	[SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
	public class EditMenuGroupViewModel : EditMenuGroupViewModelBase
	{
		/// <summary>
		/// Resource types from the prepopulate state, handed to the item edit dialog so it can
		/// offer them.
		/// </summary>
		private IEnumerable<Type> ResourceTypes;

		/// <summary>
		/// Full catalog of menu entries from the prepopulate state; it feeds both left-hand lists
		/// and the popups that are not yet placed.
		/// </summary>
		private IEnumerable<MenuItemEntry> AllMenuItems;
		/// <summary>
		/// All menu types from the prepopulate state; InitializeCore takes the first menu bar type
		/// from it, and InitializeToolBars takes every toolbar type for the panels list.
		/// </summary>
		private IEnumerable<MenuType> AllMenuTypes;

		/// <summary>
		/// Created once in the constructor. Its layout, property and move events are routed into
		/// this view model, so role changes count as layout changes and obey CanChangeMenuGroup.
		/// </summary>
		private readonly EditMenuGroupUserRolesViewModel _EditMenuGroupUserRolesViewModel;
		/// <summary>
		/// View model for editing Menu Group User Roles.
		/// </summary>
		public EditMenuGroupUserRolesViewModel EditMenuGroupUserRolesViewModel
		{
			get { return _EditMenuGroupUserRolesViewModel; }
		}

		/// <summary>
		/// Menu type with MenuTypeID 0, assigned to items moved back to the left so they no longer
		/// belong to the menu bar or a toolbar.
		/// </summary>
		private MenuTypeViewModel NoneMenuType;
		/// <summary>
		/// First menu type flagged IsMenuBar, or null if the catalog has none; ApplySortOrder
		/// stamps it onto items placed under a popup.
		/// </summary>
		private MenuTypeViewModel MenuBarMenuType;

		/// <summary>
		/// Master list of popups, including a synthetic main menu entry with MenuItemID 0. Its
		/// selection decides which children the layout right side shows.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<SelectableUIEntryLayoutViewModel> _PopupsFilterConditions;
		/// <summary>
		/// Provides filtering for the Popups.
		/// </summary>
		public ObservableCollectionFilterConditionsViewModel<SelectableUIEntryLayoutViewModel> PopupsFilterConditions
		{
			get { return _PopupsFilterConditions; }
		}

		/// <summary>
		/// Layout tab pair: the left holds catalog application menus, menus and buttons, sorted by
		/// name. The right holds placed menu bar items, filtered to the selected popup and sorted
		/// by SortOrder.
		/// </summary>
		private readonly MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel> _LayoutMoveLeftRightViewModel;
		/// <summary>
		/// View model for the MoveLeftRightControl in the Layout tab.
		/// </summary>
		public MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel> LayoutMoveLeftRightViewModel
		{
			get { return _LayoutMoveLeftRightViewModel; }
		}

		/// <summary>
		/// Master list of toolbar panels; its selection decides which toolbar buttons the toolbars
		/// right side shows.
		/// </summary>
		private readonly ObservableCollectionFilterConditionsViewModel<MenuTypeViewModel> _ToolBarPanelsFilterConditions;
		/// <summary>
		/// Provides filtering for the ToolBar panels.
		/// </summary>
		public ObservableCollectionFilterConditionsViewModel<MenuTypeViewModel> ToolBarPanelsFilterConditions
		{
			get { return _ToolBarPanelsFilterConditions; }
		}

		/// <summary>
		/// ToolBars tab pair: only buttons show on either side, and the right side is further
		/// restricted to the selected panel and sorted by SortOrder.
		/// </summary>
		private readonly MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel> _ToolBarsMoveLeftRightViewModel;
		/// <summary>
		/// View model for the MoveLeftRightControl in the ToolBars tab.
		/// </summary>
		public MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel> ToolBarsMoveLeftRightViewModel
		{
			get { return _ToolBarsMoveLeftRightViewModel; }
		}

		private readonly DelegateCommand _AddPopupMenuItemCommand;
		/// <summary>
		/// Command to add a new popup menu item.
		/// </summary>
		public ICommand AddPopupMenuItemCommand
		{
			get { return _AddPopupMenuItemCommand; }
		}

		private readonly DelegateCommand _MoveUpMenuItemCommand;
		/// <summary>
		/// Command to move a menu item up.
		/// </summary>
		public ICommand MoveUpMenuItemCommand
		{
			get { return _MoveUpMenuItemCommand; }
		}

		private readonly DelegateCommand _MoveDownMenuItemCommand;
		/// <summary>
		/// Command to move a menu item down.
		/// </summary>
		public ICommand MoveDownMenuItemCommand
		{
			get { return _MoveDownMenuItemCommand; }
		}

		private readonly DelegateCommand _EditMenuItemCommand;
		/// <summary>
		/// Command to edit the selected menu item.
		/// </summary>
		public ICommand EditMenuItemCommand
		{
			get { return _EditMenuItemCommand; }
		}

		private readonly DelegateCommand _MoveUpToolBarItemCommand;
		/// <summary>
		/// Command to move a toolbar item up.
		/// </summary>
		public ICommand MoveUpToolBarItemCommand
		{
			get { return _MoveUpToolBarItemCommand; }
		}

		private readonly DelegateCommand _MoveDownToolBarItemCommand;
		/// <summary>
		/// Command to move a toolbar item down.
		/// </summary>
		public ICommand MoveDownToolBarItemCommand
		{
			get { return _MoveDownToolBarItemCommand; }
		}

		private readonly DelegateCommand _EditToolBarItemCommand;
		/// <summary>
		/// Command to edit the selected toolbar item.
		/// </summary>
		public ICommand EditToolBarItemCommand
		{
			get { return _EditToolBarItemCommand; }
		}

		private bool _HasChangedLayout;
		/// <summary>
		/// A flag indicating the layout has been changed.
		/// </summary>
		public bool HasChangedLayout
		{
			get
			{
				return _HasChangedLayout;
			}

			internal set
			{
				// RaiseLayoutChanged fires on every assignment of true, even when the flag is
				// already set. The property change notification below fires only when the value
				// actually flips.
				if ( value )
				{
					RaiseLayoutChanged();
				}
				if ( _HasChangedLayout == value )
				{
					return;
				}
				_HasChangedLayout = value;
				OnPropertyChanged( () => HasChangedLayout );
			}
		}

		/// <summary>
		/// Indicates whether the menu group can be edited or deleted.
		/// </summary>
		public Boolean CanChangeMenuGroup
		{
			// False throughout initialization and for standard groups. Otherwise the group is
			// editable when the active user is an admin or the only assigned user.
			// OnIsInitializingChanged and the roles view model's property change re-raise this.
			[DebuggerStepThrough]
			get { return !IsInitializing && !MenuGroupViewModel.IsStandard && ( AccessManager.IsAdmin || EditMenuGroupUserRolesViewModel.IsActiveUserOnlyAssignedUser ); }
		}


		/// <summary>
		/// Gets or sets the owner form for this View Model.
		/// </summary>
		public override IWin32Window OwnerForm
		{
			get
			{
				return base.OwnerForm;
			}

			set
			{
				// The owner is passed on to the roles view model so its dialogs are parented to
				// the same window.
				base.OwnerForm = value;
				EditMenuGroupUserRolesViewModel.OwnerForm = value;
			}
		}

		/// <summary>
		/// Gets or sets the owner window for this View Model.
		/// </summary>
		public override Window OwnerWindow
		{
			get
			{
				return base.OwnerWindow;
			}

			set
			{
				// Mirrors OwnerForm: the nested roles view model gets the same WPF owner window.
				base.OwnerWindow = value;
				EditMenuGroupUserRolesViewModel.OwnerWindow = value;
			}
		}


		/// <summary>
		/// Wires all commands, the nested roles view model and the four filtered collections. The
		/// filter delegates registered here read selections from other collections, so the
		/// selection-changed handlers must refresh the dependent views.
		/// </summary>
		internal EditMenuGroupViewModel( MenuGroupViewModel menuGroupViewModel )
			: base( menuGroupViewModel )
		{
			#region Initialize Commands

			_AddPopupMenuItemCommand = new DelegateCommand( DoAddPopupMenuItemCommand, CanDoAddPopupMenuItemCommand );
			_MoveUpMenuItemCommand = new DelegateCommand( DoMoveUpMenuItemCommand, CanDoMoveUpMenuItemCommand );
			_MoveDownMenuItemCommand = new DelegateCommand( DoMoveDownMenuItemCommand, CanDoMoveDownMenuItemCommand );
			_EditMenuItemCommand = new DelegateCommand( DoEditMenuItemCommand, CanDoEditMenuItemCommand );

			_MoveUpToolBarItemCommand = new DelegateCommand( DoMoveUpToolBarItemCommand, CanDoMoveUpToolBarItemCommand );
			_MoveDownToolBarItemCommand = new DelegateCommand( DoMoveDownToolBarItemCommand, CanDoMoveDownToolBarItemCommand );
			_EditToolBarItemCommand = new DelegateCommand( DoEditToolBarItemCommand, CanDoEditToolBarItemCommand );

			#endregion

			#region Initialize EditMenuGroupUserRolesViewModel

			_EditMenuGroupUserRolesViewModel = new EditMenuGroupUserRolesViewModel( menuGroupViewModel );

			// Layout changes reported by the roles view model set HasChangedLayout here, so role
			// edits mark the whole dialog as changed.
			_EditMenuGroupUserRolesViewModel.LayoutChanged += EditMenuGroupViewModelBase_LayoutChanged;
			_EditMenuGroupUserRolesViewModel.PropertyChanged += EditMenuGroupUserRolesViewModel_PropertyChanged;
			_EditMenuGroupUserRolesViewModel.CanMove += EditMenuGroupUserRolesViewModel_CanMove;

			#endregion

			#region Initialize LayoutMoveLeftRightViewModel

			_LayoutMoveLeftRightViewModel = new MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel>();
			_LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.AddFilterField( ResourceHolder.GetGridHeaders( "CustomizeUserInterface.MainMenu.DisplayName" ), ( string )( "DisplayName" ) );
			_LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AddFilterField( ResourceHolder.GetGridHeaders( "CustomizeUserInterface.MainMenu.DisplayName" ), ( string )( "DisplayName" ) );
			// The right side shows only items whose ParentID matches the selected popup's
			// MenuItemID, and nothing when no popup is selected.
			_LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AdditionalFilter = LayoutRightSideView_AdditionalFilter;

			_LayoutMoveLeftRightViewModel.CanMove += LayoutMoveLeftRightViewModel_CanMove;
			_LayoutMoveLeftRightViewModel.Moved += LayoutMoveLeftRightViewModel_Moved;

			_LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add( new SortDescription( ( string )( "SortOrder" ), ListSortDirection.Ascending ) );

			_LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add( new SortDescription( ( string )( "DisplayName" ), ListSortDirection.Ascending ) );

			// Both move pairs share this handler, which supplies the object that actually lands on
			// the right side when an item is moved over.
			_LayoutMoveLeftRightViewModel.RequestNewItem += MoveLeftRightFixedViewModel_RequestNewItem;
			#endregion

			#region Initialize PopupsFilterConditions

			_PopupsFilterConditions = new ObservableCollectionFilterConditionsViewModel<SelectableUIEntryLayoutViewModel>();
			// Text filtering and sorting use PopupSearchDisplayName and PopupSortDisplayName
			// rather than DisplayName.
			_PopupsFilterConditions.AddFilterField( ResourceHolder.GetGridHeaders( "CustomizeUserInterface.MainMenu.DisplayName" ), ( string )( "PopupSearchDisplayName" ) );

			_PopupsFilterConditions.AllItemsView.SortDescriptions.Add( new SortDescription( ( string )( "PopupSortDisplayName" ), ListSortDirection.Ascending ) );
			// Only popups that are the main menu or already placed on the layout right side pass
			// this filter.
			_PopupsFilterConditions.AdditionalFilter = PopupsView_Filter;
			_PopupsFilterConditions.SelectedItemChanged += PopupsView_CurrentChanged;
			_PopupsFilterConditions.FilterApplied += PopupsFilterConditions_FilterApplied;

			_PopupsFilterConditions.ItemPropertyChanged += PopupsFilterConditions_ItemPropertyChanged;
			#endregion

			#region Initialize ToolBarsMoveLeftRightViewModel

			_ToolBarsMoveLeftRightViewModel = new MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel>();
			_ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AddFilterField( ResourceHolder.GetGridHeaders( "CustomizeUserInterface.MainMenu.DisplayName" ), ( string )( "DisplayName" ) );
			// The toolbars left side hides every catalog entry that isn't a Button.
			_ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AdditionalFilter = ToolBarsLeftSideView_AdditionalFilter;

			_ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AddFilterField( ResourceHolder.GetGridHeaders( "CustomizeUserInterface.MainMenu.DisplayName" ), ( string )( "DisplayName" ) );
			_ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AdditionalFilter = ToolBarsRightSideView_AdditionalFilter;

			_ToolBarsMoveLeftRightViewModel.CanMove += ToolBarsMoveLeftRightViewModel_CanMove;
			_ToolBarsMoveLeftRightViewModel.Moved += ToolBarsMoveLeftRightViewModel_Moved;

			_ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.SortDescriptions.Add( new SortDescription( ( string )( "SortOrder" ), ListSortDirection.Ascending ) );

			_ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.SortDescriptions.Add( new SortDescription( ( string )( "DisplayName" ), ListSortDirection.Ascending ) );

			_ToolBarsMoveLeftRightViewModel.RequestNewItem += MoveLeftRightFixedViewModel_RequestNewItem;
			#endregion
			#region "Initialize ToolBarPanelsFilterConditions"

			_ToolBarPanelsFilterConditions = new ObservableCollectionFilterConditionsViewModel<MenuTypeViewModel>();
			// Changing the selected panel clears right-side selection and re-filters both toolbar
			// lists.
			_ToolBarPanelsFilterConditions.SelectedItemChanged += ToolBarPanelsView_CurrentChanged;

			// Keeps only menu types flagged IsToolBar in the panels list.
			_ToolBarPanelsFilterConditions.AdditionalFilter = ToolBarPanelsView_Filter;

			#endregion
		}

		#region Event Handlers

		/// <summary>
		/// Any layout change raised by the roles view model is folded into this view model's own
		/// changed flag.
		/// </summary>
		private void EditMenuGroupViewModelBase_LayoutChanged( Object sender, EventArgs e )
		{
			HasChangedLayout = true;
		}

		private void EditMenuGroupUserRolesViewModel_PropertyChanged( Object sender, PropertyChangedEventArgs e )
		{
			// CanChangeMenuGroup depends on IsActiveUserOnlyAssignedUser, so a change there
			// re-raises its notification.
			if ( e.PropertyName == "IsActiveUserOnlyAssignedUser" )
			{
				RaiseCanChangeMenuGroupEvents();
			}
		}

		/// <summary>
		/// Blocks role assignment moves whenever the group cannot be changed, e.g. a standard group
		/// or during initialization.
		/// </summary>
		private void EditMenuGroupUserRolesViewModel_CanMove( Object sender, CancelMoveLeftRightEventArgs e )
		{
			if ( !CanChangeMenuGroup )
			{
				e.Cancel = true;
			}
		}

		#region PopupsView

		/// <summary>
		/// Deselects items across all right-side items, not only visible ones, so a selection made
		/// under the previous popup doesn't linger hidden. The refreshes then re-run the right
		/// filter against the new popup.
		/// </summary>
		private void PopupsView_CurrentChanged( Object sender, EventArgs e )
		{
			var selectedItems = LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Where( o => o.IsSelected ).ToArray();
			foreach ( var item in selectedItems )
			{
				item.IsSelected = false;
			}

			LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.Refresh();
			LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.Refresh();
		}

		/// <summary>
		/// Filter for the popups list. Example: a popup with MenuItemID 12 is shown only while some
		/// right-side item with that ID and a popup type exists, whereas the main menu entry (ID 0)
		/// is always shown.
		/// </summary>
		private bool PopupsView_Filter( Object item )
		{
			var itemLayout = item as UIEntryLayoutViewModel;
			if ( itemLayout == null )
			{
				return false;
			}

			var rightSidePopups = GetRightSidePopupIDs();

			return itemLayout.IsPopupMenuItemType && ( itemLayout.MenuItemID == 0 || rightSidePopups.Contains( itemLayout.MenuItemID ) );
		}

		/// <summary>
		/// After the popups filter is reapplied, the first visible popup is selected, but only when
		/// no filter text is active and nothing is already selected. This keeps the layout right
		/// side from showing empty.
		/// </summary>
		private void PopupsFilterConditions_FilterApplied( Object sender, EventArgs e )
		{
			var filterConditions = sender as ObservableCollectionFilterConditionsViewModel<SelectableUIEntryLayoutViewModel>;
			if ( filterConditions == null )
			{
				return;
			}

			// Make sure an item is selected if one is available.
			if ( !filterConditions.HasFilterConditionValues && filterConditions.SelectedItem == null && !filterConditions.AllItemsView.IsEmpty )
			{
				filterConditions.AllItemsView.MoveCurrentToFirst();
			}
		}

		/// <summary>
		/// The list sorts and searches by popup display names, so a rename in the edit dialog must
		/// re-sort and re-filter the view.
		/// </summary>
		private void PopupsFilterConditions_ItemPropertyChanged( Object sender, PropertyChangedEventArgs<SelectableUIEntryLayoutViewModel> e )
		{
			switch ( e.PropertyName )
			{
				case ( string )( "DisplayName" ):
				case ( string )( "PopupSortDisplayName" ):
				PopupsFilterConditions.AllItemsView.Refresh();
				break;
			}
		}

		#endregion

		#region LayoutRightSideView
		/// <summary>
		/// Right-side filter for the layout tab: each item passes only if its ParentID equals the
		/// selected popup's MenuItemID, so the main menu entry (ID 0) shows the top-level items.
		/// </summary>
		private bool LayoutRightSideView_AdditionalFilter( Object item )
		{
			var itemLayout = item as UIEntryLayoutViewModel;
			if ( itemLayout == null )
			{
				return false;
			}

			var selectedPopup = PopupsFilterConditions.SelectedItem;
			if ( selectedPopup == null )
			{
				return false;
			}

			return itemLayout.ParentID == selectedPopup.MenuItemID;
		}
		#endregion

		#region LayoutMoveLeftRightViewModel
		/// <summary>
		/// Sets e.Cancel to veto a move. Every direction needs an editable group and a selected
		/// popup, plus something to move: a selection for single moves, visible items for
		/// all-moves.
		/// </summary>
		private void LayoutMoveLeftRightViewModel_CanMove( Object sender, CancelMoveLeftRightEventArgs e )
		{
			switch ( e.Direction )
			{
				case MoveLeftRightDirection.Left:
				e.Cancel = !CanChangeMenuGroup || PopupsFilterConditions.SelectedItem == null || !LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems.Any();
				break;

				case MoveLeftRightDirection.AllLeft:
				e.Cancel = !CanChangeMenuGroup || PopupsFilterConditions.SelectedItem == null || !LayoutMoveLeftRightViewModel.RightSideViewItems.Any();
				break;

				case MoveLeftRightDirection.Right:
				// Moving right is also refused when every selected item is a popup already on the
				// right. Example: selecting only a placed popup cancels the move, but adding an
				// ordinary menu to the selection lets it proceed.
				e.Cancel = !CanChangeMenuGroup || PopupsFilterConditions.SelectedItem == null || !LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.SelectedItems.Any() || LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.SelectedItems.All( o => o.IsPopupMenuItemType && GetIsMenuItemIDOnRightSide( LayoutMoveLeftRightViewModel, o.MenuItemID ) );
				break;

				case MoveLeftRightDirection.AllRight:
				// Same rule as Right, applied to all visible left-side items instead of the
				// selection.
				e.Cancel = !CanChangeMenuGroup || PopupsFilterConditions.SelectedItem == null || !LayoutMoveLeftRightViewModel.LeftSideViewItems.Any() || LayoutMoveLeftRightViewModel.LeftSideViewItems.All( o => o.IsPopupMenuItemType && GetIsMenuItemIDOnRightSide( LayoutMoveLeftRightViewModel, o.MenuItemID ) );
				break;

				default:
				throw new NotSupportedException( e.Direction.ToString() );
			}
		}

		/// <summary>
		/// Both single and all-moves in one direction share a handler; any other direction value
		/// throws.
		/// </summary>
		private void LayoutMoveLeftRightViewModel_Moved( Object sender, MoveLeftRightEventArgs<IEnumerable<SelectableUIEntryLayoutViewModel>> e )
		{
			switch ( e.Direction )
			{
				case MoveLeftRightDirection.Left:
				case MoveLeftRightDirection.AllLeft:
				OnLayoutMoveLeftRightViewModelMovedLeft( e );
				break;

				case MoveLeftRightDirection.Right:
				case MoveLeftRightDirection.AllRight:
				OnLayoutMoveLeftRightViewModelMovedRight( e );
				break;

				default:
				throw new NotSupportedException( e.Direction.ToString() );
			}
		}
		#endregion

		#region ToolBarPanelsView

		private bool ToolBarPanelsView_Filter( Object item )
		{
			var itemLayout = item as MenuTypeViewModel;
			if ( itemLayout == null )
			{
				return false;
			}
			// Panels list shows only menu types flagged IsToolBar, matching what
			// InitializeToolBars adds.
			return itemLayout.IsToolBar;
		}

		private void ToolBarPanelsView_CurrentChanged( Object sender, EventArgs e )
		{
			// Clears selection only among the currently visible right-side items, then refreshes
			// both views so the right filter picks up the new panel.
			var selectedItems = ToolBarsMoveLeftRightViewModel.RightSideViewItems.Where( o => o.IsSelected ).ToArray();
			foreach ( var item in selectedItems )
			{
				item.IsSelected = false;
			}

			ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.Refresh();
			ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.Refresh();
		}

		#endregion

		#region ToolBarsLeftSideView
		/// <summary>
		/// The toolbars left side lists only Button entries, although InitializeToolBars adds a
		/// layout for every catalog item.
		/// </summary>
		private bool ToolBarsLeftSideView_AdditionalFilter( Object item )
		{
			var itemLayout = item as UIEntryLayoutViewModel;
			if ( itemLayout == null )
			{
				return false;
			}

			return itemLayout.MenuItemType == MenuItemType.Button;
		}
		#endregion

		#region ToolBarsRightSideView
		/// <summary>
		/// The toolbars right side shows buttons whose MenuTypeType equals the selected panel's,
		/// and nothing when no panel is selected.
		/// </summary>
		private bool ToolBarsRightSideView_AdditionalFilter( Object item )
		{
			var itemLayout = item as UIEntryLayoutViewModel;
			if ( itemLayout == null || itemLayout.MenuItemType != MenuItemType.Button )
			{
				return false;
			}

			var selectedMenuType = ToolBarPanelsFilterConditions.SelectedItem;
			if ( selectedMenuType == null )
			{
				return false;
			}

			return itemLayout.MenuTypeType == selectedMenuType.MenuTypeType;
		}
		#endregion

		#region ToolBarsMoveLeftRightViewModel
		/// <summary>
		/// Same gating as the layout tab but against the selected panel, and without the
		/// placed-popup rule for rightward moves.
		/// </summary>
		private void ToolBarsMoveLeftRightViewModel_CanMove( Object sender, CancelMoveLeftRightEventArgs e )
		{
			switch ( e.Direction )
			{
				case MoveLeftRightDirection.Left:
				e.Cancel = !CanChangeMenuGroup || ToolBarPanelsFilterConditions.SelectedItem == null || !ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems.Any();
				break;

				case MoveLeftRightDirection.AllLeft:
				e.Cancel = !CanChangeMenuGroup || ToolBarPanelsFilterConditions.SelectedItem == null || !ToolBarsMoveLeftRightViewModel.RightSideViewItems.Any();
				break;

				case MoveLeftRightDirection.Right:
				e.Cancel = !CanChangeMenuGroup || ToolBarPanelsFilterConditions.SelectedItem == null || !ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.SelectedItems.Any();
				break;

				case MoveLeftRightDirection.AllRight:
				e.Cancel = !CanChangeMenuGroup || ToolBarPanelsFilterConditions.SelectedItem == null || !ToolBarsMoveLeftRightViewModel.LeftSideViewItems.Any();
				break;

				default:
				throw new NotSupportedException( e.Direction.ToString() );
			}
		}

		private void ToolBarsMoveLeftRightViewModel_Moved( Object sender, MoveLeftRightEventArgs<IEnumerable<SelectableUIEntryLayoutViewModel>> e )
		{
			switch ( e.Direction )
			{
				case MoveLeftRightDirection.Left:
				case MoveLeftRightDirection.AllLeft:
				OnToolBarsMoveLeftRightViewModelMovedLeft( e );
				break;

				case MoveLeftRightDirection.Right:
				case MoveLeftRightDirection.AllRight:
				OnToolBarsMoveLeftRightViewModelMovedRight( e );
				break;

				default:
				throw new NotSupportedException( e.Direction.ToString() );
			}
		}
		#endregion

		/// <summary>
		/// Called for both tabs with the item being moved right. Setting e.Value to null refuses
		/// the item, and otherwise a clone replaces it.
		/// </summary>
		private void MoveLeftRightFixedViewModel_RequestNewItem( Object sender, SetEventArgs<SelectableUIEntryLayoutViewModel> e )
		{
			var moveViewModel = sender as MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel>;
			if ( moveViewModel == null )
			{
				return;
			}

			// An application menu already on this pair's right side, under any parent, is refused.
			if ( e.Value.MenuItemType == MenuItemType.ApplicationMenu && GetIsMenuItemIDOnRightSide( moveViewModel, e.Value.MenuItemID ) )
			{
				e.Value = null;
				return;
			}

			// The clone gets ItemLayoutID 0 and an empty RowVersion, so the placed copy is a new
			// layout record and not the left-side catalog instance.
			var clonedItemEntryLayout = e.Value.Model.CloneEx();
			clonedItemEntryLayout.ItemLayoutID = 0;
			clonedItemEntryLayout.RowVersion = new Byte[ 0 ];

			var clonedViewModel = new SelectableUIEntryLayoutViewModel( clonedItemEntryLayout );

			e.Value = clonedViewModel;
		}

		#endregion

		/// <summary>
		/// The base initialization runs first. State must be a MenuPrepopulate; anything else,
		/// including null, throws ArgumentException.
		/// </summary>
		protected override void InitializeCore( Object state )
		{
			base.InitializeCore( state );

			var menuState = state as MenuPrepopulate;
			if ( menuState == null )
			{
				throw new ArgumentException( "Invalid state provided.", "state" );
			}

			// Initialize all the members.
			AllMenuItems = menuState.AllMenuEntries;
			AllMenuTypes = menuState.AllMenuTypes;
			ResourceTypes = menuState.ResourceTypes;

			// All four collections are emptied before refilling, so re-initializing with new state
			// does not append to old items.
			PopupsFilterConditions.ClearItems();
			LayoutMoveLeftRightViewModel.ClearAllItems();

			ToolBarPanelsFilterConditions.ClearItems();
			ToolBarsMoveLeftRightViewModel.ClearAllItems();

			// Initialize MenuBarMenuType
			var menuBarType = AllMenuTypes.Where( o => o.IsMenuBar ).FirstOrDefault();
			if ( menuBarType != null )
			{
				MenuBarMenuType = new MenuTypeViewModel( menuBarType );
			}
			else
			{
				MenuBarMenuType = null;
			}

			// Initialize NoneMenuType
			NoneMenuType = new MenuTypeViewModel( new MenuType { MenuTypeID = 0 } );

			// Initialize the layout based on if a new menu group or we are viewing/editing one
			ModelCollection<UIEntryLayout> menuLayoutModels;

			// Layout source, by precedence: a saved standard group is read with
			// MenuGroupStandardRead, and a saved custom group with MenuGroupRead. An unsaved group
			// (ID 0 or less) uses CloneLayout when given. Otherwise it starts empty, and both
			// right sides start empty.
			if ( MenuGroupViewModel.IsStandard && MenuGroupViewModel.MenuGroupID > 0 )
			{
				menuLayoutModels = RemoteObjects.Invoke<IAdministration, ModelCollection<UIEntryLayout>>( r => r.MenuGroupStandardRead( MenuGroupViewModel.MenuGroupID ) );
			}
			else if ( !MenuGroupViewModel.IsStandard && MenuGroupViewModel.MenuGroupID > 0 )
			{
				menuLayoutModels = RemoteObjects.Invoke<IAdministration, ModelCollection<UIEntryLayout>>( r => r.MenuGroupRead( MenuGroupViewModel.MenuGroupID ) );
			}
			else if ( menuState.CloneLayout != null )
			{
				menuLayoutModels = new ModelCollection<UIEntryLayout>( menuState.CloneLayout );
			}
			else
			{
				menuLayoutModels = new ModelCollection<UIEntryLayout>();
			}

			// Layout is built before toolbars, and both before the roles view model; the two
			// builders throw unless IsInitializing is still true.
			InitializeLayout( menuLayoutModels );
			InitializeToolBars( menuLayoutModels );

			EditMenuGroupUserRolesViewModel.Initialize( menuState );
		}

		/// <summary>
		/// Builds the popups list and the layout move pair from the loaded models. The popups list
		/// takes the synthetic main menu, the placed popups, then unplaced catalog popups. The
		/// right side gets the placed menu bar items, and the left side gets catalog application
		/// menus, menus and buttons.
		/// </summary>
		private void InitializeLayout( ModelCollection<UIEntryLayout> layoutModels )
		{
			if ( !IsInitializing )
			{
				throw new InvalidOperationException( "This method can only be called during initialization." );
			}

			if ( layoutModels == null )
			{
				throw new ArgumentNullException( "layoutModels" );
			}

			// Get all the items that are in the menu bar.
			var layoutMenuBarModels = layoutModels.Where( o => o.MenuItemEntry != null && o.MenuType != null && o.MenuType.IsMenuBar );

			// Get all left, right, and popup items.
			var layoutRightSideModels = new List<UIEntryLayout>();
			// Keyed by MenuItemID, so each popup ID appears once and the first entry added for an
			// ID wins.
			var selectableLayoutList = new Dictionary<Int32, SelectableUIEntryLayoutViewModel>();

			// Create a single collection that has a layout item for each popup.
			var existingPopups = layoutMenuBarModels.Where( o => o.MenuItemEntry.MenuItemType == MenuItemType.Popup || o.MenuItemEntry.MenuItemType == MenuItemType.ApplicationMenu );
			var ExistingPopupIDs = existingPopups.Select( o => o.MenuItemEntry.MenuItemID ).ToArray();
			// Catalog popups and application menus whose IDs are not already placed in this
			// layout.
			var remainingPopups = AllMenuItems.Where( o => ( o.MenuItemType == MenuItemType.Popup || o.MenuItemType == MenuItemType.ApplicationMenu ) && !ExistingPopupIDs.Contains( o.MenuItemID ) );

			// Synthetic root entry with MenuItemID 0 and the localized main menu name. Top-level
			// items carry ParentID 0, so selecting it shows them.
			var mainMenuItem = new UIEntryLayout
			{
				MenuItemEntry = new MenuItemEntry
				{
					MenuItemType = MenuItemType.Popup,
					MenuItemID = 0
				},
				DisplayName = ResourceHolder.GetString( "MainMenu" )
			};

			selectableLayoutList.Add( mainMenuItem.MenuItemEntry.MenuItemID, new SelectableUIEntryLayoutViewModel( mainMenuItem ) );

			// ReSharper disable PossibleMultipleEnumeration
			// Placed the existing ones in the selectableLayoutList
			foreach ( var existingPopup in existingPopups )
			{
				// Duplicate placements of the same popup ID are skipped, keeping the first.
				if ( !selectableLayoutList.ContainsKey( existingPopup.MenuItemEntry.MenuItemID ) )
				{
					selectableLayoutList.Add( existingPopup.MenuItemEntry.MenuItemID, new SelectableUIEntryLayoutViewModel( existingPopup ) );
				}
			}

			// Place the remaining ones in the selectableLayoutList
			foreach ( var remainingPopup in remainingPopups )
			{
				if ( !selectableLayoutList.ContainsKey( remainingPopup.MenuItemID ) )
				{
					selectableLayoutList.Add( remainingPopup.MenuItemID, new SelectableUIEntryLayoutViewModel( CreateUIEntryLayout( remainingPopup ) ) );
				}
			}

			// ReSharper restore PossibleMultipleEnumeration
			#region Gets AllMenuItems (LEFT side from MoveLeftRightControl)
			foreach ( var item in AllMenuItems )
			{
				// Left side: a new layout (DisplayName from Description) for each catalog
				// application menu, menu or button, whether or not it is already placed. Popups
				// are left out here.
				var itemLayout = CreateUIEntryLayout( item );
				switch ( item.MenuItemType )
				{
					case MenuItemType.ApplicationMenu:
					case MenuItemType.Menu:
					case MenuItemType.Button:
					layoutRightSideModels.Add( itemLayout );
					break;
				}
			}
			#endregion

			// Updates are deferred while the lists are filled and the filters are applied once
			// afterward, which avoids re-filtering per added item.
			using ( PopupsFilterConditions.DeferUpdate() )
			{
				// Initialize the PopupsFilterConditions
				PopupsFilterConditions.AllItems.AddRange( selectableLayoutList.Select( o => o.Value ) );

				using ( LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.DeferUpdate() )
				using ( LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.DeferUpdate() )
				{
					Int32 sortOrder = 1;
					int currentParentId = 0;

					if ( MenuGroupViewModel.IsStandard )
					{
						// Standard groups are read in ParentID then DisplayName order, so the
						// renumbering below walks each parent's children together.
						layoutMenuBarModels = layoutMenuBarModels.OrderBy(o => o.ParentID).ThenBy(o => o.DisplayName);
					}

					foreach ( var layoutModel in layoutMenuBarModels )
					{
						SelectableUIEntryLayoutViewModel viewModel;
						// A placed popup reuses the instance already in the popups list, so the
						// same object appears in both lists and edits show in both.
						if ( !selectableLayoutList.TryGetValue( layoutModel.MenuItemEntry.MenuItemID, out viewModel ) )
						{
							viewModel = new SelectableUIEntryLayoutViewModel( layoutModel );
						}

						if ( MenuGroupViewModel.IsStandard )
						{
							// For standard groups, children of ParentID values 25 through 33 get
							// SortOrder renumbered from 1 per parent. Example: three children of
							// 25 then two of 26 get 1, 2, 3 then 1, 2. The first match always
							// resets, because currentParentId starts at 0.
							if ( layoutModel.ParentID == 25 || 
								layoutModel.ParentID == 26 || 
								layoutModel.ParentID == 27 ||
								layoutModel.ParentID == 28 ||
								layoutModel.ParentID == 29 || 
								layoutModel.ParentID == 30 ||
								layoutModel.ParentID == 31 ||
								layoutModel.ParentID == 32 ||
								layoutModel.ParentID == 33 )
							{
								if (currentParentId != layoutModel.ParentID)
								{
									currentParentId = layoutModel.ParentID;
									sortOrder = 1;
								}
								layoutModel.SortOrder = sortOrder;
								sortOrder = sortOrder + 1;
							}

						}

						LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add( viewModel );
					}

					foreach ( var layoutModel in layoutRightSideModels )
					{
						// Each left entry gets its own view model; nothing links it to a matching
						// right-side item.
						var viewModel = new SelectableUIEntryLayoutViewModel( layoutModel );
						LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add( viewModel );
					}
				}
			}

			// Filters run after the deferral blocks end, then each non-empty view selects its
			// first item so the tab opens with a popup and list positions chosen.
			PopupsFilterConditions.ApplyFilter();
			LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.ApplyFilter();
			LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();

			if ( !PopupsFilterConditions.AllItemsView.IsEmpty )
			{
				PopupsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}

			if ( !LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.IsEmpty )
			{
				LayoutMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}

			if ( !LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.IsEmpty )
			{
				LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}
		}
		
		/// <summary>
		/// Fills the toolbar panels list and the toolbars move pair. Placed toolbar items go on the
		/// right, and a fresh layout per catalog item goes on the left, where the left filter hides
		/// non-buttons.
		/// </summary>
		private void InitializeToolBars( ModelCollection<UIEntryLayout> layoutModels )
		{
			if ( !IsInitializing )
			{
				throw new InvalidOperationException( "This method can only be called during initialization." );
			}

			if ( layoutModels == null )
			{
				throw new ArgumentNullException( "layoutModels" );
			}

			// Get all of the toolbar items that in the menu group.
			var existingToolBarItems = layoutModels.Where( o => o.MenuType != null && o.MenuType.IsToolBar ).Select( o => o.CloneEx() ).ToArray();
			var menuItems = AllMenuItems.ToArray();

			var unassignedToolBarItems = new List<UIEntryLayout>();
			foreach ( var item in menuItems )
			{
				// Same shape as CreateUIEntryLayout: DisplayName from Description, ShowText on.
				unassignedToolBarItems.Add( new UIEntryLayout { MenuItemEntry = item, DisplayName = item.Description, ShowText = true } );
			}

			using ( ToolBarPanelsFilterConditions.DeferUpdate() )
			{
				// Deferred so the panel list filters once; ApplyFilter below then shows only
				// IsToolBar types.
				ToolBarPanelsFilterConditions.AllItems.AddRange( AllMenuTypes.Where( o => o.IsToolBar ).Select( o => new MenuTypeViewModel( o ) ) );
			}
			ToolBarPanelsFilterConditions.ApplyFilter();

			using ( ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.DeferUpdate() )
			using ( ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.DeferUpdate() )
			{
				foreach ( var toolBar in existingToolBarItems )
				{
					var viewModel = new SelectableUIEntryLayoutViewModel( toolBar );
					ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add( viewModel );
				}

				foreach ( var toolBar in unassignedToolBarItems )
				{
					var viewModel = new SelectableUIEntryLayoutViewModel( toolBar );
					ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItems.Add( viewModel );
				}
			}
			ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.ApplyFilter();
			ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.ApplyFilter();

			// Prefers the first panel whose MenuTypeType is ToolBar, falling back to the first
			// visible panel. With no toolbar types at all, nothing is selected and the right side
			// stays empty.
			var selectedItem = ToolBarPanelsFilterConditions.AllItemsView.Cast<MenuTypeViewModel>().Where( o => o.MenuTypeType == MenuTypeType.ToolBar ).FirstOrDefault();
			if ( selectedItem != null )
			{
				ToolBarPanelsFilterConditions.AllItemsView.MoveCurrentTo( selectedItem );
			}
			else if ( !ToolBarPanelsFilterConditions.AllItemsView.IsEmpty )
			{
				ToolBarPanelsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}

			if ( !ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.IsEmpty )
			{
				ToolBarsMoveLeftRightViewModel.LeftSideItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}

			if ( !ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.IsEmpty )
			{
				ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}
		}

		/// <summary>
		/// Wraps a catalog entry in a new, unsaved layout that shows its text under the entry's
		/// description; a null entry throws.
		/// </summary>
		private UIEntryLayout CreateUIEntryLayout( MenuItemEntry menuItemEntry )
		{
			if ( menuItemEntry == null )
			{
				throw new ArgumentNullException( "menuItemEntry" );
			}

			var itemEntryLayout = new UIEntryLayout
			{
				MenuItemEntry = menuItemEntry,
				DisplayName = menuItemEntry.Description,
				ShowText = true
			};

			return itemEntryLayout;
		}

		protected override void OnIsInitializingChanged()
		{
			base.OnIsInitializingChanged();

			// CanChangeMenuGroup depends on IsInitializing, so the binding is told to re-read it
			// whenever initialization starts or ends.
			RaiseCanChangeMenuGroupEvents();
		}

		#region DoAddPopupMenuItemCommand

		/// <summary>
		/// Takes the next unplaced popup and opens the edit dialog on it. Only on OK is it added
		/// under the selected popup, after the current last child. After ApplySortOrder's refresh,
		/// it also starts passing the popups list filter.
		/// </summary>
		private void DoAddPopupMenuItemCommand()
		{
			if ( !CanDoAddPopupMenuItemCommand() )
			{
				return;
			}

			var popup = PopupsFilterConditions.SelectedItem;
			if ( popup == null )
			{
				return;
			}

			// GetNextAvailablePopup hands back a popups list entry, so the entry added to the
			// right side is that same shared instance.
			var menuItemType = GetNextAvailablePopup();
			if ( menuItemType == null )
			{
				return;
			}

			if ( EditUIEntryLayoutCore( menuItemType ) )
			{
				LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Add( menuItemType );

				ApplySortOrder( popup, new[] { menuItemType } );

				HasChangedLayout = true;
			}
		}

		private Boolean CanDoAddPopupMenuItemCommand()
		{
			// Besides the usual gates, the command is disabled once every popup except the main
			// menu is placed.
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && GetNextAvailablePopup() != null;
		}

		/// <summary>
		/// Returns the first popups list entry, in insertion order, that is not the main menu and
		/// not on the right side under any parent; null when none remain.
		/// </summary>
		private SelectableUIEntryLayoutViewModel GetNextAvailablePopup()
		{
			var RightSidePopupIDs = GetRightSidePopupIDs();
			var remainingItems = PopupsFilterConditions.AllItems.Where( o => o.MenuItemID != 0 && !RightSidePopupIDs.Contains( o.MenuItemID ) );

			var menuItemType = remainingItems.FirstOrDefault();
			return menuItemType;
		}

		/// <summary>
		/// Scans all right-side items, not just the filtered view, so popups placed under any
		/// parent count.
		/// </summary>
		private Int32[] GetRightSidePopupIDs()
		{
			var rightSidePopups = LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Where( o => o.IsPopupMenuItemType ).Select( o => o.MenuItemID ).ToArray();
			return rightSidePopups;
		}

		/// <summary>
		/// Checks the pair's full right-side collection for the ID, regardless of parent or item
		/// type.
		/// </summary>
		private Boolean GetIsMenuItemIDOnRightSide( MoveLeftRightFixedViewModel<SelectableUIEntryLayoutViewModel> moveViewModel, Int32 menuItemID )
		{
			var isMenuItemIDOnRightSide = moveViewModel.RightSideItemsFilterConditions.AllItems.Any( o => o.MenuItemID == menuItemID );
			return isMenuItemIDOnRightSide;
		}

		#endregion

		#region DoMoveUpMenuItemCommand

		private void DoMoveUpMenuItemCommand()
		{
			if ( !CanDoMoveUpMenuItemCommand() )
			{
				return;
			}

			var item = GetLayoutRightSideSelectedItem();
			if ( item == null )
			{
				return;
			}

			// Previous item is the visible sibling with the largest SortOrder below the selected
			// one. Example: orders 3, 5, 8 with 5 selected swaps 5 and 3. Siblings sharing a
			// SortOrder are never swapped with each other, since the comparison is strict.
			var previousItem = LayoutMoveLeftRightViewModel.RightSideViewItems.Where( o => o.SortOrder < item.SortOrder ).OrderByDescending( o => o.SortOrder ).FirstOrDefault();
			if ( previousItem == null )
			{
				return;
			}

			SwapLayoutSortOrder( item, previousItem );
		}

		private Boolean CanDoMoveUpMenuItemCommand()
		{
			var item = GetLayoutRightSideSelectedItem();
			if ( item == null )
			{
				return false;
			}

			// Enabled only for a single selected item, an editable custom group, a selected popup,
			// and an item not already at the lowest visible SortOrder.
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && PopupsFilterConditions.SelectedItem != null && item.SortOrder > GetLayoutRightSideMinSortOrder();
		}

		#endregion

		#region DoMoveDownMenuItemCommand

		private void DoMoveDownMenuItemCommand()
		{
			if ( !CanDoMoveDownMenuItemCommand() )
			{
				return;
			}

			var item = GetLayoutRightSideSelectedItem();
			if ( item == null )
			{
				return;
			}

			// Mirror of move up: picks the visible sibling with the smallest SortOrder above the
			// selected one.
			var nextItem = LayoutMoveLeftRightViewModel.RightSideViewItems.Where( o => o.SortOrder > item.SortOrder ).OrderBy( o => o.SortOrder ).FirstOrDefault();
			if ( nextItem == null )
			{
				return;
			}

			SwapLayoutSortOrder( item, nextItem );
		}

		private Boolean CanDoMoveDownMenuItemCommand()
		{
			var item = GetLayoutRightSideSelectedItem();
			if ( item == null )
			{
				return false;
			}

			// With no visible items, the max helper returns Int32.MinValue, so this comparison is
			// false and the command disables.
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && PopupsFilterConditions.SelectedItem != null && item.SortOrder < GetLayoutRightSideMaxSortOrder();
		}

		#endregion

		#region DoEditMenuItemCommandCommand

		private void DoEditMenuItemCommand()
		{
			if ( !CanDoEditMenuItemCommand() )
			{
				return;
			}

			var item = GetLayoutRightSideSelectedItem();
			if ( item == null )
			{
				return;
			}

			// The return value is ignored here; EditUIEntryLayoutCore itself sets HasChangedLayout
			// when the item reports changes.
			EditUIEntryLayoutCore( item );
		}

		private Boolean CanDoEditMenuItemCommand()
		{
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && PopupsFilterConditions.SelectedItem != null && GetLayoutRightSideSelectedItem() != null;
		}

		/// <summary>
		/// Returns the selected right-side item only when exactly one is selected; zero or several
		/// yield null, which disables the move and edit commands.
		/// </summary>
		private SelectableUIEntryLayoutViewModel GetLayoutRightSideSelectedItem()
		{
			var selectedItems = LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems;
			var selectedItemCount = selectedItems.Count();
			if ( selectedItemCount != 1 )
			{
				return null;
			}
			return LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems.FirstOrDefault();
		}

		/// <summary>
		/// Sentinel Int32.MinValue for an empty view keeps the "below max" test false.
		/// </summary>
		private Int32 GetLayoutRightSideMaxSortOrder()
		{
			var rightSideItems = LayoutMoveLeftRightViewModel.RightSideViewItems;
			if ( !rightSideItems.Any() )
			{
				return Int32.MinValue;
			}

			var maxSortOrder = rightSideItems.Max( o => o.SortOrder );
			return maxSortOrder;
		}

		/// <summary>
		/// Sentinel Int32.MaxValue for an empty view keeps the "above min" test false.
		/// </summary>
		private Int32 GetLayoutRightSideMinSortOrder()
		{
			var rightSideItems = LayoutMoveLeftRightViewModel.RightSideViewItems;
			if ( !rightSideItems.Any() )
			{
				return Int32.MaxValue;
			}

			var minSortOrder = rightSideItems.Min( o => o.SortOrder );
			return minSortOrder;
		}

		#endregion

		#region DoMoveUpToolBarItemCommand

		private void DoMoveUpToolBarItemCommand()
		{
			if ( !CanDoMoveUpToolBarItemCommand() )
			{
				return;
			}

			var item = GetToolBarRightSideSelectedItem();
			if ( item == null )
			{
				return;
			}

			// Same neighbour search as the layout tab, restricted to buttons visible under the
			// selected panel.
			var previousItem = ToolBarsMoveLeftRightViewModel.RightSideViewItems.Where( o => o.SortOrder < item.SortOrder ).OrderByDescending( o => o.SortOrder ).FirstOrDefault();
			if ( previousItem == null )
			{
				return;
			}

			SwapToolbarSortOrder( item, previousItem );
		}

		private Boolean CanDoMoveUpToolBarItemCommand()
		{
			var item = GetToolBarRightSideSelectedItem();
			if ( item == null )
			{
				return false;
			}

			// Same gating as the layout move up, but tied to the selected toolbar panel.
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && ToolBarPanelsFilterConditions.SelectedItem != null && item.SortOrder > GetToolBarRightSideMinSortOrder();
		}

		#endregion

		#region DoMoveDownMenuItemCommand

		private void DoMoveDownToolBarItemCommand()
		{
			if ( !CanDoMoveDownToolBarItemCommand() )
			{
				return;
			}

			var item = GetToolBarRightSideSelectedItem();
			if ( item == null )
			{
				return;
			}

			var nextItem = ToolBarsMoveLeftRightViewModel.RightSideViewItems.Where( o => o.SortOrder > item.SortOrder ).OrderBy( o => o.SortOrder ).FirstOrDefault();
			if ( nextItem == null )
			{
				return;
			}

			SwapToolbarSortOrder( item, nextItem );
		}

		private Boolean CanDoMoveDownToolBarItemCommand()
		{
			var item = GetToolBarRightSideSelectedItem();
			if ( item == null )
			{
				return false;
			}

			// Move down on toolbars is allowed only when the item is below the largest visible
			// SortOrder.
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && ToolBarPanelsFilterConditions.SelectedItem != null && item.SortOrder < GetToolBarRightSideMaxSortOrder();
		}

		#endregion

		#region DoEditToolBarItemCommandCommand

		private void DoEditToolBarItemCommand()
		{
			if ( !CanDoEditToolBarItemCommand() )
			{
				return;
			}

			var item = GetToolBarRightSideSelectedItem();
			if ( item == null )
			{
				return;
			}

			// Reuses the same dialog path as menu items; only the source list differs.
			EditUIEntryLayoutCore( item );
		}

		private Boolean CanDoEditToolBarItemCommand()
		{
			return !MenuGroupViewModel.IsStandard && !IsInitializing && CanChangeMenuGroup && ToolBarPanelsFilterConditions.SelectedItem != null && GetToolBarRightSideSelectedItem() != null;
		}

		#endregion

		#region EditUIEntryLayoutCore

		/// <summary>
		/// Edits a clone of the item's model in a modal dialog and copies values back only when the
		/// dialog returns true. Returns true only in that case; cancel, close or an exception leave
		/// the model untouched and return false.
		/// </summary>
		[SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
		private Boolean EditUIEntryLayoutCore( UIEntryLayoutViewModel viewModel )
		{
			if ( viewModel == null )
			{
				throw new ArgumentNullException( "viewModel" );
			}

			var return_Value = false;
			var originalModel = viewModel.Model.CloneEx();

			// Data annotation validation is turned off on the temporary view model.
			var tempViewModel = new UIEntryLayoutViewModel( originalModel ) { IsDataAnnotationValidationEnabled = false };

			try
			{
				using ( var vm = new EditUIEntryLayoutViewModel() )
				{
					vm.ResourceTypes = this.ResourceTypes;

					vm.ActiveUIEntryLayout = tempViewModel;

					using ( var window = new EditUIEntryLayoutWindow() )
					{
						// The owner is set before showing and cleared in finally, so it is
						// released even if ShowDialog throws.
						SetWindowOwner( window );
						try
						{
							window.ViewModel = vm;
							window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

							if ( true == window.ShowDialog() )
							{
								// We cloned the model, edited it, and now need to copy the values back to the original model instance.
								originalModel.CopyTo( viewModel.Model );
								// CopyTo writes into the model behind the view model, so bindings
								// are told that every property may have changed.
								viewModel.NotifyAllPropertiesChanged();
								return_Value = true;
							}
						}
						finally
						{
							ClearWindowOwner( window );
						}
					}

					// Cleared before the edit view model is disposed; this line is skipped if an
					// exception escapes the dialog block.
					vm.ActiveUIEntryLayout = null;
				}
			}
			catch ( FacadeException ex )
			{
				// Facade exceptions get their own message box overload; any other exception is
				// shown as a general error, and the method returns false.
				this.ShowMessageBox( ex );
			}
			catch ( Exception ex )
			{
				this.ShowMessageBox( ex, ErrorType.General );
			}

			// Determine if the HasChangeLayout flag needs to be set.
			if ( viewModel.HasChanges )
			{
				HasChangedLayout = true;
			}

			return return_Value;
		}
		#endregion

		/// <summary>
		/// Exactly one selected toolbar item, or null for none or several.
		/// </summary>
		private SelectableUIEntryLayoutViewModel GetToolBarRightSideSelectedItem()
		{
			var selectedItems = ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems;
			var selectedItemCount = selectedItems.Count();
			if ( selectedItemCount != 1 )
			{
				return null;
			}
			return ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.SelectedItems.FirstOrDefault();
		}

		private Int32 GetToolBarRightSideMaxSortOrder()
		{
			var rightSideItems = ToolBarsMoveLeftRightViewModel.RightSideViewItems;
			if ( !rightSideItems.Any() )
			{
				return Int32.MinValue;
			}

			var maxSortOrder = rightSideItems.Max( o => o.SortOrder );
			return maxSortOrder;
		}

		private Int32 GetToolBarRightSideMinSortOrder()
		{
			var rightSideItems = ToolBarsMoveLeftRightViewModel.RightSideViewItems;
			if ( !rightSideItems.Any() )
			{
				return Int32.MaxValue;
			}

			var minSortOrder = rightSideItems.Min( o => o.SortOrder );
			return minSortOrder;
		}

		#region SwapSortOrder

		/// <summary>
		/// Swaps then refreshes the layout right view so its SortOrder sort reflects the new
		/// positions.
		/// </summary>
		private void SwapLayoutSortOrder( UIEntryLayoutViewModel op1, UIEntryLayoutViewModel op2 )
		{
			SwapSortOrderCore( op1, op2 );

			LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.Refresh();
		}

		private void SwapToolbarSortOrder( UIEntryLayoutViewModel op1, UIEntryLayoutViewModel op2 )
		{
			SwapSortOrderCore( op1, op2 );

			ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.Refresh();
		}

		/// <summary>
		/// Exchanges the two SortOrder values and marks the layout changed; a null operand throws.
		/// </summary>
		private void SwapSortOrderCore( UIEntryLayoutViewModel op1, UIEntryLayoutViewModel op2 )
		{
			if ( op1 == null )
			{
				throw new ArgumentNullException( "op1" );
			}
			if ( op2 == null )
			{
				throw new ArgumentNullException( "op2" );
			}

			var sortOrder = op1.SortOrder;
			op1.SortOrder = op2.SortOrder;
			op2.SortOrder = sortOrder;

			HasChangedLayout = true;
		}
		#endregion

		/// <summary>
		/// Appends items under a popup after the visible children. Example: visible SortOrders 0,
		/// 1, 2 and two items gives them 3 and 4; with nothing visible it starts at 0. Each item
		/// also takes the menu bar type, possibly null, and the popup's ID as ParentID.
		/// </summary>
		private void ApplySortOrder( UIEntryLayoutViewModel popup, IEnumerable<SelectableUIEntryLayoutViewModel> items )
		{
			if ( popup == null )
			{
				throw new ArgumentNullException( "popup" );
			}
			if ( items == null )
			{
				return;
			}

			Int32 sortOrder;
			if ( LayoutMoveLeftRightViewModel.RightSideViewItems.Any() )
			{
				sortOrder = LayoutMoveLeftRightViewModel.RightSideViewItems.Max( o => o.SortOrder ) + 1;
			}
			else
			{
				sortOrder = 0;
			}

			foreach ( var item in items )
			{
				var itemLayout = item as UIEntryLayoutViewModel;
				itemLayout.MenuType = MenuBarMenuType;
				itemLayout.ParentID = popup.MenuItemID;
				itemLayout.SortOrder = sortOrder;
				sortOrder++;
			}
			// The popups view is refreshed because placing a popup makes it pass the popups
			// filter.
			PopupsFilterConditions.AllItemsView.Refresh();
			LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.Refresh();
		}

		/// <summary>
		/// Toolbar variant: items get the panel as MenuType and consecutive SortOrders after the
		/// largest visible one; ParentID is left untouched.
		/// </summary>
		private void ApplySortOrder( MenuTypeViewModel menuType, IEnumerable<SelectableUIEntryLayoutViewModel> items )
		{
			if ( menuType == null )
			{
				throw new ArgumentNullException( "menuType" );
			}
			if ( items == null )
			{
				return;
			}

			Int32 sortOrder;
			if ( ToolBarsMoveLeftRightViewModel.RightSideViewItems.Any() )
			{
				sortOrder = ToolBarsMoveLeftRightViewModel.RightSideViewItems.Max( o => o.SortOrder ) + 1;
			}
			else
			{
				sortOrder = 0;
			}

			foreach ( var item in items )
			{
				var itemLayout = item as UIEntryLayoutViewModel;
				itemLayout.MenuType = menuType;
				itemLayout.SortOrder = sortOrder;
				sortOrder++;
			}
			ToolBarsMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItemsView.Refresh();
		}

		/// <summary>
		/// Lazy query over all right-side items whose ParentID equals this item's MenuItemID,
		/// whatever popup is selected.
		/// </summary>
		private IEnumerable<SelectableUIEntryLayoutViewModel> GetDirectChildren( UIEntryLayoutViewModel layoutViewModel )
		{
			if ( layoutViewModel == null )
			{
				throw new ArgumentNullException( "layoutViewModel" );
			}
			var directChildren = LayoutMoveLeftRightViewModel.RightSideItemsFilterConditions.AllItems.Where( o => o.ParentID == layoutViewModel.MenuItemID );
			return directChildren;
		}

		/// <summary>
		/// Items moved left lose their menu type and parent. Their direct children are then
		/// force-moved left as well, so no placed item is left pointing at a removed parent.
		/// </summary>
		private void OnLayoutMoveLeftRightViewModelMovedLeft( EventArgs<IEnumerable<SelectableUIEntryLayoutViewModel>> e )
		{
			foreach ( var layoutModel in e.Value )
			{
				layoutModel.MenuType = NoneMenuType;
				layoutModel.ParentID = 0;

				// Remove the direct children of the item as well.
				LayoutMoveLeftRightViewModel.ForceMoveLeft( GetDirectChildren( layoutModel ).ToArray() );
			}

			// Refreshed so a popup just removed from the right side drops out of the popups list.
			PopupsFilterConditions.AllItemsView.Refresh();
			HasChangedLayout = true;
		}

		private void OnLayoutMoveLeftRightViewModelMovedRight( EventArgs<IEnumerable<SelectableUIEntryLayoutViewModel>> e )
		{
			// Without a selected popup, nothing is stamped and the flag is left alone. CanMove
			// already cancels moves in that state.
			var parent = PopupsFilterConditions.SelectedItem;
			if ( parent == null )
			{
				return;
			}

			ApplySortOrder( parent, e.Value );

			HasChangedLayout = true;
		}

		private void OnToolBarsMoveLeftRightViewModelMovedLeft( EventArgs<IEnumerable<SelectableUIEntryLayoutViewModel>> e )
		{
			foreach ( var layoutModel in e.Value )
			{
				// Toolbar items only lose their panel; they have no parent or children to handle.
				layoutModel.MenuType = NoneMenuType;
			}

			HasChangedLayout = true;
		}

		private void OnToolBarsMoveLeftRightViewModelMovedRight( EventArgs<IEnumerable<SelectableUIEntryLayoutViewModel>> e )
		{
			// Target panel is whichever is selected; with none selected, the move is not stamped.
			var parent = ToolBarPanelsFilterConditions.SelectedItem;
			if ( parent == null )
			{
				return;
			}

			ApplySortOrder( parent, e.Value );

			HasChangedLayout = true;
		}

		/// <summary>
		/// Re-raises the CanChangeMenuGroup notification so bindings and command states that read
		/// it refresh.
		/// </summary>
		private void RaiseCanChangeMenuGroupEvents()
		{
			OnPropertyChanged( () => CanChangeMenuGroup );
		}

	}


}
