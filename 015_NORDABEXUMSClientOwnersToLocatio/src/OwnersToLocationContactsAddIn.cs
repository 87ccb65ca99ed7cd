using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.OwnersToLocationContacts.Controllers;
using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts
{
	/// <summary>
	/// Class OwnersToLocationContactsAddIn.
	/// Implements the <see cref="IUMSClientAddin" />
	/// </summary>
	/// <seealso cref="IUMSClientAddin" />
	[Export(typeof(IUMSClientAddin))]
	[PartCreationPolicy(CreationPolicy.Shared)]
    [Guid("B96BD7A3-60AF-425F-9591-DA38BA86516E")]
    public class OwnersToLocationContactsAddIn : IUMSClientAddin
	{
		/// <summary>
		/// The addin identifier
		/// </summary>
		private readonly Guid addinID;
		/// <summary>
		/// The interface manager
		/// </summary>
		private IInterfaceManager interfaceManager;
		/// <summary>
		/// The menu item
		/// </summary>
		private IMenuItem menuItem;
        
		/// <summary>
		/// Initializes a new instance of the <see cref="OwnersToLocationContactsAddIn"/> class.
		/// </summary>
		public OwnersToLocationContactsAddIn()
        {
			
			var type = GetType();
			// The GUID comes from the GuidAttribute on this class, so that attribute must stay. If
			// it were removed, indexing [0] would throw while the part is being composed.
			addinID = new Guid((type.GetCustomAttributes(typeof(GuidAttribute), true)[0] as GuidAttribute).Value);
		}

		#region IUMSClientAddin Members

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>The display name.</value>
		public string DisplayName
		{
			get
			{
				// The menu caption is also used as the title of the error message box in
				// OnMenuItemClick.
				return OwnersToLocationContactsConstants.mnuOwnersToLocationContacts;
			}
		}

		/// <summary>
		/// Gets the addin identifier.
		/// </summary>
		/// <value>The addin identifier.</value>
		public Guid AddinID
		{
			get
			{
				return addinID;
			}
		}

        /// <summary>
        /// Called when [activated].
        /// </summary>
        /// <param name="interfaceManager">The interface manager.</param>
		public void OnActivated(IInterfaceManager interfaceManager)
		{
			this.interfaceManager = interfaceManager;
			// The returned menu item is kept so that OnDeactivated can remove this same entry
			// later.
			this.menuItem = interfaceManager.AddMenuItem(
					this.AddinID,
					this.DisplayName,
					OwnersToLocationContactsConstants.MenuName,
					new Action(this.OnMenuItemClick),
					0);
        }

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="interfaceManager">The interface manager.</param>
        public void OnDeactivated(IInterfaceManager interfaceManager)
		{
			// This uses the stored manager rather than the parameter. Calling it without a prior
			// OnActivated throws, because the field is null.
			this.interfaceManager.RemoveMenuItem(this.menuItem);
			this.interfaceManager = null;
			this.menuItem = null;
        }

        /// <summary>
        /// Gets the WCF Contract assemblies so that UMS can uses reflection to get the service proxies.
        /// </summary>
        /// <returns>IEnumerable of System.Reflection.Assembly.</returns>
        public IEnumerable<Assembly> GetWcfClientAssemblies()
        {
            // Only this assembly is returned, so every service contract used by the wizard must be
            // defined in it.
            return new Assembly[]
            {
                typeof(OwnersToLocationContactsAddIn).Assembly
            };
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Called when [menu item click].
        /// </summary>
        private void OnMenuItemClick()
        {
            // The resolver is attached only while the wizard runs, so add-in dependencies load
            // from the add-in location. It is detached in finally, so nothing stays registered
            // after an error.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Extensibility.AddinAssemblyResolver);
            try
            {

                // Any exception from building or showing the wizard lands in the catch below and
                // is shown as a plain message, not rethrown.
                OwnersToLocationContactsController.Show(UMSActivity.Show);
            }
            catch (Exception ex)
            {
				MessageBox.Show(this.interfaceManager, ex.Message, 
					OwnersToLocationContactsConstants.mnuOwnersToLocationContacts,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally 
			{
				AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Extensibility.AddinAssemblyResolver);
			}
        }

        #endregion
    }
}
