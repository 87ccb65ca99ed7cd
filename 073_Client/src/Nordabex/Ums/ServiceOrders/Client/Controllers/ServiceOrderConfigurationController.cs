/*
 * Runs a modal window for editing the configuration of one service order provider. A static entry
 * point creates the window and a controller bound to the window's view, message service and error
 * service. It then calls Initialize and shows the dialog only if that call returns true.
 * Initialize loads the active users and, when a configuration ID above zero is given, the stored
 * configuration, using a new empty one otherwise. It wraps both in the master view model and sets
 * the controller as the view's data context. PersistCore saves the edited model through the
 * service order client provider with the provider ID, the current user's number and the
 * configuration ID.
 */
using Nordabex.Ums.ServiceOrders.Client.ViewModels;
using Nordabex.Ums.ServiceOrders.Shared;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.FWK.UI;

namespace Nordabex.Ums.ServiceOrders.Client.Controllers
{

    /// <summary>
    /// This controller manages the general configuration
    /// of the service order provider
    /// </summary>
    public class ServiceOrderConfigurationController : UmsPersistController<ServiceOrderConfigurationMasterVM>
    {
        #region "Variables"
        /// <summary>
        /// Provider whose configuration is loaded and saved; both constructors set it.
        /// </summary>
        protected internal int ProviderID;
        /// <summary>
        /// Stays 0 when the provider-only constructor is used, so Initialize skips the lookup and
        /// PersistCore passes 0 to SaveConfiguration.
        /// </summary>
        protected internal int ConfigurationID;
        #endregion

        #region "Constructor"

        public ServiceOrderConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int providerID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ProviderID = providerID;
        }


        public ServiceOrderConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int providerID, int configurationID)
            : base(uView, uMsgSvc, uErrSvc)
        {
            ProviderID = providerID;
            ConfigurationID = configurationID;
        }
        #endregion

        #region "Persistance"
        /// <summary>
        /// The lambda returns true only once SaveConfiguration has returned; the call runs inside
        /// TryExecute from the base class.
        /// </summary>
        protected override bool PersistCore()
        {
            return TryExecute(() =>
            {
                IWorkOrderClientProvider provider = new ServiceOrderClientProvider();
                provider.SaveConfiguration(this.ProviderID, ViewModel.Configuration.Model, AccessManager.UserIDNo, this.ConfigurationID);
                return true;
            });
        }

        /// <summary>
        /// Nothing to reload: the view model already holds what was saved.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }

        #endregion

        #region "Initialization"
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                // The user list is loaded whether or not a stored configuration exists, so the
                // view can always offer a user choice.
                var users = WcfFactoryController.Invoke<IAdministration, ModelCollection<User>>(
                    a => a.ListActiveUmsUsers());

                IWorkOrderClientProvider distributionFactory = new ServiceOrderClientProvider();

                WorkOrderProvider<Configuration> configuration = null;

                // For example, a configuration ID of 0 or -1 skips the lookup entirely.
                if (this.ConfigurationID > 0)
                    configuration = distributionFactory.GetThisConfiguration(this.ProviderID, this.ConfigurationID)  as WorkOrderProvider<Configuration>;

                // Covers both a skipped lookup and a lookup whose result was null or not a
                // WorkOrderProvider<Configuration>, since the cast uses "as".
                if (configuration == null)
                {
                    configuration = new WorkOrderProvider<Configuration>()
                    {
                        ProviderID = this.ProviderID,
                        ServiceOrderProviderConfiguration = new Configuration()
                    };
                }

                // Must be assigned before UserSelected is computed, because that step reads
                // ViewModel.Users and ViewModel.Configuration.
                this.ViewModel = new ServiceOrderConfigurationMasterVM(configuration, users);

                //Asigna el user seleccionado.
                //El cual corresponde al almacenado en la base de datos.
                this.UserSelected = this.ViewModel.Users.Where(p => p.UserIDNo == this.ViewModel.Configuration.UserIDNo).FirstOrDefault();

                //Asignar los datos al View.
                this.View.DataContext = this;
                this.View.Presenter.Text = "UMS Service Order";

                return true;
            });

        }
        #endregion

        #region "Properties"

        /// <summary>
        /// The view can bind to this because the controller itself is the data context. It is null
        /// when no active user matches the stored user number, as with a new configuration.
        /// </summary>
        public UserViewModel UserSelected { get; set; }

        #endregion

        #region "Static Methods"
        /// <summary>
        /// Returns the dialog result, or false when Initialize fails. The using block disposes the
        /// window on both paths.
        /// </summary>
        public static bool? ConfigureServiceOrder(IWin32Window owner, int providerID)
        {
            using (var view = new Views.ServiceOrderConfigurationWindow())
            {
                var controller = new ServiceOrderConfigurationController(view.View, new UmsMessageService(view), new UmsErrorService(null), providerID);

                view.OwnerForm = owner;

                // The window is shown only after a successful Initialize, so it never opens
                // without a view model.
                if (controller.Initialize())
                    return view.ShowDialog();
            }

            return false;
        }


        /// <summary>
        /// Same flow as the overload above, but passes a configuration ID so that an existing
        /// configuration is loaded for editing.
        /// </summary>
        public static bool? ConfigureServiceOrder(IWin32Window owner, int providerID, int configurationID)
        {
            using (var view = new Views.ServiceOrderConfigurationWindow())
            {
                var controller = new ServiceOrderConfigurationController(view.View, new UmsMessageService(view), new UmsErrorService(null), providerID, configurationID);

                view.OwnerForm = owner;

                if (controller.Initialize())
                    return view.ShowDialog();
            }

            return false;
        }
        #endregion
    }
}
