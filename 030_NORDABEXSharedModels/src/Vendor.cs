using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    /// <summary>
    /// Serialized by member name; None is the default value 0, so an unset vendor reads as None.
    /// </summary>
    [DataContract, Serializable]
    public enum Vendor
    {
        [EnumMember]
        None,
        [EnumMember]
        AuthorizeNet,
        [EnumMember]
        USAePay,
        [EnumMember]
        NPS,
        [EnumMember]
        AllianceAch,
        [EnumMember]
        Giact,
        [EnumMember]
        Soltera,
        [EnumMember]
        NORDABEX,
        [EnumMember]
        PlugNPay,
        [EnumMember]
        SelectPayment,
        // The same gateway under the name its display text uses; serialized as SelectPayment.
        SelectRealTime = SelectPayment
    }
}
