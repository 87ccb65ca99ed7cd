/*
 * Plugs a report window into the host client as a shared MEF export of IUMSClientAddin. The
 * constructor reads the add-in ID from the class's own Guid attribute and loads the shared client
 * label resource. OnActivated keeps the interface manager and adds a menu item labelled from that
 * resource; OnDeactivated removes it, so activation must come first. Clicking the menu item opens
 * the window through Controller.Show and reports any exception in a message box.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Client.GlGasSalesAdjustmentClient;

namespace NORDABEX.UMS.Client.GlGasSalesAdjustmentClient
{
    [Guid("8CE09955-5F2C-4953-9893-A8B57FD5FD65")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class Addin : IUMSClientAddin
    {
        private readonly Guid _addinID;
        private IInterfaceManager _interfaceManager;
        private IMenuItem _menuItem;

        public Addin()
        {
            GuidAttribute guidAttribute = GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute;
            // The ID comes from the [Guid] attribute on this class; without that attribute the
            // cast yields null and reading Value throws.
            _addinID = new Guid(guidAttribute.Value);
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        public string DisplayName
        {
            get
            {
                return labelResource.GetString("mnuGlGasSalesAdjustment");
            }
        }

        public Guid AddinID
        {
            get
            {
                return _addinID;
            }
        }
        /// <summary>
        /// Static, so every constructed instance reassigns the same ResourceManager.
        /// </summary>
        static ResourceManager labelResource;
        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _interfaceManager = interfaceManager;
            _menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuGlGasSalesAdjustment", OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            _interfaceManager.RemoveMenuItem(_menuItem);
            _interfaceManager = null;
            _menuItem = null;
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            yield return typeof(Addin).Assembly;
        }

        private void OnMenuItemClick()
        {
            // The resolver is hooked into AssemblyResolve only while Controller.Show runs, and the
            // finally block unhooks it whether Show succeeds or throws.
            AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;
            try
            {
                Controller.Show(_interfaceManager);
            }
            catch (Exception ex)
            {
                MessageBox.Show(_interfaceManager, ex.Message, labelResource.GetString("mnuGlGasSalesAdjustment"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
            }
        }
    }
}
