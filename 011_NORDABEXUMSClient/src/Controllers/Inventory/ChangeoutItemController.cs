/*
 * Drives a modal dialog that swaps an installed inventory item for another at one inventory
 * location. Show builds the window, services and controller, binds the controller as the data
 * context and calls Initialize. Initialize queues Load on a worker, which fetches the lookup lists
 * and the outgoing item and builds its reading and reset rows. The user then picks or creates the
 * incoming item through SearchCommand or AddItemCommand, and both paths end in SetIncomingItem. A
 * shared task counter backs IsProcessing, and the serial-number check in the indexer sets the flag
 * that gates both persisting and adding an item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Forms.Inventory;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard;
using NORDABEX.UMS.Client.Common.Windows.Utility;
using NORDABEX.UMS.Client.Common.ViewModels.Utility;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
	/// <summary>
	/// Implements IDataErrorInfo so the bound SearchText field gets a message from the remote
	/// serial-number check.
	/// </summary>
	public class ChangeoutItemController : UmsPersistController<ChangeoutItemViewModel>, IDataErrorInfo
	{
		public ChangeoutItemController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService,
			int inventoryLocationID, int outgoingItemID, int locationID, int itemTypeID) : base(view, messageService, errorService)
		{
			this.locationID = locationID;
			this.itemTypeID = itemTypeID;
			ViewModel = new ChangeoutItemViewModel();
			using (ViewModel.DeferUpdate())
			{
				ViewModel.InventoryLocationID = inventoryLocationID;
				// UserAltered is taken from the logged-in user when the controller is built, not
				// at save time.
				ViewModel.UserAltered = AccessManager.UserIDNo;
				ViewModel.OutgoingItemID = outgoingItemID;
			}

			// CanSearch always returns true, while CanAddItem follows isNotUsedSerialNumber, which
			// starts false and is only changed by the SearchText indexer check.
			this.SearchCommand = new DelegateCommand(this.SearchAsync, this.CanSearch);
			this.AddRemovalReasonCommand = new DelegateCommand(this.AddRemovalReason);
			this.EstimateReadingCommand = new DelegateCommand<SimpleReadViewModel>(this.EstimateReading);
			this.AddItemCommand = new DelegateCommand(this.AddItem, this.CanAddItem);
		}

		public ICommand SearchCommand { get; private set; }

		public ICommand AddRemovalReasonCommand { get; private set; }

		public ICommand EstimateReadingCommand { get; private set; }

		public ICommand AddItemCommand { get; private set; }

		/// <summary>
		/// True while any Load or inventory-item fetch is running. NotifyTaskStarted and
		/// NotifyTaskFinished raise and lower numTasks in pairs, so two overlapping calls give 2
		/// and the property stays true until both finish.
		/// </summary>
		public bool IsProcessing
		{
			get { return this.numTasks != 0; }
		}

		public string SearchText
		{
			get { return this.searchText; }
			set
			{
				if (searchText != value)
				{
					searchText = value;
					this.OnPropertyChanged(() => this.SearchText);
				}
			}
		}

		public bool HasBackflow
		{
			get { return this.hasBackflow; }
			private set
			{
				if (hasBackflow != value)
				{
					hasBackflow = value;
					this.OnPropertyChanged(() => this.HasBackflow);
				}
			}
		}

		public IEnumerable<Disposition> Dispositions
		{
			get { return this.dispositions; }
			set
			{
				if (dispositions != value)
				{
					dispositions = value;
					this.OnPropertyChanged(() => this.Dispositions);
				}
			}
		}

		/// <summary>
		/// Computed from the view model's collections, so it raises no change notice by itself;
		/// SetIncomingItem and Load raise it explicitly after refilling the reads.
		/// </summary>
		public bool HasIncomingRegisters
		{
			get { return this.ViewModel.IncomingReads.Any(); }
		}

		public bool HasOutgoingRegisters
		{
			get { return this.ViewModel.OutgoingReads.Any(); }
		}

		public IEnumerable<HazardLevel> HazardLevels
		{
			get { return this.hazardLevels; }
			private set
			{
				if (hazardLevels != value)
				{
					hazardLevels = value;
					this.OnPropertyChanged(() => this.HazardLevels);
				}
			}
		}

		public IEnumerable<IsolationCondition> IsolationConditions
		{
			get { return this.isolationConditions; }
			private set
			{
				if (isolationConditions != value)
				{
					isolationConditions = value;
					this.OnPropertyChanged(() => this.IsolationConditions);
				}
			}
		}

		public IEnumerable<RemovalReason> RemovalReasons
		{
			get { return this.removalReasons; }
			set
			{
				if (removalReasons != value)
				{
					removalReasons = value;
					this.OnPropertyChanged(() => this.RemovalReasons);
				}
			}
		}

		public bool HasResets
		{
			get { return this.ViewModel.Resets.Any(); }
		}

		/// <summary>
		/// Converts the view model with ToModel and sends it in a single ChangeoutItem call. A
		/// FacadeException is shown to the user and false is returned; other exceptions propagate.
		/// </summary>
		protected override bool PersistCore()
		{
			try
			{
				RemoteObjects.Invoke<IInventory>(inventoryService =>
				{
					inventoryService.ChangeoutItem(this.ViewModel.ToModel());
					return;
				});

				return true;
			}
			catch (FacadeException ex)
			{
				this.MessageService.ShowError(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Nothing is reloaded after persisting, so refresh always reports success.
		/// </summary>
		protected override bool RefreshCore()
		{
			return true;
		}

		/// <summary>
		/// LoadAsync only queues the work, so Initialize returns before the lists and the outgoing
		/// item arrive. Each read and reset row copies ValidationEnabled at the moment it is
		/// created.
		/// </summary>
		public override bool Initialize()
		{
			this.LoadAsync();
			this.ValidationEnabled = false;

			return true;
		}

		/// <summary>
		/// Persisting needs base approval, a valid view model, every incoming read valid and a
		/// passed serial-number check. With no incoming reads, All returns true, so only the other
		/// conditions count.
		/// </summary>
		protected override bool CanPersist()
		{
			if (base.CanPersist() && this.ViewModel.IsValid)
			{
				bool canPersist = this.ViewModel.IncomingReads.All(x => x.IsValid);
				return (canPersist && isNotUsedSerialNumber);
			}
			return false;
		}

		/// <summary>
		/// Blocks until the dialog closes. The message service is bound to the window, and the
		/// error service gets a null argument.
		/// </summary>
		public static void Show(IWin32Window owner, int inventoryLocationID, int outgoingItemID, int locationID, int itemTypeID)
		{
			var view = new ChangeoutItemWindow();
			var messageService = new UmsMessageService(view);
			var errorService = new UmsErrorService(null);
			var controller = new ChangeoutItemController(view.View, messageService, errorService, inventoryLocationID, outgoingItemID, locationID, itemTypeID);
			view.DataContext = controller;
			view.OwnerForm = owner;
			controller.Initialize();
			view.ShowDialog();
		}

		#region SearchCommand Implementation

		private bool CanSearch()
		{
			return true;
		}

		/// <summary>
		/// Runs Search off the calling thread; the search form itself is shown through SyncInvoke.
		/// </summary>
		private void SearchAsync()
		{
			ThreadingHelper.QueueWork(Search);
		}

		/// <summary>
		/// A null result from a cancelled search, an empty result or a failed fetch still reaches
		/// SetIncomingItem and clears any incoming item chosen earlier.
		/// </summary>
		private void Search()
		{
			InventoryItem inventoryItem = null;
			try
			{
				inventoryItem = this.AskUserForInventoryItem();
			}
			catch (FacadeException ex)
			{
				this.MessageService.ShowError(ex.Message);
				return;
			}

			this.SetIncomingItem(inventoryItem);
		}

		private void SetIncomingItem(InventoryItem item)
		{
			// Null clears the incoming item, its reads and its identifiers, but SearchText and
			// HasBackflow keep their previous values.
			if (item == null)
			{
				this.ViewModel.IncomingItems = null;
				this.ViewModel.IncomingReads = new DeepObservableCollection<SimpleReadViewModel>();
				this.ViewModel.IncomingItemID = null;
				this.ViewModel.IncomingSerialNumber = null;
				this.ViewModel.IncomingItemType = null;
				this.ViewModel.IncomingItems = null;
			}
			else
			{
				this.SearchText = item.SerialNo;
				this.HasBackflow = item.InventoryItemType.IsBackflow;
				this.ViewModel.IncomingItemID = item.InventoryItemID;
				this.ViewModel.IncomingSerialNumber = item.SerialNo;
				this.ViewModel.IncomingItemType = item.InventoryItemType.Description;
				this.ViewModel.IncomingItems = item.SelfAndDescendants();
				this.ViewModel.IncomingReads = new DeepObservableCollection<SimpleReadViewModel>();

				// Adds one read row for each meter register across the items that
				// SelfAndDescendants returns. For example, a parent with one register and a child
				// with two gives three rows, each labelled with the serial number of the item that
				// owns the register.
				foreach (var register in item.SelfAndDescendants().SelectMany(x => x.InventoryItemMeterRegisters))
				{
					var read = new SimpleReadViewModel()
					{
						IsDataAnnotationValidationEnabled = this.ValidationEnabled,
						RegisterID = register.InventoryItemMeterRegisterID,
						SerialNumber = register.InventoryItem.SerialNo,
						ReadMeasurementType = register.InventoryMeterModelRegister.ReadMeasurementType.Description,
						NumDials = register.InventoryMeterModelRegister.Dials,
						NumDecimals = register.InventoryMeterModelRegister.Decimals
					};
					this.ViewModel.IncomingReads.Add(read);
				}
			}

			this.OnPropertyChanged(() => this.HasIncomingRegisters);
		}

		private InventoryItem AskUserForInventoryItem()
		{
			// Opens the shared search form in inventory mode, limited to the controller's item
			// type and excluding child items. It is prefilled with the current search text when
			// there is any.
			Search searchForm = new Search()
			{
				SearchValue = "Inventory",
				SearchType = 13,
				StartPosition = FormStartPosition.CenterParent,
				SearchChildInventoryItems = false,
				InventoryItemTypeID = itemTypeID,
			};

			if (this.SearchText != null)
			{
				searchForm.FilterBy = this.SearchText;
			}

			// The form is shown through SyncInvoke because this method runs on the worker that
			// SearchAsync queued.
			ThreadingHelper.SyncInvoke(() => searchForm.ShowDialog());

			// Only the first result row is used, and its MeterID column is read as the inventory
			// item ID.
			if (searchForm.SearchResult != null && searchForm.SearchResult.Rows.Count > 0)
			{
				int inventoryItemID = (int)searchForm.SearchResult.Rows[0]["MeterID"];
				try
				{
					using (new MinimumSeconds(1))
					{
						// The counter is raised just before the fetch and lowered in finally, so
						// IsProcessing drops back even when the call throws.
						this.NotifyTaskStarted();
						return RemoteObjects.Invoke<IInventory, InventoryItem>(inventoryService => inventoryService.GetInventoryItem(inventoryItemID));
					}
				}
				catch (FacadeException ex)
				{
					this.MessageService.ShowError(ex.Message);
					return null;
				}
				finally
				{
					this.NotifyTaskFinished();
				}
			}

			return null;
		}

		#endregion

		private void LoadAsync()
		{
			ThreadingHelper.QueueWork(Load);
		}

		/// <summary>
		/// Runs on a worker thread. It loads hazard levels, isolation conditions, removal reasons
		/// and dispositions and clears all three row collections. It then fetches the outgoing item
		/// by OutgoingItemID, which must have a value, and builds its read and reset rows.
		/// </summary>
		private void Load()
		{
			try
			{
				NotifyTaskStarted();
				using (ViewModel.DeferUpdate())
				using (new MinimumSeconds(1))
				{
					this.HazardLevels = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<HazardLevel>>(deviceUtilsService => deviceUtilsService.GetHazardLevels());
					this.IsolationConditions = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<IsolationCondition>>(deviceUtilsService => deviceUtilsService.GetIsolationConditions());
					this.RemovalReasons = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<RemovalReason>>(deviceUtilsService => deviceUtilsService.ListRemovalReasons(AccessManager.CompanyID));
					this.Dispositions = RemoteObjects.Invoke<IInventory, ModelCollection<Disposition>>(inventoryService => inventoryService.ListDispositions());
					// The disposition with ID 3 is left out of the choices. Where is evaluated
					// lazily, but ToList runs Except against the fetched list before Dispositions
					// is replaced.
					var disposition = this.Dispositions.Where(x => x.DispositionID == 3);
					this.Dispositions = this.Dispositions.Except(disposition).ToList();

					this.ViewModel.IncomingReads.Clear();
					this.ViewModel.OutgoingReads.Clear();
					this.ViewModel.Resets.Clear();

					var outgoingItem = RemoteObjects.Invoke<IInventory, InventoryItem>(inventoryService => inventoryService.GetInventoryItem(this.ViewModel.OutgoingItemID.Value));

					this.ViewModel.OutgoingItems = outgoingItem.SelfAndDescendants();
					this.ViewModel.OutgoingItemType = outgoingItem.InventoryItemType.Description;
					this.ViewModel.OutgoingSerialNumber = outgoingItem.SerialNo;

					this.InitializeOutgoingReads(outgoingItem);
					this.InitializeRegisterResets(outgoingItem);

					// These computed flags are refreshed by hand because the collections behind
					// them were just rebuilt.
					this.OnPropertyChanged(() => this.HasOutgoingRegisters);
					this.OnPropertyChanged(() => this.HasResets);
				}
			}
			catch (FacadeException ex)
			{
				this.MessageService.ShowError(ex.Message);
			}
			finally
			{
				NotifyTaskFinished();
			}
		}

		/// <summary>
		/// Builds one outgoing read row for each register across the outgoing item's
		/// SelfAndDescendants, in the same shape as the incoming rows, with its fields set inside
		/// DeferUpdate.
		/// </summary>
		private void InitializeOutgoingReads(InventoryItem outgoingItem)
		{
			IEnumerable<InventoryItemMeterRegister> registers = outgoingItem.SelfAndDescendants().SelectMany(x => x.InventoryItemMeterRegisters);
			foreach (var register in registers)
			{
				var simpleReadViewModel = new SimpleReadViewModel();
				using (simpleReadViewModel.DeferUpdate())
				{
					simpleReadViewModel.IsDataAnnotationValidationEnabled = this.ValidationEnabled;
					simpleReadViewModel.RegisterID = register.InventoryItemMeterRegisterID;
					simpleReadViewModel.SerialNumber = register.InventoryItem.SerialNo;
					simpleReadViewModel.ReadMeasurementType = register.InventoryMeterModelRegister.ReadMeasurementType.Description;
					simpleReadViewModel.NumDials = register.InventoryMeterModelRegister.Dials;
					simpleReadViewModel.NumDecimals = register.InventoryMeterModelRegister.Decimals;
				}
				this.ViewModel.OutgoingReads.Add(simpleReadViewModel);
			}
		}

		/// <summary>
		/// Reset rows are built only when the outgoing item's type requires a reading on changeout.
		/// Otherwise Resets stays empty after Load's Clear, and HasResets is false.
		/// </summary>
		private void InitializeRegisterResets(InventoryItem outgoingItem)
		{
			if (outgoingItem.InventoryItemType.RequireReadingOnChangeOut)
			{
				IEnumerable<InventoryItemMeterRegister> registers;
				// When the item has a parent, the registers come from all of the parent's
				// children, so siblings of the outgoing item are included and the parent's own
				// registers are not. Without a parent, they come from the active installations at
				// this inventory location. That location is found by listing the locations of
				// locationID and matching ViewModel.InventoryLocationID.
				if (outgoingItem.ParentInventoryItem != null)
				{
					registers = outgoingItem.ParentInventoryItem.ChildInventoryItems.SelectMany(x => x.InventoryItemMeterRegisters);
				}
				else
				{
					registers = RemoteObjects.Invoke<IInventory, IEnumerable<InventoryItemMeterRegister>>(inventoryService =>
					{
						return inventoryService.ListInventoryLocations(this.locationID)
							.Where(x => x.InventoryLocationID == this.ViewModel.InventoryLocationID)
							.SelectMany(x => x.Installations)
							.Where(y => y.IsActive)
							.SelectMany(y => y.RegisterInstallations)
							.Select(z => z.InventoryItemMeterRegister);
					});
				}

				foreach (var register in registers)
				{
					// Each reset row starts with a reading after reset of zero.
					var resetViewModel = new RegisterResetViewModel()
					{
						IsDataAnnotationValidationEnabled = this.ValidationEnabled,
						RegisterID = register.InventoryItemMeterRegisterID,
						SerialNumber = register.InventoryItem.SerialNo,
						ReadMeasurementType = register.InventoryMeterModelRegister.ReadMeasurementType.Description,
						ReadingAfterReset = decimal.Zero,
						NumDials = register.InventoryMeterModelRegister.Dials,
						NumDecimals = register.InventoryMeterModelRegister.Decimals
					};
					this.ViewModel.Resets.Add(resetViewModel);
				}
			}
		}

		/// <summary>
		/// Shows the removal reason editor for a new reason in the current company. It then reloads
		/// the whole list whatever the dialog result, so a saved reason appears in RemovalReasons.
		/// </summary>
		private void AddRemovalReason()
		{
			var window = new EditRemovalReasonWindow();
			var viewModel = new EditRemovalReasonViewModel();
			viewModel.ActiveRemovalReason = new RemovalReasonViewModel(new RemovalReason()
			{
				CompanyID = AccessManager.CompanyID
			});
			window.DataContext = viewModel;
			window.OwnerForm = this.Owner;
			window.ShowDialog();

			this.RemovalReasons = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<RemovalReason>>(
				deviceUtilsService => deviceUtilsService.ListRemovalReasons(AccessManager.CompanyID));
		}

		/// <summary>
		/// Toggles estimation. A read that already has an estimate type loses all four estimate
		/// fields, and one without opens the estimate dialog for this inventory location.
		/// </summary>
		private void EstimateReading(SimpleReadViewModel read)
		{
			if (read.EstimateTypeID != null)
			{
				read.EstimateTypeID = null;
				read.EstimateDateFrom = null;
				read.EstimateDateTo = null;
				read.EstimatedConsumption = null;
			}
			else
			{
				EstimateAMeterReading.EstimateReading(this.Owner, read, this.ViewModel.InventoryLocationID);
			}
		}

		/// <summary>
		/// Lets the user create exactly one new item of the controller's item type, with quantity
		/// and type locked. On OK, the first created item becomes the incoming item. Unlike Search,
		/// this runs on the thread that executes the command.
		/// </summary>
		private void AddItem()
		{
			using (MassAddInventoryItemWizard wizard = new MassAddInventoryItemWizard())
			{
				using (MassAddInventoryItemWizardForm testForm = new MassAddInventoryItemWizardForm())
				{
					InventoryItemType itemType = RemoteObjects.Invoke<IInventory, InventoryItemType>(inventoryService => inventoryService.GetInventoryItemType(AccessManager.CompanyID, this.itemTypeID));
					wizard.AllowQuantityChange = false;
					wizard.AllowItemTypeChange = false;
					wizard.Quantity = 1;
					wizard.ItemType = itemType;
					testForm.ViewModel = wizard;

					if (testForm.ShowDialog() == DialogResult.OK)
					{
						InventoryItem item = wizard.InventoryItems.First();
						this.SetIncomingItem(item);
					}
				}
			}
		}

		private void NotifyTaskStarted()
		{
			// Interlocked keeps the counter consistent when Load and a search run on separate
			// workers.
			Interlocked.Increment(ref this.numTasks);
			this.OnPropertyChanged(() => this.IsProcessing);
		}

		private void NotifyTaskFinished()
		{
			Interlocked.Decrement(ref this.numTasks);
			this.OnPropertyChanged(() => this.IsProcessing);
		}

		#region IDataErrorInfo

		public string Error
		{
			get { return null; }
		}

		/// <summary>
		/// Only SearchText is validated, and other names return null. Each read for that name calls
		/// the inventory service and resets isNotUsedSerialNumber to true. It sets the flag false
		/// when the result is neither empty nor Available, and puts the returned text into the
		/// error message.
		/// </summary>
		public string this[string name]
		{
			get
			{
				string message = null;
				if (name == "SearchText")
				{
					this.isNotUsedSerialNumber = true;
					var serialNumberCheckResult = RemoteObjects.Invoke<IInventory, string>(inventoryService => inventoryService.CheckSerialNumberUsed(this.SearchText, NORDABEX.UMS.Client.Common.NORDABEXInit.CompanyID));
					if (serialNumberCheckResult != "" && serialNumberCheckResult != "Available")
					{
						this.isNotUsedSerialNumber = false;
						message = "Serial number " + this.SearchText + " already exists and its disposition is " + serialNumberCheckResult + ". Please choose another serial number or change the disposition";
					}
				}

				return message;
			}
		}

		#endregion

		private string searchText;
		private bool hasBackflow;
		private IEnumerable<HazardLevel> hazardLevels;
		private IEnumerable<IsolationCondition> isolationConditions;
		private IEnumerable<Disposition> dispositions;
		private IEnumerable<RemovalReason> removalReasons;
		private readonly int locationID;
		private readonly int itemTypeID;
		private int numTasks;
		/// <summary>
		/// Starts false, so persisting and adding an item stay blocked until the SearchText check
		/// has run and passed.
		/// </summary>
		private bool isNotUsedSerialNumber = false;

		/// <summary>
		/// AddItem is allowed only after the current search text has passed the serial-number
		/// check.
		/// </summary>
		private bool CanAddItem()
		{
			return (this.isNotUsedSerialNumber);
		}
	}
}
