/*
 * Adds electronic check authorization to the payment gateway contract, taking the payment, the
 * gateway and the relay credentials.
 */
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay
{
	public interface IECheckGatewayProvider : IPaymentGatewayProvider
	{
		ECheckPaymentResult AuthorizeECheck(ECheckPayment payment, Gateway gateway, RelayClientCredentials relay);
	}
}
