using NORDABEX.UMS.Client.Common.ViewModels.Payments;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using System;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Opens the payment-methods window through the MDI host with its own view model.
    /// </summary>
    public class SetupPaymentMethodsController : IFormInstanceController<SetupPaymentMethods>
    {
        /// <summary>
        /// Nothing is shown when AccessManager.CUSIMDI is null.
        /// </summary>
        public static void Show(UMSActivity FormActivityID)
        {
            ICUSIMDI CUSIMDI = AccessManager.CUSIMDI;
            if (CUSIMDI == null)
            {
                return;
            }
            // Invoke the ShowForm method to show the form
            CUSIMDI.ShowFormEx(new SetupPaymentMethodsController(), FormActivityID);
        }
        public string CustomName => null;
        private SetupPaymentMethodsController()
        {
        }
        /// <summary>
        /// The view model is created here, and its owner set, before being assigned to the form,
        /// replacing the one the form would get by default.
        /// </summary>
        public SetupPaymentMethods CreateInstance()
        {
            // create the viewmodel first
            SetupPaymentMethodsViewModel viewModel = new SetupPaymentMethodsViewModel();
            SetupPaymentMethods form = new SetupPaymentMethods ();
            // set owner to the new form
            viewModel.Owner = form;
            form.FormClosed += SetupACH_FormClosed;
            // by default the instantiation will assign ViewModel from the ViewModelLocator
            // however, we will overwrite it with our own view model
            form.ViewModel = viewModel;
            return form;
        }
        /// <summary>
        /// Cleans up only after a close the user started; the handler is removed in the finally
        /// block whatever the close reason.
        /// </summary>
        private static void SetupACH_FormClosed(object sender, FormClosedEventArgs e)
        {
            SetupPaymentMethods sender1 = sender as SetupPaymentMethods;
            if (sender1 == null)
                throw new ArgumentException("Type mismatch", nameof(sender));

            try
            {
                // sender is NordabexMDIChild and only when closing was initiated by the 'user'
                if (e.CloseReason != CloseReason.UserClosing)
                    return;

                // Cleanup the ViewModel to allow garbage collection.
                var viewModel = sender1.ViewModel;
                // sender is disposable
                sender1.Dispose();

                if (viewModel != null)
                {
                    // The owner reference is cleared only when the view model is a
                    // SetupACHViewModel.
                    if (viewModel is SetupACHViewModel setupViewModel)
                    {
                        setupViewModel.Owner = null;
                    }
                    // dispose the viewmodel
                    viewModel.Dispose();
                }
            }
            finally
            {
                sender1.FormClosed -= SetupACH_FormClosed;
            }
        }
    }
}
