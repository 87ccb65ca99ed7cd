/*
 * Registers the usage import tool as a shared client add-in whose activation adds a menu item that
 * opens the wizard. ShowDialog builds the wizard view model with the current company and user,
 * fills it with six page models and shows the form inside the host. Deactivation removes the menu
 * item again.
 */
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.UsageImport.Forms;
using NORDABEX.UMS.Client.UsageImport.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.UsageImport
{
	[Export(typeof(IUMSClientAddin))]
	[PartCreationPolicy(CreationPolicy.Shared)]
    [Guid("E9EEEEB5-5DDA-4569-8FA6-253FF180F462")]
	public class UsageImportModuleAddin : IUMSClientAddin
	{
		private readonly Guid addinID;
		private IInterfaceManager interfaceManager;
		private IMenuItem menuItem;
		private UsageImportWizard activeForm;

		public UsageImportModuleAddin()
		{
			// AddinID is read from the class's own Guid attribute, so the exported identifier and
			// the declared Guid are the same value.
			GuidAttribute addinID = Attribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute)) as GuidAttribute;
			this.addinID = new Guid(addinID.Value);
		}

		public string DisplayName
		{
			get { return "Usage Import Tool"; }
		}

		public Guid AddinID
		{
			get { return addinID; }
		}

		public void OnActivated(IInterfaceManager interfaceManager)
		{
			this.interfaceManager = interfaceManager;
			menuItem = interfaceManager.AddMenuItem(AddinID, DisplayName, "mnuUsageImport", ShowDialog, 0);
        }
		public void OnDeactivated(IInterfaceManager interfaceManager)
		{
			// Removes the item through the manager stored by OnActivated rather than the argument,
			// then clears both fields.
			this.interfaceManager.RemoveMenuItem(menuItem);
			this.interfaceManager = null;
			menuItem = null;
		}

		public IEnumerable<Assembly> GetWcfClientAssemblies()
		{
			yield return typeof(UsageImportModuleAddin).Assembly;
		}

		private void ShowDialog()
		{
			// The resolver is attached only while the view models and form are built and shown,
			// and the finally block detaches it even when that fails.
			AppDomain.CurrentDomain.AssemblyResolve += Extensibility.AddinAssemblyResolver;

			try
			{
				UsageImportViewModel viewmodel = new UsageImportViewModel();
                viewmodel.CompanyID = AccessManager.CompanyID;
                viewmodel.UserID = AccessManager.UserIDNo;
				// Pages are added in wizard order, from start through file choice, settings,
				// processing and review to finish.
				viewmodel.PageModels.Add(new UsageImportStartViewModel());
				viewmodel.PageModels.Add(new UsageImportChooseFilesViewModel());
				viewmodel.PageModels.Add(new UsageImportSettingsViewModel());
				viewmodel.PageModels.Add(new UsageImportProcessingViewModel());
				viewmodel.PageModels.Add(new UsageImportReviewViewModel());
				viewmodel.PageModels.Add(new UsageImportFinishViewModel());
                activeForm = new UsageImportWizard();
                activeForm.ViewModel = viewmodel;
                interfaceManager.ShowMDI(activeForm);
			}
			catch (Exception ex)
			{
				// On failure the half-built form is dropped and the error is shown in a message
				// box owned by the interface manager.
				activeForm = null;
				string message = CustomMessage.Get(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Common);
				MessageBox.Show(interfaceManager, message, "Usage Import", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				AppDomain.CurrentDomain.AssemblyResolve -= Extensibility.AddinAssemblyResolver;
			}
		}
	}
}
