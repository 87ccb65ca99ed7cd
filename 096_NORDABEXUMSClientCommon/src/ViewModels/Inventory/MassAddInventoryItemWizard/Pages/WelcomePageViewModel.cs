/*
 * The first wizard page, where the user chooses manual entry or import. Its two commands set
 * FormModel.WizardType and request the next page. GetNextPageModelCore then routes to
 * StartPageViewModel or ImportStartPageViewModel. When leaving forward in import mode, the page
 * reads the import config to learn whether meter and transmitter numbers are columns. It then
 * builds a blank base item: a meter with the transmitter as its child, or whichever one is
 * configured. Coming back to this page clears the wizard type, item type and base item, so the
 * next choice starts fresh.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Data;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.Pages
{
	public class WelcomePageViewModel : Client.ViewModels.Wizards.WizardPageViewModel<MassAddInventoryItemWizard>
	{
		DelegateCommand _selectManualEntryTypeCommand;
		DelegateCommand _selectImportTypeCommand;
		/// <summary>
		/// Used only to pick the first metered or transmitter type when the import base item is
		/// built.
		/// </summary>
		private System.Collections.Generic.List<NORDABEX.UMS.Shared.Models.Inventory.InventoryItemType> itemTypes;

		/// <summary>
		/// A read-only view of FormModel.WizardType. The select commands change it and raise the
		/// notification.
		/// </summary>
		public MassAddInventoryItemWizardType WizardType
		{
			get { return FormModel.WizardType; }
		}

		public ICommand SelectManualEntryTypeCommand
		{
			get { return _selectManualEntryTypeCommand; }
		}

		public ICommand SelectImportTypeCommand
		{
			get { return _selectImportTypeCommand; }
		}

		public WelcomePageViewModel()
		{
			this.Name = "Welcome";
			this.Description = "Please choose the wizard type.";
			itemTypes = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryItemType>>(o =>
			{
				return o.ListInventoryItemTypes(AccessManager.CompanyID);
			}).ToList();

			_selectManualEntryTypeCommand = new DelegateCommand(DoSelectManualEntryType, CanDoSelectManualEntryType);
			_selectImportTypeCommand = new DelegateCommand(DoSelectImportType, CanDoSelectImportType);

		}

		/// <summary>
		/// Next and Back are disabled. The page advances only through the two select commands, and
		/// Cancel stays available.
		/// </summary>
		protected override bool GetCanMoveNextCore()
		{
			return false;
		}

		protected override bool GetCanMoveBackCore()
		{
			return false;
		}

		protected override bool GetCanFinishCore()
		{
			return false;
		}

		protected override bool GetCanCancelCore()
		{
			return true;
		}

		protected override void OnActivated(Client.ViewModels.Wizards.MoveDirection Direction)
		{
			// Clearing the base item on a return here means OnDeactivated rebuilds it from the
			// current config on the next forward move.
			if (Direction == Client.ViewModels.Wizards.MoveDirection.Back)
			{
				FormModel.WizardType = MassAddInventoryItemWizardType.None;
				FormModel.ItemType = null;
				FormModel.BaseInventoryItem = null;
				OnPropertyChanged(() => WizardType);
			}
		}

		protected override void OnDeactivated(Client.ViewModels.Wizards.MoveDirection direction)
		{
			if (direction == NORDABEX.UMS.Client.ViewModels.Wizards.MoveDirection.Next)
			{
				if (FormModel.WizardType == NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard.MassAddInventoryItemWizardType.ManualEntry)
				{
					// Manual entry has no import file, so any path left from an earlier import
					// choice is cleared.
					FormModel.ImportFilePath = String.Empty;
				}
				else if (WizardType == MassAddInventoryItemWizardType.Import)
				{
					// Read the InventoryItemImportConfig table
					DataTable dt = RemoteObjects.Invoke<IProcess, DataTable>(p =>
					{
						// The ConfigColumns column is then made the primary key, so Rows.Find can
						// look rows up by column name. Each flag is true only when the config
						// contains a MeterNo or TransmitterNo row.
						return p.ReadInventoryItemImportConfig("INVENTORYITEMIMPORT");
					});

					// Add a primary key based ON the vendor item name
					dt.PrimaryKey = new DataColumn[] { dt.Columns["ConfigColumns"] };

					// IF the vendor item name exists in the table, then the config file has it so it's required
					FormModel.ConfigHasMeterColumn = dt.Rows.Find("MeterNo") != null ? true : false;
					FormModel.ConfigHasTransmitterColumn = dt.Rows.Find("TransmitterNo") != null ? true : false;

                    // The base item is null after a fresh start and after any return to this page,
                    // because OnActivated clears it.
                    if (FormModel.BaseInventoryItem == null)
					{
						// This variable is reused for both lookups. If no item type matches,
						// FirstOrDefault yields 0 and that ID is sent to the service.
						int itemTypeID = 0;
						try
						{
							InventoryItem meter = null;
							InventoryItem transmitter = null;

							if (FormModel.ConfigHasMeterColumn)
							{
								itemTypeID = itemTypes.Where(o => o.IsMetered == true)
									.Select(o => o.InventoryItemTypeID)
									.FirstOrDefault();

								meter = RemoteObjects.Invoke<IInventory, InventoryItem>(o => o.GetBlankInventoryItemForItemType(itemTypeID));
								// Both blank items are stamped with today's date, so the received
								// date on the import start page begins at today.
								meter.DateReceived = DateTime.Today;
							}

							if (FormModel.ConfigHasTransmitterColumn)
							{
								itemTypeID = itemTypes.Where(o => o.IsTransmitter == true)
									.Select(o => o.InventoryItemTypeID)
									.FirstOrDefault();

								transmitter = RemoteObjects.Invoke<IInventory, InventoryItem>(o => o.GetBlankInventoryItemForItemType(itemTypeID));
								transmitter.DateReceived = DateTime.Today;
							}

							// With both items present, the meter becomes the base and the
							// transmitter its first child. This matches how
							// ImportStartPageViewModel finds the transmitter type.
							// FormModel.ItemType follows whichever item is the base.
							if (meter != null && transmitter != null)
							{
								FormModel.ItemType = itemTypes.Where(o => o.IsMetered == true).FirstOrDefault();
								meter.ChildInventoryItems.Add(transmitter);
								FormModel.BaseInventoryItem = meter;
							}
							else if (transmitter != null)
							{
								FormModel.ItemType = itemTypes.Where(o => o.IsTransmitter == true).FirstOrDefault();
								FormModel.BaseInventoryItem = transmitter;
							}
							else if (meter != null)
							{
								FormModel.ItemType = itemTypes.Where(o => o.IsMetered == true).FirstOrDefault();
								FormModel.BaseInventoryItem = meter;
							}
						}
						catch (FacadeException fex)
						{
							//Bad Record
							this.ShowMessageBox(Owner,CustomMessage.Get(fex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						catch (Exception ex)
						{
							// FormModel is assigned only after both fetches, so an error from
							// either call leaves BaseInventoryItem null. The error is only shown
							// here.
							this.ShowMessageBox(Owner, CustomMessage.Get(ex), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		protected override bool ValidateMoveNextCore()
		{
			return true;
		}

		protected override bool ValidateMoveBackCore()
		{
			return true;
		}

		/// <summary>
		/// Routes on the chosen wizard type. With no type chosen, the page returns its own type, so
		/// the wizard stays on this page.
		/// </summary>
		protected override Type GetNextPageModelCore()
		{
			switch (WizardType)
			{
				case MassAddInventoryItemWizardType.ManualEntry:
					return typeof(StartPageViewModel);
				case MassAddInventoryItemWizardType.Import:
					return typeof(ImportStartPageViewModel);
			}

			return this.GetType();
		}

		private bool CanDoSelectManualEntryType()
		{
			return true;
		}

		/// <summary>
		/// The Can check is repeated so that a direct call obeys the same rule as the command.
		/// </summary>
		private void DoSelectManualEntryType()
		{
			if (!CanDoSelectManualEntryType())
				return;

			FormModel.WizardType = MassAddInventoryItemWizardType.ManualEntry;
			OnPropertyChanged(() => WizardType);
			// The command advances the wizard itself, because the Next button is disabled on this
			// page.
			RaiseRequestNextPage();
		}

		private bool CanDoSelectImportType()
		{
			return true;
		}

		private void DoSelectImportType()
		{
			if (!CanDoSelectImportType())
				return;

			FormModel.WizardType = MassAddInventoryItemWizardType.Import;
			OnPropertyChanged(() => WizardType);
			RaiseRequestNextPage();
		}
	}
}
