using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Views.Customer
{
    /// <summary>
    /// The dialog in which DisallowedPaymentMethodsController marks a customer's disallowed payment
    /// methods; its content, DisallowedPaymentMethodsView, is the window's View.
    /// </summary>
    public partial class DisallowedPaymentMethodsWindow : NordabexWindow
    {
        public DisallowedPaymentMethodsWindow()
        {
            InitializeComponent();
        }
    }
}
