using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;

namespace NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay
{
    /// <summary>
    /// E-check gateway that loads its payment form through hosted form parameters.
    /// </summary>
    public interface IEcheckGatewayClientProvider : IPaymentGatewayClientProvider
    {
        /// <summary>
        /// This generates the HostedPaymentFormParameter used to load the payment form.
        /// </summary>
        HostedPaymentFormParameter CreateECheckFormParameter(PaymentGatewayParameter parameter);
    }
}
