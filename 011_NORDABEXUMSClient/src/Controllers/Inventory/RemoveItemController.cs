/*
 * Drives a modal dialog that removes an inventory item from an inventory location. Show builds the
 * window and controller and calls Initialize, which queues Load through ThreadingHelper and
 * returns at once, so the window opens while removal reasons, dispositions and the outgoing item
 * are still loading. Load builds one SimpleReadViewModel for each meter register of the item and
 * all its descendants; the user can fill in or estimate each read through EstimateReadingCommand.
 * Saving also requires the view model to be valid, and PersistCore sends the view model's model to
 * the server's RemoveItem. IsProcessing reflects a counter raised around Load.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Utility;
using NORDABEX.UMS.Client.Common.Windows.Utility;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;


namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class RemoveItemController : UmsPersistController<RemoveItemViewModel>
    {
        private IEnumerable<Disposition> dispositions;

        public IEnumerable<Disposition> Dispositions
        {
            get { return dispositions; }
            set
            {
                // A change notification fires only when a different collection reference is
                // assigned. Reassigning the same reference is silent.
                if (dispositions != value)
                {
                    dispositions = value;
                    OnPropertyChanged(() => Dispositions);
                }
            }
        }

        private IEnumerable<RemovalReason> removalReasons;

        public IEnumerable<RemovalReason> RemovalReasons
        {
            get { return removalReasons; }
            set
            {
                if (removalReasons != value)
                {
                    removalReasons = value;
                    OnPropertyChanged(() => RemovalReasons);
                }
            }
        }

        private int numTasks;

        /// <summary>
        /// Bound commands. One opens the removal-reason editor; the other toggles an estimate on a
        /// single read.
        /// </summary>
        public ICommand AddRemovalReasonCommand { get; private set; }
        public ICommand EstimateReadingCommand { get; private set; }

        public bool IsProcessing
        {
            get
            {
                return numTasks != 0;
            }
        }

        /// <summary>
        /// True when Load produced at least one register read. Load raises the change notification
        /// for this property once the reads are filled.
        /// </summary>
        public bool HasRegisters
        {
            get
            {
                return ViewModel.OutgoingReads.Any();
            }
        }

        /// <summary>
        /// UserAltered is stamped with the logged-in user's ID. The item and location IDs drive
        /// Load and reading estimation.
        /// </summary>
        public RemoveItemController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService,
            int inventoryLocationID, int outgoingItemID)
           : base(view, messageService, errorService)
        {
            ViewModel = new RemoveItemViewModel();

            using (ViewModel.DeferUpdate())
            {
                ViewModel.InventoryLocationID = inventoryLocationID;
                ViewModel.UserAltered = AccessManager.UserIDNo;
                ViewModel.InventoryItemID = outgoingItemID;
            }

            AddRemovalReasonCommand = new DelegateCommand(AddRemovalReason);
            EstimateReadingCommand = new DelegateCommand<SimpleReadViewModel>(EstimateReading);
        }

        protected override bool PersistCore()
        {
            try
            {
                // The whole removal is one server call built from the view model. A
                // FacadeException is shown to the user and makes PersistCore return false.
                RemoteObjects.Invoke<IInventory>(objInventory => objInventory.RemoveItem(ViewModel.ToModel()));
                return true;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            return true;
        }

        public override bool Initialize()
        {
            ValidationEnabled = false;

            // Load runs in the background, so Initialize reports success even if loading later
            // fails.
            LoadAsync();

            return true;
        }

        protected override bool CanPersist()
        {
            // Persisting needs both the base checks and the view model's own IsValid.
            return base.CanPersist() && ViewModel.IsValid;
        }

        public static void Show(IWin32Window owner, int inventoryLocationID, int outgoingItemID)
        {
            var removeItemWindow = new RemoveItemWindow();

            var messageService = new UmsMessageService(removeItemWindow);
            var errorService = new UmsErrorService(null);

            var controller = new RemoveItemController(removeItemWindow.View, messageService, errorService, inventoryLocationID, outgoingItemID);
            removeItemWindow.DataContext = controller;

            removeItemWindow.OwnerForm = owner;

            // The return value is ignored, and Initialize here always returns true.
            controller.Initialize();

            // Blocks until the dialog closes and passes no result back to the caller.
            removeItemWindow.ShowDialog();
        }

        private void LoadAsync()
        {
            ThreadingHelper.QueueWork(Load);
        }

        private void Load()
        {
            try
            {
                NotifyTaskStarted();

                using (ViewModel.DeferUpdate())
                {
                    using (new MinimumSeconds(1))
                    {
                        RemovalReasons = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<RemovalReason>>(
                            objDeviceUtils => objDeviceUtils.ListRemovalReasons(AccessManager.CompanyID));

                        Dispositions = RemoteObjects.Invoke<IInventory, ModelCollection<Disposition>>(
                            objInventory => objInventory.ListDispositions());

                        // Dispositions with ID 3 are dropped from the choices. ToList materializes
                        // the remainder before it is assigned back.
                        var repair = Dispositions.Where(x => x.DispositionID == 3);
                        Dispositions = Dispositions.Except(repair).ToList();

                        // Earlier reads are cleared before rebuilding, so a repeated Load does not
                        // duplicate them.
                        ViewModel.OutgoingReads.Clear();

                        var outgoingItem = RemoteObjects.Invoke<IInventory, InventoryItem>(objInventory => objInventory.GetInventoryItem(ViewModel.InventoryItemID));

                        ViewModel.OutgoingItems = outgoingItem.SelfAndDescendants();
                        ViewModel.OutgoingItemType = outgoingItem.InventoryItemType.Description;
                        ViewModel.OutgoingSerialNumber = outgoingItem.SerialNo;

                        // Registers are gathered from the item and all its descendants. For
                        // example, an item with one child, each having two registers, yields four
                        // reads, each tagged with the serial number of the item that owns the
                        // register.
                        foreach (var register in outgoingItem.SelfAndDescendants()
                            .SelectMany(x => x.InventoryItemMeterRegisters))
                        {
                            var vm = new SimpleReadViewModel();

                            using (vm.DeferUpdate())
                            {
                                // Each read takes the controller's ValidationEnabled flag, which
                                // Initialize set to false.
                                vm.IsDataAnnotationValidationEnabled = ValidationEnabled;

                                vm.RegisterID = register.InventoryItemMeterRegisterID;
                                vm.SerialNumber = register.InventoryItem.SerialNo;
                                vm.ReadMeasurementType = register.InventoryMeterModelRegister.ReadMeasurementType.Description;
                                vm.NumDials = register.InventoryMeterModelRegister.Dials;
                                vm.NumDecimals = register.InventoryMeterModelRegister.Decimals;
                            }

                            ViewModel.OutgoingReads.Add(vm);
                        }

                        OnPropertyChanged(() => HasRegisters);
                    }
                }
            }
            catch (FacadeException ex)
            {
                // On a server error the message is shown and loading stops. Whatever was assigned
                // before the failure stays in place.
                MessageService.ShowError(ex.Message);
            }
            finally
            {
                NotifyTaskFinished();
            }
        }

        /// <summary>
        /// Opens the editor for a new reason preset to the current company. It then reloads the
        /// list whether or not the editor saved, so an added reason shows up in RemovalReasons.
        /// </summary>
        private void AddRemovalReason()
        {
            var editRemovalReasonWindow = new EditRemovalReasonWindow();
            var editRemovalReasonViewModel = new EditRemovalReasonViewModel();

            editRemovalReasonViewModel.ActiveRemovalReason = new RemovalReasonViewModel(new RemovalReason
            {
                CompanyID = AccessManager.CompanyID
            });

            editRemovalReasonWindow.DataContext = editRemovalReasonViewModel;

            editRemovalReasonWindow.OwnerForm = Owner;

            editRemovalReasonWindow.ShowDialog();

            try
            {
                RemovalReasons = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<RemovalReason>>(
                    objDeviceUtils => objDeviceUtils.ListRemovalReasons(AccessManager.CompanyID));
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);
            }
        }

        private void EstimateReading(SimpleReadViewModel read)
        {
            // Acts as a toggle. A read that already has an estimate type has all four estimate
            // fields cleared; otherwise the estimate dialog opens for this read and the item's
            // location.
            if (read.EstimateTypeID != null)
            {
                read.EstimateTypeID = null;
                read.EstimateDateFrom = null;
                read.EstimateDateTo = null;
                read.EstimatedConsumption = null;

                return;
            }

            EstimateAMeterReading.EstimateReading(Owner, read, ViewModel.InventoryLocationID);
        }

        private void NotifyTaskStarted()
        {
            // Interlocked keeps the count right while Load runs on a worker. IsProcessing is
            // raised again on every change.
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing);
        }
        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing);
        }
    }
}
