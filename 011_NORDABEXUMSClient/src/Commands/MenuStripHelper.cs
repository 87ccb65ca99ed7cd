using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Commands.ToolStrips;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.ToolStrip;
using NORDABEX.UMS.FWK.UI.ToolStrip.ColorTables;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Commands
{
    /// <summary>
    /// helper that creates a menu strip for the group
    /// </summary>
    public class MenuStripHelper
    {
        //----------------------------------------------------------------------
        #region Members

        private readonly bool MainMenuNormalCase;

        #endregion Members


        //----------------------------------------------------------------------
        #region Constructors

        /// <summary>
        /// creates an instance of the helper
        /// </summary>
        public MenuStripHelper()
        {
            // The case setting is read once per helper instance. A change takes effect only in
            // helpers created after it.
            MainMenuNormalCase = ClientSettingsManager.Instance.GetMainMenuNormalCase(AccessManager.UserIDNo);
        }

        #endregion Constructors


        //----------------------------------------------------------------------
        #region Create Menu by Group

        /// <summary>
        /// creates a menu strip with the menu groups as defined
        /// </summary>
        /// <param name="menuGroupID">the menu group id</param>
        /// <param name="menuGroupType">the menu group type</param>
        /// <param name="userIDNo">id of the user</param>
        /// <returns>returns a <see cref="UmsMenu"/> instance constructed from the menu layouts specified</returns>
        public UmsMenu CreateMenuStrip(int menuGroupID, MenuGroupType menuGroupType, int userIDNo)
        {
            ModelCollection<UIEntryLayout> UIEntries;
            switch (menuGroupType)
            {
                // Any group type not handled below is rejected instead of building an empty menu.
                default:
                    throw new NotImplementedException(menuGroupType.ToString());
                case MenuGroupType.StandardDeployed:
                    UIEntries = RemoteObjects.Invoke<IAdministration, ModelCollection<UIEntryLayout>>(obj => obj.MenuGroupStandardRead(menuGroupID));
                    // Only a deployed group requires a non-empty layout. A missing deployed layout
                    // is reported as a deploy error.
                    if (UIEntries == null || UIEntries.Count == 0) { throw new InvalidOperationException(ResourceHolder.GetMessage(ClientExceptionName.ADMIN_MISSINGMENU_ERRORDEPLOY)); }
                    break;
                // A group the user made in the customizer is read by its ID, as its editor reads it.
                case MenuGroupType.Custom:
                case MenuGroupType.Standard:
                    UIEntries = RemoteObjects.Invoke<IAdministration, ModelCollection<UIEntryLayout>>(obj => obj.MenuGroupRead(menuGroupID));
                    break;
            }

            var groups = RemoteObjects.Invoke<IAdministration, ModelCollection<MenuGroup>>(obj => obj.ListMenuGroupsByUser(userIDNo));

            //construct a menu strip based on the menu group objects
            NordabexMenuStrip MainMenuStrip = new NordabexMenuStrip() { Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow };
            Dictionary<MenuItemEntryType, List<UIEntryLayoutToolStripMenuItem>> MenuItemCache = new Dictionary<MenuItemEntryType, List<UIEntryLayoutToolStripMenuItem>>();

            // Order matters. The main menu must be loaded first, because the window list and
            // custom report steps look up entries in MenuItemCache that only this call fills.
            LoadMainMenuStrip(MainMenuStrip, MenuItemCache, UIEntries.Where(o => o.MenuType != null && o.MenuType.IsMenuBar), menuGroupType);
            LoadMainMenuStripContextMenu(MainMenuStrip, groups, menuGroupID, menuGroupType);
            LoadMdiWindowListItem(MainMenuStrip, MenuItemCache, groups, menuGroupID, menuGroupType);
            LoadCustomReportItems(MainMenuStrip, MenuItemCache, userIDNo, menuGroupType);

            //determine and event hook the tool strips
            UmsToolStrip TopToolStrip, LeftToolStrip, RightToolStrip, BottomToolStrip;
            var ToolbarItems = UIEntries.Where(o => o.MenuType != null && o.MenuType.IsToolBar);
            LoadToolBars(ToolbarItems, out TopToolStrip, out LeftToolStrip, out RightToolStrip, out BottomToolStrip);
            LoadToolBarStripContextMenu(TopToolStrip, groups, menuGroupID, menuGroupType);
            LoadToolBarStripContextMenu(LeftToolStrip, groups, menuGroupID, menuGroupType);
            LoadToolBarStripContextMenu(RightToolStrip, groups, menuGroupID, menuGroupType);
            LoadToolBarStripContextMenu(BottomToolStrip, groups, menuGroupID, menuGroupType);
            // Only toolbar entries of type Form that are flagged OpenAtLogin are opened at login.
            // Menu bar entries are never auto-opened.
            var autoOpenMenuItemsArray = ToolbarItems.Where(o => o.OpenAtLogin && o.MenuItemEntry != null && o.MenuItemEntry.MenuItemType == MenuItemType.Form).Select(o => o.MenuItemEntry.MenuItemEntryType).ToArray();
            UMSMenuTheme UMSMenuThemeKey;

            // Any failure while reading the theme setting falls back to the Standard theme, so a
            // bad setting never blocks the menu from building.
            try
            {
                UMSMenuThemeKey = (UMSMenuTheme)ClientSettingsManager.Instance.GetUMSMenuTheme(AccessManager.UserIDNo);
            }
            catch
            {
                UMSMenuThemeKey = UMSMenuTheme.Standard;
            }

            // This runs after every context menu has been created, because it sets their
            // renderers. A single renderer instance is shared by all ten strips.
            if (UMSMenuThemeKey == UMSMenuTheme.Dark)
            {
                var darkThemeRenderer = new CustomUMSThemeStripRenderer(new DarkThemeColorTable());
                MainMenuStrip.Renderer = darkThemeRenderer;
                MainMenuStrip.ContextMenuStrip.Renderer = darkThemeRenderer;
                TopToolStrip.Renderer = darkThemeRenderer;
                TopToolStrip.ContextMenuStrip.Renderer = darkThemeRenderer;
                LeftToolStrip.Renderer = darkThemeRenderer;
                LeftToolStrip.ContextMenuStrip.Renderer = darkThemeRenderer;
                RightToolStrip.Renderer = darkThemeRenderer;
                RightToolStrip.ContextMenuStrip.Renderer = darkThemeRenderer;
                BottomToolStrip.Renderer = darkThemeRenderer;
                BottomToolStrip.ContextMenuStrip.Renderer = darkThemeRenderer;
            }

            //return the constructed menu
            return new UmsMenu(MainMenuStrip, TopToolStrip, LeftToolStrip, RightToolStrip, BottomToolStrip, autoOpenMenuItemsArray);
        }

        #endregion Create Menu by Group


        //----------------------------------------------------------------------
        #region Load Menus

        /// <summary>
        /// loads the main menu items for the group into the menu strip's cache
        /// </summary>
        /// <param name="mainMenuStrip">the main menu strip object</param>
        /// <param name="menuItemCache">the menu item cache</param>
        /// <param name="menuLayout">the menu layout objects</param>
        /// <param name="menuGroupType">the menu group type</param>
        void LoadMainMenuStrip(MenuStrip mainMenuStrip, Dictionary<MenuItemEntryType, List<UIEntryLayoutToolStripMenuItem>> menuItemCache, IEnumerable<UIEntryLayout> menuLayout, MenuGroupType menuGroupType)
        {
            // All three inputs are checked up front, so nothing is half-built when one of them is
            // missing.
            if (mainMenuStrip == null) { throw new ArgumentNullException("mainMenuStrip"); }
            if (menuLayout == null) { throw new ArgumentNullException("menuLayout"); }
            if (menuItemCache == null) { throw new ArgumentNullException("menuItemCache"); }

            // The Disposed hook is attached before any items are added. It later disposes the
            // context menu that is set on this strip.
            AttachMainMenuStrip(mainMenuStrip);
            LoadMainMenuStripRecurse(mainMenuStrip, menuItemCache, null, menuLayout, 0, menuGroupType);
        }
        /// <summary>
        /// loads the main menu items for the group into the menu strip's cache
        /// </summary>
        /// <param name="mainMenuStrip">the main menu strip object</param>
        /// <param name="menuItemCache">the menu item cache</param>
        /// <param name="toolStripMenuItem">the parent tool strip menu item</param>
        /// <param name="menuLayout">the menu layout objects</param>
        /// <param name="ParentID">the parent id of the <see cref="UIEntryLayout"/> obects.  use 0 for the top level entries in the menu layout</param>
        /// <param name="menuGroupType">the menu group type</param>
        private void LoadMainMenuStripRecurse(MenuStrip mainMenuStrip, Dictionary<MenuItemEntryType, List<UIEntryLayoutToolStripMenuItem>> menuItemCache, UmsToolStripMenuItem toolStripMenuItem, IEnumerable<UIEntryLayout> menuLayout, int ParentID, MenuGroupType menuGroupType)
        {
            //the currently selected records
            var CurrentLayouts = (menuGroupType == MenuGroupType.StandardDeployed && (ParentID == 25 || ParentID == 26 || ParentID == 27 ||
                                                                            ParentID == 28 || ParentID == 29 || ParentID == 30 ||
                                                                            ParentID == 31 || ParentID == 32 || ParentID == 33)) ?
                                  menuLayout.Where(o => o.ParentID == ParentID).OrderBy(o => o.DisplayName) :
                                  menuLayout.Where(o => o.ParentID == ParentID).OrderBy(o => o.SortOrder);

            //create new UI Elements based off the selected menu items
            if (CurrentLayouts != null)
            {
                // Each layout becomes an item and is cached under its MenuItemEntryType. A type
                // can hold several items, so later steps that add to the cache reach every copy.
                // Children are the layouts whose ParentID equals this entry's
                // MenuItemEntry.MenuItemID, so a layout that leads back to one of its own
                // ancestors would recurse without end. For a deployed group, the children of
                // parents 25 to 33 are ordered by DisplayName. All other children are ordered by
                // SortOrder.
                foreach (var CurrentLayout in CurrentLayouts)
                {
                    //create the new UI Element
                    var CurrentMenuItem = new UIEntryLayoutToolStripMenuItem(CurrentLayout);

                    //determine if the cache already contains an entry and add the item to the cache
                    List<UIEntryLayoutToolStripMenuItem> CachedMenuItems;
                    if (!menuItemCache.TryGetValue(CurrentMenuItem.MenuItemEntryType, out CachedMenuItems))
                    {
                        CachedMenuItems = new List<UIEntryLayoutToolStripMenuItem>();
                        menuItemCache.Add(CurrentMenuItem.MenuItemEntryType, CachedMenuItems);
                    }
                    CachedMenuItems.Add(CurrentMenuItem);

                    //add the menu item to the menu strip
                    if (ParentID > 0 && toolStripMenuItem != null)
                    {
                        toolStripMenuItem.AddDropDownItem(CurrentMenuItem);
                    }
                    else
                    {
                        // Only top-level captions are upper-cased, using the current UI culture,
                        // unless the user chose normal case. Drop-down captions always keep their
                        // stored case.
                        if (!MainMenuNormalCase && !string.IsNullOrEmpty(CurrentMenuItem.Text))
                        {
                            CurrentMenuItem.Text = CurrentMenuItem.Text.ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
                        }
                        mainMenuStrip.Items.Add(CurrentMenuItem);
                    }

                    //call self using the new response layout id as the ParentID
                    LoadMainMenuStripRecurse(mainMenuStrip, menuItemCache, CurrentMenuItem, menuLayout, CurrentLayout.MenuItemEntry.MenuItemID, menuGroupType);
                }
            }
        }

        /// <summary>
        /// loads the Window entry into the UI from either a previously loaded Window entry with it's children reset or creates a new Window entry
        /// </summary>
        /// <param name="mainMenuStrip">The menu strip from which to load the Window element into</param>
        /// <param name="menuItemCache">the list of current menu items for the menu strip</param>
        /// <param name="userMenuGroups">the available menu groups</param>
        /// <param name="menuGroupID">the id of the menu group the user has currently selected</param>
        /// <param name="menuGroupType">the type of the menu group the user has currently selected</param>
        void LoadMdiWindowListItem(MenuStrip mainMenuStrip, Dictionary<MenuItemEntryType, List<UIEntryLayoutToolStripMenuItem>> menuItemCache, ModelCollection<MenuGroup> userMenuGroups, int menuGroupID, MenuGroupType menuGroupType)
        {
            //check for nulls
            if (mainMenuStrip == null) { throw new ArgumentNullException("mainMenuStrip"); }
            if (menuItemCache == null) { throw new ArgumentNullException("menuItemCache"); }

            //create the new UI Element
            List<UIEntryLayoutToolStripMenuItem> TopEntries;
            ToolStripMenuItem DynamicWindowMenuItem;

            //determine if a menu item was created from the previous layout
            if (menuItemCache.TryGetValue(MenuItemEntryType.Window, out TopEntries) && TopEntries.Count > 0)
            {
                //we loaded a previous windows object... use it to save the MDI highlight from resetting on the popup

                DynamicWindowMenuItem = TopEntries[0];
                // The cached Window entry is reused so the MDI highlight is not reset when it pops
                // up. Its children are supplied here by the window list and the group switcher
                // instead of by the layout.
                TopEntries[0].RequireDropDownItems = false;
            }
            else
            {
                // The layout had no Window entry, so a fresh one is created and appended after all
                // the other top-level items.
                DynamicWindowMenuItem = CreateNewWindowMenuItem();

                //add the item to the menu strip since it wasn't found
                mainMenuStrip.Items.Add(DynamicWindowMenuItem);
            }

            //set the main menu items Window List pointer
            mainMenuStrip.MdiWindowListItem = DynamicWindowMenuItem;

            //Sets up the remaining window menu items
            SetupWindowMenuItem(DynamicWindowMenuItem, userMenuGroups, menuGroupID, menuGroupType);
        }

        private ToolStripMenuItem CreateNewWindowMenuItem()
        {
            NordabexToolStripMenuItem NewWindowMenuItem = new NordabexToolStripMenuItem() { Text = ResourceHolder.GetString("mnuWindows") };
            NordabexMenuStrip.SetItemVistaFont(NewWindowMenuItem, false);

            return NewWindowMenuItem;
        }

        private void SetupWindowMenuItem(ToolStripMenuItem windowMenuItem, ModelCollection<MenuGroup> userMenuGroups, int menuGroupID, MenuGroupType menuGroupType)
        {
            //check for nulls
            if (windowMenuItem == null) { throw new ArgumentNullException("windowMenuItem"); }
            if (userMenuGroups == null) { throw new ArgumentNullException("userMenuGroups"); }

            // Without any menu groups no switcher is added. The Window item then only shows the
            // MDI window list.
            if (!userMenuGroups.Any())
            {
                return;
            }

            //create the UI element
            var Popup = CreateMenuGroupSwitcherPopup(userMenuGroups, menuGroupID, menuGroupType);
            // A UmsToolStripMenuItem gets its child through AddDropDownItem rather than straight
            // through DropDownItems.
            if (windowMenuItem is UmsToolStripMenuItem)
            {
                ((UmsToolStripMenuItem)windowMenuItem).AddDropDownItem(Popup);
            }
            else
            {
                windowMenuItem.DropDownItems.Add(Popup);
            }
            // Called only after all group children have been added, so availability reflects the
            // final contents.
            Popup.UpdatePopupAvailable();
        }

        private MenuGroupToolStripMenuItem CreateMenuGroupSwitcherPopup(ModelCollection<MenuGroup> userMenuGroups, int menuGroupID, MenuGroupType menuGroupType)
        {
            if (userMenuGroups == null) { throw new ArgumentNullException("userMenuGroups"); }

            // The root popup carries no group and only holds one child per group, sorted by name.
            MenuGroupToolStripMenuItem Popup = new MenuGroupToolStripMenuItem((MenuGroup)null);
            foreach (var UserMenuGroup in userMenuGroups.OrderBy(o => o.Name))
            {
                var MenuStripItem = new MenuGroupToolStripMenuItem(UserMenuGroup);
                // The current group is matched on both ID and type, so groups with the same ID but
                // a different type stay unchecked.
                if (UserMenuGroup.MenuGroupID == menuGroupID && UserMenuGroup.MenuGroupType == menuGroupType)
                {
                    MenuStripItem.Checked = true;
                }

                Popup.AddDropDownItem(MenuStripItem);
            }

            return Popup;
        }

        /// <summary>
        /// loads the custom reports into sub menu entries from the item cache
        /// </summary>
        /// <param name="mainMenuStrip">the main menu strip object</param>
        /// <param name="menuItemCache">the menu item cache</param>
        /// <param name="userIDNo">the id of the user</param>
        /// <param name="menuGroupType">the menu group type</param>
        private void LoadCustomReportItems(MenuStrip mainMenuStrip, Dictionary<MenuItemEntryType, List<UIEntryLayoutToolStripMenuItem>> menuItemCache, int userIDNo, MenuGroupType menuGroupType)
        {
            if (mainMenuStrip == null) { throw new ArgumentNullException("mainMenuStrip"); }
            if (menuItemCache == null) { throw new ArgumentNullException("menuItemCache"); }

            // Custom reports come from the report service for this user, independent of the menu
            // group layout.
            var CustomReportMenuItems = RemoteObjects.Invoke<IReport, IEnumerable<CustomReport>>(obj => obj.GetReportCustomMenuItems(userIDNo));
            if (menuGroupType == MenuGroupType.StandardDeployed)
            {
                // Deployed groups sort reports by parent and then by name, so the top-level
                // reports (parent 0) are built before the reports that hang off them.
                CustomReportMenuItems = CustomReportMenuItems.OrderBy(o => o.ParentMenuID).ThenBy(o => o.Name);
            }

            // Only private reports with a ReportListID of 10000 or more are checked with the
            // server. Every other report is treated as accessible.
            var PrivateCustomReportIDs = CustomReportMenuItems.Where(o => (o.IsPrivate && o.ReportListID >= 10000)).Select(o => o.ReportListID).ToArray();
            // The permission call is skipped when there is nothing to check. PermissibleReports is
            // then null, which the loop below treats as no access for the checked kind.
            var PermissibleReports = PrivateCustomReportIDs.Length > 0 ? RemoteObjects.Invoke<IReport, Dictionary<int, Boolean>>(obj => obj.GetReportsUserHasPermission(PrivateCustomReportIDs, userIDNo)) : null; //this call checks old reports (negative ReportListIDs) and new reports (positive ReportListIDs)

            Dictionary<int, CustomReportToolStripMenuItem> MenuLookup = new Dictionary<int, CustomReportToolStripMenuItem>();
            foreach (var CurrentReportMenuItem in CustomReportMenuItems)
            {
                bool HasAccess;
                if (CurrentReportMenuItem.IsPrivate && CurrentReportMenuItem.ReportListID >= 10000)
                {
                    // A checked report that the server does not return in the dictionary is shown
                    // as not accessible.
                    if (PermissibleReports == null || PermissibleReports.TryGetValue(CurrentReportMenuItem.ReportListID, out HasAccess) == false)
                    {
                        HasAccess = false;
                    }
                }
                else
                {
                    HasAccess = true;
                }

                List<UIEntryLayoutToolStripMenuItem> CachedMenuItems;
                CustomReportToolStripMenuItem ParentEntry = null;

                // A report with a ParentMenuID goes under a known report category entry from the
                // cache. Otherwise it goes under a top-level custom report built earlier in this
                // loop. Parents must therefore come before their children. For a deployed group
                // the sort on ParentMenuID puts the zero-parent entries first. For other groups
                // the server order must do this, or the child falls back to the general report
                // entries.
                if (CurrentReportMenuItem.ParentMenuID > 0)
                {
                    switch (CurrentReportMenuItem.ParentMenuID)
                    {
                        case (int)MenuCategory.Addresses: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportAddress, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.People: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportPeopleOrg, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.Policy: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportPolicy, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.Service: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportServicePotholeSR, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.Licensing: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportLicensing, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.Tax: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportTax, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.Fine: if (!menuItemCache.TryGetValue(MenuItemEntryType.ReportFine, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        case (int)MenuCategory.Utility: if (!menuItemCache.TryGetValue(MenuItemEntryType.Report, out CachedMenuItems)) { CachedMenuItems = null; } break;
                        // An unknown parent ID can only be matched against top-level custom
                        // reports that are already in MenuLookup.
                        default:
                            CachedMenuItems = null;

                            if (!MenuLookup.TryGetValue(CurrentReportMenuItem.ParentMenuID, out ParentEntry)) { ParentEntry = null; }

                            break;
                    }

                    if (ParentEntry != null)
                    {
                        ParentEntry.AddDropDownItem(new CustomReportToolStripMenuItem(CurrentReportMenuItem, HasAccess));
                    }
                    else
                    {
                        // There is no category entry and no custom parent. The report then goes
                        // under the Report entries, or under WindowCustomReportEntry when no
                        // Report entries exist, so it is not dropped.
                        if (CachedMenuItems == null) //pickup priority items that should not be parented at zero
                        {
                            if (!menuItemCache.TryGetValue(MenuItemEntryType.Report, out CachedMenuItems) && !menuItemCache.TryGetValue(MenuItemEntryType.WindowCustomReportEntry, out CachedMenuItems))
                            {
                                CachedMenuItems = null;
                            }
                        }

                        if (CachedMenuItems != null)
                        {
                            // The report is added to every cached copy of the entry type, so each
                            // place the layout shows that entry gets its own copy.
                            foreach (var CachedMenuItem in CachedMenuItems)
                            {
                                CachedMenuItem.AddDropDownItem(new CustomReportToolStripMenuItem(CurrentReportMenuItem, HasAccess));
                            }
                        }
                    }
                }
                else if (!MenuLookup.ContainsKey(CurrentReportMenuItem.MenuID))
                {
                    // Top-level reports are kept once per MenuID, and later duplicates are
                    // ignored. A report is registered in MenuLookup even when no
                    // WindowCustomReportEntry exists, so its children still attach to it, but none
                    // of them appears in the menu.
                    CustomReportToolStripMenuItem ReportMenu = new CustomReportToolStripMenuItem(CurrentReportMenuItem, HasAccess);
                    MenuLookup.Add(CurrentReportMenuItem.MenuID, ReportMenu);
                    if (menuItemCache.TryGetValue(MenuItemEntryType.WindowCustomReportEntry, out CachedMenuItems) && CachedMenuItems.Count > 0)
                    {
                        CachedMenuItems[0].AddDropDownItem(ReportMenu);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the tool bars from the UI Entries
        /// </summary>
        /// <param name="layoutItems">The UI Entry objects</param>
        /// <param name="TopToolStrip">the top tool strip object</param>
        /// <param name="LeftToolStrip">the left tool strip object</param>
        /// <param name="RightToolStrip">the right tool strip object</param>
        /// <param name="BottomToolStrip">the bottom tool strip object</param>
        private void LoadToolBars(IEnumerable<UIEntryLayout> layoutItems, out UmsToolStrip TopToolStrip, out UmsToolStrip LeftToolStrip, out UmsToolStrip RightToolStrip, out UmsToolStrip BottomToolStrip)
        {
            if (layoutItems == null) { throw new ArgumentNullException("layoutItems"); }

            //define the special tool strips
            TopToolStrip = new UmsToolStrip() { Stretch = true, ForceOverflowDataBinding = true };
            LeftToolStrip = new UmsToolStrip() { Stretch = true, ForceOverflowDataBinding = true };
            RightToolStrip = new UmsToolStrip() { Stretch = true, ForceOverflowDataBinding = true };
            BottomToolStrip = new UmsToolStrip() { Stretch = true, ForceOverflowDataBinding = true };

            //iterate through the ui elements and add them to the specified toostrip
            //NOTE1: these is an added check for a null menu item entry object... it shouldn't be null, but it's been showing up once in awhile
            UmsToolStrip CurrentToolStrip = null;
            // Items are placed in SortOrder across all four toolbars. Entries with no
            // MenuItemEntry or MenuType are skipped. A menu type that is not one of the four
            // toolbar sides is skipped by continue before a strip is chosen.
            foreach (var LayoutItem in layoutItems.OrderBy(o => o.SortOrder))
            {
                if (LayoutItem.MenuItemEntry != null && LayoutItem.MenuType != null)
                {
                    switch (LayoutItem.MenuType.MenuTypeID.ToEnum<MenuTypeType>())
                    {
                        case MenuTypeType.ToolBarLeft: CurrentToolStrip = LeftToolStrip; break;
                        case MenuTypeType.ToolBarTop: CurrentToolStrip = TopToolStrip; break;
                        case MenuTypeType.ToolBarRight: CurrentToolStrip = RightToolStrip; break;
                        case MenuTypeType.ToolBarBottom: CurrentToolStrip = BottomToolStrip; break;
                        default: continue;
                    }

                    var ButtonItem = new UIEntryLayoutToolStripButton(LayoutItem);
                    CurrentToolStrip.AddToolStripItem(ButtonItem);
                }
            }

            var LabelItem = new ToolStripLabel() { Text = ResourceHolder.GetString("lcgCompany"), Alignment = ToolStripItemAlignment.Right };

            // The width is fixed at 250 so long company names do not resize the strip. The item
            // may overflow when the strip is short of space.
            var CompaniesComboBox = new NordabexToolStripComboBox { AutoSize = false, Width = 250, Overflow = ToolStripItemOverflow.AsNeeded, Alignment = ToolStripItemAlignment.Right };
            CompaniesComboBox.ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            CompaniesComboBox.ComboBox.DisplayMember = "DisplayName";
            CompaniesComboBox.ComboBox.ValueMember = "CompanyID";
            CompaniesComboBox.ComboBox.DataBindings.Add(() => CompaniesComboBox.ComboBox.DataSource, ActiveCompanyViewModel.Instance, () => ActiveCompanyViewModel.Instance.DisplayCompanies);
            // Two-way binding with OnPropertyChanged pushes a new selection to the view model as
            // soon as it changes, not when focus leaves.
            CompaniesComboBox.ComboBox.DataBindings.Add(() => CompaniesComboBox.ComboBox.SelectedValue, ActiveCompanyViewModel.Instance, () => ActiveCompanyViewModel.Instance.SelectedCompanyID, false, DataSourceUpdateMode.OnPropertyChanged);

            // Right-aligned items are laid out from the right edge inward, so adding combo, label
            // and separator in this order shows them as separator, label and combo, left to right.
            TopToolStrip.AddToolStripItem(CompaniesComboBox);
            TopToolStrip.AddToolStripItem(LabelItem);
            TopToolStrip.AddToolStripItem(new ToolStripSeparator { Alignment = ToolStripItemAlignment.Right });
        }

        /// <summary>
        /// loads the context menu strip of the main menu strip
        /// </summary>
        /// <param name="mainMenuStrip">the main menu strip</param>
        /// <param name="userMenuGroups">the available menu groups</param>
        /// <param name="menuGroupID">the menu group id</param>
        /// <param name="menuGroupType">the menu group type</param>
        private void LoadMainMenuStripContextMenu(MenuStrip mainMenuStrip, ModelCollection<MenuGroup> userMenuGroups, int menuGroupID, MenuGroupType menuGroupType)
        {
            if (mainMenuStrip == null) { throw new ArgumentNullException("mainMenuStrip"); }

            // The main menu strip gets a new context menu on every build. The old one is disposed
            // only through the Disposed hook of the old strip.
            mainMenuStrip.ContextMenuStrip = new UmsMenuContextMenuStrip();
            LoadContextMenuItems((mainMenuStrip.ContextMenuStrip as UmsMenuContextMenuStrip), userMenuGroups, menuGroupID, menuGroupType);
        }

        /// <summary>
        /// loads the context menu for a tool bar strip
        /// </summary>
        /// <param name="toolStrip">the tool strip to load the context menu into</param>
        /// <param name="userMenuGroups">the available menu groups</param>
        /// <param name="menuGroupID">the menu group id</param>
        /// <param name="menuGroupType">the menu group type</param>
        private void LoadToolBarStripContextMenu(ToolStrip toolStrip, ModelCollection<MenuGroup> userMenuGroups, int menuGroupID, MenuGroupType menuGroupType)
        {
            if (toolStrip == null) { throw new ArgumentNullException("toolStrip"); }

            // Each toolbar gets its own context menu, which carries the same customize, switch and
            // reload entries as the main menu.
            toolStrip.ContextMenuStrip = new UmsMenuContextMenuStrip();
            LoadContextMenuItems((toolStrip.ContextMenuStrip as UmsMenuContextMenuStrip), userMenuGroups, menuGroupID, menuGroupType);
        }

        /// <summary>
        /// loads the context menu items for a context strip
        /// </summary>
        /// <param name="contextMenuStrip">the context menu strip to load the context menu items into</param>
        /// <param name="userMenuGroups">the available menu groups</param>
        /// <param name="menuGroupID">the menu group id</param>
        /// <param name="menuGroupType">the menu group type</param>
        private void LoadContextMenuItems(UmsMenuContextMenuStrip contextMenuStrip, ModelCollection<MenuGroup> userMenuGroups, int menuGroupID, MenuGroupType menuGroupType)
        {
            if (contextMenuStrip == null) { throw new ArgumentNullException("contextMenuStrip"); }

            //setup the menu strip context menu items
            MenuItemEntryToolStripMenuItem cntxCustomizeMenu = new MenuItemEntryToolStripMenuItem(MenuItemEntryType.UMSMenusCustomizeMenu, "mnuCustomizeMenu", false);
            // Each context menu gets its own switcher instance, because a ToolStripItem can belong
            // to only one owner at a time.
            MenuGroupToolStripMenuItem cntxBootscreenToolStripMenuItem = CreateMenuGroupSwitcherPopup(userMenuGroups, menuGroupID, menuGroupType);
            NordabexToolStripMenuItem cntxReloadMenu = new NordabexToolStripMenuItem(ResourceHolder.GetString("cntxReloadMenu"));
            cntxReloadMenu.Click += new EventHandler(ContextMenuStrip_ReloadMenu_Click);
            // The reload item is stored on the strip so the Opening handler can show or hide it,
            // and so the Disposed handler can unhook it.
            contextMenuStrip.ReloadMenuItem = cntxReloadMenu;
            contextMenuStrip.Items.Add(cntxCustomizeMenu);
            contextMenuStrip.Items.Add(cntxBootscreenToolStripMenuItem);
            contextMenuStrip.Items.Add(cntxReloadMenu);

            AttachContextMenu(contextMenuStrip);
        }

        #endregion Load Menus


        //----------------------------------------------------------------------
        #region Attachments

        /// <summary>
        /// event hooks needed for the menu strip
        /// </summary>
        /// <param name="menuStrip">the menu strip to attach event hooks to</param>
        private void AttachMainMenuStrip(MenuStrip menuStrip)
        {
            if (menuStrip == null) { throw new ArgumentNullException("menuStrip"); }

            menuStrip.Disposed += new EventHandler(MainMenuStrip_Disposed);
        }

        /// <summary>
        /// removes any event hooks that were attached to the menu strip
        /// </summary>
        /// <param name="menuStrip">the menu strip to detach event hooks from</param>
        private void DetachMainMenuStrip(MenuStrip menuStrip)
        {
            if (menuStrip == null) { throw new ArgumentNullException("menuStrip"); }

            menuStrip.Disposed -= new EventHandler(MainMenuStrip_Disposed);
        }

        /// <summary>
        /// event hooks needed for the tool bars
        /// </summary>
        /// <param name="toolStrip">the tool strip to attach event hooks to</param>
        private void AttachToolBar(ToolStrip toolStrip)
        {
            if (toolStrip == null) { throw new ArgumentNullException("toolStrip"); }

            toolStrip.Disposed += new EventHandler(Toolbar_Disposed);
        }

        /// <summary>
        /// removes any event hooks that were attached to the tool bars
        /// </summary>
        /// <param name="toolStrip">the tool strip to detach event hooks from</param>
        private void DetachToolBar(ToolStrip toolStrip)
        {
            if (toolStrip == null) { throw new ArgumentNullException("toolStrip"); }

            toolStrip.Disposed -= new EventHandler(Toolbar_Disposed);
        }

        /// <summary>
        /// event hooks needed for context menu strips
        /// </summary>
        /// <param name="contextMenuStrip">the context menu strip to attach event hooks to</param>
        void AttachContextMenu(ContextMenuStrip contextMenuStrip)
        {
            if (contextMenuStrip == null) { throw new ArgumentNullException("contextMenuStrip"); }

            contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            contextMenuStrip.Disposed += new EventHandler(ContextMenuStrip_Disposed);
        }

        /// <summary>
        /// removes any event hooks that were attached to context menu strips
        /// </summary>
        /// <param name="contextMenuStrip">the context menu strip to detach event hooks from</param>
        void DetachContextMenu(ContextMenuStrip contextMenuStrip)
        {
            if (contextMenuStrip == null) { throw new ArgumentNullException("contextMenuStrip"); }

            contextMenuStrip.Opening -= new System.ComponentModel.CancelEventHandler(ContextMenuStrip_Opening);
            contextMenuStrip.Disposed -= new EventHandler(ContextMenuStrip_Disposed);
        }

        #endregion Attachments


        //----------------------------------------------------------------------
        #region Context Menu Strip Events

        /// <summary>
        /// handles the context menu opening and shows the reload menu item only while the control key is held down
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var ContextMenu = sender as UmsMenuContextMenuStrip;
            if (ContextMenu == null) { return; } //ensure there isn't something disfunctional going on here
            var ReloadMenuItem = ContextMenu.ReloadMenuItem;
            if (ReloadMenuItem != null)
            {
                // The reload entry is available only if Ctrl is held at the moment the menu opens.
                // It is checked again on every opening.
                ReloadMenuItem.Available = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            }
        }

        /// <summary>
        /// an event that reloads the currently selected menu
        /// </summary>
        /// <param name="sender">reference to the object the fired the event</param>
        /// <param name="e">the event arguments</param>
        void ContextMenuStrip_ReloadMenu_Click(object sender, EventArgs e)
        {
            // Reloading goes through the MDI window. Nothing happens when there is none.
            var UMSMDI = AccessManager.CUSIMDI;
            if (UMSMDI != null)
            {
                UMSMDI.ReloadMenu();
            }
        }

        /// <summary>
        /// event hook for the context menu strip disposed event which removes all event hooks and handlers to the UmsMenuContextMenuStrip
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        void ContextMenuStrip_Disposed(object sender, EventArgs e)
        {
            var ContextMenu = sender as UmsMenuContextMenuStrip;
            if (ContextMenu == null) { return; } //ensure there isn't something disfunctional going on here

            var ReloadMenuItem = ContextMenu.ReloadMenuItem;
            if (ReloadMenuItem != null)
            {
                ReloadMenuItem.Click -= new EventHandler(ContextMenuStrip_ReloadMenu_Click);
                // The click handler is removed and the reference cleared, so the disposed strip no
                // longer points at this helper through the item.
                ContextMenu.ReloadMenuItem = null;
            }

            // The Opening and Disposed hooks come off last, after the reload item has been
            // unhooked.
            DetachContextMenu(ContextMenu);
        }

        #endregion Context Menu Strip Events


        //----------------------------------------------------------------------
        #region Event Handlers

        /// <summary>
        /// event hook for the menu strip disposed event which removes all event handlers from a MenuStrip
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        void MainMenuStrip_Disposed(object sender, EventArgs e)
        {
            var MainMenuStrip = (sender as MenuStrip);
            try
            {
                var Strip = MainMenuStrip.ContextMenuStrip;
                if (Strip != null)
                {
                    // The context menu is created here and not disposed by its owner, so it is
                    // disposed together with the strip and the reference is cleared.
                    Strip.Dispose();
                    MainMenuStrip.ContextMenuStrip = null;
                }
            }
            finally
            {
                // The hook is removed in finally so it comes off even if disposing the context
                // menu throws.
                DetachMainMenuStrip(MainMenuStrip);
            }
        }

        /// <summary>
        /// event hook for the tool strip disposed event which removes all event handlers from a ToolStrip
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">the event arguments</param>
        void Toolbar_Disposed(object sender, EventArgs e)
        {
            var Toolbar = sender as ToolStrip;
            if (Toolbar == null) { return; } //ensure there isn't something disfunctional going on here

            try
            {
                var Strip = Toolbar.ContextMenuStrip;
                if (Strip != null)
                {
                    // Same as the menu strip: the tool strip's own context menu is disposed with
                    // it and the reference cleared.
                    Strip.Dispose();
                    Toolbar.ContextMenuStrip = null;
                }
            }
            finally
            {
                // Detaching in finally keeps the hook from outliving the tool strip even when the
                // dispose above throws.
                DetachToolBar(Toolbar);
            }
        }

        #endregion Event Handlers
    }
}
