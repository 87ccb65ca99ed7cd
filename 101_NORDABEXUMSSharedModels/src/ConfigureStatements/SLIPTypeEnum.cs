/*
 * SLIP type codes, serialized by member name; None is 0, so an unset field reads as None.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ConfigureStatements
{
    [Serializable]
    [DataContract]
    public enum SLIPTypeEnum
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Penalty = 1,

        [EnumMember]
        Interest = 2,

        [EnumMember]
        Lien = 3,

        [EnumMember]
        Shutoff = 4
    }
}
