using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using System;
using System.Windows.Forms;
namespace NORDABEX.UMS.Client.Forms.Company
{
    /// <summary>
    /// Opens the bank-draft (ACH) setup window inside the MDI host.
    /// </summary>
    public class SetupACHController : IFormInstanceController<SetupACH>
    {
        /// <summary>
        /// If AccessManager.CUSIMDI is null the request is dropped silently.
        /// </summary>
        public static void Show(UMSActivity FormActivityID)
        {
            ICUSIMDI CUSIMDI = AccessManager.CUSIMDI;
            if (CUSIMDI == null)
            {
                return;
            }
            // Invoke the ShowForm method to show the form
            CUSIMDI.ShowFormEx(new SetupACHController(), FormActivityID);
        }
        public string CustomName => null;
        private SetupACHController()
        {
        }
        /// <summary>
        /// The view model gets its owner before the form receives it, and replaces the one the form
        /// would get by default.
        /// </summary>
        public SetupACH CreateInstance()
        {
            // create the viewmodel first
            SetupACHViewModel viewModel = new SetupACHViewModel();
            SetupACH form = new SetupACH();
            // set owner to the new form
            viewModel.Owner = form;
            form.FormClosed += SetupACH_FormClosed;
            // by default the instantiation will assign ViewModel from the ViewModelLocator
            // however, we will overwrite it with our own view model
            form.ViewModel = viewModel;
            return form;
        }
        /// <summary>
        /// Disposes the form and then its view model only when the user closed the window; the
        /// handler is detached in every case.
        /// </summary>
        private static void SetupACH_FormClosed(object sender, FormClosedEventArgs e)
        {
            SetupACH sender1 = sender as SetupACH;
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
                    if (viewModel is SetupACHViewModel setuoptionsViewModel)
                    {
                        setuoptionsViewModel.Owner = null;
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
