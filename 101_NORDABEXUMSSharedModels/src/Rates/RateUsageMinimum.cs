/*
 * Sets the minimum-usage rules for a rate: a fixed minimum, a ratchet on historical usage over
 * prior periods at a percentage, and an optional power factor built from two power type and read
 * measurement type pairs. Its ID is the rate ID, kept in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates {

    [Serializable]

    [DataContract]
    public class RateUsageMinimum: ModelBase {
        public RateUsageMinimum() { }

        [DataMember]
        public virtual int RateID {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual bool UseFixedMinimum { get; set; }

        [DataMember]
        public virtual decimal FixedMinimumUsage { get; set; }

        [DataMember]
        public virtual bool UseHistoricalUsageRatchet { get; set; }

        [DataMember]
        public virtual int RatchetPriorPeriods { get; set; }

        [DataMember]
        public virtual decimal RatchetPercent { get; set; }

        [DataMember]
        public virtual int UserAltered { get; set; }

        [DataMember]
        public virtual bool UsePowerFactor { get; set; }

        /// <summary>
        /// Each numbered pair is nullable, so either slot can be left empty.
        /// </summary>
        [DataMember]
        public virtual int? PowerTypeId1 { get; set; }

        [DataMember]
        public virtual int? ReadMeasurementTypeID1 { get; set; }

        [DataMember]
        public virtual int? PowerTypeId2 { get; set; }

        [DataMember]
        public virtual int? ReadMeasurementTypeID2 { get; set; }

        [DataMember]
        public virtual decimal? PowerFactor { get; set; }
    }
}
