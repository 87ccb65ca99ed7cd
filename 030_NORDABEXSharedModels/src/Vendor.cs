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
        AuthNet,
        [EnumMember]
        USAePay,
        [EnumMember]
        NPS,
        [EnumMember]
        AllianceACH,
        [EnumMember]
        GIACT,
        [EnumMember]
        Soltera,
        [EnumMember]
        LormeRex,
        [EnumMember]
        PlugNPay
    }
}
