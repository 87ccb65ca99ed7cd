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
    /// Gateway Reconciliation form controller.
    /// </summary>
    /// <remarks>The reconciliation form uses an unlimited instance control since theoritically
    /// there should be Three (3) forms opened at one time for each of the following gateway
    /// reconciliation tasks: Process Batch, Process Reports and Retreive Transaction Messages.</remarks>
    internal class GatewayReconciliationController : IFormInstanceController<GatewayReconciliation>
    {
        /// <summary>
        /// Show gateway reconciliation form.
        /// </summary>
        public static void Show(UMSActivity FormActivityID)
        {
            try
            {
                // create an instance of the form controller
                GatewayReconciliationController formController = new GatewayReconciliationController();

                // show the form in full screen mode
                AccessManager.CUSIMDI.ShowFormEx<GatewayReconciliation>(formController, FormActivityID);
            }
            catch (FacadeException fex)
            {
                // Facade errors show their own message, while any other exception is mapped
                // through CustomMessage.
                MessageBox.Show(fex.Message, AccessManager.GetFormText("PaymentReconciliation", FormMode.View),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(CustomMessage.Get(ex, Utils.Enumerations.ErrorType.General), AccessManager.GetFormText("PaymentReconciliation", FormMode.View),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Create an instance of GatewayReconciliation form and wires it to its view model.</summary>
        /// <remarks>This method is an implementation of IFormInstanceController.CreateInstance method, so this 
        /// controller can be used with the ShowFormEx ShowMDIChildForm method of the MainParent form for LoB forms
        /// and the ShowDockChildForm method of the WorkspaceExplorerMDIParent for FCL forms.</remarks>
        public GatewayReconciliation CreateInstance()
        {
            // create view model
            GatewayReconciliationViewModel viewModel = new GatewayReconciliationViewModel();

            // wire the view model to a GatewayReconciliation Form
            GatewayReconciliation gatewayReconciliation = new GatewayReconciliation() { ViewModel = viewModel };

            // monitor the FormClosed event to dispose of the View
            gatewayReconciliation.FormClosed += new System.Windows.Forms.FormClosedEventHandler(GatewayReconciliation_FormClosed);

            // A new form and view model are built on each call, so every open window holds its own
            // state.
            return gatewayReconciliation;
        }

        /// <summary>Gets the custom name used with custom forms.</summary>
        public string CustomName { get { return null; } }

        #region Private Methods

        /// <summary>
        /// Perform cleanup duty when the form is closed.
        /// </summary>
        /// <param name="sender">Object sending the the event.</param>
        /// <param name="e">Event arguments.</param>
        private static void GatewayReconciliation_FormClosed(object sender, EventArgs e)
        {
            // can't cast null
            if (!(sender is GatewayReconciliation))
                throw new ArgumentException("Type mismatch", "sender");

            // The type check above guarantees both this cast and the later Dispose call work on a
            // non-null form.
            GatewayReconciliation gatewayReconciliation = sender as GatewayReconciliation;
            FormClosedEventArgs ev = e as FormClosedEventArgs;

            try
            {
                // A FormClosed event that is not a user close returns early, leaving both form and
                // view model undisposed.
                if (ev != null)
                {
                    // apparently, it is recommended to check if the reason for closing the form is user took the action
                    if (ev.CloseReason != CloseReason.UserClosing)
                        return;
                }

                // retrieve the view model wired to this form and dispose of it
                IUmsViewModel viewModel = gatewayReconciliation.ViewModel;

                // dispose of the form
                gatewayReconciliation.Dispose();
                // dispose of the view model
                if (viewModel != null)
                {
                    // OwnerForm is cleared before disposal so the view model keeps no reference to
                    // the disposed form.
                    if (viewModel is GatewayReconciliationViewModel)
                        (viewModel as GatewayReconciliationViewModel).OwnerForm = null;

                    viewModel.Dispose();
                }
            }
            finally
            {
                // This removes a handler from Closed, while the handler was attached to
                // FormClosed, so the FormClosed subscription stays in place.
                gatewayReconciliation.Closed -= new System.EventHandler(GatewayReconciliation_FormClosed);
            }
        }

        #endregion
    }
}
