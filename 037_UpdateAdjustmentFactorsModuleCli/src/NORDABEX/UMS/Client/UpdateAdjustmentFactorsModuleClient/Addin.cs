/*
 * Plugs the adjustment-factor update window into the host application as a shared, MEF-exported
 * add-in. The host calls OnActivated with its interface manager, which adds a menu item whose
 * click handler opens the window through Controller.Show. OnDeactivated removes that item using
 * the manager and menu item stored at activation, so activation must come first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;  //Required for MEF
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;

namespace NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient
{
    //The GUID attribute sets the ID for the Add-in
    [Guid("960410A2-BE2C-46EC-BFC8-8F29122715DB")]

    //MEF export attribute
    [Export(typeof(IUMSClientAddin)), PartCreationPolicy(CreationPolicy.Shared)]
    public class Addin : IUMSClientAddin
    {
        /// <summary>
        /// Read once in the constructor from the class's Guid attribute, so AddinID always matches
        /// that attribute.
        /// </summary>
        private readonly Guid _addinID;
        private IInterfaceManager _interfaceManager;
        private IMenuItem _menuItem;
        private static System.Resources.ResourceManager _labelResource;

        public string DisplayName
        {
            get
            {
                return "Update Adjustment Factors by UDC";
            }
        }

        public Guid AddinID
        {
            get { return _addinID; }
        }

        public Addin()
        {
            // Retrieve the GUID using reflection
            var guidAttribute = (GuidAttribute)Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute));
            _addinID = new Guid(guidAttribute.Value);

            _labelResource = new System.Resources.ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        /// <summary>
        /// Gets a collection of assemblies containing client-side types 
        /// that can be inflated by the data access layer.
        /// </summary>
        /// <returns>An array of <see cref="Assembly"/> for objects that the client should expect to receive.</returns>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new Assembly[] { typeof(Addin).Assembly };
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            _interfaceManager = interfaceManager;
            // The item's name is mnu followed by the display name, for example mnuUpdate
            // Adjustment Factors by UDC; the returned item is kept so OnDeactivated can remove it.
            _menuItem = interfaceManager.AddMenuItem(AddinID,
                                                     DisplayName,
                                                     string.Format("mnu{0}", DisplayName),
                                                     OnMenuItemClick,
                                                     0);
        }

        private void OnMenuItemClick()
        {
            // The resolver is attached only while Show runs and is removed in finally even if Show
            // throws, so it is never left registered on the AppDomain.
            AppDomain.CurrentDomain.AssemblyResolve += NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
            try
            {
                Controller.Show(_interfaceManager);
            }
            catch (Exception ex)
            {
                // Errors from Show, including the access-level refusal, appear as an error box
                // owned by the interface manager instead of leaving the click handler.
                MessageBox.Show(_interfaceManager, ex.Message, DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
            }
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Uses the stored manager rather than the parameter, then clears both fields.
            _interfaceManager.RemoveMenuItem(_menuItem);
            _interfaceManager = null;
            _menuItem = null;
        }
    }
}
