/*
 * Loads and saves gateway reconciliation settings through the IPaymentGateway service for a modal
 * settings dialog. ShowDialog builds the host and a controller over the host's view, hooks
 * FormClosing, and calls Initialize before showing the form. Initialize makes the controller the
 * view's data context and refreshes. RefreshCore queues Load as background work, and Load tracks
 * in-flight work in taskCount so IsProcessing can drive the view. LoadCore replaces the ViewModel
 * with one filled from the service, and PersistCore sends its values back with the row version.
 * Errors in both paths go through ErrorService to MessageService.
 */
using System;
using System.Windows.Forms;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.Forms.Payments;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Client.Controllers.Payments
{
    /// <summary>
    /// Gateway Reconciliation Settings form controller.
    /// </summary>
    public class GatewayReconciliationSettingsController : UmsPersistController<GatewayReconciliationSettingsViewModel>
    {
        #region   Private Fields

        /// <summary>
        /// The host form passed to the constructor; the base controller works with its View.
        /// </summary>
        private GatewayReconciliationSettingsHost host;

        /// <summary>
        /// Number of loads in progress, changed only through Interlocked so queued work can update
        /// it; IsProcessing is true while it is above zero.
        /// </summary>
        private int taskCount;

        #endregion

        #region   Public Properties

        /// <summary>
        /// Gets a value indicating whether this host is currently processing data.
        /// </summary>
        public bool IsProcessing
        {
            // For example, two overlapping loads give 2 and true; once both finish the count is 0
            // and this is false.
            get { return (this.taskCount > 0); }
        }

        #endregion

        #region   Public Methods

        /// <summary>
        /// Create an instance of this host and open it in dialog mode. Set the GatewayRecSettingsViewModel
        /// </summary>
        /// <param name="owner">Parent of the dialog.</param>
        /// <param name="onClose">Action to execute on close.</param>
        public static void ShowDialog(IWin32Window owner, Action onClose = null)
        {

                // create the host form

                GatewayReconciliationSettingsHost form = new GatewayReconciliationSettingsHost();
                // The controller is built over form.View, so the controller and the shown form
                // work with the same view instance.
                GatewayReconciliationSettingsController controller = new GatewayReconciliationSettingsController(form, new UmsMessageService(form), new UmsErrorService(form));
                form.FormClosing += (sender, e) =>
                {
                    // keep the host open while it cannot be unloaded
                    if (!controller.UnloadCommand.CanExecute(null))
                    {
                        // Cancelling the close keeps the dialog open while the unload command
                        // refuses to run.
                        e.Cancel = true;
                    }

                    // onClose is called on every closing attempt, including one just cancelled
                    // above.
                    onClose?.Invoke();
                };                

                // Must run before ShowDialog, which blocks until the form closes; this sets the
                // data context and queues the first load.
                controller.Initialize();

                // display the host form and its controls

                form.ShowDialog(owner);
          
        }

        #endregion

        #region   Constructors

        /// <summary>
        /// Instantiates the controller.
        /// </summary>
        /// <param name="host">Host form.</param>
        /// <param name="messageService">Message service.</param>
        /// <param name="errorService">Error service.</param>
        public GatewayReconciliationSettingsController(
            GatewayReconciliationSettingsHost host,
            IUmsMessageService messageService,
            IUmsErrorService errorService) 
            :
            base(
            host.View,
            messageService,
            errorService)
        {
            this.host = host;
        }      

        #endregion

        #region   Protected Methods

        /// <summary>
        /// All data initialization must be done here.
        /// </summary>
        public override bool Initialize()
        {
            // View bindings resolve against the controller itself, so properties such as
            // IsProcessing and ViewModel are reachable from the view.
            this.View.DataContext = this;

            // RefreshCore only queues the load, so the data arrives after this returns.
            return Refresh();
        }
        protected override bool CanPersist()
        {
            return base.CanPersist();

        }

        protected override bool PersistCore()
        {
            try
            {
                var vm = ViewModel as GatewayReconciliationSettingsViewModel;
                // If the settings carry no row version, an empty array is sent instead of null.
                var rowVersion = vm.RowVersion != null ? vm.RowVersion : new byte[0];

                WcfFactoryController.Invoke<IPaymentGateway>(i =>
                {
                    // The 0 argument matches the 0 used when reading the settings in LoadCore, and
                    // the current user's ID is passed with the values.
                    i.PersistGatewayReconciliationSettings(vm.GatewayReconciliationSettingsID, 0, vm.IsActive,
                        vm.EmailList, vm.BatchDate, AccessManager.UserIDNo, rowVersion);
                });


                return true;
            }
            catch (Exception ex)
            {
                // Service failures are shown to the user and reported as false rather than
                // rethrown.
                string message = ErrorService.GetErrorMessage(ex);
                MessageService.ShowError(message);
                return false;
            }
        }

        /// <summary>
        /// Refresh the form data.
        /// </summary>
        /// <remarks>Occurs when refreshing the control.</remarks>
        protected override bool RefreshCore()
        {
            // Returns true at once, before any data is loaded; load failures are shown by Load's
            // own handler and do not reach this result.
            QueueLoad();

            return true;
        }
        #endregion

        #region   Private Methods
        private void QueueLoad()
        {
            // Load runs as queued work rather than on the calling thread.
            ThreadingHelper.QueueWork(Load);
        }
        private void Load()
        {
            try
            {
                // The increment sits inside the try, and the finally always decrements, so the
                // count stays balanced even when LoadCore throws.
                IncrementProcessCount();
                LoadCore();
            }
            catch (Exception ex)
            {
                string message = ErrorService.GetErrorMessage(ex);
                MessageService.ShowError(message);
            }
            finally
            {
                DecrementProcessCount();
            }
        }

        private void LoadCore()
        {
            // retrieve the gateway reconciliation model data
            var model = WcfFactoryController.Invoke<IPaymentGateway, GatewayReconciliationSettings>(i =>
            {
                return i.GetGatewayReconciliationSettings(0);
            });

            // instantiate the view model instance and set the properties
            this.ViewModel = new GatewayReconciliationSettingsViewModel();

            if (model != null)
            {
                ViewModel.BatchDate = GetDefaultBatchDate(model);
                ViewModel.CompanyID = model.CompanyID;
                ViewModel.GatewayReconciliationSettingsID = model.GatewayReconciliationSettingsID;
                ViewModel.IsActive = model.IsActive; 
                ViewModel.EmailList = model.EmailList;
                // Kept so PersistCore can send it back with the saved values.
                ViewModel.RowVersion = model.RowVersion;  
                ViewModel.VendorID = model.VendorID;
            }
        }
        /// <summary>
        /// Returns the stored batch date unless it is at or below DateTime.MinValue; in that case
        /// it picks a time of day by vendor.
        /// </summary>
        private DateTime GetDefaultBatchDate(GatewayReconciliationSettings model)
        {
            // if there is no batchdate specified, use the default logic
            if (model.BatchDate <= DateTime.MinValue)
            {
                switch ((NORDABEX.Shared.Models.Vendor) model.VendorID)
                {
                    case NORDABEX.Shared.Models.Vendor.TyleriPayments:
                        // Today's UTC calendar date at 02:55; the value is read as local time,
                        // converted to UTC and back, and comes out as 02:55 with Kind Local.
                        return new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 2, 55,
                            00).ToUniversalTime().ToLocalTime();

                    case NORDABEX.Shared.Models.Vendor.ElementPayments:
                    case NORDABEX.Shared.Models.Vendor.FreedomPayments:
                        // Local midnight today converted to UTC; for example, at UTC-5 this gives
                        // 05:00 UTC on the same date.
                        return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 00, 00).ToUniversalTime();

                    case NORDABEX.Shared.Models.Vendor.SolteraPayments:
                        // Midnight of the current UTC calendar date, returned with Kind Local.
                        return new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 00, 00, 00).ToUniversalTime().ToLocalTime();

                    default:
                        // 19:00 today in local time, with Kind left unspecified.
                        return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 00, 00);
                }
            }
            else
            {
                return model.BatchDate;
            }
        }
        private void IncrementProcessCount()
        {
            System.Threading.Interlocked.Increment(ref taskCount);
            // Change notification is raised after each count change so bindings to IsProcessing
            // update.
            OnPropertyChanged(() => IsProcessing);
        }

        private void DecrementProcessCount()
        {
            System.Threading.Interlocked.Decrement(ref taskCount);
            OnPropertyChanged(() => IsProcessing);
        }
        #endregion
    }
}
