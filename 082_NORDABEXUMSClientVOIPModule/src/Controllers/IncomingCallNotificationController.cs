using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.VOIPModule.Forms;
using NORDABEX.UMS.Client.VOIPModule.ViewModels;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.VOIP;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.VOIPModule.Controllers
{
    /// <summary>
    /// The IncomingCallNotification controller class shows the incoming call notification.
    /// </summary>
    internal class IncomingCallNotificationController : IFormInstanceController<IncomingCallNotification>
    {
        #region Private Members
        /// <summary>
        /// Holds the call details
        /// </summary>
        private readonly CallDetails CallDetails;
        #endregion

        #region Static Methods
        /// <summary>
        /// Handle the specified call.
        /// </summary>
        public static void HandleCall(CallDetails callDetails)
        {
            // A null call is a caller error and throws, while a missing main window is treated as
            // nothing to show.
            if (callDetails == null) throw new ArgumentNullException(nameof(callDetails));

            ICUSIMDI access = AccessManager.CUSIMDI;
            if (access == null) return;
            access.ShowFormEx(new IncomingCallNotificationController(callDetails), ShowWindowStyle.Normal);
        }

        /// <summary>
        /// Handles the FormClosed event.
        /// </summary>
        private static void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            IncomingCallNotification form = sender as IncomingCallNotification;

            if (form == null) return;

            // The dialog result is read but not used.
            _ = form.DialogResult;

            CallDetails callDetails = null;

            bool isCallAccepted = false;

            try
            {
                IncomingCallNotificationViewModel viewModel = form.ViewModel as IncomingCallNotificationViewModel;

                // Only a user close disposes the form and collects the call and acceptance state.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    //Dispose of this form and the view model attached to it if it exists.
                    form.Dispose();

                    if (viewModel != null)
                    {
                        // These values are captured before disposal and read below, once the
                        // handler is removed.
                        callDetails = viewModel.CallDetails;
                        isCallAccepted = viewModel.IsAccepted;
                        viewModel.Dispose();
                    }
                }
            }
            finally
            {
                //Remove the event once we are done.
                form.FormClosed -= Form_FormClosed;
            }
            // An accepted call is taken as a click on the notify icon takes it, through a
            // temporary icon carrying the call in Tag.
            if (isCallAccepted) VOIPModule.Instance.AcceptNotifyCall(new NotifyIcon { Tag = callDetails });
        }

        /// <summary> 
        /// Creates the view model and view form.
        /// </summary>
        private static IncomingCallNotification CreateForm(CallDetails callDetails)
        {
            if (callDetails == null) throw new ArgumentNullException(nameof(callDetails));

            IncomingCallNotificationViewModel viewModel = new IncomingCallNotificationViewModel { CallDetails = callDetails };
            IncomingCallNotification form = new IncomingCallNotification { ViewModel = viewModel };
            // The subscription is removed again in Form_FormClosed, whatever the close reason.
            form.FormClosed += Form_FormClosed;
            return form;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The class default constructor
        /// </summary>
        /// <param name="callDetails">The call details</param>
        private IncomingCallNotificationController(CallDetails callDetails)
        {
            if (callDetails == null) throw new ArgumentNullException(nameof(callDetails));
            // The phone number is required because it is used as the form's custom name.
            if (string.IsNullOrEmpty(callDetails.PhoneNumber)) throw new ArgumentException("No phone number provided.", nameof(callDetails));

            this.CallDetails = callDetails;
        }
        #endregion

        #region IFormInstanceController Members

        public string CustomName
        {
            get { return CallDetails.PhoneNumber; }
        }

        public IncomingCallNotification CreateInstance()
        {
            return CreateForm(CallDetails);
        }
        #endregion
    }
}
