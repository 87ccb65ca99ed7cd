/*
 * Data contract for one unbilled usage record at a service location, keyed by a long usage ID. It
 * carries a serial number, read measurement type code, raw usage and a flag allowing multiple
 * reads. The start and end read dates and readings are nullable, so either end of the period may
 * be absent, while RawUsage is a plain decimal.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the SimpleUnbilledUsageServiceLocation class in the BLL.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SimpleUnbilledUsageServiceLocation : ModelBase
    {
        [DataMember]
        public long UnbilledUsageID { get; set; }

        [DataMember]
        public int ServiceLocationID { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string ReadMeasurementTypeCode { get; set; }

        [DataMember]
        public decimal RawUsage { get; set; }

        [DataMember]
        public bool AllowMultipleReads { get; set; }

        [DataMember]
        public DateTime? StartReadDate { get; set; }

        [DataMember]
        public decimal? StartReading { get; set; }

        [DataMember]
        public DateTime? EndReadDate { get; set; }

        [DataMember]
        public decimal? EndReading { get; set; }
    }
}
