/*
 * Registers, through MEF, a single shared client add-in that adds a menu item when activated and
 * removes it when deactivated. Clicking the item opens the Controller window, with the add-in
 * assembly resolver attached only for that call. The add-in ID comes from the class's own Guid
 * attribute, and the display name comes from the shared label resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.TTechClient
{
    [Guid("B72EB2DC-B6E2-473E-9650-BD2551650C2F")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IUMSClientAddin))]
    class TTechAddin : IUMSClientAddin
    {
        #region Data Members

        readonly Guid addinID;
        IInterfaceManager interfaceManager;
        IMenuItem menuItem;
        private static System.Resources.ResourceManager labelResource;


        #endregion
        #region Constructors

        public TTechAddin()
        {
            // Reads the ID from the class's own Guid attribute, so the value is declared in only
            // one place.
            GuidAttribute idAttribute = Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute)) as GuidAttribute;
            this.addinID = new Guid(idAttribute.Value);

            labelResource = new System.Resources.ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels", Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));

        }

        #endregion

        #region IUMSClientAddin Members

        public string DisplayName
        {
            get 
            {
                return labelResource.GetString("mnuTTech");
            }
        }

        public Guid AddinID
        {
            get { return this.addinID; }
        }

        public void OnActivated(IInterfaceManager interfaceManager)
        {
            this.interfaceManager = interfaceManager;

            // The returned item is kept so OnDeactivated can remove it.
            this.menuItem = interfaceManager.AddMenuItem(this.AddinID, this.DisplayName, "mnuTTech", this.OnMenuItemClick, 0);
        }

        public void OnDeactivated(IInterfaceManager interfaceManager)
        {
            // Requires that OnActivated ran first, since it uses the stored interface manager and
            // menu item.
            this.interfaceManager.RemoveMenuItem(this.menuItem);
            this.interfaceManager = null;
            this.menuItem = null;
        }

        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Offers only this add-in's own assembly as the source of its WCF client types.
            Assembly[] assemblies = { typeof(TTechAddin).Assembly };
            return assemblies;
        }

        #endregion

        #region Methods

        private void OnMenuItemClick()
        {
            // The resolver is attached only while Show runs and is detached in finally, even when
            // Show throws. Removing it with a new delegate works because delegates to the same
            // static method compare equal.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Extensibility.AddinAssemblyResolver);
            try
            {
                Controller.Show(this.interfaceManager);
            }
            catch (Exception ex)
            {
                // The interface manager is passed as the owner window of the error box.
                MessageBox.Show(this.interfaceManager, ex.Message, labelResource.GetString("mnuTTech"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Extensibility.AddinAssemblyResolver);
            }
        }

        #endregion
    }
}
