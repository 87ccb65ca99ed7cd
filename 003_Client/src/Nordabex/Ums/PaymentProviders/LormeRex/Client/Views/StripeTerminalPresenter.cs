using System.Windows;
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.Views
{
    /// <summary>
    /// The dialog in which the clerk picks the Stripe card reader (its window is not in the sources): a plain window
    /// around the reader list, which the controller binds, shows modally and reads the result of.
    /// </summary>
    public class StripeTerminalPresenter : NordabexWindow
    {
        public StripeTerminalPresenter()
        {
            Title = "Card Reader";
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new StripeTerminalView();
        }
    }
}
