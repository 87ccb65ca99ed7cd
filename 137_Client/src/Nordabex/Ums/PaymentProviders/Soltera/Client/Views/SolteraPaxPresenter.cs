using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client.Views
{
    /// <summary>
    /// Stand-in for the dialog that drives a sale on the PAX terminal, whose window is not in the sources: a plain window around an empty view,
    /// so that the controller binds to it, shows it modally and reads its result. It draws none of the
    /// device's controls.
    /// </summary>
    public class SolteraPaxPresenter : NordabexWindow
    {
        public SolteraPaxPresenter()
        {
            Content = new NordabexUserControl();
        }
    }
}
