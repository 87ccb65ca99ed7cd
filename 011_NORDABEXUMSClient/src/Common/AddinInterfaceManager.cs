/*
 * Gives add-ins one root "Addins" popup menu and passes their requests to show dialogs, MDI child
 * forms and Crystal reports to the main window given to the constructor. Add-ins build items under
 * the root popup, or under popups they created earlier. Each item is tagged with a non-empty owner
 * ID, so ClearMenuItems can later remove the top-level items of one owner. Every insert position
 * is clamped into the target's current item range instead of being rejected. Disposing the manager
 * disposes the root popup once, and later calls do nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Commands.ToolStrips;
using NORDABEX.UMS.Addin.Client;
using CrystalDecisions.CrystalReports.Engine;
using NORDABEX.UMS.Addin;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Common
{
    public class AddinInterfaceManager : IInterfaceManager
    {
        #region Members
        /// <summary>
        /// Main window from the constructor, which rejects null. Every Show call and the Handle
        /// property go through it.
        /// </summary>
        private readonly CUSIMDI CUSIMDI;
        #endregion

        #region Properties

        private readonly AddinToolStripMenuItem _RootMenuItem;
        public AddinToolStripMenuItem RootMenuItem
        {
            get
            {
                return _RootMenuItem;
            }
        }

        /// <summary>
        /// Lets Dispose run its work at most once.
        /// </summary>
        private bool IsDisposed { get; set; }        
        #endregion

        #region Constructors
        public AddinInterfaceManager(CUSIMDI CUSIMDI)
        {
            if (CUSIMDI == null) throw new ArgumentNullException("CUSIMDI");

            this.CUSIMDI = CUSIMDI;

            // The root popup takes Guid.Empty as owner, with no internal name and no click action.
            // Its text comes from the mnuAddins resource.
            _RootMenuItem = new AddinToolStripMenuItem(Guid.Empty, null, AddinEnumerations.MenuItemType.PopupMenu, null) { Text = ResourceHolder.GetString("mnuAddins") };
        }

        #endregion

        #region IInterfaceManager members

        /// <summary>
        /// Adds a clickable item at the top level of the root popup. The index is clamped: with 3
        /// items, a BeforeIndex of 10 becomes 3 and appends the item, and -2 becomes 0 and inserts
        /// it first.
        /// </summary>
        public IMenuItem AddMenuItem(Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex)
        {
            if (OwnerID == Guid.Empty) throw new ArgumentException("OwnerID must be specified.");

            AddinToolStripMenuItem MenuItem = CreateMenuItem(Addin.AddinEnumerations.MenuItemType.MenuItem,
                OwnerID, DisplayText, InternalName, ClickAction);
            if (BeforeIndex > this.RootMenuItem.DropDownItems.Count) BeforeIndex = this.RootMenuItem.DropDownItems.Count;
            else if (BeforeIndex < 0) BeforeIndex = 0;
            this.RootMenuItem.InsertDropDownItem(MenuItem, BeforeIndex);

            return MenuItem;
        }

        /// <summary>
        /// Works like AddMenuItem, but creates a popup with no click action. The returned object
        /// can be passed to AddSubMenuItem as the parent.
        /// </summary>
        public IMenuItem AddPopupMenuItem(Guid OwnerID, string DisplayText, string InternalName, int BeforeIndex)
        {
            if (OwnerID == Guid.Empty) throw new ArgumentException("OwnerID must be specified.");

            AddinToolStripMenuItem MenuItem = CreateMenuItem(Addin.AddinEnumerations.MenuItemType.PopupMenu,
                OwnerID, DisplayText, InternalName, ClickAction: null);
            if (BeforeIndex > this.RootMenuItem.DropDownItems.Count) BeforeIndex = this.RootMenuItem.DropDownItems.Count;
            else if (BeforeIndex < 0) BeforeIndex = 0;
            this.RootMenuItem.InsertDropDownItem(MenuItem, BeforeIndex);

            return MenuItem;
        }

        /// <summary>
        /// Inserts into an add-in popup instead of the root. The item type comes from the caller,
        /// so popups can be nested. The parent is checked in order: not null, typed PopupMenu, then
        /// an AddinToolStripMenuItem. The index is clamped against the parent's own item count.
        /// </summary>
        public IMenuItem AddSubMenuItem(IMenuItem PopupMenu, AddinEnumerations.MenuItemType MenuItemType,
            Guid OwnerID, string DisplayText, string InternalName, Action ClickAction, int BeforeIndex)
        {
            if (OwnerID == Guid.Empty) throw new ArgumentException("OwnerID must be specified.");

            if (PopupMenu == null) throw new ArgumentNullException("PopupMenu");
            if (PopupMenu.MenuItemType != AddinEnumerations.MenuItemType.PopupMenu)
                throw new ArgumentException("PopupMenu is not a Popup menu type", "PopupMenu");
            AddinToolStripMenuItem popupMItem = PopupMenu as AddinToolStripMenuItem;
            if (popupMItem == null) throw new ArgumentException("PopupMenu type mismatch", "PopupMenu");            

            AddinToolStripMenuItem MenuItem = CreateMenuItem(MenuItemType, OwnerID, DisplayText, InternalName, ClickAction);
            if (BeforeIndex > popupMItem.DropDownItems.Count) BeforeIndex = popupMItem.DropDownItems.Count;
            else if (BeforeIndex < 0) BeforeIndex = 0;
            popupMItem.InsertDropDownItem(MenuItem, BeforeIndex);

            return MenuItem;
        }

        /// <summary>
        /// Owner, internal name, type and click action go to the constructor, and the display text
        /// is set afterwards.
        /// </summary>
        private AddinToolStripMenuItem CreateMenuItem(Addin.AddinEnumerations.MenuItemType MenuItemType, Guid OwnerID, string DisplayText, string InternalName, Action ClickAction)
        {
            AddinToolStripMenuItem MenuItem = new AddinToolStripMenuItem(OwnerID, InternalName, MenuItemType, ClickAction) { Text = DisplayText };
            return MenuItem;
        }

        /// <summary>
        /// Removes the item from the root's top level only, then disposes it, so the object cannot
        /// be added again. Items inside a sub popup go through RemoveSubMenuItem.
        /// </summary>
        public void RemoveMenuItem(IMenuItem MenuItem)
        {
            AddinToolStripMenuItem menuItem = MenuItem as AddinToolStripMenuItem;
            if (menuItem == null) throw new ArgumentException("MenuItem type mismatch", "MenuItem");

            this.RootMenuItem.RemoveDropDownItem(menuItem);
            menuItem.Dispose();
        }

        /// <summary>
        /// Detaches a child from an add-in popup. Unlike RemoveMenuItem, it does not dispose the
        /// removed item.
        /// </summary>
        public void RemoveSubMenuItem(IMenuItem PopupMenu, IMenuItem SubMenuItem)
        {
            if (PopupMenu == null) throw new ArgumentNullException("PopupMenu");
            if (PopupMenu.MenuItemType != AddinEnumerations.MenuItemType.PopupMenu)
                throw new ArgumentException("PopupMenu is not a Popup menu type", "PopupMenu");

            AddinToolStripMenuItem popupMItem = PopupMenu as AddinToolStripMenuItem;
            if (popupMItem == null) throw new ArgumentException("PopupMenu type mismatch", "PopupMenu");

            // A null child is ignored, but only after the parent checks have passed, so a bad
            // parent still throws.
            if (SubMenuItem == null) return;
            AddinToolStripMenuItem menuItem = SubMenuItem as AddinToolStripMenuItem;
            if (menuItem == null) throw new ArgumentException("PopupMenu type mismatch", "SubMenuItem");

            popupMItem.RemoveDropDownItem(menuItem);
        }

        /// <summary>
        /// Only the root's direct children are compared by owner ID. Items an owner placed inside
        /// popups are not matched on their own.
        /// </summary>
        public void ClearMenuItems(Guid OwnerID)
        {
            if (OwnerID == Guid.Empty) throw new ArgumentException("OwnerID must be specified.");

            // Removes every top-level item owned by this ID while iterating a snapshot of the
            // drop-down collection.
            foreach (IMenuItem MenuItem in RootMenuItem.DropDownItems.Cast<IMenuItem>().Where(p => p.OwnerID == OwnerID).ToList())
            {
                RemoveMenuItem(MenuItem);
            }
        }

        /// <summary>
        /// Opens the form modally, with the main window as its owner, and blocks until it closes.
        /// </summary>
        public void ShowDialog(System.Windows.Forms.Form Form)
        {
            Form.ShowDialog(this.CUSIMDI);
        }

        public void ShowMDI(System.Windows.Forms.Form Form)
        {
            ShowMDI(Form, false);
        }

        /// <summary>
        /// The one-argument overload passes false for allowMultipleInstances. The main window's
        /// ShowForm receives the flag unchanged.
        /// </summary>
        public void ShowMDI(System.Windows.Forms.Form form, bool allowMultipleInstances)
        {
         CUSIMDI.ShowForm(form, allowMultipleInstances);
      }

        /// <summary>
        /// The shorter overloads fill in no owner and non-modal as defaults, and all of them end in
        /// the three-argument overload.
        /// </summary>
        public void ShowReport(ReportDocument report)
        {
            ShowReport(report, null);
        }

        public void ShowReport(ReportDocument report, IWin32Window owner)
        {
            ShowReport(report, owner, false);
        }

        public void ShowReport(ReportDocument report, bool modal)
        {
            ShowReport(report, null, modal);
        }

        /// <summary>
        /// The only ShowReport overload that calls the main window.
        /// </summary>
        public void ShowReport(ReportDocument report, IWin32Window owner, bool modal)
        {
            CUSIMDI.ShowReport(report, owner, modal);
        }
        #endregion

        #region IDisposable members
        /// <summary>
        /// The flag is set after the root popup is disposed, so repeated calls skip the disposal.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                RootMenuItem.Dispose();
                IsDisposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Native handle of the main window, not of any form an add-in shows.
        /// </summary>
        public IntPtr Handle
        {
            get { return CUSIMDI.Handle; }
        }
    }
}
