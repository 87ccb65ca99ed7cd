/*
 * Describes one adjustment reason for a company, with its code, text, active flag and who last
 * altered it and when.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class AdjustmentReason : ModelBase
    {
        /// <summary>
        /// AdjReasonID is its own property, not the inherited ModelID, so the two can differ.
        /// </summary>
        [DataMember]
        public int AdjReasonID { get; set; }

        [DataMember]
        public string AdjReasonCode { get; set; }

        [DataMember]
        public string AdjReason { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
    }
}
