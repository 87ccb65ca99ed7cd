/*
 * Builds one controller for a location's installations screen, which owns nine child controllers
 * (installations, utilizations, register usage overrides, backflow and device test results, item
 * history, notes, UDCs and unbilled usage) and keeps them working as a single editor. The
 * constructor creates the services, then the children, gives each child the location, subscribes
 * to their change notifications and starts loading all of them. Save, Save and Close and Cancel
 * act on the whole set: validation is checked across the children, the editable children save in
 * parallel, and HasChanges is reset only when every save succeeds. Show builds the hosting window,
 * binds the view to the controller and closes the window when RequestClose is raised.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Services;
using System.ComponentModel;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Controllers.Utility;
using NORDABEX.UMS.Client.Views.Inventory.ManageInstallations;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// ManageInstallationsMasterController class
    /// Controller for the container for all the sub views for 
    /// managing installations.
    /// </summary>
    public class ManageInstallationsMasterController : FormViewModelBase
    {
        #region Fields

        private IUmsMessageService messageService;
        private IUmsErrorService errorService;
        /// <summary>
        /// Location whose data every child loads; SetContext passes it to each child.
        /// </summary>
        private int locationID;
        /// <summary>
        /// Window the message and error services report to; InitializeServices reads it, so it must
        /// be set first.
        /// </summary>
        private IWin32Window host;

        #endregion

        #region Constructor

        public ManageInstallationsMasterController( int locationID, IWin32Window ownerForm, IWin32Window host )
        {
            this.locationID = locationID;
            OwnerForm = ownerForm;
            this.host = host;
            // Order matters: the services must exist before CreateControllers passes them to the
            // children. The children must exist before SetContext and SetupChangeListeners use
            // them. SetContext must run before LoadAsync so each load uses this location.
            InitializeServices();
            CreateControllers();
            SetContext();
            SetupChangeListeners();
            LoadAsync();


            InitializeCommands();
        }

        #endregion

        #region Commands

        public ICommand SaveCommand { get; private set; }
        public ICommand SaveAndCloseCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        #endregion

        #region ViewModels

        public ManageInstallationsController ManageInstallationsController { get; private set; }
        public ManageUtilizationsController ManageUtilizationsController { get; private set; }
        public ManageRegisterUsageOverridesController ManageRegisterUsageOverridesController { get; private set; }
        public ViewBackflowTestResultsController ViewBackflowTestResultsController { get; private set; }
        public ViewDeviceTestResultsController ViewDeviceTestResultsController { get; private set; }
        public ViewItemHistoryController ViewItemHistoryController { get; private set; }
        public ManageItemNotesController ManageItemNotesController { get; private set; }
        public ManageItemUDCsController ManageItemUDCsController { get; private set; }
        public ManageUnbilledUsageController ManageUnbilledUsageController { get; private set; }

        /// <summary>
        /// True while any listed child reports work in progress; CanSave refuses to save while it
        /// is true.
        /// </summary>
        public bool IsProcessing
        {
            get
            {
                return ManageUtilizationsController.IsProcessing
                    || ManageRegisterUsageOverridesController.IsProcessing
                    || ManageItemNotesController.IsProcessing
                    || ManageItemUDCsController.IsProcessing
                    || ViewBackflowTestResultsController.IsProcessing
                    || ViewDeviceTestResultsController.IsProcessing
                    || ViewItemHistoryController.IsProcessing
                    || ManageUnbilledUsageController.IsProcessing;
            }
        }

        #endregion

        /// <summary>
        /// Builds the host window and its view, binds the view to a new controller and shows the
        /// host through ShowMdiUnlessOwnerIsModal; focusedInstallationID is accepted but not read
        /// here.
        /// </summary>
        public static void Show( IWin32Window owner, int locationID, int? focusedInstallationID = null )
        {

            #region MDI

            var host = new ManageInstallationsHost();
            // The WPF view sits inside the host's ElementHost, so it is reached through its Child
            // and cast to the master view.
            var view = host.ElementHost.Child as ManageInstallationsMasterView;

            var controller = new ManageInstallationsMasterController( locationID, owner, host );

            controller.OwnerForm = owner;
            view.OwnerForm = owner;

            view.DataContext = controller;

            // Save and Close and Cancel end in RequestClose, and this handler turns that into
            // closing the host window.
            controller.RequestClose += ( a, b ) => host.Close();

            bool isDisposed;
            host.ShowMdiUnlessOwnerIsModal( owner, false, out isDisposed );

            // When ShowMdiUnlessOwnerIsModal reports through isDisposed, the host is disposed
            // here.
            if ( isDisposed )
            {
                host.Dispose();
            }
            #endregion
        }

        #region Private Methods

        /// <summary>
        /// Turns on data-annotation validation for the editable children, so their IsValid values
        /// reflect the annotations when CanSave reads them.
        /// </summary>
        private void EnableValidation()
        {
            ManageInstallationsController.IsDataAnnotationValidationEnabled = true;
            ManageUtilizationsController.IsDataAnnotationValidationEnabled = true;
            ManageRegisterUsageOverridesController.IsDataAnnotationValidationEnabled = true;
            ManageUnbilledUsageController.IsDataAnnotationValidationEnabled = true;
            ManageItemNotesController.IsDataAnnotationValidationEnabled = true;
        }

        private void SaveAsnyc()
        {
            // Save blocks on Task.WaitAll, so the command hands it to ThreadingHelper.QueueWork
            // instead of running it inline.
            ThreadingHelper.QueueWork( () => Save() );
        }

        private bool Save()
        {
            // Validation is enabled before CanSave so that the IsValid checks include the
            // annotation rules.
            EnableValidation();

            if ( !CanSave() )
            {
                return false;
            }

            // Only these four children are saved, and their saves are started together so they run
            // at the same time.
            var tasks = new[] {
                ManageInstallationsController.SaveAsync(),
                ManageUtilizationsController.SaveAsync(),
                ManageRegisterUsageOverridesController.SaveAsync(),
                ManageUnbilledUsageController.SaveAsync()
                };

            // IsProcessing is raised before the wait and again after it, so bindings see the
            // children's processing state change.
            OnPropertyChanged( () => IsProcessing );
            Task.WaitAll( tasks );

            // Every task must return true. For example, if the utilizations save returns false,
            // result is false, HasChanges is left set and the user can save again.
            var result = tasks.All( x => x.Result );

            OnPropertyChanged( () => IsProcessing );

            if ( result )
            {
                ResetHasChanges();
            }

            return result;
        }

        private bool CanSave()
        {
            // Every child's validation, this controller's own IsValid, no work in progress and at
            // least one pending change must all hold before Save goes ahead.
            return ManageInstallationsController.IsValid
                && ManageUtilizationsController.IsValid
                && ManageRegisterUsageOverridesController.IsValid
                && ManageItemNotesController.IsValid
                && ManageItemUDCsController.IsValid
                && ManageUnbilledUsageController.IsValid
                && IsValid
                && !IsProcessing
                && HasChanges;
        }

        private void SaveAndCloseAsync()
        {
            ThreadingHelper.QueueWork( SaveAndClose );
        }

        /// <summary>
        /// With no pending changes Save is skipped and result stays true, so the window closes
        /// straight away. If a save fails, result is false and the window stays open.
        /// </summary>
        private void SaveAndClose()
        {
            bool result = true;
            if ( HasChanges )
            {
                result = Save();
            }

            if ( result )
            {
                // RequestClose closes the host form through the handler set in Show, so it is
                // raised through ThreadingHelper.SyncInvoke instead of on the queued worker.
                ThreadingHelper.SyncInvoke( () => RaiseRequestClose( true ) );
            }
        }

        private bool CanSaveAndClose()
        {
            // Also true when nothing has changed, so the command can simply close an unedited
            // screen even though CanSave is false.
            return CanSave() || !HasChanges;
        }

        private void Cancel()
        {
            // Closes without saving; pending changes are discarded.
            RaiseRequestClose( false );
        }

        #endregion

        #region Loading

        public void LoadAsync()
        {
            // Queues Load because it blocks until every child finishes loading. The installations
            // child's ReloadRequested event also calls it.
            ThreadingHelper.QueueWork( Load );
        }

        public void Load()
        {
            // All nine children load together. Unlike Save, this also includes the read-only
            // result and history children.
            Task.WaitAll(
                ManageInstallationsController.LoadAsync(),
                ManageUtilizationsController.LoadAsync(),
                ManageRegisterUsageOverridesController.LoadAsync(),
                ViewBackflowTestResultsController.LoadAsync(),
                ViewDeviceTestResultsController.LoadAsync(),
                ViewItemHistoryController.LoadAsync(),
                ManageItemNotesController.LoadAsync(),
                ManageItemUDCsController.LoadAsync(),
                ManageUnbilledUsageController.LoadAsync()
            );

            // Clears HasChanges after loading, so freshly loaded data counts as unchanged and Save
            // stays disabled until the user edits something.
            ResetHasChanges();
        }

        #endregion

        #region Initialization

        private void InitializeCommands()
        {
            // Each command's second argument is its CanExecute check.
            SaveCommand = new DelegateCommand( SaveAsnyc, CanSave );
            SaveAndCloseCommand = new DelegateCommand( SaveAndCloseAsync, CanSaveAndClose );
            CancelCommand = new DelegateCommand( Cancel );
        }

        private void InitializeServices()
        {
            messageService = new UmsMessageService( host );
            // The error service takes a Form, so the host is cast. If the host is not a Form, null
            // is passed.
            errorService = new UmsErrorService( host as Form );
        }

        private void SetupChangeListeners()
        {
            ManageInstallationsController.PropertyChanged += ChildController_PropertyChanged;
            ManageUtilizationsController.PropertyChanged += ChildController_PropertyChanged;
            ManageRegisterUsageOverridesController.PropertyChanged += ChildController_PropertyChanged;
            ManageItemNotesController.PropertyChanged += ChildController_PropertyChanged;
            ManageItemUDCsController.PropertyChanged += ChildController_PropertyChanged;
            ManageUnbilledUsageController.PropertyChanged += ChildController_PropertyChanged;
            // Only the installations child can ask for a reload, and that reload refreshes every
            // child through LoadAsync.
            ManageInstallationsController.ReloadRequested += LoadAsync;
        }

        private void SetContext()
        {
            ManageInstallationsController.SetContext( locationID );
            ManageUtilizationsController.SetContext( locationID );
            ManageRegisterUsageOverridesController.SetContext( locationID );
            ViewBackflowTestResultsController.SetContext( locationID );
            ViewDeviceTestResultsController.SetContext( locationID );
            ViewItemHistoryController.SetContext( locationID );
            ManageItemNotesController.SetContext( locationID );
            ManageItemUDCsController.SetContext( locationID );
            ManageUnbilledUsageController.SetContext( locationID );
        }

        private void CreateControllers()
        {
            // Every child gets the shared message service and the owner form. Only the unbilled
            // usage child also receives the error service.
            ManageInstallationsController = new ManageInstallationsController( messageService );
            ManageInstallationsController.OwnerForm = OwnerForm;
            ManageUtilizationsController = new ManageUtilizationsController( messageService );
            ManageUtilizationsController.OwnerForm = OwnerForm;
            ManageRegisterUsageOverridesController = new ManageRegisterUsageOverridesController( messageService );
            ManageRegisterUsageOverridesController.OwnerForm = OwnerForm;
            ViewBackflowTestResultsController = new ViewBackflowTestResultsController( messageService );
            ViewBackflowTestResultsController.OwnerForm = OwnerForm;
            ViewDeviceTestResultsController = new ViewDeviceTestResultsController( messageService );
            ViewDeviceTestResultsController.OwnerForm = OwnerForm;
            ViewItemHistoryController = new ViewItemHistoryController( messageService );
            ViewItemHistoryController.OwnerForm = OwnerForm;
            ManageItemNotesController = new ManageItemNotesController( messageService );
            ManageItemNotesController.OwnerForm = OwnerForm;
            ManageItemUDCsController = new ManageItemUDCsController( messageService );
            ManageItemUDCsController.OwnerForm = OwnerForm;
            ManageUnbilledUsageController = new ManageUnbilledUsageController( messageService, errorService );
            ManageUnbilledUsageController.OwnerForm = OwnerForm;
        }

        #endregion

        #region Event Handlers


        private void ChildController_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Only HasChanges is passed on from a child. It is raised again as the master's
            // HasChanges, so anything bound to the master re-reads it after a child is edited.
            if ( e.PropertyName == "HasChanges" )
            {
                OnPropertyChanged( () => HasChanges );
            }
        }

        #endregion

    }
}
