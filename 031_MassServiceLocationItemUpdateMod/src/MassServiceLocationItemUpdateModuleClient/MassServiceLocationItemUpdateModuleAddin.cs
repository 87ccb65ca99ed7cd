/*
 * MEF-exported client add-in, shared as one instance, that adds a menu entry on activation and
 * removes it on deactivation. Clicking the entry builds an element-host window with the update
 * view and a controller, then shows it as an MDI child. The shown window is kept in
 * _ViewPresenter, so later clicks show the same window again until it is closed. Closing the
 * window disposes it and clears the field so the next click builds a fresh one.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MassServiceLocationItemUpdateModuleClient
{
    /// <summary>
    /// Mass Service Location Item Update
    /// </summary>
    [Guid("54C45E2C-EE81-4101-9E64-C04392C5F779")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MassServiceLocationItemUpdateModuleAddin : IUMSClientAddin
    {
        private readonly Guid _AddinID;
        private IInterfaceManager _InterfaceManager;
        private IMenuItem _MenuItem;
        private IUmsViewPresenter _ViewPresenter;
        
        /// <summary>
        /// Constructor that gets the addin ID
        /// </summary>
        public MassServiceLocationItemUpdateModuleAddin()
        {
            // Reads the add-in ID from this class's own Guid attribute; without that attribute the
            // cast yields null and the constructor throws.
            _AddinID = new Guid((Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
        }
        public String DisplayName
        {
            get { return "Mass Service Location Item Update"; }
        }
        public Guid AddinID
        {
            get { return _AddinID; }
        }
        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _InterfaceManager = interfaceManager;
            _MenuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuMassServiceLocationItemUpdate", OnMenuItemClick, 0);
        }
        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            interfaceManager.RemoveMenuItem(_MenuItem);
            interfaceManager = null;
            _MenuItem = null;
        }
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Names this add-in's own assembly as the one holding its WCF client types.
            return new Assembly[] { typeof(MassServiceLocationItemUpdateModuleAddin).Assembly };
        }
        private void OnMenuItemClick()
        {
            // A window that is already open is shown again instead of building a second one.
            if (_ViewPresenter != null)
            {
                _InterfaceManager.ShowMDI(_ViewPresenter as Form);
                return;
            }

            var host = GetHost();
            var controller = new MassServiceLocationItemUpdateController(host.View, new UmsMessageService(host), new UmsErrorService(host));
            if (controller.Initialize())
            {
                _InterfaceManager.ShowMDI(host);
            }
            else
            {
                // When initialization fails, the form is disposed and _ViewPresenter stays null,
                // so the next click tries again.
                host.Dispose();
                return;
            }

            // Stored only after a successful show, which makes later clicks reuse this window.
            _ViewPresenter = host;
            host.FormClosed += host_FormClosed;
        }
        private NordabexBaseElementHostForm GetHost()
        {
            var host = new NordabexBaseElementHostForm(new MassServiceLocationItemUpdateView(), false);
            host.FormBorderStyle = FormBorderStyle.Sizable;
            host.Text = DisplayName;
            host.Size = new System.Drawing.Size(800, 400);
            host.ShowIcon = false;
            return host;
        }
        private void host_FormClosed(Object sender, FormClosedEventArgs e)
        {
            // Skips the work if the window reference was already cleared.
            if (_ViewPresenter == null) { return; }
            (sender as Form).FormClosed -= host_FormClosed;
            (sender as Form).Dispose();
            // Clearing the field lets the next click build a new window.
            _ViewPresenter = null;
        }
    }
}
