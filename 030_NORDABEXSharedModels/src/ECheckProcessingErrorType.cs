using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    /// <summary>
    /// Serialized by name, so renaming a member breaks existing peers while reordering does not.
    /// </summary>
    [DataContract, Serializable]
    public enum ECheckProcessingErrorType
    {
        /// <summary>
        /// None is the default value (0), so a result that never set ErrorType reads as no error.
        /// </summary>
        [EnumMember]
        None,
        [EnumMember]
        PaymentGatewayNotSupported,
        [EnumMember]
        ErrorHandlingRequest,
        [EnumMember]
        PaymentGateWayConfigNotFound,
        [EnumMember]
        PaymentGatewayBadHttpRequest,
        // The unsupported-gateway error under the name the e-check processing gives it.
        ProviderNotImplemented = PaymentGatewayNotSupported
    }
}
