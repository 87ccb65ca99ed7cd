using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Providers.Payments.Core.Dtos;
using System;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers
{
    /// <summary>
    /// The controller for the Dispute Details window.
    /// </summary>
    internal class DisputeDetailsController : UmsControllerBase<DisputeDetailsViewModel>
    {
        /// <summary>
        /// The Dispute Detail window.
        /// </summary>
        protected DisputeDetailsWindow? DetailsWindow => View?.Presenter as DisputeDetailsWindow;

        /// <summary>
        /// The Dispute Detail view model.
        /// </summary>
        public override DisputeDetailsViewModel? ViewModel => DetailsWindow?.ViewModel as DisputeDetailsViewModel;

        /// <summary>
        /// Sets up the controller and displays the <see cref="DisputeDetailsWindow"/>.
        /// </summary>
        /// <param name="disputedTransaction">The dispute transaction to set the view model with.</param>
        public static void Show(DisputedTransactionDto disputedTransaction, DashboardWindow dashboardWindow)
        {
            // A null transaction, or any failure building or showing the window, is published and
            // reported in a message box. It is never rethrown to the caller.
            try
            {
                // Instantiate the Dispute Details window with a view model.
                var detailsWindow = new DisputeDetailsWindow
                {
                    Title = $"{Properties.Resources.DisputeDetail} {disputedTransaction.Id}",
                    ViewModel = new DisputeDetailsViewModel(disputedTransaction),
                    OwnerForm = (IWin32Window)dashboardWindow ?? AccessManager.CUSIMDI,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                var controller = new DisputeDetailsController(detailsWindow);
                controller.DetailsWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                // The error box is owned by the dashboard window, so it appears over the
                // dashboard.
                System.Windows.Forms.MessageBox.Show(dashboardWindow, Properties.Resources.DisputeDetailLoadFailure,
                    Properties.Resources.PaymentServicesDashboard, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <inheritdoc/>
        public override bool Initialize() => false;

        /// <inheritdoc/>
        public override bool Save() => false;

        /// <summary>
        /// Private, so instances come only from Show.
        /// </summary>
        private DisputeDetailsController(DisputeDetailsWindow detailsWindow) : base(detailsWindow.View, new UmsMessageService(detailsWindow), new UmsErrorService(AccessManager.CUSIMDI as Form))
        { }
    }
}
