using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay
{
    /// <summary>
    /// Card gateway offering both hosted payment forms and card present authorization.
    /// </summary>
    public interface ICreditCardGatewayClientProvider : IPaymentGatewayClientProvider
    {
        /// <summary>
        /// This generates the HostedPaymentFormParameter used to load the payment form.
        /// </summary>
        HostedPaymentFormParameter CreateCreditCardFormParameter(PaymentGatewayParameter parameter);

        /// <summary>
        /// Runs the card present authorization on the external payment gateway.
        /// </summary>

        GatewayAuthorization AuthorizeCardPresent(PaymentGatewayParameter parameter, IWin32Window owner);

        /// <summary>
        /// Used to check if a gateway supports hosted payment forms.
        /// </summary>
        bool CanDoHostedPaymentForm(PaymentGatewayParameter parameter);
    }
}
