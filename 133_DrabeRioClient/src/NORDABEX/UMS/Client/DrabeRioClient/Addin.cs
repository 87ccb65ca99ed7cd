/*
 * Client add-in discovered through MEF as an IUMSClientAddin, shared as a single instance. On
 * activation it registers a menu entry with the host's interface manager, and clicking that entry
 * opens the DrabeRio screen through Controller.Show. Deactivation removes the same entry and
 * clears the stored manager, so OnActivated must come before OnDeactivated. The menu caption and
 * error-box title both come from a shared label resource that the constructor loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using InteropServices = System.Runtime.InteropServices;

using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.LorviRen;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.DrabeRioClient
{
	/// <summary>
	/// The constructor reads this GUID back by reflection to build AddinID, so removing the
	/// attribute makes construction fail.
	/// </summary>
	[InteropServices.Guid("94FC9EC3-2F33-4644-8D54-195AF850A32D")]
	[Export(typeof(NORDABEX.UMS.Addin.Client.IUMSClientAddin))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class Addin : IUMSClientAddin
	{
		private readonly Guid addinID;
		private IInterfaceManager interfaceManager;
		private IMenuItem menuItem;
	    /// <summary>
	    /// Static, yet it is reassigned by every constructor call; with the shared creation policy
	    /// this normally happens once.
	    /// </summary>
	    private static ResourceManager labelResource;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Addin"/> class.
        /// </summary>
		public Addin()
		{
			var attribute = GetType().GetCustomAttribute(typeof(InteropServices.GuidAttribute)) as InteropServices.GuidAttribute;
			addinID = new Guid(attribute.Value);
		    // Labels are looked up in a separate resource assembly, which is loaded by name when
		    // the add-in is constructed.
		    labelResource = new ResourceManager("NORDABEX.UMS.FCL.Resource.ClientLabels",
		        Assembly.Load("NORDABEX.UMS.Shared.FCL.Resource"));
        }
        
        #endregion

        #region Properties

        public string DisplayName => labelResource.GetString("mnuDrabeRio");

        /// <summary>
        /// Gets the addin ID.
        /// </summary>
        /// <value>The addin ID.</value>
        public Guid AddinID => addinID;

        #endregion

        #region Public Methods

        /// <summary>
        /// Called when [activated].
        /// </summary>
        /// <param name="interfaceManager">The interface manager.</param>
        public void OnActivated(IInterfaceManager interfaceManager)
		{
			this.interfaceManager = interfaceManager;
            // The click callback is bound here, and the returned item is kept so OnDeactivated can
            // remove exactly this entry.
            menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuDrabeRio", this.OnMenuItemClick, 0);
		}

        /// <summary>
        /// Called when [deactivated].
        /// </summary>
        /// <param name="interfaceManager">The interface manager.</param>
        public void OnDeactivated(IInterfaceManager interfaceManager)
		{
            // Uses the manager stored at activation rather than the argument, so it relies on
            // OnActivated having run first.
            this.interfaceManager.RemoveMenuItem(menuItem);

			this.interfaceManager = null;
			this.menuItem = null;
		}

	    /// <summary>
	    /// Only this add-in's own assembly is offered for WCF client discovery.
	    /// </summary>
	    public IEnumerable<Assembly> GetWcfClientAssemblies()
	    {
	        yield return typeof(Addin).Assembly;
	    }

	    #endregion

		#region Private Methods

		/// <summary>
		/// Called when [menu item click].
		/// </summary>
		private void OnMenuItemClick()
		{
			// The resolver is attached only while the screen is being built, so assemblies loaded
			// by Controller.Show can be resolved through Extensibility.
			AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;

			try
			{
			    Controller.Show(interfaceManager);
			}
			catch (Exception ex)
			{
                // Any failure while opening the screen is reported in an error box owned by the
                // interface manager, titled with the menu caption.
                MessageBox.Show(interfaceManager, ex.Message, labelResource.GetString("mnuDrabeRio"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Detaching in finally keeps repeated clicks from stacking handlers, even when
				// Show throws.
				AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
			}
		}
		#endregion
    }
}
