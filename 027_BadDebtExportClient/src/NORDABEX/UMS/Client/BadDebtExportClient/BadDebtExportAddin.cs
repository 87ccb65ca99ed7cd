/*
 * Registers the bad debt export as a client add-in found through MEF, with one shared instance per
 * container. On activation the add-in keeps the interface manager and adds a menu item; clicking
 * that item opens a new Host form as an MDI child, and deactivation removes the item again.
 * OnActivated must run before any click, because the click handler uses the stored interface
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;
using NORDABEX.UMS.Addin.Client;

namespace NORDABEX.UMS.Client.BadDebtExportClient
{
    [Guid("7516F539-B982-44A5-A601-A801B4452A07")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class BadDebtExportAddin : IUMSClientAddin
    {
        private readonly Guid addinId;

        public BadDebtExportAddin()
        {
            // The add-in ID is read from the class's own Guid attribute, so the two always match.
            GuidAttribute guid = GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute;
            addinId = new Guid(guid.Value);
        }

        string IUMSClientAddin.DisplayName => "Bad Debt Export";

        Guid IUMSClientAddin.AddinID => addinId;

        IEnumerable<Assembly> IUMSClientAddin.GetWcfClientAssemblies()
        {
            return new[] { typeof(BadDebtExportAddin).Assembly };
        }

        IInterfaceManager interfaceManager;
        IMenuItem menuItem;

        void IUMSClientAddin.OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;
            string displayName = (this as IUMSClientAddin).DisplayName;
            menuItem = interfaceManager.AddMenuItem(addinId, displayName, "mnuBadDebtExport", OnMenuItemClick, 0);
        }

        void IUMSClientAddin.OnDeactivated(IInterfaceManager interfaceManager)
        {
            interfaceManager.RemoveMenuItem(menuItem);
            menuItem = null;
        }

        private void OnMenuItemClick()
        {
            var form = new Host();
            this.interfaceManager.ShowMDI(form, false);
        }
    }
}
