/*
 * Describes one billing rate as a serializable data contract built on CodeLibraryBase, keeping
 * RateID in the base CodeID. It links the rate to its service and prime service, rate type, bill
 * period, usage, measure unit and bill date, and holds limits such as minimum and maximum amount
 * and days. Detail rows, SLIPs, taxes, usage measurement types and estimates hang off it as
 * ModelCollections. Surcharge points to another Rate, so rates can form chains. No calculation
 * lives here; the object only carries values.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models.Discounts;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will store and hold all information
    /// about a rate for the billing system and 
    /// how the rate is to be calculated
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Rate : CodeLibraryBase
    {
        #region Constructor
        public Rate()
        {
        }
        #endregion Constructor

        #region Properties
        [DataMember]
        public virtual int RateID
        {
            get { return base.CodeID; }
            set { base.CodeID = value; }
        }

        [DataMember]
        public virtual Service Service { get; set; }

        [DataMember]
        public virtual RateType RateType { get; set; }

        /// <summary>
        /// RateType (an object) and RateTypeEnum are separate properties, and this class does not
        /// keep them in step, so code that changes one must set the other itself.
        /// </summary>
        [DataMember]
        public virtual RateTypeEnum RateTypeEnum { get; set; }

        [DataMember]
        public virtual BillPeriod BillPeriod { get; set; }

        [DataMember]
        public virtual RateUsage RateUsage { get; set; }

        [DataMember]
        public virtual Service PrimeService { get; set; }

        [DataMember]
        public virtual MeasureUnit MeasureUnit { get; set; }

        [DataMember]
        public bool IsAmtOverride { get; set; }

        [DataMember]
        public bool IsUsageOverride { get; set; }

        [DataMember]
        public int BillZeroServiceDays { get; set; }

        [DataMember]
        public decimal BillZeroMaxUsage { get; set; }

        /// <summary>
        /// MaxAmount and MinAmount are nullable, so null means no value was given, which differs
        /// from 0.
        /// </summary>
        [DataMember]
        public decimal? MaxAmount { get; set; }

        [DataMember]
        public decimal? MinAmount { get; set; }

        [DataMember]
        public bool IsOverrideBillPeriod { get; set; }

        [DataMember]
        public int RateMinDays { get; set; }

        [DataMember]
        public int RateMaxDays { get; set; }

        [DataMember]
        public BillDate BillDate { get; set; }

        /// <summary>
        /// The constructor creates none of the collections, so RateDetails, SLIPs, Taxes,
        /// UsageMeasurementTypes and RateEstimates stay null until assigned. Readers must check for
        /// null before iterating.
        /// </summary>
        [DataMember]
        public ModelCollection<RateDetail> RateDetails { get; set; }

        /// <summary>
        /// Surcharge is typed as Rate, so a surcharge has all the same fields and can have a
        /// Surcharge of its own. Code walking the chain must stop at null.
        /// </summary>
        [DataMember]
        public Rate Surcharge { get; set; }

        [DataMember]
        public AllocationType AllocationType { get; set; }

        [DataMember]
        public Discount Discount { get; set; }

        [DataMember]
        public RateAvg RateAvg { get; set; }

        [DataMember]
        public ModelCollection<RateSLIP> SLIPs { get; set; }

        [DataMember]
        public ModelCollection<RateTax> Taxes { get; set; }

        [DataMember]
        public ModelCollection<RateUsageMeasurementType> UsageMeasurementTypes { get; set; }

        [DataMember]
        public ModelCollection<RateEstimate> RateEstimates { get; set; }
        #endregion Properties
    }
}
