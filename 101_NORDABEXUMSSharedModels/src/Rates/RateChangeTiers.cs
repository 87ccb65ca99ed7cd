/*
 * Models a rate change as a set of tier rows. RateChangeTiers carries the change's effective and
 * last effective dates, percent change, and rate and type IDs, and holds a collection of
 * RateChangeUsageTier rows. Each usage tier describes one tier for one meter size with its volume,
 * current and original cost per unit, allocation and twelve monthly values. The usage tier's
 * RateDetailID is the inherited ModelID under another name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    public class RateChangeTiers : ModelBase
    {
        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }

        [DataMember]
        public virtual decimal PercentChange { get; set; }

        [DataMember]
        public virtual int RateID { get; set; }

        [DataMember]
        public virtual int RDTypeID { get; set; }

        [DataMember]
        public virtual DateTime LastEffectivDate { get; set; }

        /// <summary>
        /// Unlike the other properties here it has no DataMember attribute, and it starts null
        /// until assigned.
        /// </summary>
        public ModelCollection<RateChangeUsageTier> RateTiers { get; set; }
    }

    [Serializable]
    [DataContract]
    public class RateChangeUsageTier : ModelBase
    {
        [DataMember]
        public virtual int RateDetailID { get { return this.ModelID; } set { this.ModelID = value; } }

        [DataMember]
        public virtual int RateID { get; set; }

        [DataMember]
        public virtual int RDTypeID { get; set; }

        [DataMember]
        public int MeterSizeID { get; set; }

        [DataMember]
        public string MeterSize { get; set; }

        /// <summary>
        /// A byte, so tier numbers range from 0 to 255.
        /// </summary>
        [DataMember]
        public virtual byte TierNo { get; set; }

        [DataMember]
        public virtual decimal UnitVolume { get; set; }

        [DataMember]
        public virtual decimal CostPerUnit { get; set; }

        [DataMember]
        public virtual decimal OriginalCostPerUnit { get; set; }

        [DataMember]
        public virtual decimal VolumeAllocation { get; set; }

        [DataMember]
        public virtual int? AllocationDetailID { get; set; }

        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }

        /// <summary>
        /// The monthly values are nullable, so a month with no value stays distinct from a month
        /// set to zero.
        /// </summary>
        [DataMember]
        public virtual decimal? January { get; set; }

        [DataMember]
        public virtual decimal? February { get; set; }

        [DataMember]
        public virtual decimal? March { get; set; }

        [DataMember]
        public virtual decimal? April { get; set; }

        [DataMember]
        public virtual decimal? May { get; set; }

        [DataMember]
        public virtual decimal? June { get; set; }

        [DataMember]
        public virtual decimal? July { get; set; }

        [DataMember]
        public virtual decimal? August { get; set; }

        [DataMember]
        public virtual decimal? September { get; set; }

        [DataMember]
        public virtual decimal? October { get; set; }

        [DataMember]
        public virtual decimal? November { get; set; }

        [DataMember]
        public virtual decimal? December { get; set; }

        [DataMember]
        public virtual bool TierMultiplierExcluded { get; set; }

        [DataMember]
        public virtual DateTime LastEffectiveDate { get; set; }

    }
}
