/*
 * Opens the incoming call wizard for one call and reports its outcome through the CallProcessed
 * event. ProcessCall takes the call details, or looks them up by ID, then builds a controller and
 * passes it to the main window's ShowFormEx. CreateInstance builds the form through CreateWizard,
 * which asks the remote VOIP module for the company's phone configuration and adds a verification
 * page only when verification is required. The created form is kept so that CloseWizard can close
 * it later. When the user closes the form, the closed handler copies the call and, on an OK
 * result, the chosen account from the view model. It then disposes the form and view model,
 * unhooks itself and raises CallProcessed.
 */
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.Client.VOIPModule.ViewModels.IncomingCallWizardPages;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Shared.Models.VOIP;
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.VOIPModule.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.Controllers
{
    internal class IncomingCallWizardController : IFormInstanceController<IncomingCallWizard>
    {
        #region Private Members
        /// <summary>
        /// Holds the call details
        /// </summary>
        private readonly CallDetails CallDetails;

        /// <summary>
        /// The wizard form.
        /// </summary>
        private IncomingCallWizard WizardForm;
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns null when no details exist for the ID or when the main window is unavailable, so
        /// callers must check for null before subscribing to CallProcessed.
        /// </summary>
        public static IncomingCallWizardController ProcessCall(int callID)
        {
            CallDetails callDetails = CallDetailsHelper.GetCallDetails(callID);
            if (callDetails == null) return null;
            return ProcessCall(callDetails);
        }

        public static IncomingCallWizardController ProcessCall(CallDetails callDetails)
        {
            if (callDetails == null) throw new ArgumentNullException(nameof(callDetails));
            ICUSIMDI access = AccessManager.CUSIMDI;
            // Without the main window no controller is made, so no event can ever be raised for
            // this call.
            if (access == null) return null;

            // The returned controller lets the caller subscribe to CallProcessed and later call
            // CloseWizard.
            IncomingCallWizardController controller = new IncomingCallWizardController(callDetails);
            access.ShowFormEx(controller, ShowWindowStyle.Normal);
            return controller;
        }
        #endregion
        #region Public Events
        /// <summary>
        /// Occurs when a call has been processed.
        /// </summary>
        public event EventHandler<CallProcessedEventArgs> CallProcessed;
        #endregion
        #region Constructors
        /// <summary>
        /// The class default constructor
        /// </summary>
        /// <param name="callDetails">The call details</param>
        private IncomingCallWizardController(CallDetails callDetails)
        {
            if (callDetails == null) throw new ArgumentNullException(nameof(callDetails));
            // A phone number is required because CustomName returns it.
            if (string.IsNullOrEmpty(callDetails.PhoneNumber)) throw new ArgumentException("No phone number provided.", nameof(callDetails));

            this.CallDetails = callDetails;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Handles the FormClosed event.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            IncomingCallWizard form = sender as IncomingCallWizard;
            if (form == null) return;

            CallDetails callDetails = null;
            NORDABEX.UMS.Shared.Models.Account account = null;

            // Read before disposal, because the result decides below whether an account is
            // reported.
            DialogResult result = form.DialogResult;

            try
            {
                IncomingCallWizardViewModel viewModel = form.ViewModel as IncomingCallWizardViewModel;
                // For any other close reason nothing is copied, so callDetails stays null and no
                // event is raised.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    //Dispose of this form and the view model attached to it if it exists.
                    form.Dispose();
                    if (viewModel != null)
                    {
                        callDetails = viewModel.CallDetails;
                        // An account is passed only when the wizard ended with OK; otherwise
                        // CallProcessed carries a null account, which CallProcessedEventArgs
                        // accepts.
                        if (result == DialogResult.OK) account = viewModel.Account?.Model;
                        viewModel.Dispose();
                    }
                }
            }
            finally
            {
                //Remove the event once we are done.
                form.FormClosed -= Form_FormClosed;
            }
            // The event is raised only after the handler is removed, and it carries the copied
            // references rather than the disposed view model.
            if (callDetails == null) return;
            CallProcessed?.Invoke(this, new CallProcessedEventArgs(callDetails, account));
        }

        /// <summary>
        /// Creates the view model and view form.
        /// </summary>
        private IncomingCallWizard CreateWizard(CallDetails callDetails)
        {
            // Fetched from the remote VOIP module for the current company each time a wizard is
            // created; a null result stops creation with an exception.
            var configuration = Utils.RemoteObjects.Invoke((NORDABEX.UMS.Interfaces.IVOIPModule x) =>
            {
                return x.GetPhoneConfiguration(AccessManager.CompanyID);
            });

            if (configuration == null)
            {
                throw new InvalidOperationException("No phone system configuration found.");
            }

            IncomingCallWizardViewModel viewModel = new IncomingCallWizardViewModel
            {
                CallDetails = callDetails
            };
            viewModel.PageModels.Add(new IncomingCallStartPageViewModel());
            // The start page always comes first, and the verify page is added only for
            // verification types other than NoVerification, so NoVerification gives a one-page
            // wizard.
            if (configuration.VerificationType != CustomerVerificationType.NoVerification)
            {
                viewModel.PageModels.Add(new IncomingWizardVerifyPageViewModel());
            }
            viewModel.InitalizePages();
            IncomingCallWizard form = new IncomingCallWizard { ViewModel = viewModel };
            // This is an instance handler because it raises this controller's own CallProcessed
            // event.
            form.FormClosed += Form_FormClosed;
            return form;
        }
        #endregion

        #region IFormInstanceController Members
        public void CloseWizard()
        {
            IncomingCallWizard form = this.WizardForm;
            // Does nothing before CreateInstance has run or after the form has been disposed.
            if (form == null || form.IsDisposed) return;
            form.Close();
        }

        public string CustomName
        {
            get { return CallDetails.PhoneNumber; }
        }

        public IncomingCallWizard CreateInstance()
        {
            IncomingCallWizard form = CreateWizard(this.CallDetails);
            // Kept so that CloseWizard can reach this form.
            this.WizardForm = form;
            return form;
        }
        #endregion

    }
}
