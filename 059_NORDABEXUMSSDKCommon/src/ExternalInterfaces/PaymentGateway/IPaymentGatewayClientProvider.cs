/*
 * Declares a client-side payment gateway provider: setup from a parameter, hosted-form parameters,
 * capability queries by vendor or by flag, and relay payment registration.
 */
namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    public interface IPaymentGatewayClientProvider
    {
        bool Initialize(PaymentGatewayParameter parameter);

        string ProviderName { get; }

        HostedPaymentFormParameter CreateHostedFormParameter(PaymentGatewayParameter parameter);

        GatewayProviderCapabilities GetProviderCapabilities(GatewayVendor vendor);

        bool HasCapabilities(GatewayProviderCapabilities requested);

        PaymentRegistrationDto RegisterRelayPayment(PaymentInfoDto payment);

    }
}
