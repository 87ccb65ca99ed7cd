/*
 * Describes variance settings that tie a service and revenue class to high and low values, month
 * counts, thresholds, factors and comparisons. Each related object is serialized whole, while its
 * matching ID property is marked to be skipped by serialization and reads or writes straight
 * through that object. Reading an ID gives 0 when the object is null. Writing an ID either creates
 * a new object that holds only that ID, or changes the ID on the object already attached.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    [Serializable]
    [DataContract]
    public class Variance : ModelBase
    {
        #region Data Members
        /// <summary>
        /// VarianceID is the inherited ModelID under another name, so setting either one changes
        /// both.
        /// </summary>
        [DataMember]
        public int VarianceID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// Only Service is serialized, so after a round trip ServiceID is rebuilt from Service and
        /// the two cannot disagree.
        /// </summary>
        [IgnoreDataMember]
        public int ServiceID
        {
            get { return Service?.ServiceID ?? 0; }
            set
            {
                // For example, setting ServiceID to 5 while Service is null attaches a new Service
                // with ServiceID 5 and every other member at its default. If Service is already
                // set, its ID is overwritten in place, and any other holder of that same instance
                // sees the change.
                if (Service is null)
                    Service = new Service { ServiceID = value };
                else
                    Service.ServiceID = value;
            }
        }

        [DataMember]
        public Service Service { get; set; }

        [IgnoreDataMember]
        public int RevenueClassID
        {
            get { return RevenueClass?.RevenueClassID ?? 0; }
            set
            {
                if (RevenueClass is null)
                    RevenueClass = new RevenueClass { RevenueClassID = value };
                else
                    RevenueClass.RevenueClassID = value;
            }
        }

        [DataMember]
        public RevenueClass RevenueClass { get; set; }

        /// <summary>
        /// The high and low factor IDs each go through their own object. Setting
        /// HighVarianceFactorID never touches LowVarianceFactor, even when both refer to the same
        /// instance.
        /// </summary>
        [IgnoreDataMember]
        public int HighVarianceFactorID
        {
            get { return HighVarianceFactor?.VarianceFactorID ?? 0; }
            set
            {
                if (HighVarianceFactor is null)
                    HighVarianceFactor = new VarianceFactor { VarianceFactorID = value };
                else
                    HighVarianceFactor.VarianceFactorID = value;
            }
        }

        [DataMember]
        public VarianceFactor HighVarianceFactor { get; set; }

        [IgnoreDataMember]
        public int LowVarianceFactorID
        {
            get { return LowVarianceFactor?.VarianceFactorID ?? 0; }
            set
            {
                if (LowVarianceFactor is null)
                    LowVarianceFactor = new VarianceFactor { VarianceFactorID = value };
                else
                    LowVarianceFactor.VarianceFactorID = value;
            }
        }

        [DataMember]
        public VarianceFactor LowVarianceFactor { get; set; }

        [IgnoreDataMember]
        public int HighVarianceComparisonID
        {
            get { return HighVarianceComparison?.VarianceComparisonID ?? 0; }
            set
            {
                if (HighVarianceComparison is null)
                    HighVarianceComparison = new VarianceComparison { VarianceComparisonID = value };
                else
                    HighVarianceComparison.VarianceComparisonID = value;
            }
        }

        [DataMember]
        public VarianceComparison HighVarianceComparison{ get; set; }

        [IgnoreDataMember]
        public int LowVarianceComparisonID
        {
            get { return LowVarianceComparison?.VarianceComparisonID ?? 0; }
            set
            {
                if (LowVarianceComparison is null)
                    LowVarianceComparison = new VarianceComparison { VarianceComparisonID = value };
                else
                    LowVarianceComparison.VarianceComparisonID = value;
            }
        }

        [DataMember]
        public VarianceComparison LowVarianceComparison { get; set; }

        [DataMember]
        public decimal High { get; set; }

        [DataMember]
        public decimal Low { get; set; }

        /// <summary>
        /// Month counts are bytes, so they range from 0 to 255.
        /// </summary>
        [DataMember]
        public byte HighMonths { get; set; }

        [DataMember]
        public byte LowMonths { get; set; }

        [DataMember]
        public decimal HighThreshold { get; set; }

        [DataMember]
        public decimal LowThreshold { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public bool IsHighReadVariance { get; set; }

        [DataMember]
        public bool IsLowReadVariance { get; set; }

        #endregion
    }
}
