using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.ExceptionManager;

namespace NORDABEX.UMS.Client.Forms.Payments
{
    /// <summary>
    /// View Scheduled Payments form controller.
    /// </summary>
    internal class ViewScheduledPaymentsController : IFormInstanceController<ViewScheduledPayments>
    {
        /// <summary>
        /// Show ViewScheduledPayments form.
        /// </summary>
        public static void Show(UMSActivity FormActivityID)
        {
            try
            {
                // create an instance of the form controller
                ViewScheduledPaymentsController formController = new ViewScheduledPaymentsController();

                // show the form in full screen mode
                AccessManager.CUSIMDI.ShowFormEx<ViewScheduledPayments>(formController, FormActivityID);
            }
            catch (FacadeException fex)
            {
                // The fixed caption is used for both kinds of error.
                MessageBox.Show(fex.Message, "View Scheduled Payments",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), "View Scheduled Payments",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Create an instance of ViewScheduledPayments form and wires it to its view model.</summary>
        /// <remarks>This method is an implementation of IFormInstanceController.CreateInstance method, so this 
        /// controller can be used with the ShowFormEx ShowMDIChildForm method of the MainParent form for LoB forms
        /// and the ShowDockChildForm method of the WorkspaceExplorerMDIParent for FCL forms.</remarks>
        public ViewScheduledPayments CreateInstance()
        {
            // create view model
            ViewScheduledPaymentsViewModel viewModel = new ViewScheduledPaymentsViewModel();

            // wire the view model to a ViewScheduledPayments Form
            ViewScheduledPayments ViewScheduledPayments = new ViewScheduledPayments() { ViewModel = viewModel };

            // monitor the FormClosed event to dispose of the View
            ViewScheduledPayments.FormClosed += new System.Windows.Forms.FormClosedEventHandler(ViewScheduledPayments_FormClosed);

            // A separate form and view model are created for each call.
            return ViewScheduledPayments;
        }

        /// <summary>Gets the custom name used with custom forms.</summary>
        public string CustomName { get { return null; } }

        #region Private Methods

        /// <summary>
        /// Perform cleanup duty when the form is closed.
        /// </summary>
        /// <param name="sender">Object sending the the event.</param>
        /// <param name="e">Event arguments.</param>
        private static void ViewScheduledPayments_FormClosed(object sender, EventArgs e)
        {
            // can't cast null
            if (!(sender is ViewScheduledPayments))
                throw new ArgumentException("Type mismatch", "sender");

            // The type check above guarantees this cast is not null.
            ViewScheduledPayments ViewScheduledPayments = sender as ViewScheduledPayments;
            FormClosedEventArgs ev = e as FormClosedEventArgs;

            try
            {
                // Closes not started by the user return early without disposing the form or the
                // view model.
                if (ev != null)
                {
                    // apparently, it is recommended to check if the reason for closing the form is user took the action
                    if (ev.CloseReason != CloseReason.UserClosing)
                        return;
                }

                // retrieve the view model wired to this form and dispose of it
                IUmsViewModel viewModel = ViewScheduledPayments.ViewModel;

                // dispose of the form
                ViewScheduledPayments.Dispose();
                // dispose of the view model
                if (viewModel != null)
                {
                    // OwnerForm is cleared before disposal so the view model does not keep the
                    // disposed form alive.
                    if (viewModel is ViewScheduledPaymentsViewModel)
                        (viewModel as ViewScheduledPaymentsViewModel).OwnerForm = null;

                    viewModel.Dispose();
                }
            }
            finally
            {
                // This removes from Closed a handler that was attached to FormClosed, so the
                // FormClosed subscription remains.
                ViewScheduledPayments.Closed -= new System.EventHandler(ViewScheduledPayments_FormClosed);
            }
        }

        #endregion
    }
}
