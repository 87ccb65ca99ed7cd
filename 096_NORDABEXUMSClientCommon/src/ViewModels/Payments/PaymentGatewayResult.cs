/*
 * Holds a payment gateway result type together with the Authorization that goes with it. Both are
 * set once in the constructor and are read-only afterwards.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.Client.Common.ViewModels.Payments
{
    public class PaymentGatewayResult
    {
        public PaymentGatewayResultType PaymentGatewayResultType { get; private set; }
        public Authorization PaymentAuthorization { get; private set; }

        public PaymentGatewayResult(PaymentGatewayResultType PaymentGatewayResultType, Authorization PaymentAuthorization)
        {
            this.PaymentGatewayResultType = PaymentGatewayResultType;
            this.PaymentAuthorization = PaymentAuthorization;
        }
    }
}
