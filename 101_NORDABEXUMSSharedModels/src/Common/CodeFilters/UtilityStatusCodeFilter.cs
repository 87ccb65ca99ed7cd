/*
 * Serializable filter entry pairing a utility status's integer ID with its text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    [Serializable]
    [DataContract]
    public class UtilityStatusCodeFilter
    {
        [DataMember]
        public int UtilityStatusID { get; set; }

        [DataMember]
        public string UtilityStatus { get; set; }
    }
}
