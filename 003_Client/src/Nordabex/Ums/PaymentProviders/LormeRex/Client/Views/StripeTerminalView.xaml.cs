using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Client.Views
{
    /// <summary>
    /// The account location's card readers; the chosen one is saved on OK.
    /// </summary>
    public partial class StripeTerminalView : NordabexUserControl
    {
        public StripeTerminalView()
        {
            InitializeComponent();
        }
    }
}
