/*
 * Edits and saves a Cartegraph work-order provider configuration in a modal window.
 * ConfigureServiceOrder builds the window and a controller for a provider ID, optionally with a
 * configuration ID, sets the owner, and shows the dialog only if Initialize succeeds. Initialize
 * fetches the active users over WCF. It loads the existing configuration when the configuration ID
 * is positive, and otherwise builds a new configuration stamped with the current user. It then
 * wraps both in the master view model and binds the view. Saving is allowed only when a base URL
 * is present, and the save sends the configuration model with the current user and
 * ConfigurationID.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using Nordabex.Ums.Cartegraph.Client.Views;
using Nordabex.Ums.ServiceOrders.Client.Views;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Cartegraph.Client.ViewModels;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Cartegraph.Client.Controllers
{
    public class CartegraphConfigurationController : UmsPersistController<CartegraphConfigurationMasterVM>
    {
        #region Constructors
        protected internal int ProviderID;
        /// <summary>
        /// Left at zero by the first constructor, which makes Initialize build a new configuration
        /// instead of looking one up.
        /// </summary>
        protected internal int ConfigurationID;
        public CartegraphConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int providerID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ProviderID = providerID;
        }
        public CartegraphConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int providerID, int configurationID)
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
            // The base check runs first. A missing view model or configuration counts as an empty
            // URL here, so it also blocks saving.
            return !string.IsNullOrEmpty(ViewModel?.Configuration?.BaseUrl);
        }
        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {

                IWorkOrderClientProvider workOrderClientProvider = new CartegraphClientProvider();

                // ConfigurationID is passed unchanged, so a configuration created in this window
                // is sent with 0.
                workOrderClientProvider.SaveConfiguration(ProviderID, this.ViewModel.Configuration.Model, AccessManager.UserIDNo, ConfigurationID);

                return true;
            });
			
        }

        /// <summary>
        /// Has no data to reload and simply reports success.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }


        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // The user list is fetched before the configuration so the view model can be built
                // with both at once.
                ModelCollection<User> users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(p => p.ListActiveUmsUsers());

                IWorkOrderClientProvider workOrderClientProvider = new CartegraphClientProvider();
                WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration> provider = null;

                if (ConfigurationID >0) {
                             // The as cast yields null when the lookup returns nothing or a
                             // provider of another configuration type, and that case falls through
                             // to the new-configuration branch.
                             provider = (workOrderClientProvider.GetThisConfiguration(ProviderID, ConfigurationID) as WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>);
                }
                if (provider == null)
                {
                    //Create a new config object
                    provider = new WorkOrderProvider<NORDABEX.UMS.Cartegraph.Shared.Configuration>()
                    {
                        ProviderID = this.ProviderID,
                        ServiceOrderProviderConfiguration = new NORDABEX.UMS.Cartegraph.Shared.Configuration() { UserID = AccessManager.UserID, UserIDNo = AccessManager.UserIDNo }
                    };
                }
                ViewModel = new CartegraphConfigurationMasterVM(provider, users);
                // Picks the active user whose UserIDNo matches the configuration. It stays null
                // when the stored user is not among the active users.
                UserSelected = ViewModel.Users.Where(p => p.UserIDNo == this.ViewModel.Configuration.UserIDNo).FirstOrDefault();

                // The view binds to the controller rather than the view model, so bindings can
                // reach both ViewModel and UserSelected.
                View.DataContext = this;
                View.Presenter.Text = "Cartegraph Configuration";
                return true;
            });
        }

        public NORDABEX.UMS.Client.ViewModels.Common.UserViewModel UserSelected { get; set; }

        #region Static Methods
        /// <summary>
        /// Static method that builds the Cartegraph window and returns the result. If the parameter "owner" is null, then this function will use the main application window.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="providerID"></param>
        /// <returns name="Nullable<bool>"></returns>
        public static bool? ConfigureServiceOrder(System.Windows.Forms.IWin32Window owner, int providerID)
        {
            using (ServiceOrderConfigurationWindow window = new Nordabex.Ums.ServiceOrders.Client.Views.ServiceOrderConfigurationWindow())
            {
                CartegraphConfigurationController controller =
                    new CartegraphConfigurationController(window.View, new NORDABEX.UMS.Client.Services.UmsMessageService(window), new NORDABEX.UMS.Client.Services.UmsErrorService(null), providerID);

                // A null owner falls back to the main application window.
                window.OwnerForm = owner ?? NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI;

                if (controller.Initialize())
                {
                    // The nullable dialog result is passed through unchanged. An Initialize
                    // failure returns false without showing the window.
                    return window.ShowDialog();
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Same flow as the overload above, but it passes the configuration ID so that a positive
        /// value loads an existing configuration for editing.
        /// </summary>
        public static bool? ConfigureServiceOrder(System.Windows.Forms.IWin32Window owner, int providerID, int configurationID)
        {
            using (ServiceOrderConfigurationWindow window = new Nordabex.Ums.ServiceOrders.Client.Views.ServiceOrderConfigurationWindow())
            {
                CartegraphConfigurationController controller =
                    new CartegraphConfigurationController(window.View, new NORDABEX.UMS.Client.Services.UmsMessageService(window), new NORDABEX.UMS.Client.Services.UmsErrorService(null), providerID, configurationID);


                window.OwnerForm = owner ?? NORDABEX.UMS.FWK.UI.AccessManager.CUSIMDI;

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
