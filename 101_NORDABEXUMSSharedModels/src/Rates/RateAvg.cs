/*
 * Holds the averaging setup for one rate: the range method, rounding, options for no, first,
 * regular and final usage, date bounds, thresholds and aggregation settings. Its own ID is the
 * rate ID, stored in the inherited ModelID. No constructor runs here, so every reference property
 * starts null and callers must check before reading through them.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Rates {

    [Serializable]

    [DataContract]
    public class RateAvg : ModelBase {

        [DataMember]
        public int RateID { get { return ModelID; } set { ModelID = value; } }

        [DataMember]
        public AvgRangeMethod AvgRangeMethod { get; set; }

        [DataMember]
        public RoundDirection RoundDirection { get; set; }

        [DataMember]
        public RoundIncrement RoundIncrement { get; set; }

        [DataMember]
        public NoUsageOption NoUsageOption { get; set; }

        [DataMember]
        public AverageUsageOption FirstUsageOption { get; set; }

        [DataMember]
        public AverageUsageOption RegularUsageOption { get; set; }

        [DataMember]
        public AverageUsageOption FinalUsageOption { get; set; }

        [DataMember]
        public AverageCCM AvgCCM { get; set; }

        /// <summary>
        /// Both date bounds are nullable, so either end of the range can be left open.
        /// </summary>
        [DataMember]
        public DateTime? DateRangeMax { get; set; }

        [DataMember]
        public DateTime? DateRangeMin { get; set; }

        /// <summary>
        /// A byte, so the prior-month count is limited to 0 through 255.
        /// </summary>
        [DataMember]
        public byte PriorMonths { get; set; }

        [DataMember]
        public decimal AvgCostNone { get; set; }

        [DataMember]
        public decimal AvgPercentNone { get; set; }

        [DataMember]
        public decimal AvgPercentFirst { get; set; }

        [DataMember]
        public bool IsDailyAverage { get; set; }

        [DataMember]
        public bool IncludeCurrentUsage { get; set; }

        [DataMember]
        public AverageAggregationOption AggregationOption { get; set; }

        [DataMember]
        public int TopN { get; set; }

        [DataMember]
        public string CustomAveragingRoutine { get; set; }

        [DataMember]
        public bool IgnoreZeroUsage { get; set; }

        /// <summary>
        /// MinUsage and MaxUsage are plain decimals, so their default is 0 rather than unset.
        /// </summary>
        [DataMember]
        public decimal MinUsage { get; set; }

        [DataMember]
        public decimal MaxUsage { get; set; }

        [DataMember]
        public int MinBills { get; set; }

        [DataMember]
        public bool UsePrimaryServiceUsage { get; set; }
    }
}
