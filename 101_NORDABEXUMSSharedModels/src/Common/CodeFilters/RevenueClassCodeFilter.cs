/*
 * Serializable filter entry pairing a revenue class's integer ID with its text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    [Serializable]
    [DataContract]
    public class RevenueClassCodeFilter
    {
        [DataMember]
        public int RevenueClassID { get; set; }

        [DataMember]
        public string RevenueClass { get; set; }
    }
}
