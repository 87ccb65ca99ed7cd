/*
 * Edits one provider's Maximo connection settings in a modal window. ConfigureServiceOrder builds
 * the window and a controller, and Initialize loads the active users plus either the stored
 * configuration or a new one. The view then binds to the controller. Saving is allowed only once a
 * base address is entered, and PersistCore hands the edited model to the Maximo client provider
 * with the provider and configuration IDs stored by the constructor. Initialize must run before
 * the window is shown, because it sets ViewModel and the view's DataContext.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using Nordabex.Ums.ServiceOrders.Client.Views;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Maximo.Client.ViewModels;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Maximo.Client
{
    /// <summary>
    /// Controller for creating or editing one provider's Maximo connection settings; ConfigurationID of
    /// zero means a new configuration.
    /// </summary>
    public class MaximoConfigurationController : UmsPersistController<MaximoConfigurationMasterVM>
    {
        #region Constructors
        protected internal int ProviderID;
        /// <summary>
        /// The four-argument constructor leaves this at zero, so Initialize skips the lookup and
        /// PersistCore passes zero to SaveConfiguration.
        /// </summary>
        protected internal int ConfigurationID;
        public MaximoConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int providerID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ProviderID = providerID;
        }
        public MaximoConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int providerID, int configurationID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.ProviderID = providerID;
            this.ConfigurationID = configurationID;
        }
        #endregion

        protected override bool CanPersist()
        {
            if (!base.CanPersist())
            {
                return false;
            }
            // Saving stays blocked until a base address is entered.
            return !string.IsNullOrEmpty(ViewModel?.Configuration?.BaseUrl);
        }

        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                IWorkOrderClientProvider workOrderClientProvider = new MaximoClientProvider();

                // The save is recorded under the current user's number, whichever user is picked
                // on screen.
                workOrderClientProvider.SaveConfiguration(ProviderID, this.ViewModel.Configuration.Model, AccessManager.UserIDNo, ConfigurationID);

                return true;
            });
        }

        /// <summary>
        /// Always reports success; nothing is reloaded.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // The active users come back from the administration service and feed the user
                // list of the view model.
                ModelCollection<User> users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(p => p.ListActiveUmsUsers());

                IWorkOrderClientProvider workOrderClientProvider = new MaximoClientProvider();
                WorkOrderProvider<NORDABEX.UMS.Maximo.Shared.Configuration> provider = null;

                // Only a positive ID is looked up; otherwise a fresh configuration is made.
                if (ConfigurationID > 0)
                {
                    provider = workOrderClientProvider.GetThisConfiguration(ProviderID, ConfigurationID) as WorkOrderProvider<NORDABEX.UMS.Maximo.Shared.Configuration>;
                }
                // Also reached when the lookup finds nothing or returns another provider type,
                // since the as cast then gives null. The new configuration is seeded with the
                // current user's ID and number.
                if (provider == null)
                {
                    provider = new WorkOrderProvider<NORDABEX.UMS.Maximo.Shared.Configuration>()
                    {
                        ProviderID = this.ProviderID,
                        ServiceOrderProviderConfiguration = new NORDABEX.UMS.Maximo.Shared.Configuration() { UserID = AccessManager.UserID, UserIDNo = AccessManager.UserIDNo }
                    };
                }
                ViewModel = new MaximoConfigurationMasterVM(provider, users);
                // Selects the user whose number matches the configuration, or null if none match.
                // A new configuration carries the current user's number, so that user is
                // preselected if they appear in the active list.
                UserSelected = ViewModel.Users.Where(p => p.UserIDNo == this.ViewModel.Configuration.UserIDNo).FirstOrDefault();

                // The controller itself, not the view model, is the binding source, so bindings
                // reach the settings through ViewModel and the selection through UserSelected.
                View.DataContext = this;
                View.Presenter.Text = "Maximo Configuration";
                return true;
            });
        }

        public NORDABEX.UMS.Client.ViewModels.Common.UserViewModel UserSelected { get; set; }

        #region Static Methods
        /// <summary>
        /// Builds the configuration window for an existing configuration and returns its result; with no
        /// owner given, the main application window owns it.
        /// </summary>
        public static bool? ConfigureServiceOrder(IWin32Window owner, int providerID, int configurationID)
        {
            using (ServiceOrderConfigurationWindow window = new ServiceOrderConfigurationWindow())
            {
                MaximoConfigurationController controller =
                    new MaximoConfigurationController(window.View, new UmsMessageService(window), new UmsErrorService(null), providerID, configurationID);

                window.OwnerForm = owner ?? AccessManager.CUSIMDI;

                // When Initialize fails, false is returned without showing the window, and the
                // using block still disposes it.
                if (controller.Initialize())
                {
                    return window.ShowDialog();
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
    }
}
