/*
 * Opens the CYMA configuration host form through AccessManager.CUSIMDI and ties the form's cleanup
 * to its closing. Show hands a new controller to ShowFormEx. CreateInstance builds the host, gives
 * it a new EditCYMAConfigurationViewModel and subscribes Form_Closed. When the user closes the
 * form, Form_Closed disposes both the form and its view model.
 */
using System;
using System.Windows.Forms;

using NORDABEX.UMS.Client.Common.Forms.CYMA;
using NORDABEX.UMS.Client.Common.ViewModels.CYMA;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Forms.CYMA
{
    public class EditCYMAConfigurationController : IFormInstanceController<EditCYMAConfigurationHost>
    {
        /// <summary>
        /// Does nothing when AccessManager.CUSIMDI is null, so no form is shown and no error is
        /// raised.
        /// </summary>
        public static void Show(UMSActivity formActivityID)
        {
            var cusimdiLib = AccessManager.CUSIMDI;
            if (cusimdiLib == null)
            {
                return;
            }

            cusimdiLib.ShowFormEx<EditCYMAConfigurationHost>(new EditCYMAConfigurationController(), formActivityID);
        }

        /// <summary>
        /// A sender of the wrong type throws before the try block is reached. The handler is
        /// removed on any close reason, but the form is disposed only when the user closed it, and
        /// any exception thrown during that cleanup is swallowed.
        /// </summary>
        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            var form = sender as EditCYMAConfigurationHost;
            if (form == null)
            {
                throw new ArgumentException("Type mismatch", nameof(sender));
            }

            try
            {
                form.FormClosed -= Form_Closed;

                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // The view model is read before the form is disposed, so it can still be
                    // disposed afterwards.
                    var viewModel = form.ViewModel;
                    form.Dispose();

                    viewModel?.Dispose();
                }
            }
            catch
            {
                // Ignore
            }
        }

        /// <summary>
        /// No custom name is supplied for this form.
        /// </summary>
        public string CustomName => null;

        public EditCYMAConfigurationHost CreateInstance()
        {
            var viewModel = new EditCYMAConfigurationViewModel();

            var host = new EditCYMAConfigurationHost();
            host.FormClosed += Form_Closed;
            host.ViewModel = viewModel;

            return host;
        }
    }
}
