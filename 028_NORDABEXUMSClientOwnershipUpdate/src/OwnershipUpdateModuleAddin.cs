/*
 * Adds the ownership import and export wizards to the host client. When activated, it adds a popup
 * menu with Import and Export items, and each click opens the matching wizard form as an MDI
 * child. At most one form of each kind is held in ActiveImportForm or ActiveExportForm, and a
 * second click re-shows that form instead of building another. When a form closes, its FormClosed
 * handler disposes the view model and the form and clears the reference, so the next click builds
 * a fresh wizard. OnDeactivated removes the menu items again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Runtime.InteropServices;

using NORDABEX.UMS.Client.OwnershipUpdate.Forms;
using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Settings;

using AddinEnumerations = NORDABEX.UMS.Addin.AddinEnumerations;

namespace NORDABEX.UMS.Client.OwnershipUpdate
{
	/// <summary>
	/// Exported to MEF as a shared part, so the container hands out one instance, and the
	/// one-form-per-kind fields belong to that instance.
	/// </summary>
	[Guid("BCDBB0B9-207A-4bea-9D24-8C64974DA0F5")]
	[Export(typeof(IUMSClientAddin))]
	[PartCreationPolicy(CreationPolicy.Shared)]	
	public class OwnershipUpdateModuleAddin : IUMSClientAddin
	{
		/// <summary>
		/// Read from this class's Guid attribute in the constructor and passed with every menu
		/// registration.
		/// </summary>
		private readonly Guid _AddinID;
		
		/// <summary>
		/// Host interface received in OnActivated; used afterwards to show forms and as the owner
		/// of error message boxes.
		/// </summary>
		private IInterfaceManager InterfaceManager;		
		private IMenuItem PopupMenu;
		private IMenuItem ImportMenuItem;
		private IMenuItem ExportMenuItem;
		
		#region ActiveExportForm
		private OwnershipExport ActiveExportForm
		{
			get; set;
		}
		
		#endregion
		
		#region ActiveImportForm
		private OwnershipImport ActiveImportForm
		{
			get; set;
		}
		
		#endregion
		
		public OwnershipUpdateModuleAddin()
		{
			_AddinID = new Guid(((GuidAttribute)GuidAttribute.GetCustomAttribute(this.GetType(), typeof(GuidAttribute))).Value);
		}
		
		#region IUMSClientAddin implementation
		
		#region DisplayName
		public string DisplayName
		{
			get { return "Ownership Update Tool"; }
		}
		
		#endregion
		
		#region AddinID
		public Guid AddinID
		{
			get { return _AddinID; }
		}
		
		#endregion
		
		#region OnActivated
		public void OnActivated(IInterfaceManager InterfaceManager)
		{
			this.InterfaceManager = InterfaceManager;
			
			// create menu items
			this.PopupMenu = InterfaceManager.AddPopupMenuItem(this.AddinID, this.DisplayName, "mnuOwnershipUpdateTool", 0);
			// Import sits at position 0 and Export at position 1 under the popup; both call back
			// into this instance's click handlers.
			this.ImportMenuItem = InterfaceManager.AddSubMenuItem(this.PopupMenu, AddinEnumerations.MenuItemType.Standard, this.AddinID, "Import", "mnuOwnershipUpdateToolImport", OnImportClick, 0);
			this.ExportMenuItem = InterfaceManager.AddSubMenuItem(this.PopupMenu, AddinEnumerations.MenuItemType.Standard, this.AddinID, "Export", "mnuOwnershipUpdateToolExport", OnExportClick, 1);
		}
		
		private void OnImportClick()
		{
			if (this.ActiveImportForm != null)
			{
				// found active form
				this.InterfaceManager.ShowMDI(this.ActiveImportForm);
			}
			else
			{
				// no active form
				try
				{
					// The wizard view model carries the signed-in company and user, and its pages
					// are added in the order they are shown: start, verify, process.
					OwnershipImportViewModel ViewModel = new OwnershipImportViewModel();
					ViewModel.CompanyID = AccessManager.CompanyID;
					ViewModel.UserID = AccessManager.UserIDNo;
					
					ViewModel.PageModels.Add(new OwnershipImportStartViewModel());
					ViewModel.PageModels.Add(new OwnershipImportVerifyViewModel());
					ViewModel.PageModels.Add(new OwnershipImportProcessViewModel());
					
					this.ActiveImportForm = new OwnershipImport();
					this.ActiveImportForm.ViewModel = ViewModel;
					// Subscribed before ShowMDI so that closing the form runs the cleanup that
					// clears ActiveImportForm and lets a later click build a new form.
					this.ActiveImportForm.FormClosed += this.ImportForm_FormClosed;
					
					this.InterfaceManager.ShowMDI(this.ActiveImportForm);
				}
				catch (FacadeException ex)
				{
					// remove active form reference
					this.ActiveImportForm = null;

					// A FacadeException's own message is shown as it is, while any other exception
					// gets its text from CustomMessage.Get; either way the cleared reference lets
					// the next click try again.
					System.Windows.Forms.MessageBox.Show(this.InterfaceManager, ex.Message, "Ownership Update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					// remove active form reference
					this.ActiveImportForm = null;

					System.Windows.Forms.MessageBox.Show(this.InterfaceManager, CustomMessage.Get(ex, Enumerations.ErrorType.Unexpected), "Ownership Update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
		
		private void ImportForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// free form and view model
			if (this.ActiveImportForm != null)
			{
				// Unhooked before disposal so this instance no longer listens to the form.
				this.ActiveImportForm.FormClosed -= this.ImportForm_FormClosed;

				// free view model
				if (this.ActiveImportForm.ViewModel != null)
				{
					// The view model is detached from the form before it is disposed, so the form
					// is not left holding a disposed object.
					WizardFormViewModel ViewModel = this.ActiveImportForm.ViewModel;
					
					// no longer needed
					this.ActiveImportForm.ViewModel = null;

					// dispose
					ViewModel.Dispose();
				}

				// free form
				this.ActiveImportForm.Dispose();

				// remove active form reference
				this.ActiveImportForm = null;
			}
		}
		
		private void OnExportClick()
		{
			if (this.ActiveExportForm != null)
			{
				// found active form
				this.InterfaceManager.ShowMDI(this.ActiveExportForm);
			}
			else
			{
				// no active form
				try
				{
					// Same pattern as the import path but with two pages; the process page copies
					// its file path from the page before it, so the start page must come first.
					OwnershipExportViewModel ViewModel = new OwnershipExportViewModel();
					ViewModel.CompanyID = AccessManager.CompanyID;
					ViewModel.UserID = AccessManager.UserIDNo;
					
					ViewModel.PageModels.Add(new OwnershipExportStartViewModel());
					ViewModel.PageModels.Add(new OwnershipExportProcessViewModel());
					
					this.ActiveExportForm = new OwnershipExport();
					this.ActiveExportForm.ViewModel = ViewModel;
					this.ActiveExportForm.FormClosed += this.ExportForm_FormClosed;
					
					this.InterfaceManager.ShowMDI(this.ActiveExportForm);
				}
				catch (FacadeException ex)
				{
					// remove active form reference
					this.ActiveExportForm = null;

					System.Windows.Forms.MessageBox.Show(this.InterfaceManager, ex.Message, "Ownership Update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					// remove active form reference
					this.ActiveExportForm = null;

					System.Windows.Forms.MessageBox.Show(this.InterfaceManager, CustomMessage.Get(ex, Enumerations.ErrorType.Unexpected), "Ownership Update", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}
		
		/// <summary>
		/// Mirrors ImportForm_FormClosed for the export form.
		/// </summary>
		private void ExportForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// free form and view model
			if (this.ActiveExportForm != null)
			{
				this.ActiveExportForm.FormClosed -= this.ExportForm_FormClosed;

				// free view model
				if (this.ActiveExportForm.ViewModel != null)
				{
					WizardFormViewModel ViewModel = this.ActiveExportForm.ViewModel;
					
					// no longer needed
					this.ActiveExportForm.ViewModel = null;

					// dispose
					ViewModel.Dispose();
				}

				// free form
				this.ActiveExportForm.Dispose();

				// remove active form reference
				this.ActiveExportForm = null;
			}
		}
		
		#endregion
		
		#region OnDeactivated
		public void OnDeactivated(IInterfaceManager InterfaceManager)
		{
			// The sub items are removed from the popup before the popup itself is removed.
			InterfaceManager.RemoveSubMenuItem(this.PopupMenu, this.ImportMenuItem);
			InterfaceManager.RemoveSubMenuItem(this.PopupMenu, this.ExportMenuItem);
			InterfaceManager.RemoveMenuItem(this.PopupMenu);
			
			InterfaceManager = null;
			this.ImportMenuItem = null;
			this.ExportMenuItem = null;
			this.PopupMenu = null;
		}
		
		#endregion
		
		#region GetWcfClientAssemblies
		public IEnumerable<Assembly> GetWcfClientAssemblies()
		{
			// Reports only this add-in's own assembly.
			return new Assembly[] { typeof(OwnershipUpdateModuleAddin).Assembly };
		}
		#endregion
		
		#endregion
	}
}
