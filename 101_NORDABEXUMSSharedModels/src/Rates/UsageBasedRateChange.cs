/*
 * A flat row describing one service location's change from one rate code to another: location,
 * service, measurement type, account and customer details, the current and target rate codes, the
 * target rate ID and the unbilled usage total. Nothing maps onto the inherited model ID, and
 * ServiceLocationID and ToRateID are plain stored ints.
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
    public class UsageBasedRateChange : ModelBase
    {
        [DataMember]
        public int ServiceLocationID { get; set; }

        [DataMember]
        public string ServiceAbv { get; set; }

        [DataMember]
        public string ReadMeasurementType { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        [DataMember]
        public string ServiceAddress { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string FromRateCode { get; set; }

        [DataMember]
        public int ToRateID { get; set; }

        [DataMember]
        public string ToRateCode { get; set; }

        [DataMember]
        public decimal TotalUnbilledUsage { get; set; }
    }
}
