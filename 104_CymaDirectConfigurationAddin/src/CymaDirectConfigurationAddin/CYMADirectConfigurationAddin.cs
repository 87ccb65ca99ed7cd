/*
 * Adds a configuration editor to the host client as a menu-driven add-in. The host finds one
 * shared instance through the export and calls OnActivated, which stores the interface manager and
 * registers a menu item. Clicking the item builds a view model and form and shows it as an MDI
 * child through that stored manager, so OnActivated must run before any click.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Forms.CYMA;
using NORDABEX.UMS.Client.Common.ViewModels.CYMA;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CymaDirectConfigurationAddin
{
	[Guid("153F2E86-D70C-4836-98CE-B91C8608DB36")]
	[System.ComponentModel.Composition.Export(typeof(NORDABEX.UMS.Addin.Client.IUMSClientAddin))]
	[System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
	public class CYMADirectConfigurationAddin : IUMSClientAddin
	{
		private readonly Guid _AddinID;
		private IInterfaceManager _InterfaceManager;
		private IMenuItem _MenuItem;
		private EditCYMAConfigurationHost _ActiveForm { get; set; }

		public CYMADirectConfigurationAddin()
		{
			// The add-in ID is read from the class's own Guid attribute; without that attribute
			// the cast yields null and the constructor throws.
			_AddinID = new Guid((Attribute.GetCustomAttribute(GetType(), typeof(GuidAttribute)) as GuidAttribute).Value);
		}

		public string DisplayName => "CYMA Direct Configuration";

		public Guid AddinID => _AddinID;

		public void OnActivated(IInterfaceManager interfaceManager)
		{
			_InterfaceManager = interfaceManager;
			_MenuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuCymaDirectConfiguration", OnMenuItemClick, 0);
		}

		public void OnDeactivated(IInterfaceManager interfaceManager)
		{
			interfaceManager.RemoveMenuItem(_MenuItem);
			interfaceManager = null;
			_MenuItem = null;
		}

		public IEnumerable<Assembly> GetWcfClientAssemblies()
		{
			return new[] { typeof(CYMADirectConfigurationAddin).Assembly };
		}

		private void OnMenuItemClick()
		{
			// The resolver is attached only while the form is built and shown, and the finally
			// block detaches it even when that fails.
			AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;
			try
			{
				var viewModel = new EditCYMAConfigurationViewModel();
				_ActiveForm = new EditCYMAConfigurationHost { ViewModel = viewModel };
				_InterfaceManager.ShowMDI(_ActiveForm);
			}
			catch (Exception ex)
			{
				// On failure no half-built form stays referenced, and the error is shown to the
				// user.
				_ActiveForm = null;
				var errMsg = CustomMessage.Get(ex);
				MessageBox.Show(_InterfaceManager, errMsg, "CYMA Direct Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
			}
		}
	}
}
