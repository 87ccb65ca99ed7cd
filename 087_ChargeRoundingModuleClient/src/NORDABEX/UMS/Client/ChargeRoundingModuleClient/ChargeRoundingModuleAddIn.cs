/*
 * Registers the charge rounding tool as a shared, exported client add-in. On activation it adds
 * one menu item, and each click on that item opens a new host form with a fresh view model as an
 * MDI child. On deactivation it removes the item again. The add-in ID is read back from the
 * class's own Guid attribute, and the add-in reports its own assembly as its only WCF client
 * assembly.
 */
using NORDABEX.UMS.Client.ChargeRoundingModuleClient.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.ViewModels;
using Action = System.Action;

namespace NORDABEX.UMS.Client.ChargeRoundingModuleClient
{
    [Guid(AddinGuid)]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ChargeRoundingModuleAddIn : IUMSClientAddin
    {
        private const string AddinGuid = "BEA57700-ADCE-455F-B611-777E32ACA344";

        private Guid _addinID;
        private IInterfaceManager _interfaceManager;
        private IMenuItem _menuItem;

        public ChargeRoundingModuleAddIn()
        {
            // Reads the GuidAttribute applied to this class, so AddinID always matches the
            // AddinGuid constant.
            _addinID = new Guid(((GuidAttribute)GetType().GetCustomAttribute(typeof(GuidAttribute))).Value);
        }

        #region IUMSClientAddin Members

        public string DisplayName => "Charge Rounding Tool";

        public Guid AddinID => _addinID;

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            // Kept so the click handler can show the form later, which means OnActivated must run
            // before any click.
            _interfaceManager = interfaceManager;
            _menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuChargeRounding", OnMenuItemClick, 0);
        }

        private void OnMenuItemClick()
        {
            // Each click builds a new form and view model, so every open window loads its own copy
            // of the data.
            var host = new ChargeRoundingModuleHost();
            var viewModel = new ChargeRoundingModuleViewModel();

            host.ViewModel = viewModel;
            _interfaceManager.ShowMDI(host);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            interfaceManager.RemoveMenuItem(_menuItem);
            interfaceManager = null;
            _menuItem = null;
        }
        #endregion // IUMSClientAddin members
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            yield return typeof(ChargeRoundingModuleAddIn).Assembly;
        }
    }
}
