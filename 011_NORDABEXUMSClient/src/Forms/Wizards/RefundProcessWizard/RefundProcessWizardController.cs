/*
 * Opens the refund process wizard and manages its lifetime. Show passes a new controller to the
 * MDI parent's ShowFormEx, and the interface method CreateInstance builds the form through Create.
 * Create makes the wizard view model with the current company, the user and the five page models,
 * then wires a static close handler. When the user closes the wizard, that handler may open the
 * refund checks form if the launch-module option was checked, and then disposes the form and its
 * view model.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controls.Wizards.RefundProcess;
using NORDABEX.UMS.Client.Forms.Transactions;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;

namespace NORDABEX.UMS.Client.Forms.Wizards.RefundProcessWizard
{
    public class RefundProcessWizardController : IFormInstanceController<RefundProcessWizardForm>
    {
        public static void Show(UMSActivity FormActivityID)
        {
            // If no MDI parent is available, the null-conditional call does nothing and no wizard
            // appears.
            AccessManager.CUSIMDI?.ShowFormEx(new RefundProcessWizardController(), FormActivityID);
        }

        private static RefundProcessWizardForm Create()
        {
            try
            {
                RefundProcessWizardFormViewModel wizardModel = new RefundProcessWizardFormViewModel();
                wizardModel.CompanyID = AccessManager.CompanyID;
                wizardModel.UserID = AccessManager.UserIDNo;
                // The five page models are added in this sequence; RefundProcessWizardForm maps
                // each of these types to its page control.
                wizardModel.PageModels.Add(new RefundProcessLimitOptionsPageViewModel());
                wizardModel.PageModels.Add(new RefundProcessRefundOptionsPageViewModel());
                wizardModel.PageModels.Add(new RefundProcessRefundWarningsPageViewModel());
                wizardModel.PageModels.Add(new RefundProcessReviewTransactionsPageViewModel());
                wizardModel.PageModels.Add(new RefundProcessConclusionPageViewModel());

                RefundProcessWizardForm frmRefundProcessWizard = new RefundProcessWizardForm();
                // The handler is static, so it reaches the form only through the event sender.
                frmRefundProcessWizard.FormClosed += Form_Closed;
                frmRefundProcessWizard.ViewModel = wizardModel;
                return frmRefundProcessWizard;
            }
            catch (FacadeException fEx)
            {
                // FacadeException is caught before the general Exception so that it gets its own
                // message text. Either way the error is shown over the MDI parent under the refund
                // title.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(fEx), ResourceHolder.GetString("RefundProcess_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Error), ResourceHolder.GetString("RefundProcess_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This is reached only after an error has been reported, so callers of Create and
            // CreateInstance must be ready for null.
            return null;
        }

        private static void Form_Closed(object sender, FormClosedEventArgs e)
        {
            // The argument check sits outside the try block, so a sender of the wrong type raises
            // an exception to the caller instead of being swallowed.
            if (!(sender is RefundProcessWizardForm frmRefundProcessWizard))
                throw new ArgumentException("Type mismatch", nameof(sender));
            try
            {
                // The handler detaches itself first, so it will not fire again for this form.
                frmRefundProcessWizard.FormClosed -= Form_Closed;
                // Only a user-initiated close disposes the form and its view model; other close
                // reasons leave both untouched here.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // The view model reference is taken before the form is disposed, so it can
                    // still be disposed afterwards.
                    WizardFormViewModel viewModel = frmRefundProcessWizard.ViewModel;
                    if (frmRefundProcessWizard.ViewModel is RefundProcessWizardFormViewModel viewModel2 && viewModel2.IsLaunchModuleChecked)
                    {
                        var parentForm = AccessManager.CUSIMDI;
                        if (parentForm == null)
                            return;
                        // This form opens only when the wizard's launch-module option is checked.
                        RefundChecks frm = new RefundChecks();
                        parentForm.ShowForm(frm, false);
                    }

                    frmRefundProcessWizard.Dispose();
                    if (viewModel != null)
                    {
                        viewModel.Dispose();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returning null supplies no custom name for the interface.
        /// </summary>
        public string CustomName => null;

        /// <summary>
        /// The constructor is private, so instances come only from Show.
        /// </summary>
        private RefundProcessWizardController()
        {
        }

        /// <summary>
        /// Interface implementation that, unlike the Show method, returns an instance.
        /// </summary>
        public RefundProcessWizardForm CreateInstance()
        {
            // This passes on Create's result, which is null when building the form failed.
            return Create();
        }
    }
}
