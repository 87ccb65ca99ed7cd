/*
 * Shows a modal dialog for editing a Twilio voice configuration and saves it through a remote
 * service. Show checks licensing, builds the host form, wires a controller to its view and runs
 * the dialog, reporting any exception in a message box. Initialize wraps the passed configuration
 * in a master view model and leaves validation off. PersistCore turns validation on, packs the
 * settings into an XML document and sends it along with the ID and row version of the passed
 * configuration. When no configuration was passed, it sends ID 0 and an empty row version instead.
 */
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Views;
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using System;
using System.Windows.Forms;
using System.Xml.Linq;

#pragma warning disable CS1591

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.Controllers
{
    /// <summary>
    /// Controller for editting and adding Voice server configurations
    /// </summary>
    public class EditTwilioVoiceConfigController : UmsPersistController<EditTwilioVoiceConfigurationMasterViewModel>
    {
        /// <summary>
        /// The configuration passed to Show; it may be null, and PersistCore then sends ID 0 and an
        /// empty row version.
        /// </summary>
        private TwilioVoiceConfigurationViewModel configuration;

        public EditTwilioVoiceConfigController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, TwilioVoiceConfigurationViewModel config)
        : base(view, messageService, errorService)
        {
            configuration = config;
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK. It returns false on any other result
        /// or on any exception, so it never returns null despite the nullable type.
        /// </summary>
        public static Boolean? Show(IWin32Window owner, TwilioVoiceConfigurationViewModel config)
        {
            try
            {
                // An unlicensed install throws here, and the catch below turns that into an error
                // message box and a false result.
                if (!LicensingManager.Instance.IsAMSInterfaceLicensed)
                {
                    throw new Exception(Globalization.GetMessage("TWILIO_VOICE_NOT_LICENSED"));
                }

                using (EditTwilioVoiceConfigHost c = new EditTwilioVoiceConfigHost())
                {
                    // The controller is not stored in a variable; Initialize sets it as the view's
                    // DataContext, which is how the view reaches it.
                    new EditTwilioVoiceConfigController(c.View, new UmsMessageService(c), new UmsErrorService(c), config).Initialize();
                    if (c.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Edit Twilio Voice Configuration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        public override Boolean Initialize()
        {
            base.ViewModel = new EditTwilioVoiceConfigurationMasterViewModel(configuration);
            base.View.DataContext = this; //Here, we set the DataContext once - we don't keep changing DataContext
            // Validation stays off until PersistCore turns it on at save time.
            base.ValidationEnabled = false;
            return true;
        }

        protected override Boolean PersistCore()
        {
            base.ValidationEnabled = true;
            // An invalid view model stops the save before any XML is built or any remote call is
            // made.
            if (!base.ViewModel.IsValid)
            {
                return false;
            }

            return TryExecute<Boolean>(() =>
            {
                // The element names are the keys the service receives inside one XML string. Each
                // value is written using XElement's text conversion of the view model property.
                XDocument doc = new XDocument(
                    new XElement("config",
                        new XElement("MessageUrl", base.ViewModel.EndpointUrl),
                        new XElement("AccountSid", base.ViewModel.AccountSID),
                        new XElement("SubAccountSid", base.ViewModel.SubAccountSID),
                        new XElement("AuthToken", base.ViewModel.AuthToken),
                        new XElement("FromNumber", base.ViewModel.FromNumber),
                        new XElement("MachineDetection", base.ViewModel.MachineDetection),
                        new XElement("MachineDetectionTimeout", base.ViewModel.MachineDetectionTimeout),
                        new XElement("MachineDetectionSpeechThreshold", base.ViewModel.MachineDetectionSpeechThreshold),
                        new XElement("MachineDetectionSpeechEndThreshold", base.ViewModel.MachineDetectionSpeechEndThreshold),
                        new XElement("MachineDetectionSilenceTimeout", base.ViewModel.MachineDetectionSilenceTimeout)
                    )
                );

                // These defaults are what is sent when no configuration was passed in.
                var VoiceConfigurationID = 0L;
                var rowVersion = new Byte[] { };

                if (configuration != null)
                {
                    VoiceConfigurationID = configuration.VoiceConfigurationID;
                    rowVersion = configuration.Model.RowVersion;
                }

                // The configuration name is sent separately from the XML. The call's result is
                // ignored, so true means only that the call returned without throwing.
                RemoteObjects.Invoke<ITwilioVoiceService>(o => o.SaveConfiguration(VoiceConfigurationID, base.ViewModel.VoiceConfigurationName, doc.ToString(), AccessManager.UserIDNo, rowVersion));
                return true;
            });
        }

        /// <summary>
        /// Nothing to reload: the view model already holds what was saved.
        /// </summary>
        protected override Boolean RefreshCore()
        {
            return true;
        }
    }
}
