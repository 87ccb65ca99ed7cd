/*
 * Serializable data contract for one filter entry: a type, an item and a value, each named by an
 * int ID and a string. It also carries the new adjustment factor to apply and per-entry HasError
 * and Result fields for the outcome.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon
{
    [DataContract]
    [System.Serializable()]
    public class UdcFilter
    {
        [DataMember]
        public int UdcTypeId { get; set; }

        [DataMember]
        public string UdcType { get; set; }

        [DataMember]
        public int UdcId { get; set; }

        [DataMember]
        public string UdcName { get; set; }

        [DataMember]
        public int UdcValId { get; set; }

        [DataMember]
        public string UdcValue { get; set; }

        [DataMember]
        public decimal NewAdjustmentFactor { get; set; }

        [DataMember]
        public bool HasError { get; set; }

        [DataMember]
        public string Result { get; set; }

        /// <summary>
        /// Zeroes the three IDs and the factor, clears HasError and sets Result to empty; UdcType,
        /// UdcName and UdcValue stay null.
        /// </summary>
        public UdcFilter()
        {
			UdcTypeId = 0;
			UdcId = 0;
			UdcValId = 0;
            NewAdjustmentFactor = 0;
            HasError = false;
            Result = string.Empty;
        }
    }
}
