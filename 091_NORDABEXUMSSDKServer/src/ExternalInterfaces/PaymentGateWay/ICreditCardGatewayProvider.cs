/*
 * Adds credit card operations to the payment gateway contract. A card can be authorized from XML
 * details, which returns a result, or from a Payment object, which returns nothing. Other members
 * check an expiring recurring card's token status, fetch token data, and authorize a recurring
 * payment with relay client credentials.
 */
using Nordabex.Ums.Integration.Api.Shared.Models;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Models.Payments.Wallet;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay
{
    public interface ICreditCardGatewayProvider : IPaymentGatewayProvider
    {
        PaymentResult AuthorizeCreditCard(string xmlCreditCardDetails);
        void AuthorizeCreditCard(Payment payment);
        void GetExpiringRecurringTokenStatus(Gateway g, GatewaySettings gs, ExpiringRecurringCreditCard cc);
        GatewayTokenResult GetGatewayTokenData(Gateway g, GatewaySettings gs, RecurringPaymentToken token);
        GatewayAuthorization AuthorizeRecurringPayment(GatewayPayment oPayment, RelayClientCredentials credential);
    }
}
