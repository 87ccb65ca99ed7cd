/*
 * Plugs a leak adjustment calculator into the host client as a shared MEF export. The host calls
 * OnActivated to register a menu item and OnDeactivated to remove it, so activation must come
 * first. Clicking the item opens the controller window with the stored interface manager and shows
 * any exception in an error box. The add-in ID comes from this class's own Guid attribute.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Server.LeakAdjustment.Client;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Server.LeakAdjustment.Client
{
    [Guid("B21D07C0-97B3-4507-8A3C-CBA712AD2F32")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AddIn : IUMSClientAddin
    {
        private readonly Guid addInID;
        private string MenuItemResource => "mnuLeakAdjustment";
        static ResourceManager labelResource;

        private IInterfaceManager interfaceManager;
        private IMenuItem menuItem;

        public AddIn()
        {
            // The ID handed to the host comes from this class's Guid attribute, so changing that
            // attribute changes the ID.
            GuidAttribute attr = (GuidAttribute)GetType().GetCustomAttribute(typeof(GuidAttribute));
            this.addInID = new Guid(attr.Value);
            // The resource manager is static, so each construction replaces the one shared by all
            // instances.
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        public string DisplayName
        {
            get
            {
                // Falls back to the built-in English name when the resource lookup yields null or
                // an empty string.
                if (!string.IsNullOrEmpty(labelResource.GetString(MenuItemResource)))
                {
                    return labelResource.GetString(MenuItemResource);
                }
                return "Leak Adjustment Calculator";
            }
        }

        public Guid AddinID
        {
            get { return this.addInID; }
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new[] { typeof(AddIn).Assembly };
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;
            this.menuItem = interfaceManager.AddMenuItem(this.AddinID, this.DisplayName, this.MenuItemResource, OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Uses the manager stored at activation, not the argument passed here.
            this.interfaceManager.RemoveMenuItem(menuItem);
            this.interfaceManager = null;
            this.menuItem = null;
        }

        private void OnMenuItemClick()
        {
            // The resolver is hooked only while the controller is shown. The finally block removes
            // it even when showing throws.
            AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;

            try
            {
                LeakAdjustmentController.Show(this.interfaceManager);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.interfaceManager, ex.Message, labelResource.GetString(MenuItemResource), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
            }
        }
    }
}
