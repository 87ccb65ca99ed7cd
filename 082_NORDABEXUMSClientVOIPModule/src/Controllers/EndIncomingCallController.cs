using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.VOIPModule;
using NORDABEX.UMS.Client.VOIPModule.Forms;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.Controllers
{
    /// <summary>
    /// The EndIncomingCallController controller class shows the form used to end a call
    /// for a call detail record.
    /// </summary>
    internal class EndIncomingCallController : IFormInstanceController<EndIncomingCall>
    {
        #region Private Members
        /// <summary>
        /// Holds the call details
        /// </summary>
        private readonly CallDetails CallDetails;

        /// <summary>
        /// Holds the account information for display.
        /// </summary>
        private readonly Account Account;
        #endregion

        #region Static Members
        /// <summary>
        /// Shows the end call form for the specified call.
        /// </summary>
        /// <param name="callID">The CDR id of the call.</param>
        public static void EndCall(int callID)
        {
            // With no main window there is nowhere to show the form, so the call is silently
            // skipped.
            ICUSIMDI access = AccessManager.CUSIMDI;
            if (access == null) return;

            // A missing call record or account ends the request quietly instead of throwing,
            // because the constructor would reject either null.
            CallDetails callDetails = CallDetailsHelper.GetCallDetails(callID);
            if (callDetails == null) return;

            Account callAccount = CallDetailsHelper.GetCallAccount(callID);
            if (callAccount == null) return;

            // The form is built later through CreateInstance, so the null and phone number checks
            // in the constructor run before any form exists.
            access.ShowFormEx(new EndIncomingCallController(callDetails, callAccount), ShowWindowStyle.Normal);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Handles the FormClosed event.
        /// </summary>
        private static void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only this form type subscribes, but the cast guards against the handler being
            // attached elsewhere.
            EndIncomingCall form = sender as EndIncomingCall;
            if (form == null) return;
            try
            {
                EndIncomingCallViewModel viewModel = form.ViewModel as EndIncomingCallViewModel;
                // Disposal happens only when the user closes the form; closes for other reasons
                // leave the form and view model alive.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    //Dispose of this form and the view model attached to it if it exists.
                    form.Dispose();
                    // The view model is read before the form is disposed so it can still be
                    // disposed afterwards.
                    viewModel?.Dispose();
                }
            }
            finally
            {
                //Remove the event once we are done.
                form.FormClosed -= Form_FormClosed;
            }
        }

        /// <summary>
        /// Creates the view model and returns a new form.
        /// </summary>
        private static EndIncomingCall CreateForm(CallDetails callDetails, Account account)
        {
            if (callDetails == null)
            {
                throw new ArgumentNullException(nameof(callDetails));
            }
            if (account == null)
            {
                throw new ArgumentNullException(nameof(account), "No customer account provided.");
            }

            // Initialize runs after both properties are set, since it may depend on the call
            // details and the account.
            EndIncomingCallViewModel viewModel =
                new EndIncomingCallViewModel
                {
                    CallDetails = callDetails,
                    CustomerAccount = new AccountViewModel(account)
                };
            viewModel.Initialize();
            EndIncomingCall form =
                new EndIncomingCall
                {
                    //Set the view model to the form.
                    ViewModel = viewModel
                };
            // The handler unsubscribes itself on close, so each form instance keeps the handler
            // for one close only.
            form.FormClosed += Form_FormClosed;
            return form;

        }
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="callDetails">The call detail information to end.</param>
        /// <param name="account">The account information for display.</param>
        private EndIncomingCallController(CallDetails callDetails, Account account)
        {
            if (callDetails == null)
            {
                throw new ArgumentNullException(nameof(callDetails));
            }
            if (account == null)
            {
                throw new ArgumentNullException(nameof(account), "No customer account provided.");
            }
            // A call without a phone number is rejected because CustomName uses the number to
            // label the form.
            if (string.IsNullOrEmpty(callDetails.PhoneNumber))
            {
                throw new ArgumentException("No phone number provided.", "phoneNumber");
            }
            this.CallDetails = callDetails;
            this.Account = account;
        }
        #endregion

        #region IFormInstanceController Members

        /// <summary>
        /// The phone number names the form instance, so two calls from the same number share a
        /// name.
        /// </summary>
        public string CustomName
        {
            get { return CallDetails.PhoneNumber; }
        }

        public EndIncomingCall CreateInstance()
        {
            return CreateForm(this.CallDetails, this.Account);
        }
        #endregion
    }
}
