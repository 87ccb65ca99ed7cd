/*
 * Drives the dialog that creates or edits one inventory item type. It loads the type through the
 * remote IInventory service into an InventoryItemTypeViewModel, binds the window to itself, and
 * saves the view model's Model back through the same service. It exposes lazily built commands for
 * three ordered field lists held by the view model: model custom fields, item custom fields and
 * item test fields. Each list has add, edit, delete, move up and move down commands, all gated on
 * AccessManager.IsAdmin; add and edit go through the CustomFieldMasterController dialog, while
 * delete and the moves act directly on the view model's selected entry. Initialize must run before
 * any command or save, because every path reads ViewModel and Initialize records HadTestingFields,
 * which PersistCore compares with HasTestingFields to decide whether to ask before saving. The
 * static ShowInventoryItemType builds the window and controller, initializes the controller and
 * shows the dialog modally.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// Members used here but not declared here, such as View, ViewModel, MessageService,
    /// ErrorService, AccessManager and ValidationEnabled, are inherited; PersistCore, RefreshCore
    /// and Initialize override the base hooks.
    /// </summary>
    public class InventoryItemTypeController : UmsPersistController<InventoryItemTypeViewModel>
    {
        /// <summary>
        /// Stores only the id, and nothing is loaded until Initialize runs. Zero is the id
        /// AddNewInventoryItemType passes for a new type, and Initialize also uses the id to pick
        /// the window title.
        /// </summary>
        public InventoryItemTypeController(IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc, int inventoryItemTypeID) : base(uView, uMsgSvc, uErrSvc)
		{
			InventoryItemTypeID = inventoryItemTypeID;
        }

		#region Public Properties

		/// <summary>
		/// Fixed for the life of the controller, so RefreshCore reloads the same type.
		/// </summary>
		public int InventoryItemTypeID { get; private set; }
		/// <summary>
		/// True when the test field list is non-empty. This class sets it only after adding or
		/// deleting a test field, so it stays false until one of those commands runs.
		/// </summary>
		public bool HasTestingFields { get; set; }
		/// <summary>
		/// Snapshot, taken in Initialize, of whether the loaded type already had test fields.
		/// PersistCore treats a change from false here to true in HasTestingFields as the case that
		/// needs the user's confirmation.
		/// </summary>
		public bool HadTestingFields { get; set; }

		#endregion

		#region Commands

		#region AddInventoryModelCustomFieldMasterCommand

		/// <summary>
		/// Backing field for the lazily created command; it stays null until the getter first runs.
		/// </summary>
		private System.Windows.Input.ICommand _addInventoryModelCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand AddInventoryModelCustomFieldMasterCommand
		{
			get
			{
				if (_addInventoryModelCustomFieldMasterCommand == null)
				{
					// Assigning through the private setter rather than the field raises
					// PropertyChanged for this property the first time it is read. The same
					// pattern repeats for every command below.
					AddInventoryModelCustomFieldMasterCommand = new DelegateCommand(DoAddInventoryModelCustomFieldMaster, CanAddInventoryModelCustomFieldMaster);
				}
				return _addInventoryModelCustomFieldMasterCommand;
			}

			private set
			{
				_addInventoryModelCustomFieldMasterCommand = value;
				OnPropertyChanged(() => AddInventoryModelCustomFieldMasterCommand);
			}
		}
		/// <summary>
		/// Adding needs admin rights only, not a selection.
		/// </summary>
		private bool CanAddInventoryModelCustomFieldMaster()
		{
			return AccessManager.IsAdmin;
		}
		/// <summary>
		/// Opens the field master dialog for the InventoryModel table type and passes whatever it
		/// returns to the view model. Errors from the dialog or the view model are shown to the
		/// user and not rethrown.
		/// </summary>
		private void DoAddInventoryModelCustomFieldMaster()
		{
			try
			{
				// Controller does all the work and marshals new data item back to us to do whatever to the selected item
				var addedCustomFieldMaster = Admin.CustomFieldMasterController.AddNewCustomFieldMaster(View.Presenter as System.Windows.Window, CustomFieldTableType.InventoryModel);
				// A null result leaves the list untouched.
				if (addedCustomFieldMaster != null)
				{
					ViewModel.AddInventoryModelCustomFieldMaster(addedCustomFieldMaster);
				}
			}
			catch (Exception ex)
			{
				// Every command handler in this class reports failures the same way: it shows the
				// error service's message for the exception.
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region EditInventoryModelCustomFieldMasterCommand

		private System.Windows.Input.ICommand _editInventoryModelCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand EditInventoryModelCustomFieldMasterCommand
		{
			get
			{
				if (_editInventoryModelCustomFieldMasterCommand == null)
				{
					EditInventoryModelCustomFieldMasterCommand = new DelegateCommand(DoEditInventoryModelCustomFieldMaster, CanEditInventoryModelCustomFieldMaster);
				}
				return _editInventoryModelCustomFieldMasterCommand;
			}

			private set
			{
				_editInventoryModelCustomFieldMasterCommand = value;
				OnPropertyChanged(() => EditInventoryModelCustomFieldMasterCommand);
			}
		}
		private bool CanEditInventoryModelCustomFieldMaster()
		{
			// Editing and deleting both require a selected model field as well as admin rights.
			return (AccessManager.IsAdmin && ViewModel.SelectedInventoryModelCustomFieldMaster != null);
		}
		private void DoEditInventoryModelCustomFieldMaster()
		{
			try
			{
				// Controller does all the work and marshals new data item back to us to do whatever to the selected item
				var editedCustomFieldMaster = Admin.CustomFieldMasterController.EditCustomFieldMaster(View.Presenter as System.Windows.Window, ViewModel.SelectedInventoryModelCustomFieldMaster);
				if (editedCustomFieldMaster != null)
				{
					// The view model applies the returned master; the controller keeps no copy of
					// it.
					ViewModel.EditInventoryModelCustomFieldMaster(editedCustomFieldMaster);
				}
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region DeleteInventoryModelCustomFieldMasterCommand

		private System.Windows.Input.ICommand _deleteInventoryModelCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand DeleteInventoryModelCustomFieldMasterCommand
		{
			get
			{
				if (_deleteInventoryModelCustomFieldMasterCommand == null)
				{
					DeleteInventoryModelCustomFieldMasterCommand = new DelegateCommand(DoDeleteInventoryModelCustomFieldMaster, CanDeleteInventoryModelCustomFieldMaster);
				}
				return _deleteInventoryModelCustomFieldMasterCommand;
			}

			private set
			{
				_deleteInventoryModelCustomFieldMasterCommand = value;
				OnPropertyChanged(() => DeleteInventoryModelCustomFieldMasterCommand);
			}
		}
		private bool CanDeleteInventoryModelCustomFieldMaster()
		{
			return (AccessManager.IsAdmin && ViewModel.SelectedInventoryModelCustomFieldMaster != null);
		}
		private void DoDeleteInventoryModelCustomFieldMaster()
		{
			try
			{
				// No confirmation is asked here; the view model removes whatever is currently
				// selected.
				ViewModel.DeleteSelectedInventoryModelCustomFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region MoveUpInventoryModelCustomFieldMasterCommand

		private System.Windows.Input.ICommand _moveUpInventoryModelCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand MoveUpInventoryModelCustomFieldMasterCommand
		{
			get
			{
				if (_moveUpInventoryModelCustomFieldMasterCommand == null)
				{
					MoveUpInventoryModelCustomFieldMasterCommand = new DelegateCommand(DoMoveUpInventoryModelCustomFieldMaster, CanMoveUpInventoryModelCustomFieldMaster);
				}
				return _moveUpInventoryModelCustomFieldMasterCommand;
			}

			private set
			{
				_moveUpInventoryModelCustomFieldMasterCommand = value;
				OnPropertyChanged(() => MoveUpInventoryModelCustomFieldMasterCommand);
			}
		}
		private bool CanMoveUpInventoryModelCustomFieldMaster()
		{
			// Moving up is blocked when the selection is already first. Example: with fields [a,
			// b, c] and c selected, FirstOrDefault gives a, so the command is enabled; with a
			// selected, it is disabled. An empty list makes FirstOrDefault null, which differs
			// from any non-null selection.
			return (AccessManager.IsAdmin &&
				ViewModel.SelectedInventoryModelCustomFieldMaster != null &&
				ViewModel.InventoryModelCustomFields.FirstOrDefault() != ViewModel.SelectedInventoryModelCustomFieldMaster);
		}
		private void DoMoveUpInventoryModelCustomFieldMaster()
		{
			try
			{
				ViewModel.MoveUpSelectedInventoryModelCustomFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region MoveDownInventoryModelCustomFieldMasterCommand

		private System.Windows.Input.ICommand _moveDownInventoryModelCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand MoveDownInventoryModelCustomFieldMasterCommand
		{
			get
			{
				if (_moveDownInventoryModelCustomFieldMasterCommand == null)
				{
					MoveDownInventoryModelCustomFieldMasterCommand = new DelegateCommand(DoMoveDownInventoryModelCustomFieldMaster, CanMoveDownInventoryModelCustomFieldMaster);
				}
				return _moveDownInventoryModelCustomFieldMasterCommand;
			}

			private set
			{
				_moveDownInventoryModelCustomFieldMasterCommand = value;
				OnPropertyChanged(() => MoveDownInventoryModelCustomFieldMasterCommand);
			}
		}
		public bool CanMoveDownInventoryModelCustomFieldMaster()
		{
			// Mirror of the move-up check, using the last entry instead: with [a, b, c], selecting
			// c disables the command.
			return (AccessManager.IsAdmin &&
				ViewModel.SelectedInventoryModelCustomFieldMaster != null &&
				ViewModel.InventoryModelCustomFields.LastOrDefault() != ViewModel.SelectedInventoryModelCustomFieldMaster);
		}
		private void DoMoveDownInventoryModelCustomFieldMaster()
		{
			try
			{
				ViewModel.MoveDownSelectedInventoryModelCustomFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region AddInventoryItemCustomFieldMasterCommand

		/// <summary>
		/// The item custom field commands follow the model field pattern but use
		/// CustomFieldTableType.InventoryItem and the item field list and selection in the view
		/// model.
		/// </summary>
		private System.Windows.Input.ICommand _addInventoryItemCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand AddInventoryItemCustomFieldMasterCommand
		{
			get
			{
				if (_addInventoryItemCustomFieldMasterCommand == null)
				{
					AddInventoryItemCustomFieldMasterCommand = new DelegateCommand(DoAddInventoryItemCustomFieldMaster, CanAddInventoryItemCustomFieldMaster);
				}
				return _addInventoryItemCustomFieldMasterCommand;
			}

			private set
			{
				_addInventoryItemCustomFieldMasterCommand = value;
				OnPropertyChanged(() => AddInventoryItemCustomFieldMasterCommand);
			}
		}
		private bool CanAddInventoryItemCustomFieldMaster()
		{
			return AccessManager.IsAdmin;
		}
		private void DoAddInventoryItemCustomFieldMaster()
		{
			try
			{
				// Controller does all the work and marshals new data item back to us to do whatever to the selected item
				var addedCustomFieldMaster = Admin.CustomFieldMasterController.AddNewCustomFieldMaster(View.Presenter as System.Windows.Window, CustomFieldTableType.InventoryItem);
				if (addedCustomFieldMaster != null)
				{
					ViewModel.AddInventoryItemCustomFieldMaster(addedCustomFieldMaster);
				}
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region EditInventoryItemCustomFieldMasterCommand

		private System.Windows.Input.ICommand _editInventoryItemCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand EditInventoryItemCustomFieldMasterCommand
		{
			get
			{
				if (_editInventoryItemCustomFieldMasterCommand == null)
				{
					EditInventoryItemCustomFieldMasterCommand = new DelegateCommand(DoEditInventoryItemCustomFieldMaster, CanEditInventoryItemCustomFieldMaster);
				}
				return _editInventoryItemCustomFieldMasterCommand;
			}

			private set
			{
				_editInventoryItemCustomFieldMasterCommand = value;
				OnPropertyChanged(() => EditInventoryItemCustomFieldMasterCommand);
			}
		}
		private bool CanEditInventoryItemCustomFieldMaster()
		{
			return (AccessManager.IsAdmin && ViewModel.SelectedInventoryItemCustomFieldMaster != null);
		}
		private void DoEditInventoryItemCustomFieldMaster()
		{
			try
			{
				// Controller does all the work and marshals new data item back to us to do whatever to the selected item
				var editedCustomFieldMaster = Admin.CustomFieldMasterController.EditCustomFieldMaster(View.Presenter as System.Windows.Window, ViewModel.SelectedInventoryItemCustomFieldMaster);
				if (editedCustomFieldMaster != null)
				{
					ViewModel.EditInventoryItemCustomFieldMaster(editedCustomFieldMaster);
				}
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region DeleteInventoryItemCustomFieldMasterCommand

		private System.Windows.Input.ICommand _deleteInventoryItemCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand DeleteInventoryItemCustomFieldMasterCommand
		{
			get
			{
				if (_deleteInventoryItemCustomFieldMasterCommand == null)
				{
					DeleteInventoryItemCustomFieldMasterCommand = new DelegateCommand(DoDeleteInventoryItemCustomFieldMaster, CanDeleteInventoryItemCustomFieldMaster);
				}
				return _deleteInventoryItemCustomFieldMasterCommand;
			}

			private set
			{
				_deleteInventoryItemCustomFieldMasterCommand = value;
				OnPropertyChanged(() => DeleteInventoryItemCustomFieldMasterCommand);
			}
		}
		private bool CanDeleteInventoryItemCustomFieldMaster()
		{
			return (AccessManager.IsAdmin && ViewModel.SelectedInventoryItemCustomFieldMaster != null);
		}
		private void DoDeleteInventoryItemCustomFieldMaster()
		{
			try
			{
				ViewModel.DeleteSelectedInventoryItemCustomFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region MoveUpInventoryItemCustomFieldMasterCommand

		private System.Windows.Input.ICommand _moveUpInventoryItemCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand MoveUpInventoryItemCustomFieldMasterCommand
		{
			get
			{
				if (_moveUpInventoryItemCustomFieldMasterCommand == null)
				{
					MoveUpInventoryItemCustomFieldMasterCommand = new DelegateCommand(DoMoveUpInventoryItemCustomFieldMaster, CanMoveUpInventoryItemCustomFieldMaster);
				}
				return _moveUpInventoryItemCustomFieldMasterCommand;
			}

			private set
			{
				_moveUpInventoryItemCustomFieldMasterCommand = value;
				OnPropertyChanged(() => MoveUpInventoryItemCustomFieldMasterCommand);
			}
		}
		private bool CanMoveUpInventoryItemCustomFieldMaster()
		{
			// Same first-entry check as for model fields, applied to InventoryItemCustomFields.
			return (AccessManager.IsAdmin &&
				ViewModel.SelectedInventoryItemCustomFieldMaster != null &&
				ViewModel.InventoryItemCustomFields.FirstOrDefault() != ViewModel.SelectedInventoryItemCustomFieldMaster);
		}
		private void DoMoveUpInventoryItemCustomFieldMaster()
		{
			try
			{
				ViewModel.MoveUpSelectedInventoryItemCustomFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region MoveDownInventoryItemCustomFieldMasterCommand

		private System.Windows.Input.ICommand _moveDownInventoryItemCustomFieldMasterCommand = null;
		public System.Windows.Input.ICommand MoveDownInventoryItemCustomFieldMasterCommand
		{
			get
			{
				if (_moveDownInventoryItemCustomFieldMasterCommand == null)
				{
					MoveDownInventoryItemCustomFieldMasterCommand = new DelegateCommand(DoMoveDownInventoryItemCustomFieldMaster, CanMoveDownInventoryItemCustomFieldMaster);
				}
				return _moveDownInventoryItemCustomFieldMasterCommand;
			}

			private set
			{
				_moveDownInventoryItemCustomFieldMasterCommand = value;
				OnPropertyChanged(() => MoveDownInventoryItemCustomFieldMasterCommand);
			}
		}
		private bool CanMoveDownInventoryItemCustomFieldMaster()
		{
			return (AccessManager.IsAdmin &&
				ViewModel.SelectedInventoryItemCustomFieldMaster != null &&
				ViewModel.InventoryItemCustomFields.LastOrDefault() != ViewModel.SelectedInventoryItemCustomFieldMaster);
		}
		private void DoMoveDownInventoryItemCustomFieldMaster()
		{
			try
			{
				ViewModel.MoveDownSelectedInventoryItemCustomFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region AddInventoryItemTestFieldMasterCommand

		/// <summary>
		/// The test field commands use CustomFieldTableType.InventoryItemTest. Unlike the other two
		/// lists, adding or deleting here also updates HasTestingFields, which PersistCore reads.
		/// </summary>
		private System.Windows.Input.ICommand _addInventoryItemTestFieldMasterCommand = null;
		public System.Windows.Input.ICommand AddInventoryItemTestFieldMasterCommand
		{
			get
			{
				if (_addInventoryItemTestFieldMasterCommand == null)
				{
					AddInventoryItemTestFieldMasterCommand = new DelegateCommand(DoAddInventoryItemTestFieldMaster, CanAddInventoryItemTestFieldMaster);
				}
				return _addInventoryItemTestFieldMasterCommand;
			}

			private set
			{
				_addInventoryItemTestFieldMasterCommand = value;
				OnPropertyChanged(() => AddInventoryItemTestFieldMasterCommand);
			}
		}
		private bool CanAddInventoryItemTestFieldMaster()
		{
			return AccessManager.IsAdmin;
		}
		private void DoAddInventoryItemTestFieldMaster()
		{
			try
			{
				// Controller does all the work and marshals new data item back to us to do whatever to the selected item
				var addedCustomFieldMaster = Admin.CustomFieldMasterController.AddNewCustomFieldMaster(View.Presenter as System.Windows.Window, CustomFieldTableType.InventoryItemTest);
				if (addedCustomFieldMaster != null)
				{
					ViewModel.AddInventoryItemTestFieldMaster(addedCustomFieldMaster);
					// Recomputed after the add. The null-conditional with ?? false yields false
					// when the view model exposes no test field list at all.
					HasTestingFields = (ViewModel.InventoryItemTestFields?.Any() ?? false);
				}
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region EditInventoryItemTestFieldMasterCommand

		private System.Windows.Input.ICommand _editInventoryItemTestFieldMasterCommand = null;
		public System.Windows.Input.ICommand EditInventoryItemTestFieldMasterCommand
		{
			get
			{
				if (_editInventoryItemTestFieldMasterCommand == null)
				{
					EditInventoryItemTestFieldMasterCommand = new DelegateCommand(DoEditInventoryItemTestFieldMaster, CanEditInventoryItemTestFieldMaster);
				}
				return _editInventoryItemTestFieldMasterCommand;
			}

			private set
			{
				_editInventoryItemTestFieldMasterCommand = value;
				OnPropertyChanged(() => EditInventoryItemTestFieldMasterCommand);
			}
		}
		private bool CanEditInventoryItemTestFieldMaster()
		{
			return (AccessManager.IsAdmin && ViewModel.SelectedInventoryItemTestFieldMaster != null);
		}
		private void DoEditInventoryItemTestFieldMaster()
		{
			try
			{
				// Controller does all the work and marshals new data item back to us to do whatever to the selected item
				var editedCustomFieldMaster = Admin.CustomFieldMasterController.EditCustomFieldMaster(View.Presenter as System.Windows.Window, ViewModel.SelectedInventoryItemTestFieldMaster);
				if (editedCustomFieldMaster != null)
				{
					ViewModel.EditInventoryItemTestFieldMaster(editedCustomFieldMaster);
				}
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region DeleteInventoryItemTestFieldMasterCommand

		private System.Windows.Input.ICommand _deleteInventoryItemTestFieldMasterCommand = null;
		public System.Windows.Input.ICommand DeleteInventoryItemTestFieldMasterCommand
		{
			get
			{
				if (_deleteInventoryItemTestFieldMasterCommand == null)
				{
					DeleteInventoryItemTestFieldMasterCommand = new DelegateCommand(DoDeleteInventoryItemTestFieldMaster, CanDeleteInventoryItemTestFieldMaster);
				}
				return _deleteInventoryItemTestFieldMasterCommand;
			}

			private set
			{
				_deleteInventoryItemTestFieldMasterCommand = value;
				OnPropertyChanged(() => DeleteInventoryItemTestFieldMasterCommand);
			}
		}
		private bool CanDeleteInventoryItemTestFieldMaster()
		{
			return (AccessManager.IsAdmin && ViewModel.SelectedInventoryItemTestFieldMaster != null);
		}
		private void DoDeleteInventoryItemTestFieldMaster()
		{
			try
			{
				ViewModel.DeleteSelectedInventoryItemTestFieldMaster();
				// Recomputed after deletion, so removing the last test field sets it back to
				// false; if PersistCore then sees that state, it asks no question.
				HasTestingFields = (ViewModel.InventoryItemTestFields?.Any() ?? false);
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region MoveUpInventoryItemTestFieldMasterCommand

		private System.Windows.Input.ICommand _moveUpInventoryItemTestFieldMasterCommand = null;
		public System.Windows.Input.ICommand MoveUpInventoryItemTestFieldMasterCommand
		{
			get
			{
				if (_moveUpInventoryItemTestFieldMasterCommand == null)
				{
					MoveUpInventoryItemTestFieldMasterCommand = new DelegateCommand(DoMoveUpInventoryItemTestFieldMaster, CanMoveUpInventoryItemTestFieldMaster);
				}
				return _moveUpInventoryItemTestFieldMasterCommand;
			}

			private set
			{
				_moveUpInventoryItemTestFieldMasterCommand = value;
				OnPropertyChanged(() => MoveUpInventoryItemTestFieldMasterCommand);
			}
		}
		private bool CanMoveUpInventoryItemTestFieldMaster()
		{
			return (AccessManager.IsAdmin &&
				ViewModel.SelectedInventoryItemTestFieldMaster != null &&
				ViewModel.InventoryItemTestFields.FirstOrDefault() != ViewModel.SelectedInventoryItemTestFieldMaster);
		}
		private void DoMoveUpInventoryItemTestFieldMaster()
		{
			try
			{
				ViewModel.MoveUpSelectedInventoryItemTestFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion

		#region MoveDownInventoryItemTestFieldMasterCommand

		private System.Windows.Input.ICommand _moveDownInventoryItemTestFieldMasterCommand = null;
		public System.Windows.Input.ICommand MoveDownInventoryItemTestFieldMasterCommand
		{
			get
			{
				if (_moveDownInventoryItemTestFieldMasterCommand == null)
				{
					MoveDownInventoryItemTestFieldMasterCommand = new DelegateCommand(DoMoveDownInventoryItemTestFieldMaster, CanMoveDownInventoryItemTestFieldMaster);
				}
				return _moveDownInventoryItemTestFieldMasterCommand;
			}

			private set
			{
				_moveDownInventoryItemTestFieldMasterCommand = value;
				OnPropertyChanged(() => MoveDownInventoryItemTestFieldMasterCommand);
			}
		}
		private bool CanMoveDownInventoryItemTestFieldMaster()
		{
			return (AccessManager.IsAdmin &&
				ViewModel.SelectedInventoryItemTestFieldMaster != null &&
				ViewModel.InventoryItemTestFields.LastOrDefault() != ViewModel.SelectedInventoryItemTestFieldMaster);
		}
		private void DoMoveDownInventoryItemTestFieldMaster()
		{
			try
			{
				ViewModel.MoveDownSelectedInventoryItemTestFieldMaster();
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// Saves the type and returns true only when the remote call completed. A "No" answer or
		/// any exception returns false, and exceptions are shown as errors.
		/// </summary>
		protected override bool PersistCore()
		{
			try
			{
				var proceed = true;
				// The question is asked only when the type gained its first test fields after
				// loading and ViewModel.HasModels is true. Example: the type loads with no test
				// fields (HadTestingFields false), one is added (HasTestingFields true) and models
				// exist, so the user is asked. A type loaded with test fields already is never
				// asked.
				if (!HadTestingFields && HasTestingFields && ViewModel.HasModels)
				{
					// The flag is set on the model before the answer is known, so it goes out with
					// the save if the user answers yes.
					ViewModel.Model.IsApplyModelTestingDefaults = true;
					var msg = Globalization.GetMessage(Enumerations.ClientExceptionName.ModelWasModifiedToIncludeTestingFields);
					proceed = MessageService.AskYesNoQuestion(msg);
				}
				if (proceed)
				{
					// A CompanyID of zero is filled from AccessManager.CompanyID before saving; a
					// non-zero value is kept.
					if (ViewModel.CompanyID == 0)
					{
						ViewModel.CompanyID = AccessManager.CompanyID;
					}
					// Only templates whose Selected flag is set are copied onto the model,
					// replacing its CompositeItemTemplates collection; unselected ones are left
					// out of what is saved.
					ViewModel.Model.CompositeItemTemplates = ViewModel.CompositeItemTemplates.Where(x => x.Selected).Select(x => x.Model).ToModelCollection();
					// The whole model and the current user go to the remote IInventory service in
					// one call. If it throws, the catch blocks below show the error and the method
					// returns false.
					RemoteObjects.Invoke<IInventory>(r => r.PersistInventoryItemType(ViewModel.Model, AccessManager.User));
					return true;
				}
			}
			catch (FacadeException fEx)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(fEx));
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
			// Reached after a "No" answer or a caught exception.
			return false;
		}

		/// <summary>
		/// Loads the type for the current company and binds the dialog to this controller. It
		/// returns false and shows the error if loading fails. An id of zero is passed through as
		/// the id of a new type.
		/// </summary>
		/// <summary>
		/// Refreshing loads the view again the way Initialize first loaded it.
		/// </summary>
		protected override bool RefreshCore()
		{
			return Initialize();
		}

		public override bool Initialize()
		{
			try
			{
				// Replaces ViewModel with a new one wrapping the fetched type, so a refresh
				// discards any unsaved edits held in the previous view model.
				ViewModel = new InventoryItemTypeViewModel(RemoteObjects.Invoke<IInventory, InventoryItemType>(r => r.GetInventoryItemType(AccessManager.CompanyID, InventoryItemTypeID)));
				// Captured right after loading so that PersistCore can tell whether test fields
				// were added later; a null list counts as none.
				HadTestingFields = ViewModel.InventoryItemTestFields?.Any() ?? false;
				// The view binds to the controller rather than to the view model, so the commands
				// on this class are reachable from the view's bindings.
				View.DataContext = this;

				// The resource holds one or two titles separated by '^'. Example: a value of "X^Y"
				// gives "Y" for an existing type (id above zero) and "X" for a new one, while a
				// value without '^' is used whole for both. A null or empty value leaves the title
				// unchanged.
				var titles = ResourceHolder.GetString("EditInventoryItemType");
				if (!string.IsNullOrEmpty(titles))
				{
					var splits = titles.Split(new[] { '^' });
					if (splits.Length > 1)
					{
						// Only ids above zero take the second title; zero and negative ids take
						// the first.
						if (InventoryItemTypeID > 0)
						{
							View.Presenter.Text = splits[1];
						}
						else
						{
							View.Presenter.Text = splits[0];
						}
					}
					else
					{
						View.Presenter.Text = splits[0];
					}
				}

				// Validation is switched on only after the view model and the binding are in
				// place.
				ValidationEnabled = true;
				return true;
			}
			catch (FacadeException fEx)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(fEx));
			}
			catch (Exception ex)
			{
				MessageService.ShowError(ErrorService.GetErrorMessage(ex));
			}
			// Any load failure is shown and reported as false, and the title and validation steps
			// are then skipped.
			return false;
		}
	

		/// <summary>
		/// Zero is the id that Initialize treats as a new type when choosing the title.
		/// </summary>
		public static bool AddNewInventoryItemType(IWin32Window owner)
		{
			return ShowInventoryItemType(owner, 0);
		}

		public static bool EditInventoryItemType(IWin32Window owner, int inventoryItemTypeID)
		{
			return ShowInventoryItemType(owner, inventoryItemTypeID);
		}

		public static bool ShowInventoryItemType(IWin32Window owner, int inventoryItemTypeID)
        {
            var view = new InventoryItemTypeWindow();
			// The message service is given the window, while the error service is built without
			// it.
			var controller = new InventoryItemTypeController(view.View, new Services.UmsMessageService(view), new Services.UmsErrorService(), inventoryItemTypeID);
            view.OwnerForm = owner;
            // Initialize runs before the dialog opens, so the window is already bound and titled
            // when it appears; if loading fails, the error is shown first.
            controller.Initialize();
            // GetValueOrDefault turns a null dialog result into false.
            return view.ShowDialog().GetValueOrDefault();
        }
    }
}
