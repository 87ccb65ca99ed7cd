/*
 * Serializable model of a rate's net metering settings: read measurement type, true-up month,
 * bill, rate, commodity rate and final bill options, and an active flag.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class NetMeteringOption : ModelBase
    {
        /// <summary>
        /// RateID is the inherited ModelID, so each option is keyed by its rate.
        /// </summary>
        [DataMember]
        public int RateID { get { return this.ModelID; } set { this.ModelID = value; } }

        [DataMember]
        public int ReadMeasurementTypeID { get; set; }

        [DataMember]
        public int? TrueUpMonthID { get; set; }

        [DataMember]
        public int TrueUpBillOptionID { get; set; }

        [DataMember]
        public int TrueUpRateOptionID { get; set; }

        [DataMember]
        public int? TrueUpCommodityRateID { get; set; }

        [DataMember]
        public int TrueUpFinalBillOptionID { get; set; }

        [DataMember]
        public bool IsActive { get; set; }
    }
}
