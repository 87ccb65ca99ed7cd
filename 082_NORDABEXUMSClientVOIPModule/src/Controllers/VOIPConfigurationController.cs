/*
 * Gates and opens the two VOIP configuration screens from the main window. The licence properties
 * read the licensing manager. Client-side call recorder configuration also needs a controller
 * registered on the VOIP module and a positive answer from the remote VOIP module, and a remote
 * failure is published and treated as unsupported. ConfigureVOIP shows a modal phone configuration
 * window over the main window, while ConfigureCallRecorder hands off to the registered recorder
 * controller. Both return silently when the main window is missing or the feature is unavailable,
 * and both show errors as message boxes.
 */
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.Client.VOIPModule.Windows;
using NORDABEX.UMS.Common.VOIPModule.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.Controllers
{
    /// <summary>
    /// The VOIP configuration controller manages user interfaces that allow 
    /// users to manage configuration settings. This class cannot be inherited.
    /// </summary>
    public static class VOIPConfigurationController
    {
        /// <summary>
        /// Gets a value indicating whether the user has phone system module.
        /// </summary>
        public static bool IsPhoneSystemLicensed
        {
            get { return LicensingManager.Instance.IsVOIPInterfaceLicensed; }
        }

        public static bool IsCallRecorderLicensed
        {
            get { return LicensingManager.Instance.IsCallRecordingInterfaceLicensed; }
        }
        public static bool GetSupportsClientSideCallRecorderConfiguration()
        {
            // Checked first so the remote call is skipped when the licence or the registered
            // controller is missing.
            if (!IsCallRecorderLicensed || VOIPModule.Instance.CallRecorderConfigurationController == null)
            {
                return false;
            }

            try
            {
                return Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IVOIPModule x) =>
                {
                    return x.GetSupportsClientSideCallRecorderConfiguration();
                });
            }
            catch (Exception ex)
            {
                // The error is published rather than rethrown, so callers only ever receive false.
                ExceptionManager.Publisher.Publish(ex);
                return false;
            }
        }

        /// <summary>
        /// Displays the configuration screen.
        /// </summary>
        public static void ConfigureVOIP()
        {
            ICUSIMDI access = AccessManager.CUSIMDI;
            if (access == null) return;

            // Unlicensed users get neither a window nor a message.
            if (!IsPhoneSystemLicensed) return;


            try
            {


                // The using blocks dispose both the view model and the window, even when
                // initialisation or ShowDialog throws.
                using (EditPhoneModuleConfigurationViewModel viewModel = new EditPhoneModuleConfigurationViewModel())
                {
                    viewModel.Initialize();

                    using (EditPhoneModuleConfigurationWindow window = new EditPhoneModuleConfigurationWindow())
                    {
                        // The owner is set so the modal window centres on the main window, and it
                        // is cleared once ShowDialog returns.
                        window.OwnerForm = access;
                        window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                        window.ViewModel = viewModel;
                        window.ShowDialog();
                        window.OwnerForm = null;
                    }
                }
            }
            catch (FacadeException ex)
            {
                // Facade errors get their own message text, while any other exception is shown as
                // an unknown error.
                MessageBox.Show(
                    access,
                    Common.CustomMessage.Get(ex),
                    access.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    access,
                    Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Unknown),
                    access.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Displays the call recorder configuration.
        /// </summary>
        public static void ConfigureCallRecorder()
        {
            ICUSIMDI access = AccessManager.CUSIMDI;
            if (access == null) return;

            // This check already covers the licence and the controller registration, yet the
            // controller is read again below and a null one still returns silently.
            if (!GetSupportsClientSideCallRecorderConfiguration())
            {
                return;
            }

            ICallRecorderConfigurationController controller = VOIPModule.Instance.CallRecorderConfigurationController;
            if (controller == null)
            {
                return;
            }

            try
            {
                // The recorder controller shows its own dialog owned by the main window, and its
                // errors are reported through the same two message boxes as in ConfigureVOIP.
                controller.ShowDialog(access);
            }
            catch (FacadeException ex)
            {
                MessageBox.Show(
                    access,
                    Common.CustomMessage.Get(ex),
                    access.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    access,
                    Common.CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Unknown),
                    access.Text,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

            }
        }
    }
}
