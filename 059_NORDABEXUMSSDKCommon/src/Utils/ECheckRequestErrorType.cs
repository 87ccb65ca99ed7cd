using System.Linq;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    /// <summary>
    /// Error codes for failed check request attmpts.
    /// </summary>
	public enum ECheckRequestErrorType
	{
        /// <summary>
        /// No error returned from payment gateway api.
        /// </summary>
        None = 0,
        /// <summary>
        /// Payment gateway is not supported in the UMS.
        /// </summary>
		PaymentGatewayNotSupported,
        /// <summary>
        /// Error handling a non-specific check request api call.
        /// </summary>
		ErrorHandlingRequest,
        /// <summary>
        /// No config found for the given type of payment gateway.
        /// </summary>
        PaymentGateWayConfigNotFound,
        /// <summary>
        /// Error handling a check request api call that would result from invalid api calls to the provider.
        /// </summary>
		PaymentGatewayBadHttpRequest
	}

}
