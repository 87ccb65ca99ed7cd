/*
 * Drives a searchable quick-launch panel of menu commands. On initialization it asks the server
 * for menu items, pairs each with the command UmsCommands finds for its entry type and adds them
 * to a list sorted and filtered by DisplayName. An extra filter hides entries that are not plain
 * menu items, as well as those for refreshing, the quick launch itself, company switching, logout
 * and payment processing. Show, hide and toggle commands drive ShowQuickLaunch, the focus and
 * scroll events ask the view to move focus or scroll, and running any listed command hides the
 * panel again.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Collections.Specialized;
using System.Windows.Threading;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.UI;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.ViewModels.Information
{
    /// <summary>
    /// Controls the QuickLaunch opened by the Form initially.
    /// </summary>
    public class QuickLaunchViewModel : InitFormViewModelBase
    {
        #region Fields

        /// <summary>
        /// Filterable list of launchable commands; items added to AllItems are hooked up by
        /// MenuItemCommands_AllItemsCollectionChanged.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<MenuItemCommandViewModel> _MenuItemCommands;
        private readonly DelegateCommand _ShowQuickLaunchCommand;
        private readonly DelegateCommand _HideQuickLaunchCommand;
        private readonly DelegateCommand _ToggleQuickLaunchCommand;
        private readonly DelegateCommand _RequestQuickLaunchFocusCommand;
        private readonly DelegateCommand _RequestQuickLaunchListFocusCommand;
        private readonly DelegateCommand _LaunchSelectedItemCommand;

        private bool _ShowQuickLaunch;

        #endregion

        #region Properties

        public bool ShowQuickLaunch
        {
            get { return _ShowQuickLaunch; }
            set
            {
                // Raises the change notification only when the value actually changes.
                if (_ShowQuickLaunch == value) return;
                _ShowQuickLaunch = value;
                OnPropertyChanged(() => ShowQuickLaunch);
            }
        }

        public ICommand ShowQuickLaunchCommand { get { return _ShowQuickLaunchCommand; } }
        public ICommand HideQuickLaunchCommand { get { return _HideQuickLaunchCommand; } }
        public ICommand ToggleQuickLaunchCommand { get { return _ToggleQuickLaunchCommand; } }
        public ICommand RequestQuickLaunchFocusCommand { get { return _RequestQuickLaunchFocusCommand; } }
        public ICommand RequestQuickLaunchListFocusCommand { get { return _RequestQuickLaunchListFocusCommand; } }
        public ICommand LaunchSelectedItemCommand { get { return _LaunchSelectedItemCommand; } }

        public ObservableCollectionFilterConditionsViewModel<MenuItemCommandViewModel> MenuItemCommands { get { return _MenuItemCommands; } }

        #endregion

        #region Constructor

        public QuickLaunchViewModel()
        {
            _ShowQuickLaunchCommand = new DelegateCommand(DoShowQuickLaunchCommand, CanDoShowQuickLaunchCommand);
            _HideQuickLaunchCommand = new DelegateCommand(DoHideQuickLaunchCommand, CanDoHideQuickLaunchCommand);
            _ToggleQuickLaunchCommand = new DelegateCommand(DoToggleQuickLaunchCommand, CanDoToggleQuickLaunchCommand);
            _RequestQuickLaunchFocusCommand = new DelegateCommand(DoRequestQuickLaunchFocusCommand, CanDoRequestQuickLaunchFocusCommand);
            _RequestQuickLaunchListFocusCommand = new DelegateCommand(DoRequestQuickLaunchListFocusCommand, CanDoRequestQuickLaunchListFocusCommand);
            _LaunchSelectedItemCommand = new DelegateCommand(DoLaunchSelectedItemCommand, CanDoLaunchSelectedItemCommand);

            _MenuItemCommands = new ObservableCollectionFilterConditionsViewModel<MenuItemCommandViewModel>();
            // Applied on top of the user's filter text to exclude entries that must not be
            // launched from here.
            _MenuItemCommands.AdditionalFilter = MenuItemCommands_AdditionalFilter;
            _MenuItemCommands.FilterApplied += MenuItemCommands_FilterApplied;
            _MenuItemCommands.AllItemsCollectionChanged += new NotifyCollectionChangedEventHandler(MenuItemCommands_AllItemsCollectionChanged);
            // Sorts the list view by DisplayName ascending, which also decides which item counts
            // as first when one is preselected.
            _MenuItemCommands.AllItemsView.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));
            // Registers DisplayName as the filter field, with a localized header.
            _MenuItemCommands.AddFilterField(ResourceHolder.GetGridHeaders("QuickLaunch.DisplayName"), "DisplayName");
        }

        /// <summary>
        /// Keeps event subscriptions in step with the list: added items are attached and removed
        /// items detached; Move, Replace and Reset change no subscriptions.
        /// </summary>
        void MenuItemCommands_AllItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (MenuItemCommandViewModel item in e.NewItems)
                    {
                        AttachMenuItemCommand(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (MenuItemCommandViewModel item in e.OldItems)
                    {
                        DetachMenuItemCommand(item);
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    break;
                case NotifyCollectionChangedAction.Reset:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false for anything that is not a MenuItemCommandViewModel of type MenuItem.
        /// </summary>
        private bool MenuItemCommands_AdditionalFilter(object item)
        {
            MenuItemCommandViewModel menuItemCommandViewModel = item as MenuItemCommandViewModel;
            if (menuItemCommandViewModel == null) return false;
            if (menuItemCommandViewModel.MenuItemType != MenuItemType.MenuItem) return false;
            
            switch (menuItemCommandViewModel.MenuItemEntryType)
            {
                // These entry types are never offered in the quick launch list.
                case MenuItemEntryType.Refresh:
                case MenuItemEntryType.QuickLaunch:
                case MenuItemEntryType.ArrangeQuickLaunch:
                case MenuItemEntryType.ActiveCompany:
                case MenuItemEntryType.ChangeCompany:
                case MenuItemEntryType.Logout:
                case MenuItemEntryType.ProcessIVRPayment:
                case MenuItemEntryType.ProcessPayment:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// After each filter pass outside initialization, makes sure an item is current and asks
        /// the view to scroll to it.
        /// </summary>
        void MenuItemCommands_FilterApplied(object sender, EventArgs e)
        {
            if (IsInitializing) return;

            // With no selection but a non-empty view, the first item in DisplayName order becomes
            // current.
            if (MenuItemCommands.SelectedItem == null && !MenuItemCommands.AllItemsView.IsEmpty)
            {
                MenuItemCommands.AllItemsView.MoveCurrentToFirst();
            }

            var selectedItem = MenuItemCommands.SelectedItem;
            if (selectedItem != null)
            {
                // The selected item is captured here and passed along through
                // BeginInvokeExpression instead of being raised inline.
                BeginInvokeExpression(() => Events.RaiseEvent(this, RequestScrollToMenuItem, selectedItem));
            }
        }

        void MenuItemCommandViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Each item raises Executed only after its command ran, so launching anything closes the
        /// panel.
        /// </summary>
        void MenuItemCommandViewModel_Executed(object sender, EventArgs e)
        {
            // Close QuickLaunch
            ShowQuickLaunch = false;
        }

        /// <summary>
        /// Loads the command list once the base initialization has run.
        /// </summary>
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);
            InitializeCommands();
        }

        #endregion

        #region Methods

        private void InitializeCommands()
        {
            // Empties the list first; a null or empty server reply then leaves it empty.
            MenuItemCommands.ClearItems();

            var serverMenuItems = RemoteObjects.Invoke<IAdministration, ModelCollection<MenuItemEntry>>(r => r.ListMenuItems());
            if (serverMenuItems == null || serverMenuItems.Count == 0) return; // no menu items

            using (MenuItemCommands.DeferUpdate())
            {
                foreach (var menuItem in serverMenuItems)
                {
                    // Menu items whose entry type has no command in UmsCommands are left out of
                    // the list.
                    var menuItemCommand = UmsCommands.Instance.FindCommand(menuItem.MenuItemEntryType);
                    if (menuItemCommand == null) continue; // skip if the command can't be found (MenuItemCommandViewModel requires ICommand instance to work)
                    var menuItemCommandViewModel = new MenuItemCommandViewModel(menuItem, menuItemCommand);
                    MenuItemCommands.AllItems.Add(menuItemCommandViewModel);
                }
            }

            // Preselect the first item
            if (!MenuItemCommands.AllItemsView.IsEmpty) MenuItemCommands.AllItemsView.MoveCurrentToFirst();
        }

        // ShowQuickLaunch

        private void DoShowQuickLaunchCommand()
        {
            if (!CanDoShowQuickLaunchCommand()) return;
            // Clears earlier filter text so each opening starts with the full list; the focus
            // request goes through BeginInvokeExpression after the panel is marked shown.
            MenuItemCommands.ClearFilterConditionValues();
            ShowQuickLaunch = true;
            BeginInvokeExpression(() => Events.RaiseEvent(this, RequestQuickLaunchFocus));
        }

        private bool CanDoShowQuickLaunchCommand()
        {
            return true;
        }

        // HideQuickLaunch

        private void DoHideQuickLaunchCommand()
        {
            if (!CanDoHideQuickLaunchCommand()) return;
            ShowQuickLaunch = false;
        }

        private bool CanDoHideQuickLaunchCommand()
        {
            return true;
        }

        // ToggleQuickLaunch

        private void DoToggleQuickLaunchCommand()
        {
            if (!CanDoToggleQuickLaunchCommand()) return;
            // Opening repeats the Show path of clearing the filter, showing and requesting focus;
            // closing only hides.
            if (!ShowQuickLaunch)
            {
                MenuItemCommands.ClearFilterConditionValues();
                ShowQuickLaunch = true;
                BeginInvokeExpression(() => Events.RaiseEvent(this, RequestQuickLaunchFocus));
            }
            else
            {
                ShowQuickLaunch = false;
            }
        }

        private bool CanDoToggleQuickLaunchCommand()
        {
            return true;
        }

        // RequestQuickLaunchFocus

        private void DoRequestQuickLaunchFocusCommand()
        {
            if (!CanDoRequestQuickLaunchFocusCommand()) return;
            Events.RaiseEvent(this, RequestQuickLaunchFocus);
        }

        private bool CanDoRequestQuickLaunchFocusCommand()
        {
            // Focus requests are allowed only while the panel is shown.
            return ShowQuickLaunch;
        }

        // RequestQuickLaunchListFocus

        private void DoRequestQuickLaunchListFocusCommand()
        {
            if (!CanDoRequestQuickLaunchListFocusCommand()) return;
            Events.RaiseEvent(this, RequestQuickLaunchListFocus);
        }

        private bool CanDoRequestQuickLaunchListFocusCommand()
        {
            return ShowQuickLaunch;
        }

        // LaunchSelectedItem

        private void DoLaunchSelectedItemCommand()
        {
            if (!CanDoLaunchSelectedItemCommand()) return;
            var menuItemCommand = MenuItemCommands.SelectedItem;
            // Re-checks the selection and its CanExecute here as well, so a direct call with no
            // runnable selection does nothing.
            if (menuItemCommand == null || !menuItemCommand.CanExecute) return;
            // After a successful run the item raises Executed, which hides the panel.
            menuItemCommand.Execute();
        }

        private bool CanDoLaunchSelectedItemCommand()
        {
            // Launching needs the panel shown, a selected item and a wrapped command that can run.
            if (!ShowQuickLaunch) return false;
            var menuItemCommand = MenuItemCommands.SelectedItem;
            return menuItemCommand != null && menuItemCommand.CanExecute;
        }

        // Other

        private void AttachMenuItemCommand(MenuItemCommandViewModel itemViewModel)
        {
            // Subscribes to Executed so running the item closes the panel; DetachMenuItemCommand
            // removes the same handlers.
            if (itemViewModel == null) throw new ArgumentNullException("itemViewModel");
            itemViewModel.PropertyChanged += MenuItemCommandViewModel_PropertyChanged;
            itemViewModel.Executed += MenuItemCommandViewModel_Executed;
        }

        private void DetachMenuItemCommand(MenuItemCommandViewModel itemViewModel)
        {
            if (itemViewModel == null) throw new ArgumentNullException("itemViewModel");
            itemViewModel.PropertyChanged -= MenuItemCommandViewModel_PropertyChanged;
            itemViewModel.Executed -= MenuItemCommandViewModel_Executed;
        }

        #endregion

        #region Events

        public event EventHandler RequestQuickLaunchFocus;
        public event EventHandler RequestQuickLaunchListFocus;
        /// <summary>
        /// Carries the item the view should bring into sight.
        /// </summary>
        public event EventHandler<NORDABEX.UMS.SDK.Common.EventArgs<MenuItemCommandViewModel>> RequestScrollToMenuItem;

        #endregion

        #region Overridden methods

        protected override void OnDispose()
        {
            // Disposes every item, which unhooks each from its wrapped command, before emptying
            // the list.
            foreach (var item in MenuItemCommands.AllItems) item.Dispose();
            MenuItemCommands.ResetItems();
            base.OnDispose();
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("UserInformationPane");
        }

        #endregion
    }
}
