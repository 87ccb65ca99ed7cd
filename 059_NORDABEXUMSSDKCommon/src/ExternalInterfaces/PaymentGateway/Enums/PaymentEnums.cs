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
        // The entries above under the names their callers use.
        Approved = Success,
        Rejected = Declined,
        AuthFailed = AuthorizationFailure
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
