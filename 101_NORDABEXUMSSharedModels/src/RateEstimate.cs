/*
 * Holds one rate estimate setting: the estimate option and bill status it applies to, an optional
 * date range, a count of prior months, and the no-estimate option with a fixed usage figure.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common;
    
    [Serializable]
    [DataContract]
    public class RateEstimate : ModelBase
    {
        [DataMember]
        public int RateEstimateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public EstimateOption EstimateOption { get; set; }

        [DataMember]
        public BillStatus BillStatus { get; set; }

        /// <summary>
        /// Either end of the date range may be null, and nothing here checks that DateFrom falls
        /// before DateTo.
        /// </summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>
        /// A decimal, so fractional month counts can be stored.
        /// </summary>
        [DataMember]
        public decimal PriorMonths { get; set; }

        [DataMember]
        public NoEstimateOption NoEstimateOption { get; set; }

        [DataMember]
        public decimal NoEstimateFixedUsage { get; set; }
    }
}
