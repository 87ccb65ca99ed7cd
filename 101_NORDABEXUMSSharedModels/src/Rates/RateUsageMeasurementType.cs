/*
 * Pairs a ReadMeasurementType with an IsSelected flag; no ID property of its own is declared here.
 */
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable, DataContract]
    public class RateUsageMeasurementType : ModelBase
    {
        [DataMember]
        public ReadMeasurementType ReadMeasurementType { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }
    }
}
