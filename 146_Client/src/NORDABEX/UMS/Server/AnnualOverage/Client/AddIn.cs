/*
 * Plugs the annual overage screen into the host as a MEF-exported client add-in that adds one menu
 * item when activated and removes it when deactivated. The constructor reads the add-in identifier
 * from the class's own Guid attribute and loads the shared label resources; DisplayName and the
 * error caption both look up the same resource key. Clicking the menu item opens the annual
 * overage window through AnnualOverageController. The add-in assembly resolver is hooked only for
 * the length of that call, and any exception message is shown in an error box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Server.AnnualOverage.Client
{
    [Guid("800EC7B5-B527-4723-B68C-0A17C1DB60BA")]
    [Export(typeof(IUMSClientAddin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AddIn : IUMSClientAddin
    {
        #region Class Variables.           

        private readonly Guid addInID;
        private string MenuItemResource { get { return "mnuAnnualOverage"; } }
        /// <summary>
        /// Static, so each construction replaces the resource manager used by every instance.
        /// </summary>
        private static System.Resources.ResourceManager labelResource;
        private IInterfaceManager interfaceManager;
        private IMenuItem menuItem;

        #endregion

        #region Constructors.

        public AddIn()
        {
            var guid = GetType().GetCustomAttribute(typeof(GuidAttribute)) as GuidAttribute;
            // Relies on the Guid attribute on this class; without it guid would be null and
            // construction would throw.
            addInID = new Guid(guid.Value);
            labelResource = new System.Resources.ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }

        #endregion

        #region IUMSClientAddin Members.

        /// <summary>
        /// Create a decent label for the add-in.
        /// </summary>
        public string DisplayName
        {
            get { return labelResource.GetString(MenuItemResource); }
        }

        /// <summary>
        /// Returns the add-in's unique Identifier.
        /// This value is initialized in the constructor.
        /// </summary>
        public Guid AddinID
        {
            get { return addInID; }
        }

        /// <summary>
        /// Returns the assemblies that hold this add-in's WCF client contracts.
        /// </summary>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            return new[] { typeof(AddIn).Assembly };
        }

        /// <summary>
        /// Initialize data for your add-in.  Create new MenuItems here.
        /// </summary>
        /// <param name="interfaceManager">Used to add MenuItems or MDI childs.</param>
        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;
            // The returned item is kept so OnDeactivated can remove the same entry later.
            menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, MenuItemResource, OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Uses the manager stored in OnActivated, not the argument, so OnActivated must have
            // run first.
            this.interfaceManager.RemoveMenuItem(menuItem);
            this.interfaceManager = null;
            menuItem = null;
        }

        private void OnMenuItemClick()
        {
            // The resolver stays attached only while the window is being opened; finally detaches
            // it even when Show throws.
            AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;
            try
            {
                AnnualOverageController.Show(interfaceManager);
            }
            catch (Exception ex)
            {
                // The interface manager is passed as the owner of the error box, and the caption
                // is the same label as the menu item.
                MessageBox.Show(interfaceManager, ex.Message, labelResource.GetString(MenuItemResource), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
            }
        }

        #endregion
    }
}
