/*
 * Names an arithmetic operation; besides the zero-valued None, Multiply is the only choice.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public enum OperationEnum
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Multiply = 1
    }
}
