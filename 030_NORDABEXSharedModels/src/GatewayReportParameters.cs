/*
 * Selects what a gateway report covers: a vendor configuration, a customer group name, and a date
 * range from FromDate to ToDate.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class GatewayReportParameters
    {
        [DataMember]
        public VendorConfig VendorConfig { get; set; }
        [DataMember]
        public string GroupName { get; set; }
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }
    }
}
