/*
 * Creates TesterMaintenance windows for the MDI host and disposes them when the user closes them.
 * Show hands a new controller to the host, which obtains the form through CreateInstance. Create
 * pairs a fresh view model with the form and hooks FormClosed, so the form and its view model are
 * disposed together.
 */
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Testers;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Common
{
    /// <summary>
    /// Controller for <see cref="TesterMaintenance"/> lifetime.
    /// </summary>
    public class TesterMaintenanceController : IFormInstanceController<TesterMaintenance>
    {
        private TesterMaintenanceController()
        {
        }

        /// <summary>
        /// Creates another instance of <see cref="TesterMaintenance"/> and show using the current MDI host.
        /// </summary>
        public static void Show(UMSActivity FormActivityID)
        {
            var MdiHost = AccessManager.CUSIMDI;
            // Without an MDI host nothing is shown and no form is created.
            MdiHost?.ShowFormEx(new TesterMaintenanceController(), FormActivityID);
        }

        private static TesterMaintenance Create()
        {
            //- Setup Data
            var ViewModel = new TesterMaintenanceViewModel();

            //- Setup form
            var form = new TesterMaintenance
            {
                ViewModel = ViewModel,
            };

            //- Route disposal
            form.FormClosed += TesterMaintenance_FormClosed;

            return form;
        }

        public static void TesterMaintenance_FormClosed(object? sender, FormClosedEventArgs e)
        {
            if (sender is not TesterMaintenance form)
                throw new ArgumentException("Type mismatch", nameof(sender));

            try
            {
                // Only a user close disposes the form and its view model; other close reasons
                // leave both alive, although the handler is still removed.
                if (e.CloseReason != CloseReason.UserClosing)
                    return;

                // Read before the form is disposed so the view model can still be released
                // afterwards.
                var ViewModel = form.ViewModel;

                form.Dispose();

                ViewModel?.Dispose();
            }
            finally
            {
                // Runs on every path past the type check, so the handler fires at most once per
                // form.
                form.FormClosed -= TesterMaintenance_FormClosed;
            }
        }

        /// <inheritdoc/>
        public string? CustomName => default;

        public TesterMaintenance CreateInstance() => Create();
    }
}
