/*
 * Exports a single shared client add-in that adds a menu item for administrators; clicking it
 * opens the mass irrigation factor update form in the host's MDI area. The add-in ID is read from
 * the class's own Guid attribute at construction. OnActivated stores the interface manager that
 * the click handler later uses to show the form, so activation has to happen before any click.
 */
using System;
using NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.Controls;
using NORDABEX.UMS.FWK.UI;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient.ViewModels;

namespace NORDABEX.UMS.Client.MassIrrigationFactorUpdateModuleClient
{
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Guid("7F51C266-554A-41C1-B2CC-DB0987F9F386")]
    public class MassIrrigationFactorUpdateAddin : IUMSClientAddin
    {
        private Guid _AddinID;
        private IInterfaceManager _InterfaceManager;
        private IMenuItem _MenuItem;

        public MassIrrigationFactorUpdateAddin()
        {
            // AddinID comes from the Guid attribute on this class, so changing that attribute
            // changes the ID; without the attribute, guidAttrib is null.
            GuidAttribute guidAttrib = GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute;
            _AddinID = new Guid(guidAttrib.Value);
        }

        public string DisplayName => "Mass Irrigation Factor Updater";

        public Guid AddinID => _AddinID;

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _InterfaceManager = interfaceManager;
            // The interface manager is stored first, but non-admins get no menu item, which leaves
            // _MenuItem null.
            if (!AccessManager.IsAdmin) return;
            _MenuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuMassIrrigationFactorUpdate", OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            interfaceManager.RemoveMenuItem(_MenuItem);
            interfaceManager = null;
            _MenuItem = null;
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new[] { typeof(MassIrrigationFactorUpdateAddin).Assembly };
        }

        private void OnMenuItemClick()
        {
            // Each click builds a new form and view model, so every opened window keeps its own
            // search state.
            var hostForm = new MassIrrigationFactorUpdateModuleHost();
            var vm = new MassIrrigationFactorUpdateViewModel();
            hostForm.ViewModel = vm;
            _InterfaceManager.ShowMDI(hostForm);
        }
    }
}
