using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels;
using NORDABEX.UMS.Client.PaymentServicesDashboard.Windows;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Controllers
{
    /// <summary>
    /// The controller for the Confirm Accept Dispute window.
    /// </summary>
    internal class ConfirmAcceptDisputeController : UmsControllerBase<ConfirmAcceptDisputeViewModel>, IDisposable
    {
        /// <summary>
        /// The Confirm Accept Dispute window.
        /// </summary>
        protected ConfirmAcceptDisputeWindow? Window => View?.Presenter as ConfirmAcceptDisputeWindow;

        /// <summary>
        /// The Confirm Accept Dispute view model.
        /// </summary>
        public override ConfirmAcceptDisputeViewModel? ViewModel => Window?.ViewModel as ConfirmAcceptDisputeViewModel;

        /// <summary>
        /// Determines whether the dispute is confirmed to be accepted and if to be reversed payment in UB.
        /// </summary>
        public static (bool, bool) ShowDialog(IWin32Window? owner, string? disputeId)
        {
            // Instantiate a dispute window with a view model.
            var confirmWindow = new ConfirmAcceptDisputeWindow
            {
                OwnerForm = owner ?? AccessManager.CUSIMDI,
                ViewModel = new ConfirmAcceptDisputeViewModel(disputeId),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            // Disposing the controller unsubscribes from the view model, then disposes it and the
            // window after the dialog closes.
            using var controller = new ConfirmAcceptDisputeController(confirmWindow);
            // Setting IsConfirmed closes the window, so the view model can end the dialog itself.
            controller.ViewModel.PropertyChanged += controller.ViewModel_PropertyChanged;
            controller.Window.ShowDialog();

            // With "using var", disposal runs after this tuple is built. Both flags are read
            // before the view model is disposed. Item1 is the confirmation and Item2 is the
            // reversal in UB.
            return (controller.ViewModel.IsConfirmed, controller.ViewModel.ReversePaymentInUB);
        }

        public void Dispose()
        {
            // Unsubscribe before disposing the view model so that no close request arrives during
            // its teardown.
            if (ViewModel is not null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                ViewModel.Dispose();
            }

            Window?.Dispose();
        }

        /// <inheritdoc/>
        public override bool Initialize() => false;

        /// <inheritdoc/>
        public override bool Save() => false;

        /// <summary>
        /// Private, so instances come only from ShowDialog. Messages go to the dialog and errors to
        /// the main form.
        /// </summary>
        private ConfirmAcceptDisputeController(ConfirmAcceptDisputeWindow window) : base(window.View, new UmsMessageService(window), new UmsErrorService(AccessManager.CUSIMDI as Form))
        { }

        private void ViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only closes while the window is shown. Changes made before ShowDialog loads the
            // window are ignored.
            if (e.PropertyName == nameof(ConfirmAcceptDisputeViewModel.IsConfirmed) && Window?.IsLoaded is true)
                Window.Close();
        }
    }
}
