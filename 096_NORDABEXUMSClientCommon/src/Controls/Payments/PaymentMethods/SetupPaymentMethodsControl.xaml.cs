using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Payments.PaymentMethods
{
    /// <summary>
    /// The payment methods setup view (SetupPaymentMethods hosts it); its DataContext is a
    /// SetupPaymentMethodsViewModel.
    /// </summary>
    public partial class SetupPaymentMethodsControl : NordabexUserControl
    {
        public SetupPaymentMethodsControl()
        {
            this.InitializeComponent();
        }
    }
}
