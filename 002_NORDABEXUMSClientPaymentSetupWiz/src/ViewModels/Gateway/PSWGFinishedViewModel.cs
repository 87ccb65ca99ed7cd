/*
 * Ends the gateway wizard: Next and Back both return Finished, this page itself, and Restart is
 * made visible and always enabled.
 */
using System.ComponentModel;
using System.Windows;

namespace NORDABEX.UMS.Client.PaymentSetupWizard.ViewModels.Gateway
{
    public class PSWGFinishedViewModel : PSWGPageViewModelBase
    {
        protected override Visibility GetRestartButtonVisibilityCore()
        {
            return Visibility.Visible;
        }

        protected override bool GetCanDoRestartCommandCore()
        {
            return true;
        }

        protected override void OnPageDeactivated(GatewayPageType nextPageType, CancelEventArgs e)
        {
            base.OnPageDeactivated(nextPageType, e);
        }

        protected override GatewayPageType GetNextPageTypeCore()
        {
            return GatewayPageType.Finished;
        }

        protected override GatewayPageType GetBackPageTypeCore()
        {
            return GatewayPageType.Finished;
        }
    }
}
