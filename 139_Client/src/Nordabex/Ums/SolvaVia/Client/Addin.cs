/*
 * Puts one menu entry into the host client and opens the import window when that entry is clicked.
 * The class is exported through MEF as a shared IUMSClientAddin. OnActivated stores the interface
 * manager and adds the menu item. OnDeactivated removes the item through that stored manager and
 * clears both fields, so it must come after OnActivated. The click handler attaches the add-in
 * assembly resolver only while Controller.Show runs, and shows any exception in a stop-icon
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Reflection;
using Nordabex.Ums.SolvaVia.Client;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.FWK.UI;
using System.Resources;

namespace Nordabex.Ums.SolvaVia.Client
{
    /// <summary>
    /// The constructor reads this value as the add-in ID, so changing it changes the add-in's
    /// identity.
    /// </summary>
    [Guid("594E505A-767E-4D8D-8F73-ABF4506DFAAA")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class Addin : IUMSClientAddin
    {
        private readonly Guid addinID;
        private IInterfaceManager interfaceManager;
        private IMenuItem menuItem;

        /// <summary>
        /// Static and reassigned by every constructor call, so all instances share the last loaded
        /// manager.
        /// </summary>
        static ResourceManager labelResource;

        public Addin()
        {
            GuidAttribute attribute = Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute;
            this.addinID = new Guid(attribute.Value);

            // The resource assembly is loaded by name; if it cannot be found, construction throws.
            labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        #region IUMSClientAddin Members

        public string DisplayName
        {
            // Looked up on each access; the same key also serves as the menu item name and the
            // error message box caption.
            get { return labelResource.GetString("mnuSolvaViaPropertyManagement"); }
        }

        public Guid AddinID
        {
            get { return this.addinID; }
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;

            this.menuItem = interfaceManager.AddMenuItem(this.AddinID, this.DisplayName, "mnuSolvaViaPropertyManagement", this.OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Uses the manager stored by OnActivated, not the argument passed here.
            this.interfaceManager.RemoveMenuItem(this.menuItem);

            this.interfaceManager = null;
            this.menuItem = null;
        }

        public System.Collections.Generic.IEnumerable<System.Reflection.Assembly> GetWcfClientAssemblies()
        {
            // Only this assembly is offered as a source of WCF client types.
            return new[] { typeof(Addin).Assembly };
        }

        #endregion

        private void OnMenuItemClick()
        {
            // Added before Show and removed in the finally block, so the resolver stays attached
            // even if Show throws.
            AppDomain.CurrentDomain.AssemblyResolve += NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;

            try
            {
                Controller.Show(this.interfaceManager);
            }
            catch (Exception ex)
            {
                MessageBox.Show(interfaceManager, ex.Message, labelResource.GetString("mnuSolvaViaPropertyManagement"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= NORDABEX.UMS.SDK.Common.Utils.Extensibility.AddinAssemblyResolver;
            }
        }
    }
}
