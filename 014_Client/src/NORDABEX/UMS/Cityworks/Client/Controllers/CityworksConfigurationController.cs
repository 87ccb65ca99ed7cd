/*
 * Drives the modal dialog that edits one Cityworks configuration record. ConfigureServiceOrder
 * builds the window and the controller, and shows the window only if Initialize succeeds.
 * Initialize either loads the record by id through CityworksClientProvider or starts a blank one,
 * then wraps it in CityworksConfigurationViewModel and binds the view to this controller. Saving
 * goes through the base class: CanPersist requires a valid view model, and PersistCore writes the
 * wrapped model back. Refresh reloads the record, replacing the view model.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Cityworks.Client.ViewModels;
using NORDABEX.UMS.Cityworks.Client.Views;
using NORDABEX.UMS.Cityworks.Shared;
using NORDABEX.UMS.Cityworks.Shared.Models;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Cityworks.Client.Controllers
{
    public class CityworksConfigurationController : UmsPersistController<CityworksConfigurationViewModel>
    {
        /// <summary>
        /// Zero or less means a new configuration: nothing is loaded, and the save is sent with a
        /// null id.
        /// </summary>
        protected int ConfigurationId { get; set; }

        private CityworksClientProvider _provider;

        public CityworksConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, int configurationId = 0)
            : base(uView, uMsgSvc, uErrSvc)
        {
            _provider = new CityworksClientProvider();

            ConfigurationId = configurationId;
        }

        public static bool? ConfigureServiceOrder(IWin32Window owner, int configurationId)
        {
            // Without an owner, the main application window is used. The using block disposes the
            // window after the dialog closes.
            using (var view = new CityworksConfigurationWindow { OwnerForm = owner ?? AccessManager.CUSIMDI })
            {
                var controller = new CityworksConfigurationController(view.View, new UmsMessageService(view), new UmsErrorService(null), configurationId);
                // When Initialize fails, the dialog is never shown and false is returned; the user
                // has already seen the error from Initialize.
                return controller.Initialize() ? view.ShowDialog() : false;
            }
        }

        public override bool Initialize()
        {
            try
            {
                CityworksConfiguration configuration;
                if (ConfigurationId > 0)
                {
                    // If the service returns something other than a CityworksConfiguration, the as
                    // cast yields null, which is reported as a load failure.
                    configuration = _provider.GetThisConfiguration(7, ConfigurationId) as CityworksConfiguration;
                    if (configuration == null)
                    {
                        ShowError(CityworksResources.FailedToLoadConfiguration);
                        return false;
                    }
                }
                else
                {
                    configuration = new CityworksConfiguration();
                }

                ViewModel = new CityworksConfigurationViewModel(configuration);

                if (View != null)
                {
                    // DataContext is the controller, not the view model, so view bindings reach
                    // fields through ViewModel.
                    View.DataContext = this;
                    View.Presenter.Text = CityworksResources.Configuration;
                }

                return true;
            }
            catch (Exception ex)
            {
                ShowError(CityworksResources.FailedToLoadConfiguration);
                Publisher.Publish(ex);
                return false;
            }
        }

        protected override bool PersistCore()
        {
            try
            {
                // ViewModel.Model is the same object the view model setters change, so trimmed
                // edits are what is saved.
                _provider.SaveConfiguration(7, ViewModel.Model, AccessManager.UserIDNo,
                    ConfigurationId > 0 ? ConfigurationId : default(int?));
                return true;
            }
            catch (Exception e)
            {
                // SDKException messages are shown as they are because they come from the service
                // layer; any other exception, or an SDKException with a blank message, gets the
                // generic save-failure text.
                var message = e is SDKException && !string.IsNullOrWhiteSpace(e.Message)
                    ? e.Message
                    : CityworksResources.FailedToSaveConfiguration;

                ShowError(message);
                Publisher.Publish(e);
                return false;
            }
        }

        protected override bool CanPersist()
        {
            // A null ViewModel (for example after Initialize failed) blocks saving instead of
            // throwing.
            return base.CanPersist() && (ViewModel?.IsValid ?? false);
        }

        protected override bool RefreshCore()
        {
            // Replaces ViewModel with a freshly loaded one, so unsaved edits are discarded. For a
            // new configuration this resets to an empty record.
            return Initialize();
        }

        private void ShowError(string message)
        {
            MessageService.ShowError(message, CityworksResources.Configuration);
        }
    }
}
