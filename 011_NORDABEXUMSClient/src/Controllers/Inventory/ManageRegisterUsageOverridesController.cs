/*
 * Loads one location's register installations and usage overrides from the remote inventory
 * service, lets the user add or archive overrides for a chosen register, and saves the changed
 * ones back. SetContext must come before Load, because Load reads locationID. Load must finish
 * before AddOverride or Save runs, and before a register is selected, because only Load creates
 * usageOverrides. Load and Save both wrap their work in NotifyTaskStarted and NotifyTaskFinished,
 * which share the counter behind IsProcessing. SelectedRegisterUsageOverrides is a filtered view
 * over the single shared usageOverrides collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Shared.Models;
using System.Threading;
using System.Windows.Input;
using System.ServiceModel;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class ManageRegisterUsageOverridesController : FormViewModelBase
    {
        IUmsMessageService messageService;
        DeepObservableCollection<RegisterInstallationUsageOverrideViewModel> usageOverrides;
        RegisterInstallationViewModel usageOverridesSelectedRegister;
        private IEnumerable<RegisterInstallationViewModel> registerInstallations;
        
        private int locationID;

        /// <summary>
        /// Counts Load and Save calls in progress. It is changed with Interlocked because both run
        /// on thread-pool tasks started by LoadAsync and SaveAsync.
        /// </summary>
        int numTasks;

        public ManageRegisterUsageOverridesController(IUmsMessageService messageService)
        {
            this.messageService = messageService;

            AddOverrideCommand = new DelegateCommand(AddOverride, CanAddOverride);
            // Unlike AddOverrideCommand, this command has no can-execute check.
            ArchiveOverrideCommand = new DelegateCommand<RegisterInstallationUsageOverrideViewModel>(ArchiveOverride);
        }

        public ICommand AddOverrideCommand { get; private set; }
        public ICommand ArchiveOverrideCommand { get; private set; }

        public bool IsProcessing
        {
            // Save starts a reload before it finishes, so the count can briefly be 2, and this
            // stays true until both calls end.
            get { return numTasks != 0; }
        }

        public IEnumerable<RegisterInstallationViewModel> RegisterInstallations
        {
            get { return registerInstallations; }
            set
            {
                if (registerInstallations != value)
                {
                    OnPropertyChanging(() => RegisterInstallations);
                    registerInstallations = value;
                    OnPropertyChanged(() => RegisterInstallations);
                }
            }
        }

        public RegisterInstallationViewModel UsageOverridesSelectedRegister
        {
            get { return usageOverridesSelectedRegister; }
            set
            {
                if (usageOverridesSelectedRegister != value)
                {
                    // When no update is already open, the change is wrapped in its own
                    // DeferUpdate. Otherwise it joins the deferral already open. Both branches
                    // raise the same notifications, including the filtered list, which depends on
                    // the selection.
                    if (!IsUpdating)
                    {
                        using (DeferUpdate())
                        {
                            OnPropertyChanging(() => UsageOverridesSelectedRegister);
                            usageOverridesSelectedRegister = value;
                            OnPropertyChanged(() => UsageOverridesSelectedRegister);
                            OnPropertyChanged(() => SelectedRegisterUsageOverrides);
                        }
                    }
                    else
                    {
                        OnPropertyChanging(() => UsageOverridesSelectedRegister);
                        usageOverridesSelectedRegister = value;
                        OnPropertyChanged(() => UsageOverridesSelectedRegister);
                        OnPropertyChanged(() => SelectedRegisterUsageOverrides);
                    }
                }
            }
        }

        public IEnumerable<RegisterInstallationUsageOverrideViewModel> SelectedRegisterUsageOverrides
        {
            get
            {
                if (UsageOverridesSelectedRegister != null)
                {
                    // The query is lazy, so it is run again, against the current selection and
                    // collection, each time it is enumerated.
                    return usageOverrides.Where(x => x.RegisterInstallationID == UsageOverridesSelectedRegister.ToModel().RegisterInstallationID);
                }
                else return new List<RegisterInstallationUsageOverrideViewModel>();
            }
        }
        public void SetContext(int locationID)
        {
            // Only stores the location; nothing is reloaded until Load runs.
            this.locationID = locationID;
        }

        void AddOverride()
        {
            var newUsageOverride = new RegisterInstallationUsageOverrideViewModel(new RegisterInstallationUsageOverride());

            newUsageOverride.Model.RegisterInstallation = new Shared.Models.Inventory.RegisterInstallation();
            // The new row gets a stub installation that holds only the selected register's ID. The
            // command runs this only when CanAddOverride sees a selection.
            newUsageOverride.Model.RegisterInstallation.RegisterInstallationID = UsageOverridesSelectedRegister.ToModel().RegisterInstallationID;

            // Validation stays off so a blank new row shows no errors until Save turns validation
            // on.
            newUsageOverride.IsDataAnnotationValidationEnabled = false;
            // Inserting at index 0 puts the new row first. It also raises CollectionOrItemChanged,
            // which re-raises HasChanges.
            usageOverrides.Insert(0, newUsageOverride);
            // The filtered view has no change event of its own, so it is announced here by hand.
            OnPropertyChanged(() => SelectedRegisterUsageOverrides);
        }

        bool CanAddOverride()
        {
            return UsageOverridesSelectedRegister != null;
        }

        void ArchiveOverride(RegisterInstallationUsageOverrideViewModel usageOverride)
        {
            // Archiving only sets a flag. The row stays in the collection and goes to the service
            // with the next Save if it then reports changes.
            usageOverride.IsArchived = true;
        }

        public Task LoadAsync()
        {
            // The task is created unstarted and then started, so Load runs on the default
            // scheduler, off the calling thread.
            var task = new Task(Load);
            task.Start();
            return task;
        }
        public void Load()
        {
            try
            {
                NotifyTaskStarted();

                using (DeferUpdate())
                {
                    var usageOverridesModels = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IInventory, ModelCollection<RegisterInstallationUsageOverride>>(
                    objInventory => objInventory.ListRegisterInstallationUsageOverrides(locationID, false))
                    .Select(o => new RegisterInstallationUsageOverrideViewModel(o));

                    usageOverrides = new DeepObservableCollection<RegisterInstallationUsageOverrideViewModel>(usageOverridesModels);
                    // Loaded rows start with validation off, like added rows. Save turns it back
                    // on.
                    usageOverrides.ToList().ForEach(o => o.IsDataAnnotationValidationEnabled = false);

                    var loadedInstallationsModels = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IInventory, ModelCollection<NORDABEX.UMS.Shared.Models.Inventory.RegisterInstallation>>(
                       objInventory => objInventory.ListRegisterInstallations(locationID));

                    RegisterInstallations = loadedInstallationsModels
                                            .Select(x => RegisterInstallationViewModel.FromModel(x))
                                            .ToModelCollection();

                    // Makes one extra remote call per installation, so a location with 5
                    // installations costs 7 calls per Load.
                    foreach (var rivm in RegisterInstallations)
                    {
                        rivm.Services = RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IInventory, ModelCollection<Service>>(
                            objInventory => objInventory.ListServiceForRegisterInstallation(rivm.RegisterInstallationID)
                                .ToModelCollection());
                    }

                    // The baseline is reset only after everything has loaded. The handler is then
                    // attached to the newly built collection, so the load itself does not count as
                    // a change.
                    ResetHasChanges();
                    usageOverrides.CollectionOrItemChanged += UsageOverrides_CollectionOrItemChanged;
                }
            }
            catch (FaultException ex)
            {
                // Only FaultException is shown to the user. Other exceptions propagate out of Load
                // and its task.
                messageService.ShowError(ex.Message);
            }
            finally
            {
                NotifyTaskFinished();
            }
        }

        public Task<bool> SaveAsync()
        {
            var task = new Task<bool>(Save);
            task.Start();
            return task;
        }
        public bool Save()
        {
            try
            {
                NotifyTaskStarted();

                // Turning validation on and re-raising every property makes validation errors
                // appear on screen before the check below.
                foreach (var usageOverride in usageOverrides)
                {
                    usageOverride.IsDataAnnotationValidationEnabled = true;
                    usageOverride.NotifyAllPropertiesChanged();
                }

                // Only changed rows must be valid, so an untouched invalid row does not block
                // saving. The finally block still lowers the task count on this early return.
                if (usageOverrides.Any(uo => uo.HasChanges && !uo.IsValid))
                {
                    return false;
                }

                // This is lazy. It is evaluated by ToModelCollection inside the remote call.
                IEnumerable<RegisterInstallationUsageOverride> changedModels = usageOverrides
                    .Where(uo => uo.HasChanges)
                    .Select(uo => uo.Model);

                RemoteObjects.Invoke<NORDABEX.UMS.Interfaces.IInventory, ModelCollection<RegisterInstallationUsageOverride>>(
                   objInventory => objInventory.SaveRegisterInstallationUsageOverrides(changedModels.ToModelCollection(), AccessManager.User.UserIDNo));

                // The reload is not awaited: Save returns true while the reload runs, and the
                // reload keeps IsProcessing true through its own counter.
                LoadAsync();

                return true;
            }
            catch (FacadeException ex)
            {
                // Only FacadeException is reported and turned into false. Any other exception
                // leaves Save uncaught.
                messageService.ShowError(ex.Message);
                return false;
            }
            finally
            {
                NotifyTaskFinished();
            }
        }

        void UsageOverrides_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e)
        {
            // Any row added, removed or edited makes the view recheck HasChanges.
            OnPropertyChanged(() => HasChanges);
        }
        void NotifyTaskStarted()
        {
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }
        void NotifyTaskFinished()
        {
            // Paired with NotifyTaskStarted in each finally, so every counted start is matched
            // even when the work fails or returns early.
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }
    }
}
