using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.Views
{
    /// <summary>
    /// Stand-in for the dialog in which the clerk picks the Stripe card reader, whose window is not in the sources: a plain window around an empty view,
    /// so that the controller binds to it, shows it modally and reads its result. It draws none of the
    /// device's controls.
    /// </summary>
    public class StripeTerminalPresenter : NordabexWindow
    {
        public StripeTerminalPresenter()
        {
            Content = new NordabexUserControl();
        }
    }
}
