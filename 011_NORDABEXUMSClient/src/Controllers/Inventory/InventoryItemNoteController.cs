/*
 * Drives a modal dialog for adding or editing a note on an inventory item at a location, built on
 * InventoryItemNoteCommonController. The static Add and Edit entry points create the window and
 * controller, bind them, and show the dialog only if Initialize succeeds. Initialize runs the base
 * setup and then picks the item the note belongs to: an existing note keeps its own item, while a
 * new note loads the items installed at locationID and defaults to the first. PersistCore sends
 * the note model with the current user and company IDs to the remote inventory service.
 */
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controllers.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
	public class InventoryItemNoteController : InventoryItemNoteCommonController
	{
		private int locationID;
		/// <summary>
		/// Filled only for new notes; it stays null when an existing note is edited.
		/// </summary>
		private IEnumerable<InventoryItem> itemsAtLocation;
		private InventoryItem currentSelection;
		private bool _newInventoryItemNote;
		
		public InventoryItemNoteController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, int locationID, InventoryItemNoteViewModel selectedNote) :
			base(view, messageService, errorService, selectedNote)
		{
			this.locationID = locationID;
		}

	
		public  bool NewInventoryItemNote
		{
			get
			{
				return _newInventoryItemNote;
			}
			set
			{
				// Stores the flag without raising a change notification.
				if (_newInventoryItemNote != value) { _newInventoryItemNote = value; }
			}
		}

		public IEnumerable<InventoryItem> ItemsAtLocation
		{
			get { return itemsAtLocation; }
		}

		public InventoryItem CurrentSelection
		{
			get { return currentSelection; }
			set
			{
				if (currentSelection != value)
				{
					currentSelection = value;
					OnPropertyChanged(() => CurrentSelection);
					// Keeps the note model's item in step with the selection, so the saved note
					// refers to whichever item is picked.
					ViewModel.Model.InventoryItem = CurrentSelection;

				}
			}
		}

		#region process methods

		public override bool Initialize()
		{
			try
			{
				base.Initialize();
				  
				PopulateInventoryItemForNote(); 

				// Repeated because the setter skips unchanged values: if the selection stays null,
				// the model still receives null here.
				ViewModel.Model.InventoryItem = CurrentSelection;

				ValidationEnabled = false;

				return true;
			}
			catch (Exception ex)
			{
				Publisher.Publish(ex);
				MessageService.ShowError(ex.Message);
				return false;
			}
		}

		protected void PopulateInventoryItemForNote()
		{
			// A positive ID marks a note that is already stored.
			if (this.ViewModel.Model.InventoryItemNoteID > 0 )
			{
				CurrentSelection = base.ViewModel.Model.InventoryItem;
				NewInventoryItemNote = false;
			}
			else
			{
				itemsAtLocation = RemoteObjects.Invoke<IInventory, List<InventoryItem>>(objInventory =>
					objInventory.ListInstallations(locationID).Select(x => x.InventoryItem).ToList());

				// ElementAtOrDefault yields null when nothing is installed at the location,
				// leaving the note without an item.
				CurrentSelection = itemsAtLocation.ElementAtOrDefault(0);
				NewInventoryItemNote = true;
			}
		
		}

		protected override bool PersistCore()
		{
			try
			{
				// The base step's return value is not checked; only an exception stops the remote
				// save.
				base.PersistCore();

				RemoteObjects.Invoke<IInventory, object>(objInventory =>
					objInventory.SaveInventoryItemNote(
            ViewModel.Model, 
						AccessManager.UserIDNo, 
						AccessManager.CompanyID));

				return true;
			}
			catch (Exception ex)
			{
				// Any failure is published and shown, and false is returned instead of rethrowing.
				Publisher.Publish(ex);
				MessageService.ShowError(ex.Message);
				return false;
			}
		}

		public static void AddInventoryItemNote(IWin32Window owner, int locationID)
		{
			var inventoryItemNoteWindow = new InventoryItemNoteWindow();
			var inventoryItemNoteController = new InventoryItemNoteController(
				inventoryItemNoteWindow.View,
				new UmsMessageService(inventoryItemNoteWindow),
				new UmsErrorService(null), locationID , null);	

			inventoryItemNoteWindow.DataContext = inventoryItemNoteController;
			inventoryItemNoteWindow.OwnerForm = owner;

			// Initialize has already reported any failure, so the dialog is simply not opened.
			if (inventoryItemNoteController.Initialize())
			{
				inventoryItemNoteWindow.ShowDialog();
			}
			
		}
		
		public static void EditInventoryItemNote(IWin32Window owner, int locationID, InventoryItemNoteViewModel selectedNote)
		{
			var inventoryItemNoteWindow = new InventoryItemNoteWindow();
			var inventoryItemNoteController = new InventoryItemNoteController(
				inventoryItemNoteWindow.View,
				new UmsMessageService(inventoryItemNoteWindow),
				new UmsErrorService(null), locationID , selectedNote);	

			inventoryItemNoteWindow.DataContext = inventoryItemNoteController;
			inventoryItemNoteWindow.OwnerForm = owner;

			if (inventoryItemNoteController.Initialize())
			{
				inventoryItemNoteWindow.ShowDialog();
			}
			
		}



		#endregion
	}



}
