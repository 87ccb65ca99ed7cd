/*
 * Whether a commodity item is added or subtracted; value 0 has no name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    [Serializable]
    [DataContract]
    public enum CommodityItemOperation
    {
        [EnumMember]
        Add = 1,
        [EnumMember]
        Subtract = 2
    }
}
