/*
 * Data contract for one detail line of a Rate, covering type, optional item and meter size, unit
 * volume, cost per unit, allocation, tier, effective date, monthly values, formula and change
 * tracking; it stores values only, and RateDetailID aliases the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.WaterConservation;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class RateDetail : ModelBase
    {
        [DataMember]
        public int RateDetailID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public Rate Rate { get; set; }

        /// <summary>
        /// RDTypeID, MFItemID and MeterSizeID are raw integers, unlike Rate, AllocationDetail and
        /// Formula, which are held as objects.
        /// </summary>
        [DataMember]
        public int RDTypeID { get; set; }

        [DataMember]
        public int? MFItemID { get; set; }

        [DataMember]
        public int? MeterSizeID { get; set; }

        [DataMember]
        public decimal? UnitVolume { get; set; }

        /// <summary>
        /// CostPerUnit is the one non-nullable amount, so it reads 0 when unset, while the nullable
        /// amounts read null.
        /// </summary>
        [DataMember]
        public decimal CostPerUnit { get; set; }

        [DataMember]
        public decimal? VolumeAllocation { get; set; }

        /// <summary>
        /// TierNo is a nullable byte, so a tier number is limited to 0 through 255, or null.
        /// </summary>
        [DataMember]
        public byte? TierNo { get; set; }

        [DataMember]
        public DateTime EffectiveDate { get; set; }

        [DataMember]
        public AllocationDetail AllocationDetail { get; set; }

        [DataMember]
        public decimal? Percentage { get; set; }
            
        /// <summary>
        /// Twelve nullable month values run from January to December; a null month is distinct from
        /// a zero one.
        /// </summary>
        [DataMember]
        public decimal? January { get; set; }

        [DataMember]
        public decimal? February { get; set; }

        [DataMember]
        public decimal? March { get; set; }

        [DataMember]
        public decimal? April { get; set; }

        [DataMember]
        public decimal? May { get; set; }

        [DataMember]
        public decimal? June { get; set; }

        [DataMember]
        public decimal? July { get; set; }

        [DataMember]
        public decimal? August { get; set; }

        [DataMember]
        public decimal? September { get; set; }

        [DataMember]
        public decimal? October { get; set; }

        [DataMember]
        public decimal? November { get; set; }

        [DataMember]
        public decimal? December { get; set; }

        [DataMember]
        public bool TierMultiplierExcluded { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public Formula Formula { get; set; }

        [DataMember]
        public bool IsPendingDeletion { get; set; }
    }
}
