/*
 * Shows the payment services dashboard as a modal dialog owned by the main form, with its view
 * model taken from the client service provider. Show passes the controller's message service and
 * window to the view model, then calls Initialize, which is Refresh: it loads the gateways and
 * succeeds only when at least one gateway exists and the base refresh succeeds. The first gateway
 * is selected at once if the window is already loaded; otherwise selection waits for a one-shot
 * Loaded handler. A false result and a thrown exception both end in the same load-error message,
 * and the using declaration disposes the controller when Show returns.
 */
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using Nordabex.Ums.Client.ServiceProvider;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers
{
    /// <summary>
    /// The controller for the Payment Services Dashboard.
    /// </summary>
    public class PaymentServicesDashboardController : UmsControllerBase<DashboardViewModel>, IDisposable
    {
        /// <summary>
        /// The Payment Services Dashboard.
        /// </summary>
        protected DashboardWindow? DashboardWindow => View?.Presenter as DashboardWindow;

        /// <summary>
        /// The Payment Services Dashboard view model.
        /// </summary>
        public override DashboardViewModel? ViewModel => DashboardWindow?.ViewModel as DashboardViewModel;

        /// <summary>
        /// Sets up the controller and displays the <see cref="DashboardWindow"/>.
        /// </summary>
        public static void Show()
        {
            try
            {
                // Instantiate the Dashboard window with a view model.
                var DashboardWindow = new DashboardWindow
                {
                    OwnerForm = AccessManager.CUSIMDI,
                    ViewModel = ClientServiceProvider.GetRequiredService<DashboardViewModel>(),
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                using var controller = new PaymentServicesDashboardController(DashboardWindow);
                // These are assigned before Initialize, so they are already set when Refresh calls
                // LoadGateways on the view model.
                controller.ViewModel.MessageService = controller.MessageService;
                controller.ViewModel.DashboardWindow = controller.DashboardWindow;

                // On this first call the window is not loaded yet, so Refresh only returns false
                // on failure and the error box comes from here rather than from Refresh.
                if (!controller.Initialize())
                {
                    ShowLoadError();
                    return;
                }
                // ShowDialog blocks until the dashboard closes, and only then does the using
                // declaration dispose the controller.
                controller.DashboardWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                // Exceptions from building the window, resolving the view model or initializing
                // are published, then reported with the same message as a failed initialize.
                Publisher.Publish(ex);
                ShowLoadError();
            }
        }

        private PaymentServicesDashboardController(DashboardWindow dashboardWindow)
            : base(dashboardWindow.View, new UmsMessageService(dashboardWindow), new UmsErrorService(AccessManager.CUSIMDI as Form))
        { }

        public override bool Initialize() => Refresh();

        /// <summary>
        /// Returns true only when prerequisites exist, LoadGateways leaves at least one gateway,
        /// and base.Refresh succeeds; for example, zero gateways gives false without calling
        /// base.Refresh.
        /// </summary>
        public override bool Refresh()
        {
            // Validate prerequisites
            if (DashboardWindow is null || ViewModel is null)
                return false;

            // Load Payment Gateways
            ViewModel.LoadGateways();

            // Initialize with first item
            var Initialized = (ViewModel.Gateways?.Any() ?? false) && base.Refresh();

            // If the window has not been shown yet, as on the call from Show, setting
            // SelectedGateway is deferred to the Loaded event.
            if (Initialized)
            {
                // Push selection to SelectedGateway
                if (DashboardWindow.IsLoaded)
                    ViewModel.SelectedGateway = ViewModel.Gateways?.First();
                else
                    DashboardWindow.Loaded += DashboardWindow_Loaded;
            }
            else if (DashboardWindow.IsLoaded)
            {
                // Report failure and close
                ShowLoadError();
                // Only an already loaded window shows the error and closes here; a refresh before
                // load leaves reporting to the caller.
                DashboardWindow.Close();
            }

            return Initialized;
        }

        /// <inheritdoc/>
        public override bool Save() => false;

        public void Dispose()
        {
            if(DashboardWindow is not null)
            {
                DashboardWindow.Loaded -= DashboardWindow_Loaded;
                // The view model is reached through the window and disposed before the window
                // itself.
                DashboardWindow.ViewModel?.Dispose();
                DashboardWindow.Dispose();
            }
        }

        private void DashboardWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself, so each subscription selects a gateway at most once.
            if(DashboardWindow is not null)
                DashboardWindow.Loaded -= DashboardWindow_Loaded;
            // Gateways are checked again because the list may have changed between Refresh and the
            // Loaded event.
            if(ViewModel?.Gateways?.Any() ?? false)
                ViewModel.SelectedGateway = ViewModel.Gateways?.First();
        }

        /// <summary>
        /// The message box is owned by the main form, so it can be shown even when no dashboard
        /// window exists.
        /// </summary>
        private static void ShowLoadError()
        {
            System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI, Properties.Resources.LoadError,
                    Properties.Resources.PaymentServicesDashboard, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
