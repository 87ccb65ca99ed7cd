using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums
{
    /// <summary>
    /// Zero stands for no result yet; any other value is a definite outcome.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum PaymentGatewayResultType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Success = 1,
        [EnumMember]
        Declined = 2,
        [EnumMember]
        Incomplete = 3,
        [EnumMember]
        AuthorizationFailure = 4,
        [EnumMember]
        UserCanceled = 5,
        [EnumMember]
        Timeout = 6,
        [EnumMember]
        Duplicate = 7,
        /// <summary>
        /// The gateway answered with neither an approval nor a decline.
        /// </summary>
        [EnumMember]
        Error = 8,
        /// <summary>
        /// The payment failed inside UMS, before or after the gateway call.
        /// </summary>
        [EnumMember]
        InternalFailure = 9,
        [EnumMember]
        ErrorLogFailed = 10,
        [EnumMember]
        SecurityFailed = 11,
        // The entries above under the names their callers use.
        Approved = Success,
        Accepted = Success,
        Unknown = None,
        Cancelled = UserCanceled,
        Rejected = Declined,
        DeclineFailed = Declined,
        AuthFailed = AuthorizationFailure,
        Failure = Error,
        GatewayFailed = Error
    }
}

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    /// <summary>
    /// EnumMember without DataContract on the enum; Legacy = 0 is also the default for an
    /// uninitialized value.
    /// </summary>
    [Serializable]
    public enum PaymentWorkflowType
    {
        [EnumMember]
        Legacy = 0,
        [EnumMember]
        Authenticated = 1,
        [EnumMember]
        Guest = 2,
    }

    [Serializable]
    public enum PaymentTypeKind
    {
        None = 0,
        CreditCard = 1,
        OnlineCreditCard = 2,
        ECheck = 3,
        OnlineECheck = 4
    }
}
