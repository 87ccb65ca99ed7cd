/*
 * Describes one rule for moving from one rate code to another by measurement type and usage
 * bounds, with nullable minimum and maximum and flags saying whether each bound is inclusive. The
 * rule ID is a separate stored int, not the inherited model ID, and Range is stored text that
 * nothing here derives from the bounds.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class UsageBasedRateChangerRule : ModelBase
    {
        [DataMember]
        public int UsageBasedRateChangerRuleID { get; set; }

        [DataMember]
        public string ReadMeasurementTypeCode { get; set; }

        [DataMember]
        public string FromRateCode { get; set; }

        [DataMember]
        public string ToRateCode { get; set; }

        [DataMember]
        public int ToRateID { get; set; }

        [DataMember]
        public decimal? MinUsage { get; set; }

        [DataMember]
        public decimal? MaxUsage { get; set; }

        [DataMember]
        public bool MinIsInclusive { get; set; }

        [DataMember]
        public bool MaxIsInclusive { get; set; }

        [DataMember]
        public string Range { get; set; }                
    }
}
