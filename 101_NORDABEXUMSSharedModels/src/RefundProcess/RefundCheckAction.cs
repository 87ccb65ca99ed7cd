/*
 * Actions on refund checks: create, edit list, register, print, reprint and void. None is 0, the
 * value an unset field holds.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.RefundProcess
{
    [Serializable]
    [DataContract]
    public enum RefundCheckAction
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Create = 1,

        [EnumMember]
        EditList = 2,

        [EnumMember]
        Register = 3,

        [EnumMember]
        Print = 4,

        [EnumMember]
        Reprint = 5,

        [EnumMember]
        Void = 6
    }
}
