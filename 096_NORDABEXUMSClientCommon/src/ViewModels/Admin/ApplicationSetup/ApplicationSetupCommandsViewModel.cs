/*
 * Drives a setup page that lists menu items, filters them by command-type group and by search
 * text, counts checked items as progress and launches the selected item's command. InitializeCore
 * takes an ApplicationSetupPrepopulate and fills the filter collection, dropping duplicate
 * MenuItemIDs in implementation mode. It then initializes the notes view model, picks a command
 * group from the user's saved setting or from the groups that have executable items, and restores
 * the last selected item. Selection changes flow into the notes and documents view models, and
 * group changes re-run the filter and ask the view to scroll. OnFormClosed saves the group and
 * selection per user for the next InitializeCore, and OnDispose unhooks events and clears the
 * items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.UI;
using System.Windows.Input;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Threading;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;
using System.Windows;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
	using FormMode = NORDABEX.UMS.FWK.UI.FormMode;
	/// <summary>
	/// The item lists stay empty until InitializeCore has run with an ApplicationSetupPrepopulate
	/// state.
	/// </summary>
	public class ApplicationSetupCommandsViewModel : ApplicationSetupPageViewModelBase
	{
		#region Private Variables

		// Primary properties
		private ApplicationSetupCommandType _SelectedCommandType = ApplicationSetupCommandType.None;

		// View models
		private readonly ApplicationSetupNotesViewModel _ApplicationSetupNotesViewModel = null;
		private readonly ApplicationSetupDocumentsViewModel _ApplicationSetupDocumentsViewModel = null;

		// Observable collections
		private readonly ObservableCollectionFilterConditionsViewModel<ApplicationSetupMenuItemViewModel> _MenuItemsFilterConditions = null;

		// Commands
		private readonly DelegateCommand _RequestMenuItemFilterFocusCommand = null;
		private readonly DelegateCommand _RequestMenuItemListFocusCommand = null;
		private readonly DelegateCommand _LaunchSelectedItemCommand = null;

		#endregion
		#region Public Property Members
		#region Primary Property Group

        /// <summary>
        /// A new value switches notes back to view mode, notifies the three flag properties derived
        /// from it, re-filters and asks the view to scroll; an unchanged value returns early so
        /// none of this repeats.
        /// </summary>
        public ApplicationSetupCommandType SelectedCommandType
        {
			get { return _SelectedCommandType; }

			set
            {
                if (_SelectedCommandType == value) { return;  }
                _SelectedCommandType = value;
                ApplicationSetupNotesViewModel.EditMode = FormMode.View;
                OnPropertyChanged(() => SelectedCommandType);
                OnPropertyChanged(() => IsSystemCommandType);
                OnPropertyChanged(() => IsCompanyCommandType);
                OnPropertyChanged(() => IsLookupCommandType);
                // Needed because MenuItemsFilterConditions_Filter reads SelectedCommandType, so
                // the visible rows depend on it.
                MenuItemsFilterConditions.ApplyFilter();
                OnRequestScrollToSelectedMenuItem();
            }
		}

        public bool IsSystemCommandType
        {
            get { return (SelectedCommandType & ApplicationSetupCommandType.System) == ApplicationSetupCommandType.System; }
            set
            {
                if (value)
                {
                    // OR-ing adds the bit and keeps any others, so with Company selected, setting
                    // this true gives System | Company; the setter then re-filters.
                    SelectedCommandType |= ApplicationSetupCommandType.System;
                }
                else
                {
                    // Masking clears this flag and leaves any other group flags as they are.
                    SelectedCommandType &= ~ApplicationSetupCommandType.System;
                }
            }
        }

        public bool IsCompanyCommandType
        {
            get { return (SelectedCommandType & ApplicationSetupCommandType.Company) == ApplicationSetupCommandType.Company; }
            set
            {
                if (value)
                {
                    SelectedCommandType |= ApplicationSetupCommandType.Company;
                }
                else
                {
                    SelectedCommandType &= ~ApplicationSetupCommandType.Company;
                }
            }
        }

        public bool IsLookupCommandType
        {
            get { return (SelectedCommandType & ApplicationSetupCommandType.Lookup) == ApplicationSetupCommandType.Lookup; }
            set
            {
                if (value)
                {
                    SelectedCommandType |= ApplicationSetupCommandType.Lookup;
                }
                else
                {
                    SelectedCommandType &= ~ApplicationSetupCommandType.Lookup;
                }
            }
        }
        #endregion
        #region Grid

		public int ImplementationProgress
        {
            // Counts checked items across AllItems, not just the filtered view, so progress covers
            // every group.
            get { return MenuItemsFilterConditions.AllItems.Where(o => o.IsChecked).Count(); }
        }

        /// <summary>
        /// Upper bound for ImplementationProgress; with 12 loaded items and 5 checked, progress
        /// reads 5 of 12.
        /// </summary>
        public int ImplementationProgressMaximum
        {
            get { return MenuItemsFilterConditions.AllItems.Count(); }
        }

		#endregion
		#region Controls

		public ApplicationSetupNotesViewModel ApplicationSetupNotesViewModel
		{
			get { return _ApplicationSetupNotesViewModel; }
		}

		public ApplicationSetupDocumentsViewModel ApplicationSetupDocumentsViewModel
        {
			get { return _ApplicationSetupDocumentsViewModel; }
		}

		#endregion
		#region Observable Collections

		public ObservableCollectionFilterConditionsViewModel<ApplicationSetupMenuItemViewModel> MenuItemsFilterConditions
		{
			get { return _MenuItemsFilterConditions; }
		}

		public ApplicationSetupMenuItemViewModel SelectedMenuItem
		{
			// Delegates to the filter collection, whose SelectedItemChanged handler raises the
			// change notification and updates the sub view models.
			get { return MenuItemsFilterConditions.SelectedItem; }
			set { MenuItemsFilterConditions.SelectedItem = value; }
		}

		#endregion
		#region Other

		public bool HasSystemItems
		{
            // True only when an item of exactly this type has an executable command; because of
            // the equality test, an item with combined type bits counts toward none of the three.
            get { return MenuItemsFilterConditions.AllItems.Any(o => o.CommandType == ApplicationSetupCommandType.System && o.Command.CanExecute()); }
		}

		public bool HasCompanyItems
		{
            get { return MenuItemsFilterConditions.AllItems.Any(o => o.CommandType == ApplicationSetupCommandType.Company && o.Command.CanExecute()); }
		}

		public bool HasLookupItems
		{
            get { return MenuItemsFilterConditions.AllItems.Any(o => o.CommandType == ApplicationSetupCommandType.Lookup && o.Command.CanExecute()); }
        }

		public bool CanViewDocuments
		{
			// Re-notified whenever AccessManager reports changed permissions.
			get { return AccessHelper.CanView(UMSActivity.ApplicationSetupWizard_AttachmentFunctionality); }
        }

		#endregion
		#region Owners

		public override IWin32Window OwnerForm
		{
			get { return base.OwnerForm; }
			set
			{
				// Each new owner is passed on to both sub view models so all three share the same
				// owner.
				base.OwnerForm = value;
				this.ApplicationSetupNotesViewModel.OwnerForm = value;
				this.ApplicationSetupDocumentsViewModel.OwnerForm = value;
			}
		}

		public override Window OwnerWindow
		{
			get { return base.OwnerWindow; }
			set
			{
				// Mirrors OwnerForm for the WPF window owner.
				base.OwnerWindow = value;
				this.ApplicationSetupNotesViewModel.OwnerWindow = value;
				this.ApplicationSetupDocumentsViewModel.OwnerWindow = value;
			}
		}

		#endregion
		#endregion
		#region Public Command Members

		public ICommand RequestMenuItemFilterFocusCommand
		{
			get { return _RequestMenuItemFilterFocusCommand; }
		}

		public ICommand RequestMenuItemListFocusCommand
		{
			get { return _RequestMenuItemListFocusCommand; }
		}

		public ICommand LaunchSelectedItemCommand
		{
			get { return _LaunchSelectedItemCommand; }
		}

		#endregion
		#region Public Events

		public event EventHandler RequestMenuItemFilterFocus;
		public event EventHandler RequestMenuItemListFocus;
		/// <summary>
		/// Raised through BeginInvokeExpression after filtering and initialization, but directly
		/// from OnRequestScrollToSelectedMenuItem.
		/// </summary>
		public event EventHandler<SDK.Common.EventArgs<ApplicationSetupMenuItemViewModel>> RequestScrollToMenuItem;

		#endregion
		#region Construction and Destruction

		/// <summary>
		/// Builds commands, sub view models and the filter collection; no items are loaded here.
		/// </summary>
		public ApplicationSetupCommandsViewModel(ApplicationSetupViewModel applicationSetupViewModel) 
			: base(applicationSetupViewModel)
		{
			// Creates and initializes the commands. 
			_RequestMenuItemListFocusCommand = new DelegateCommand(DoRequestMenuItemListFocusCommand, CanDoRequestMenuItemListFocusCommand);
			_RequestMenuItemFilterFocusCommand = new DelegateCommand(DoRequestMenuItemFilterFocusCommand, CanDoRequestMenuItemFilterFocusCommand);
			_LaunchSelectedItemCommand = new DelegateCommand(DoLaunchSelectedItemCommand, CanDoLaunchSelectedItemCommand);

			//Set initial CommandType
			this._SelectedCommandType = ApplicationSetupCommandType.None;

			// Creates and initializes the view models.
			_ApplicationSetupNotesViewModel = new ApplicationSetupNotesViewModel(applicationSetupViewModel);
            _ApplicationSetupDocumentsViewModel = new ApplicationSetupDocumentsViewModel(applicationSetupViewModel);
			// Both sub view models report through one handler, which relays only their wait-cursor
			// state.
			_ApplicationSetupNotesViewModel.PropertyChanged += ApplicationSetupSubViewModel_PropertyChanged;
            _ApplicationSetupDocumentsViewModel.PropertyChanged += ApplicationSetupSubViewModel_PropertyChanged;

            // Creates and initializes the filter conditions.
            _MenuItemsFilterConditions = new ObservableCollectionFilterConditionsViewModel<ApplicationSetupMenuItemViewModel>();
			_MenuItemsFilterConditions.SelectedItemChanged += MenuItemsFilterConditions_SelectedItemChanged;
			// The text filter calls GetDisplayNameFilterMatch, so a search text can also match an
			// item's Description.
			_MenuItemsFilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("ApplicationSetupWizard.MenuItems.DisplayName"), "DisplayName", FieldPropertyCompareType.String, null, GetDisplayNameFilterMatch);
			// Applies the command-type and executability rules on top of the text filter.
			_MenuItemsFilterConditions.AdditionalFilter = MenuItemsFilterConditions_Filter;
			_MenuItemsFilterConditions.AllItemsCollectionChanged += MenuItemsFilterConditions_AllItemsCollectionChanged;
			_MenuItemsFilterConditions.FilterApplied += MenuItemsFilterConditions_FilterApplied;

            // Removed again in OnDispose; without that, AccessManager would keep this instance
            // reachable and keep calling it.
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;
        }

        private void AccessManager_PermissionsChanged(object sender, SDK.Common.ChangingEventArgs<DataTable> e)
        {
            OnPropertyChanged(() => CanViewDocuments);
        }


        /// <summary>
        /// Senders that are not a FormViewModelBase are ignored, as are all properties except
        /// UseWaitCursor.
        /// </summary>
        private void ApplicationSetupSubViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FormViewModelBase formViewModelBase = sender as FormViewModelBase;
            if (formViewModelBase == null) { return; }
            switch (e.PropertyName)
            {
                case "UseWaitCursor":
                    UseWaitCursor = formViewModelBase.UseWaitCursor;
                    break;
            }
        }

        #endregion
        #region Private Event Handlers

        /// <summary>
        /// Skipped while initializing, because InitializeCore sets the selection itself; otherwise
        /// an empty selection falls to the first visible row.
        /// </summary>
        private void MenuItemsFilterConditions_FilterApplied(object sender, EventArgs e)
		{
			if (IsInitializing) { return; }

			if (this.SelectedMenuItem == null && this.MenuItemsFilterConditions.AllItemsView.IsEmpty == false)
			{
				this.MenuItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
			}

			// Captured in a local so the queued scroll targets this item even if the selection
			// changes before it runs.
			ApplicationSetupMenuItemViewModel SelectedItem = this.SelectedMenuItem;
			if (SelectedItem != null)
			{
				this.BeginInvokeExpression(() => this.RaiseEvent(RequestScrollToMenuItem, SelectedItem));
			}
		}

		/// <summary>
		/// Keeps the notes and documents view models on the same item as the list.
		/// </summary>
		private void MenuItemsFilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
			OnPropertyChanged(() => this.SelectedMenuItem);
            this.ApplicationSetupNotesViewModel.SelectedMenuItem = this.MenuItemsFilterConditions.SelectedItem;
            this.ApplicationSetupDocumentsViewModel.SelectedMenuItem = this.MenuItemsFilterConditions.SelectedItem;
		}

		/// <summary>
		/// In implementation mode an item must have exactly the selected type and be executable
		/// unless the user is admin. Otherwise None passes every executable item, and any other
		/// value passes items whose bits all lie within it: with System | Company selected, a
		/// Company item gives Company &amp; (System | Company) = Company and passes, while a Lookup
		/// item gives zero and fails. An item typed None passes any selection here.
		/// </summary>
		private bool MenuItemsFilterConditions_Filter(object item)
        {
			ApplicationSetupMenuItemViewModel menuItem = item as ApplicationSetupMenuItemViewModel;
			if (menuItem == null) { return false; }

			ApplicationSetupCommandType commandType = this.SelectedCommandType;

			if (this.IsImplementationMode)
			{
				return menuItem.CommandType == commandType && (AccessManager.IsAdmin || menuItem.CanExecute);
			}
			else 
			{
				return
					(commandType == ApplicationSetupCommandType.None || (menuItem.CommandType & commandType) == menuItem.CommandType)
					&& menuItem.CanExecute;
			}
        }

		/// <summary>
		/// Only Add and Remove are handled: added items are subscribed, removed ones are
		/// unsubscribed and disposed, and progress is re-notified in both cases.
		/// </summary>
		private void MenuItemsFilterConditions_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (ApplicationSetupMenuItemViewModel menuItem in e.NewItems)
					{
						AttachMenuItem(menuItem);
					}
					RaiseImplementationProgressEvents();
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (ApplicationSetupMenuItemViewModel menuItem in e.OldItems)
					{
						DetachMenuItem(menuItem);
						// Removal from AllItems disposes the item, so it must not be reused
						// afterwards.
						menuItem.Dispose();
					}
					RaiseImplementationProgressEvents();
					break;
			}
		}

		/// <summary>
		/// A CanExecute change alters both the filter result and the Has...Items flags; an
		/// IsChecked change alters only the progress counts.
		/// </summary>
		private void MenuItemViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "CanExecute":
					// Queued rather than run inline, so the re-filter happens after this handler
					// returns.
					this.BeginInvoke(new Action(MenuItemsFilterConditions.ApplyFilter));
					RaiseMenuItemCanExecuteEvents();

					if (this.SelectedMenuItem == sender)
					{
						// Only the selected item's executability affects
						// LaunchSelectedItemCommand, so the requery runs only then.
						DelegateCommand.InvalidateRequerySuggested();
					}
					break;
				case "IsChecked":
					RaiseImplementationProgressEvents();
					break;
			}
		}

		#endregion
		#region Private Filter Members

		/// <summary>
		/// Uses the default wildcard rule on both DisplayName and Description; instances that are
		/// not menu items never match.
		/// </summary>
		private bool GetDisplayNameFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
		{
			ApplicationSetupMenuItemViewModel menuItem = instance as ApplicationSetupMenuItemViewModel;
			if (menuItem == null) { return false; }

			return
                FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, menuItem.DisplayName) ||
                FilterConditionsViewModel.GetIsDefaultFilterMatch(searchWildcard, filterValue, menuItem.Description);
		}

		#endregion
		#region Base Implementations

		/// <summary>
		/// Requires a non-null ApplicationSetupPrepopulate and throws otherwise. Order: clear
		/// items, read the saved settings, load items inside DeferUpdate, apply the filter,
		/// initialize notes, then pick the group and restore the selection.
		/// </summary>
		protected override void InitializeCore(object state)
		{
			base.InitializeCore(state);

			// Verifies parameters.
			if (state == null) { throw new ArgumentNullException("state"); }

			ApplicationSetupPrepopulate applicationSetupPrepopulate = state as ApplicationSetupPrepopulate;
			if (applicationSetupPrepopulate == null) { throw new ArgumentException("Type mismatch", "state"); }

			this.MenuItemsFilterConditions.ClearItems();

			Dictionary<int, ApplicationSetupMenuItemViewModel> menuItemViewModelDictionary = null;
			// Read before loading so the stored values can be applied once items exist; ToEnum
			// converts the saved ints.
			ApplicationSetupCommandType lastApplicationSetupCommandType = ClientSettingsManager.Instance.GetLastApplicationSetupCommandType(AccessManager.UserIDNo).ToEnum<ApplicationSetupCommandType>();
			MenuItemEntryType LastMenuItemEntryType = ClientSettingsManager.Instance.GetLastApplicationSetupMenuItem(AccessManager.UserIDNo).ToEnum<MenuItemEntryType>();

			try
			{
				using (this.MenuItemsFilterConditions.DeferUpdate())
				{
					// Outside implementation mode every input item is added and a DisplayName sort
					// is queued; in implementation mode items keep input order.
					if (applicationSetupPrepopulate.IsImplementationMode == false)
					{
						this.BeginInvokeExpression(() => this.MenuItemsFilterConditions.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending)));
						this.MenuItemsFilterConditions.AllItems.AddRange(applicationSetupPrepopulate.MenuItems.Select(o => new ApplicationSetupMenuItemViewModel(o)));
					}
					else 
					{
						menuItemViewModelDictionary = new Dictionary<int, ApplicationSetupMenuItemViewModel>();
						foreach (ApplicationSetupMenuItem menuItem in applicationSetupPrepopulate.MenuItems)
						{
							// Keeps the first item per MenuItemID: IDs 4, 7, 4 give two view
							// models, and the second 4 is dropped.
							if (menuItemViewModelDictionary.ContainsKey(menuItem.MenuItemID) == false)
							{
								ApplicationSetupMenuItemViewModel menuItemViewModel = new ApplicationSetupMenuItemViewModel(menuItem);
								menuItemViewModelDictionary.Add(menuItem.MenuItemID, menuItemViewModel);
								this.MenuItemsFilterConditions.AllItems.Add(menuItemViewModel);
							}
						}
					}
				}

				this.MenuItemsFilterConditions.ApplyFilter();
				// The dictionary is offered to the notes view model only during its Initialize; it
				// stays null outside implementation mode.
				this.ApplicationSetupNotesViewModel.InitialMenuItemDictionary = menuItemViewModelDictionary;

				try
				{
					this.ApplicationSetupNotesViewModel.Initialize(applicationSetupPrepopulate);
				}
				finally
				{
					// Cleared in finally so the reference does not outlive Initialize, even if
					// Initialize throws.
					this.ApplicationSetupNotesViewModel.InitialMenuItemDictionary = null;
				}
			}
			finally
			{
				// In finally so the Has...Items notifications go out even if loading fails.
				RaiseMenuItemCanExecuteEvents();
			}

			// A group is chosen only in implementation mode; outside it SelectedCommandType keeps
			// its value, None after construction.
			if (applicationSetupPrepopulate.IsImplementationMode)
			{
				if (lastApplicationSetupCommandType != ApplicationSetupCommandType.None)
				{
					// The saved group is used only if it still has executable items; each
					// assignment re-filters through the setter.
					if (HasSystemItems && lastApplicationSetupCommandType == ApplicationSetupCommandType.System)
						SelectedCommandType = ApplicationSetupCommandType.System;
					else if (HasCompanyItems && lastApplicationSetupCommandType == ApplicationSetupCommandType.Company)
						SelectedCommandType = lastApplicationSetupCommandType;
					else if (HasLookupItems && lastApplicationSetupCommandType == ApplicationSetupCommandType.Lookup)
						SelectedCommandType = lastApplicationSetupCommandType;
				}

				// Falls back to the first group in System, Company, Lookup order with executable
				// items: saved Lookup with no executable Lookup items, while System has some,
				// yields System.
				if (SelectedCommandType == ApplicationSetupCommandType.None)
				{
					if (HasSystemItems)
						SelectedCommandType = ApplicationSetupCommandType.System;
					else if (HasCompanyItems)
						SelectedCommandType = ApplicationSetupCommandType.Company;
					else if (HasLookupItems)
						SelectedCommandType = ApplicationSetupCommandType.Lookup;
				}
			}

			// Searches the filtered view, so a saved item hidden by the current group is not
			// restored and the first visible row is used instead.
			ApplicationSetupMenuItemViewModel LastMenuItem = MenuItemsFilterConditions.AllItemsView.Cast<ApplicationSetupMenuItemViewModel>().Where(o => o.MenuItemEntryType == LastMenuItemEntryType).FirstOrDefault();

			if (LastMenuItem != null)
			{
				MenuItemsFilterConditions.SelectedItem = LastMenuItem;
				// Queued in the same way as in MenuItemsFilterConditions_FilterApplied, so the
				// view gets it after this method returns.
				this.BeginInvokeExpression(() => this.RaiseEvent(RequestScrollToMenuItem, LastMenuItem));
			}
			else
			{
                if (this.MenuItemsFilterConditions.AllItemsView.IsEmpty == false)
                {
                    this.MenuItemsFilterConditions.AllItemsView.MoveCurrentToFirst();
                }
			}
		}

		protected override void RefreshCore(params object[] state)
		{
			// Always throws, so callers must not refresh this page.
			throw new NotImplementedException("Refreshing is not needed by this class at this time.");
		}

		#endregion
		#region Command Methods

		/// <summary>
		/// The two focus commands only raise events for the view to move keyboard focus; their
		/// can-execute checks always return true.
		/// </summary>
		private void DoRequestMenuItemListFocusCommand()
		{
			if (CanDoRequestMenuItemListFocusCommand() == false) { return; }
			this.RaiseEvent(RequestMenuItemListFocus);
		}

		private bool CanDoRequestMenuItemListFocusCommand()
		{
			return true;
		}

		private void DoRequestMenuItemFilterFocusCommand()
		{
			if (CanDoRequestMenuItemFilterFocusCommand() == false) { return; }
			this.RaiseEvent(RequestMenuItemFilterFocus);
		}

		private bool CanDoRequestMenuItemFilterFocusCommand()
		{
			return true;
		}

		private void DoLaunchSelectedItemCommand()
		{
			// Re-checks the selection and its command here, since they can change between the
			// can-execute query and this call.
			if (CanDoLaunchSelectedItemCommand() == false) { return; }

			ApplicationSetupMenuItemViewModel selectedMenuItem = this.SelectedMenuItem;
			if (selectedMenuItem == null) { return; }
			if (selectedMenuItem.Command == null) { return; }
			if (selectedMenuItem.Command.CanExecute() == false) { return; }

			selectedMenuItem.Command.Execute();
		}

		private bool CanDoLaunchSelectedItemCommand()
		{
			ApplicationSetupMenuItemViewModel selectedMenuItem = this.SelectedMenuItem;
			// Drives the launch button's enabled state; requeried when the selected item's
			// CanExecute changes.
			return selectedMenuItem != null && selectedMenuItem.Command != null && selectedMenuItem.Command.CanExecute();
		}

		#endregion
		#region Private Helper Methods

		/// <summary>
		/// Both counts are re-notified together because adding or removing items changes both.
		/// </summary>
		private void RaiseImplementationProgressEvents()
        {
			OnPropertyChanged(() => ImplementationProgressMaximum);
			OnPropertyChanged(() => ImplementationProgress);
		}

		/// <summary>
		/// Must pair with DetachMenuItem; the collection handler attaches on Add and detaches on
		/// Remove.
		/// </summary>
		private void AttachMenuItem(ApplicationSetupMenuItemViewModel menuItemViewModel)
		{
			if (menuItemViewModel == null) { throw new ArgumentNullException("menuItemViewModel"); }
			menuItemViewModel.PropertyChanged += MenuItemViewModel_PropertyChanged;
		}

		private void DetachMenuItem(ApplicationSetupMenuItemViewModel menuItemViewModel)
		{
			if (menuItemViewModel == null) { throw new ArgumentNullException("menuItemViewModel"); }
			menuItemViewModel.PropertyChanged -= MenuItemViewModel_PropertyChanged;
		}

		/// <summary>
		/// Called after loading and whenever an item's CanExecute changes, since either can change
		/// all three flags.
		/// </summary>
		private void RaiseMenuItemCanExecuteEvents()
		{
			OnPropertyChanged(() => HasSystemItems);
			OnPropertyChanged(() => HasCompanyItems);
			OnPropertyChanged(() => HasLookupItems);
		}

		/// <summary>
		/// Raises synchronously, unlike the queued scroll requests, and does nothing without a
		/// selection.
		/// </summary>
		private void OnRequestScrollToSelectedMenuItem()
		{
			ApplicationSetupMenuItemViewModel SelectedMenuItemViewModel = MenuItemsFilterConditions.SelectedItem;
			if (SelectedMenuItemViewModel == null) { return; }
			this.RaiseEvent(RequestScrollToMenuItem, SelectedMenuItemViewModel);
		}

		#endregion

		protected override void OnFormClosed(object sender, FormClosingEventArgs e)
		{
            // Saves the group as an int for the current user; InitializeCore reads it back and
            // converts it with ToEnum.
            ClientSettingsManager.Instance.SetLastApplicationSetupCommandType(AccessManager.UserIDNo, (int)SelectedCommandType);

			var menuItem = MenuItemsFilterConditions.SelectedItem;
			if (menuItem != null)
            {
                ClientSettingsManager.Instance.SetLastApplicationSetupMenuItem(AccessManager.UserIDNo, (int)menuItem.MenuItemEntryType);
            }
            else
            {
                // Written when nothing is selected, replacing any earlier saved item.
                ClientSettingsManager.Instance.SetLastApplicationSetupMenuItem(AccessManager.UserIDNo, 0);
            }
        }
		/// <summary>
		/// Disposes both sub view models, unhooks the permissions event and clears items before
		/// base disposal.
		/// </summary>
		protected override void OnDispose()
        {
            _ApplicationSetupNotesViewModel.Dispose();
			_ApplicationSetupDocumentsViewModel.Dispose();

            AccessManager.PermissionsChanged -= AccessManager_PermissionsChanged;
			MenuItemsFilterConditions.ClearItems();
			base.OnDispose();
		}
	}
}
