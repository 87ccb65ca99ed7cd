/*
 * Loads register utilization rows from the remote inventory service, shows them grouped by service
 * name and then item serial number, and saves the user's edits back. SetContext must run before
 * Load: with a service location ID the rows come from that service location, otherwise from the
 * whole location. Load builds the shared registerUtilizations collection, marks primary
 * installations and wraps it in a new ListCollectionView. The Set Primary, Utilize Foreign
 * Register and Open Manage Installation commands read and change that collection. Save sends the
 * changed rows, re-applies primary installations and reloads. The numTasks counter drives
 * IsProcessing while loads and saves run on pool threads.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Input;
using static NORDABEX.UMS.Client.Common.Utilities;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class ManageUtilizationsController : FormViewModelBase
    {
        /// <summary>
        /// Holds the result of the meter search: a positive InventoryItemID picks one item,
        /// otherwise a positive LocationID picks every active metered item installed there.
        /// </summary>
        private class ForeignRegisterSearchSelection
        {
            public int InventoryItemID { get; set; }

            public int LocationID { get; set; }
        }

        private IUmsMessageService messageService;

        /// <summary>
        /// The backing rows for RegisterUtilizations. Load replaces them each time it runs;
        /// HasChanges, Save and the command handlers all read this instance.
        /// </summary>
        private DeepObservableCollection<RegisterUtilizationViewModel> registerUtilizations;

        private ListCollectionView registerUtilizationsCollectionView;

        /// <summary>
        /// Both groupers are created once and re-attached to every new view, so the service level
        /// is always the outer group and the serial number level the inner one.
        /// </summary>
        private PropertyGroupDescription serviceGrouper;

        private PropertyGroupDescription itemGrouper;

        private IEnumerable<MeterOp> aggregateOperations;

        private int locationID;

        private bool canUseForeignRegister;

        private int? serviceLocationID;

        /// <summary>
        /// Count of running Load or Save calls. It is changed only through Interlocked because
        /// those calls run on pool threads and may overlap.
        /// </summary>
        private int numTasks;

        public ManageUtilizationsController(IUmsMessageService messageService)
        {
            this.messageService = messageService;
            serviceGrouper = new PropertyGroupDescription("ServiceName");
            itemGrouper = new PropertyGroupDescription("ItemSerialNumber");
            // SetPrimaryCommand and OpenManageInstallationCommand take the clicked group, while
            // the foreign register command takes no parameter.
            SetPrimaryCommand = new DelegateCommand<CollectionViewGroup>(SetPrimary, CanSetPrimary);
            UtilizeForeignRegisterCommand = new DelegateCommand(UtilizeForeignRegister, CanUtilizeForeignRegister);
            OpenManageInstallationCommand = new DelegateCommand<CollectionViewGroup>(OpenManageInstallation, CanOpenManageInstallation);
        }

        public ICommand UtilizeForeignRegisterCommand { get; private set; }

        public ICommand SetPrimaryCommand { get; private set; }

        public ICommand OpenManageInstallationCommand { get; private set; }

        public bool IsProcessing => numTasks != 0;

        public ListCollectionView RegisterUtilizations
        {
            get
            {
                return registerUtilizationsCollectionView;
            }
            private set
            {
                // The view is only regrouped when a different instance is assigned.
                // GroupDescriptions is cleared first so that the two levels are never added twice.
                if (registerUtilizationsCollectionView != value)
                {
                    OnPropertyChanging(() => RegisterUtilizations);
                    registerUtilizationsCollectionView = value;
                    OnPropertyChanged(() => RegisterUtilizations);
                    if (registerUtilizationsCollectionView != null)
                    {
                        registerUtilizationsCollectionView.GroupDescriptions.Clear();
                        registerUtilizationsCollectionView.GroupDescriptions.Add(serviceGrouper);
                        registerUtilizationsCollectionView.GroupDescriptions.Add(itemGrouper);
                    }
                }
            }
        }

        public IEnumerable<MeterOp> AggregateOperations
        {
            get
            {
                return aggregateOperations;
            }
            private set
            {
                if (aggregateOperations != value)
                {
                    OnPropertyChanging(() => AggregateOperations);
                    aggregateOperations = value;
                    OnPropertyChanged(() => AggregateOperations);
                }
            }
        }

        public bool CanUseForeignRegister
        {
            get
            {
                return canUseForeignRegister;
            }
            set
            {
                if (canUseForeignRegister != value)
                {
                    OnPropertyChanging(() => CanUseForeignRegister);
                    canUseForeignRegister = value;
                    OnPropertyChanged(() => CanUseForeignRegister);
                }
            }
        }

        /// <summary>
        /// The task is started on the default scheduler, so Load runs off the calling thread.
        /// Callers that need the data must await the returned task; UtilizeForeignRegister does not
        /// wait for it.
        /// </summary>
        public Task LoadAsync()
        {
            Task task = new Task(Load);
            task.Start();
            return task;
        }

        public void Load()
        {
            try
            {
                NotifyTaskStarted();
                // Change notifications are held back until the rows, primary flags and aggregate
                // operations are all in place.
                using (DeferUpdate())
                {
                    // Picks the remote query by context: a service location ID lists only its
                    // rows, otherwise every row for locationID is listed. Each model is wrapped in
                    // a RegisterUtilizationViewModel.
                    IEnumerable<RegisterUtilizationViewModel> enumerable = (from x in (serviceLocationID.HasValue ? RemoteObjects.Invoke(delegate (NORDABEX.UMS.Interfaces.IInventory objInventory)
                    {
                        return objInventory.ListRegisterUtilizations(serviceLocationID.Value).AsEnumerable();
                    }) : RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IInventory objInventory) => objInventory.ListRegisterUtilizationsForLocation(locationID).AsEnumerable()))
                                                            select RegisterUtilizationViewModel.FromModel(x));
                    registerUtilizations = new DeepObservableCollection<RegisterUtilizationViewModel>(enumerable);
                    registerUtilizations.ItemChanged += registerUtilizations_ItemChanged;
                    // Primary installations are always listed for the whole location, even when a
                    // service location ID is set. A row is marked only when both its installation
                    // ID and its service location ID match a primary entry. For example, the entry
                    // (installation 7, service location 3) marks every register row of
                    // installation 7 under service location 3.
                    foreach (ServiceLocationPrimaryInstallation installation3 in RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IInventory objInventory) => objInventory.ListPrimaryInstallations(locationID)))
                    {
                        foreach (RegisterUtilizationViewModel registerUtilization in registerUtilizations)
                        {
                            Installation installation = registerUtilization.RegisterInstallation.Installation;
                            ServiceLocation serviceLocation = registerUtilization.ServiceLocation;
                            if (installation.InstallationID == installation3.Installation.InstallationID && serviceLocation.ServiceLocationID == installation3.ServiceLocation.ServiceLocationID)
                            {
                                using (registerUtilization.DeferUpdate())
                                {
                                    registerUtilization.IsPrimaryInstallation = true;
                                }
                            }
                        }
                    }
                    // Unlike the other steps, creating the view goes through
                    // ThreadingHelper.SyncInvoke. Assigning it through the property also applies
                    // the two grouping levels.
                    ThreadingHelper.SyncInvoke((Func<ListCollectionView>)(() => RegisterUtilizations = new ListCollectionView(registerUtilizations)));
                    AggregateOperations = RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IInventory objInventory) => objInventory.ListMeterOps());
                    // The IsUtilized handler is attached only after the primary flags have been
                    // set. Because of that, the loading step never triggers
                    // HandleUnutilizedRegister or command refreshes.
                    registerUtilizations.ItemChanged += RegisterUtilizations_ItemChanged;
                }
                // The freshly loaded state becomes the baseline, so HasChanges is false right
                // after a load.
                ResetHasChanges();
            }
            catch (FacadeException ex)
            {
                messageService.ShowError(ex.Message);
            }
            catch (Exception ex)
            {
                messageService.ShowError(ex.Message);
                NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
            }
            finally
            {
                NotifyTaskFinished();
            }
        }

        /// <summary>
        /// Sets only the location. A service location ID set by an earlier call stays in place, so
        /// this overload chooses the whole-location query only while none has been set.
        /// </summary>
        public void SetContext(int locationID)
        {
            this.locationID = locationID;
        }

        public void SetContext(int locationID, int serviceLocationID)
        {
            this.locationID = locationID;
            this.serviceLocationID = serviceLocationID;
            ((DelegateCommand<CollectionViewGroup>)OpenManageInstallationCommand).RaiseCanExecuteChanged();
        }

        public Task<bool> SaveAsync()
        {
            Task<bool> task = new Task<bool>(Save);
            task.Start();
            return task;
        }

        /// <summary>
        /// Returns true after the save and the reload both finish, and false only on a
        /// FacadeException. Any other exception leaves the method. With SaveAsync it ends up on the
        /// returned task.
        /// </summary>
        public bool Save()
        {
            try
            {
                NotifyTaskStarted();
                // Only rows flagged as changed are sent, as one batch tagged with the current user
                // ID.
                IEnumerable<RegisterUtilizationViewModel> enumerable = registerUtilizations.Where((RegisterUtilizationViewModel x) => x.HasChanges);
                ModelCollection<RegisterUtilization> models = (from x in enumerable
                                                               select x.ToModel()).ToModelCollection();
                RemoteObjects.Invoke(delegate (NORDABEX.UMS.Interfaces.IInventory objInventory)
                {
                    objInventory.SaveRegisterUtilizations(models, AccessManager.UserIDNo);
                });
                // After the batch, every row flagged as primary, changed or not, causes a separate
                // SetServiceLocationPrimaryInstallation call. An installation with three register
                // rows is therefore sent three times.
                using (IEnumerator<RegisterUtilizationViewModel> enumerator = registerUtilizations.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        RegisterUtilizationViewModel utilization = enumerator.Current;
                        if (utilization.IsPrimaryInstallation)
                        {
                            RemoteObjects.Invoke(delegate (NORDABEX.UMS.Interfaces.IInventory objInventory)
                            {
                                objInventory.SetServiceLocationPrimaryInstallation(utilization.RegisterInstallation.Installation.InstallationID, utilization.ServiceLocation.ServiceLocationID, AccessManager.UserIDNo);
                            });
                        }
                    }
                }
                // Load runs synchronously here and raises numTasks a second time. IsProcessing
                // therefore stays true until this method's finally block runs.
                Load();
                return true;
            }
            catch (FacadeException ex)
            {
                messageService.ShowError(ex.Message);
                return false;
            }
            finally
            {
                NotifyTaskFinished();
            }
        }

        private void RegisterUtilizations_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            // Besides passing on HasChanges, this handler keeps the primary flags consistent when
            // a register is un-utilized. It also lets the Set Primary buttons re-evaluate.
            if (e.ChangedPropertyName == "HasChanges")
            {
                OnPropertyChanged(() => HasChanges);
            }
            else if (e.ChangedPropertyName == "IsUtilized")
            {
                RegisterUtilizationViewModel utilization = e.ChangedItem as RegisterUtilizationViewModel;
                if (!utilization.IsUtilized)
                {
                    HandleUnutilizedRegister(utilization);
                }

                ((DelegateCommand<CollectionViewGroup>)SetPrimaryCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The primary flag is cleared only when no register of the same installation at the same
        /// service location is still utilized. For example, if installation 7 has two utilized
        /// registers and one is unchecked, the flag stays. Once both are unchecked, both rows lose
        /// it.
        /// </summary>
        private void HandleUnutilizedRegister(RegisterUtilizationViewModel utilization)
        {
            if (utilization.IsPrimaryInstallation)
            {
                int installationID = utilization.RegisterInstallation.Installation.InstallationID;
                int serviceLocationID = utilization.ServiceLocation.ServiceLocationID;
                // Matches on installation ID within the same service location only.
                IEnumerable<RegisterUtilizationViewModel> enumerable = registerUtilizations.Where((RegisterUtilizationViewModel x) => x.RegisterInstallation.Installation.InstallationID == installationID && x.ServiceLocation.ServiceLocationID == serviceLocationID);
                if (!enumerable.Any((RegisterUtilizationViewModel x) => x.IsUtilized))
                {
                    foreach (RegisterUtilizationViewModel item in enumerable)
                    {
                        item.IsPrimaryInstallation = false;
                    }
                }
            }
        }

        /// <summary>
        /// Only an inner, serial number group can qualify. An outer service group contains
        /// subgroups rather than view models, so the first check fails. An empty group also fails,
        /// because Any finds no utilized item. The group must have at least one utilized register,
        /// and none of its rows may be foreign or belong to a dependent service.
        /// </summary>
        private bool CanSetPrimary(CollectionViewGroup group)
        {
            if (group.Items.All((object x) => x is RegisterUtilizationViewModel))
            {
                IEnumerable<RegisterUtilizationViewModel> enumerable = group.Items.Cast<RegisterUtilizationViewModel>();
                if (!enumerable.Any((RegisterUtilizationViewModel x) => x.IsUtilized))
                {
                    return false;
                }

                foreach (RegisterUtilizationViewModel item in enumerable)
                {
                    if (item.IsForeign)
                    {
                        return false;
                    }

                    if (IsDependentService(item))
                    {
                        return false;
                    }
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs a loaded view and a single service location context, because foreign registers are
        /// attached to serviceLocationID.
        /// </summary>
        private bool CanUtilizeForeignRegister()
        {
            if (RegisterUtilizations != null)
            {
                return serviceLocationID.HasValue;
            }
            return false;
        }

        /// <summary>
        /// A row counts as dependent when its service differs from the alternate service of its
        /// rate usage. None of the chain is null-checked, so every link must be present.
        /// </summary>
        private bool IsDependentService(RegisterUtilizationViewModel utilization)
        {
            int serviceID = utilization.ServiceLocation.ServiceID;
            int serviceID2 = utilization.ServiceLocation.Rate.RateUsage.AltService.ServiceID;
            return serviceID != serviceID2;
        }

        /// <summary>
        /// Relies on CanSetPrimary, which guarantees a non-empty group, so First() cannot fail
        /// here. The installation and service location of the first row decide the new primary.
        /// Every row of that service location is cleared first, and then only rows of that
        /// installation are set. As a result, each service location ends up with exactly one
        /// primary installation.
        /// </summary>
        private void SetPrimary(CollectionViewGroup group)
        {
            IEnumerable<RegisterUtilizationViewModel> groupItems = group.Items.Cast<RegisterUtilizationViewModel>();
            int primaryInstallationID = groupItems.First().RegisterInstallation.Installation.InstallationID;
            int serviceLocationID = groupItems.First().ServiceLocation.ServiceLocationID;
            IEnumerable<RegisterUtilizationViewModel> locationUtilizations = from x in RegisterUtilizations.SourceCollection.Cast<RegisterUtilizationViewModel>()
                                                                    where x.ServiceLocation.ServiceLocationID == serviceLocationID
                                                                    select x;
            // This query is deferred, so it is evaluated only in the second loop, after the flags
            // have been cleared. It matches on the installation ID of a freshly built model, not
            // on the view model's own property.
            IEnumerable<RegisterUtilizationViewModel> primaryUtilizations = locationUtilizations.Where((RegisterUtilizationViewModel x) => x.ToModel().RegisterInstallation.Installation.InstallationID == primaryInstallationID);
            foreach (RegisterUtilizationViewModel item in locationUtilizations)
            {
                item.IsPrimaryInstallation = false;
            }

            foreach (RegisterUtilizationViewModel primaryUtilization in primaryUtilizations)
            {
                primaryUtilization.IsPrimaryInstallation = true;
            }
        }

        private void UtilizeForeignRegister()
        {
            try
            {
                ForeignRegisterSearchSelection foreignRegisterSearchSelection = AskUserForInventoryItemOrLocationSelection();
                if (foreignRegisterSearchSelection != null)
                {
                    // Sends one remote call for each inventory item ID. If the selection yields no
                    // IDs, nothing is sent, but the rows are still reloaded.
                    foreach (int item in GetListOfMeterIdsFromSelection(foreignRegisterSearchSelection))
                    {
                        RemoteObjects.Invoke(delegate (NORDABEX.UMS.Interfaces.IInventory objInventory)
                        {
                            objInventory.UtilizeForeignRegisters(serviceLocationID.Value, item, AccessManager.UserIDNo);
                        });
                    }

                    // The reload is started without waiting for it. A FacadeException from it is
                    // shown by Load itself, not by the catch below.
                    LoadAsync();
                }
            }
            catch (FacadeException ex)
            {
                messageService.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Example: a result with InventoryItemID 42 yields [42] and ignores LocationID. A result
        /// with InventoryItemID 0 and LocationID 9 yields the inventory item IDs of every active,
        /// metered installation at location 9. A result with both values at zero or below yields an
        /// empty list.
        /// </summary>
        private static List<int> GetListOfMeterIdsFromSelection(ForeignRegisterSearchSelection selection)
        {
            List<int> list = new List<int>();
            if (selection.InventoryItemID > 0)
            {
                list.Add(selection.InventoryItemID);
            }
            else if (selection.LocationID > 0)
            {
                IEnumerable<int> collection = from x in RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IInventory server) => server.ListInstallations(selection.LocationID)).Where((Installation x) => x.IsActive).Where((Installation x) => x.InventoryItem.InventoryItemType.IsMetered)
                                              select x.InventoryItem.InventoryItemID;
                list.AddRange(collection);
            }

            return list;
        }

        private static ForeignRegisterSearchSelection AskUserForInventoryItemOrLocationSelection()
        {
            // Runs a meter search with empty search text. A null result means nothing was chosen,
            // and the method then returns null.
            CustomerLocationResult customerLocationResult = SearchCustomerLocation(NORDABEX.UMS.Shared.Models.Search.SearchType.Meter, string.Empty, null);
            ForeignRegisterSearchSelection foreignRegisterSearchSelection = null;
            if (customerLocationResult != null)
            {
                foreignRegisterSearchSelection = new ForeignRegisterSearchSelection();
                foreignRegisterSearchSelection.InventoryItemID = customerLocationResult.InventoryItemID;
                foreignRegisterSearchSelection.LocationID = customerLocationResult.LocationID;
            }

            return foreignRegisterSearchSelection;
        }

        /// <summary>
        /// A serial number group passes its first row's installation ID. A service group, whose
        /// first item is a subgroup, passes null and opens the manager for the whole location.
        /// </summary>
        private void OpenManageInstallation(CollectionViewGroup o)
        {
            int? installationID = null;
            if (o != null && o.Items != null && o.Items.FirstOrDefault() is RegisterUtilizationViewModel registerUtilizationViewModel)
            {
                installationID = registerUtilizationViewModel.RegisterInstallation.Installation.InstallationID;
            }

            ManageInstallationsMasterController.Show(OwnerForm, locationID, installationID);
        }

        /// <summary>
        /// Reads the rows each time instead of keeping a flag, and is false before the first load.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                if (registerUtilizations != null)
                {
                    return registerUtilizations.Any((RegisterUtilizationViewModel x) => x.HasChanges);
                }
                return false;
            }
        }

        /// <summary>
        /// The base state is reset first and then each row's own tracking, so that HasChanges,
        /// which only looks at the rows, reads false afterwards.
        /// </summary>
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            if (registerUtilizations != null)
            {
                foreach (RegisterUtilizationViewModel registerUtilization in registerUtilizations)
                {
                    registerUtilization.ResetHasChanges();
                }
            }
        }

        /// <summary>
        /// Attached by Load before the primary flags are applied, so HasChanges notifications flow
        /// during the whole load.
        /// </summary>
        private void registerUtilizations_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            if (e.ChangedPropertyName == "HasChanges")
            {
                OnPropertyChanged(() => HasChanges);
            }
        }

        private bool CanOpenManageInstallation(CollectionViewGroup o)
        {
            return serviceLocationID.HasValue;
        }

        /// <summary>
        /// Increment and decrement are paired through the finally blocks of Load and Save.
        /// IsProcessing therefore returns to false only when every started call has finished.
        /// </summary>
        private void NotifyTaskStarted()
        {
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }

        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }
    }
}
