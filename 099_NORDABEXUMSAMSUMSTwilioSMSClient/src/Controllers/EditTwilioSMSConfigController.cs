/*
 * Opens a licensed dialog for editing a Twilio SMS configuration and saves the edited values
 * through a remote service. The static Show method checks licensing, builds the dialog host, wires
 * a new controller to its view, calls Initialize and runs the dialog modally. Initialize wraps the
 * passed configuration in the master view model with validation off. PersistCore turns validation
 * on, packs the view model's endpoint, key and timeout into an XML string, and sends it with the
 * name, user and row version in one call. Errors in Show appear in a message box; errors while
 * saving go through the message service.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;

using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.Controllers
{
    /// <summary>
    /// Edit TwilioSMSConfig / Inherits <see cref="UmsPersistController{T}"/>
    /// </summary>
    public class EditTwilioSMSConfigController : UmsPersistController<EditTwilioSMSConfigurationMasterViewModel>
    {
        #region Fields

        /// <summary>
        /// Configuration passed in by the caller; it seeds the view model and, when not null,
        /// supplies the ID and row version for the save.
        /// </summary>
        private TwilioSMSConfigurationViewModel configuration;
        #endregion

        #region Cotr Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Controllers.EditTwilioSMSConfigController"/> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="messageService">The message service.</param>
        /// <param name="errorService">The error service.</param>
        /// <param name="config">The configuration.</param>
        public EditTwilioSMSConfigController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, TwilioSMSConfigurationViewModel config)
            : base(view, messageService, errorService)
        {
           this.configuration = config;
        }

        /// <summary>
        /// Shows the edit smsconfiguration dialog
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <returns></returns>
        public static bool? Show(IWin32Window owner,TwilioSMSConfigurationViewModel config)
        {
            try
            {
                // Both the AMS interface licence and the mobile messaging licence must be present;
                // missing either one throws, and the catch below shows that message.
                if (!LicensingManager.Instance.IsAMSInterfaceLicensed || !LicensingManager.Instance.IsMobileMessagingServiceLicensed)
                {
                    throw new Exception(Globalization.GetMessage("MOBILE_MESSAGING_NOT_LICENSED"));
                }

                // The using block disposes the host once the modal dialog has closed, whatever its
                // result.
                using (var editConfigHost = new EditTwilioSMSConfigHost())
                {
                    // The controller is not kept in a local; Initialize sets the view's
                    // DataContext to it, which is what ties it to the dialog.
                    new EditTwilioSMSConfigController(editConfigHost.View, new UmsMessageService(editConfigHost), new UmsErrorService(editConfigHost), config).Initialize();

                    if (editConfigHost.ShowDialog(owner) == DialogResult.OK)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // Show any message that comes from the Initialize.
                MessageBox.Show(ex.Message, "Edit Twilio SMS Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached only after an exception was caught and shown.
            return false;
        }
        #endregion

        #region Initialize

        /// <summary>
        /// Initialize the <see cref="Controllers.EditTwilioSMSConfigController"/> class.
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            ViewModel = new EditTwilioSMSConfigurationMasterViewModel(this.configuration);

            View.DataContext = this;

            // Validation stays off while the dialog first opens and is switched on in PersistCore
            // when a save is attempted.
            ValidationEnabled = false;

            return true;
        }
        #endregion

        #region Other Implemented Methods

        /// <summary>
        /// Persists the core.
        /// </summary>
        /// <returns></returns>
        protected override bool PersistCore()
        {
            ValidationEnabled = true;

            // An invalid view model stops the save before anything is sent.
            if (!ViewModel.IsValid)
                return false;

            try
            {
                // The settings travel as a single string shaped as <config> holding EndpointUrl,
                // APIKey and ClientTimeout elements.
                var xml = new XDocument(
                    new XElement("config",
                        new XElement("EndpointUrl", ViewModel.EndpointUrl),
                        new XElement("APIKey", ViewModel.APIKey), 
                        new XElement("ClientTimeout", ViewModel.ClientTimeout)
                    )
                );

                // With no configuration passed in, the save receives ID 0 and an empty row
                // version.
                long configId = 0;
                byte[] rowVersion = new byte[] { };

                if (configuration != null)
                {
                    configId = configuration.SMSConfigurationID;
                    rowVersion = configuration.Model.RowVersion;
                }

                // Any exception from the remote call lands in the catch below, which reports it
                // and returns false.
                RemoteObjects.Invoke<ITwilioSMSService>(o => o.SaveConfiguration(configId, ViewModel.SMSConfigurationName, xml.ToString(), AccessManager.UserIDNo, rowVersion));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message, "Twilio SMS Configuration");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Nothing to reload: the view model already holds what was saved.
        /// </summary>
        protected override bool RefreshCore()
        {
            return true;
        }
        #endregion
    }
}
