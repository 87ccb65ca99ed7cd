/*
 * Opens the backflow test result control panel through the MDI parent from AccessManager, and does
 * nothing if there is none. CreateInstance builds the form with a new view model and hooks a
 * FormClosed handler. When the user closes the form, the handler unhooks itself and disposes the
 * form, then its view model. Other close reasons leave both undisposed, and any exception during
 * cleanup is swallowed.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Utility;
using NORDABEX.UMS.Client.Forms.Utility;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Forms.Utility
{
    public class BackflowTestResultControlPanelController : IFormInstanceController<BackflowTestResultControlPanel>
    {
        public static void Show(UMSActivity FormActivityID)
        {
            ICUSIMDI mdi = AccessManager.CUSIMDI;
            mdi?.ShowFormEx(new BackflowTestResultControlPanelController(), FormActivityID);
        }

        private static BackflowTestResultControlPanel InitializeForm()
        {
            var viewModel = new BackflowTestResultControlPanelViewModel();
            
            var form = new BackflowTestResultControlPanel
            {
                ViewModel = viewModel
            };

            form.FormClosed += Form_Closed;

            return form;
        }

        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // This throw sits outside the try, so a wrong sender type is not swallowed.
            if (!(sender is BackflowTestResultControlPanel form))
            {
                throw new ArgumentException("Type mismatch", "sender");
            }

            try
            {
                form.FormClosed -= Form_Closed;

                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // The view model is read before Dispose so it can still be disposed after the
                    // form is gone.
                    var viewModel = form.ViewModel;

                    form.Dispose();

                    ((IDisposable)viewModel)?.Dispose();
                }
            }
            catch
            {
                // ignored
            }
        }

        public string CustomName => null;

        /// <summary>
        /// Private, so outside code gets instances only through Show.
        /// </summary>
        private BackflowTestResultControlPanelController()
        {

        }

        public BackflowTestResultControlPanel CreateInstance()
        {
            return InitializeForm();
        }
    }
}
