/*
 * Shows a UI event to the user as a popup and keeps the event's IsNotifying flag in step with it.
 * NotifyUser sets the flag and passes a controller for the event to the MDI host. CreateInstance
 * builds a fresh view model and form around that event and hooks FormClosed. When the user closes
 * the popup, the static handler disposes the form and view model and clears the flag.
 */
#region Directives

using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Common.ViewModels.UI;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;

#endregion

namespace NORDABEX.UMS.Client.Common.Forms.Information
{
    public class EventNotificationController : IFormInstanceController<EventNotification>
    {
        public static void NotifyUser(UIEventViewModel eventViewModel)
        {
            if (eventViewModel == null)
                throw new ArgumentNullException("eventViewModel");

            ICUSIMDI nordabexMdi = AccessManager.CUSIMDI;

            // With no MDI host there is nowhere to show the popup, so the method returns early and
            // the event's IsNotifying is left unchanged.
            if (nordabexMdi == null)
                return;

            // The flag is set before the form is shown and is reset only by a user close in
            // Form_FormClosed.
            eventViewModel.IsNotifying = true;

            nordabexMdi.ShowFormEx(new EventNotificationController(eventViewModel), ShowWindowStyle.OnlyFocusOnTheActiveForm);
        }

        #region Members

        private readonly UIEventViewModel Event;

        #endregion

        #region Constructors

        public EventNotificationController(UIEventViewModel eventViewModel)
        {
            if (eventViewModel == null)
                throw new ArgumentNullException("eventViewModel");

            Event = eventViewModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Read from the stored event each time, so it always matches the current Subject.
        /// </summary>
        public string CustomName
        {
            get { return Event.Subject; }
        }

        #endregion

        #region Methods

        private static EventNotification CreateForm(UIEventViewModel eventViewModel)
        {
            if (eventViewModel == null)
                throw new ArgumentNullException("eventViewModel");

            var viewModel = new EventNotificationViewModel() { Event = eventViewModel };
            var form = new EventNotification() { ViewModel = viewModel };

            // The handler is static, so the form holds no reference to this controller. The
            // handler detaches itself in its finally block.
            form.FormClosed += Form_FormClosed;

            return form;
        }

        private static void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            var form = sender as EventNotification;

            if (form == null)
                return;

            UIEventViewModel notifiedEvent = null;

            try
            {
                var viewModel = form.ViewModel as EventNotificationViewModel;

                // Only a user close disposes the form and view model and resets IsNotifying. For
                // any other close reason the flag stays true, but the handler is still detached.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    form.Dispose();

                    if (viewModel != null)
                    {
                        notifiedEvent = viewModel.Event;

                        viewModel.Dispose();
                    }
                }
            }
            finally
            {
                form.FormClosed -= Form_FormClosed;
            }

            if (notifiedEvent == null)
                return;

            notifiedEvent.IsNotifying = false;
        }

        public EventNotification CreateInstance()
        {
            return CreateForm(Event);
        }

        #endregion
    }
}
