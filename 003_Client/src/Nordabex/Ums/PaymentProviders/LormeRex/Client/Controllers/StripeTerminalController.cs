/*
 * Shows a modal dialog listing terminal readers and saves the one the user picks. Show builds the
 * presenter and the controller inside ThreadingHelper.SyncInvoke. Initialize wraps the caller's
 * reader list in a view model. The base persist flow then saves only once a reader has been
 * selected.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using Nordabex.Ums.PaymentProviders.LormeRex.Client.ViewModels;
using Nordabex.Ums.PaymentProviders.LormeRex.Client.Views;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.Controllers
{
    internal class StripeTerminalController : UmsPersistController<ViewModels.StripeTerminalViewModel>
    {
        private List<TerminalReader> Readers { get; set; }

        private StripeTerminalController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc,
            List<TerminalReader> readers)
            : base(uView, uMsgSvc, uErrSvc)
        {
            this.Readers = readers;
        }

        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                this.ViewModel = new ViewModels.StripeTerminalViewModel(this.Readers);
                // The view's bindings resolve against the controller itself rather than directly
                // against the view model.
                this.View.DataContext = this;
                return true;
            });
        }

        protected override bool CanPersist()
        {
            // Saving stays blocked while no reader is selected, in addition to whatever the base
            // class requires.
            return base.CanPersist() && this.ViewModel.SelectedReader != null;
        }

        protected override bool PersistCore()
        {
            return this.ViewModel.SaveSelection();
        }

        protected override bool RefreshCore()
        {
            // There is nothing to reload, because the reader list is fixed by the caller of Show.
            return false;
        }

        internal static bool Show(List<TerminalReader> readers)
        {
            return ThreadingHelper.SyncInvoke(() =>
            {
                using (StripeTerminalPresenter presenter = new StripeTerminalPresenter())
                {
                    presenter.OwnerForm = (IWin32Window)AccessManager.CUSIMDI;
                    StripeTerminalController controller = new StripeTerminalController(presenter.View,
                        new UmsMessageService(presenter.OwnerForm), new UmsErrorService(null), readers);
                    if (controller.Initialize())
                        return ((System.Windows.Window)presenter).ShowDialog().GetValueOrDefault();

                    // If initialization fails, the dialog is never shown, and the using block
                    // still disposes the presenter.
                    return false;
                }
            });
        }
    }
}
