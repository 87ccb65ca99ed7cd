/*
 * Deposit application methods, serialized by member name. Invalid, not None, is 0, so an unset
 * field reads as Invalid, while None is 4 and must be tested separately.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    [Serializable]
    [DataContract]
    public enum DepositApplicationMethodType
    {
        [EnumMember]
        Invalid = 0,
        [EnumMember]
        ApplyAllToAccount = 1,
        [EnumMember]
        ApplyToAccountAndRefund = 2,
        [EnumMember]
        Refund = 3,
        [EnumMember]
        None = 4,
        [EnumMember]
        ApplyUpToAccount = 5,
        [EnumMember]
        Transfer = 6,
        [EnumMember]
        SelectedServices = 7
    }
}
