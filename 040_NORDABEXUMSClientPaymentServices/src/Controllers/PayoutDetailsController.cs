/*
 * Shows the details of one payout in a modal window owned by the dashboard. Show creates the
 * window, then the controller, and only then assigns a new view model through the controller's
 * ViewModel setter, which stores it on the window when one is present and on the base otherwise.
 * Payout details are loaded asynchronously before the window opens; if loading returns false the
 * dialog never appears. While open, the window closes itself when the view model reports
 * LoadFailed as true, and the using declaration disposes the view model and window when Show ends
 * on either path.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers
{
    /// <summary>
    /// The controller for the Payout Details window.
    /// </summary>
    internal class PayoutDetailsController : UmsControllerBase<PayoutDetailsViewModel>, IDisposable
    {
        /// <summary>
        /// The Payout Detail window.
        /// </summary>
        protected PayoutDetailsWindow? DetailsWindow => View?.Presenter as PayoutDetailsWindow;

        /// <summary>
        /// The Payout Detail view model.
        /// </summary>
        public override PayoutDetailsViewModel? ViewModel
        {
            // Falls back to the base value when there is no window or the window's view model is
            // not a PayoutDetailsViewModel.
            get => DetailsWindow?.ViewModel as PayoutDetailsViewModel ?? base.ViewModel;
            protected set
            {
                if (DetailsWindow is null)
                    base.ViewModel = value;
                else
                    DetailsWindow.ViewModel = value;
            }
        }

        /// <summary>
        /// Sets up the controller and displays the <see cref="PayoutDetailsWindow"/>.
        /// </summary>
        /// <param name="payoutId">The payout ID to set the view model with.</param>
        /// <param name="gateway">The payment gateway.</param>
        /// <param name="dashboardProvider">The dashboard provider.</param>
        public static async Task Show(string? payoutId, Gateway? gateway, ProviderConfiguration? providerConfiguration, IDashboardProvider? dashboardProvider, DashboardWindow dashboardWindow)
        {
            // Instantiate the Payout Details window with a view model.
            var detailsWindow = new PayoutDetailsWindow
            {
                OwnerForm = dashboardWindow,
                Title = $"{Properties.Resources.PayoutDetail} {payoutId}",
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };

            using var controller = new PayoutDetailsController(detailsWindow);
            // This assignment goes through the setter, so the view model ends up on the window,
            // where the getter reads it back.
            controller.ViewModel = new PayoutDetailsViewModel(payoutId, providerConfiguration, gateway, dashboardWindow, dashboardProvider, controller.MessageService);

            // Returning early still runs disposal of the controller, view model and window.
            if (!await controller.ViewModel.LoadPayoutDetailsAsync())
                return;

            // The handler is attached only after the initial load, so a failure during that load
            // is handled by the early return above instead.
            controller.ViewModel.PropertyChanged += controller.ViewModel_PropertyChanged;
            controller.DetailsWindow.ShowDialog();
        }

        public override bool Initialize() => false;

        public override bool Save() => false;

        public void Dispose()
        {
            ViewModel?.Dispose();
            DetailsWindow?.Dispose();
        }

        private PayoutDetailsController(PayoutDetailsWindow detailsWindow) : base(detailsWindow.View, new UmsMessageService(detailsWindow), new UmsErrorService(AccessManager.CUSIMDI as Form))
        { }

        private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PayoutDetailsViewModel.LoadFailed))
            {
                if (ViewModel?.LoadFailed is true)
                {
                    // Close is called only on a window that has been loaded, that is, while the
                    // dialog is showing.
                    if(DetailsWindow?.IsLoaded is true)
                        DetailsWindow.Close();
                }
            }
        }
    }
}
