/*
 * Serializable input for a conservation allocation run: limit XML, allocation types, from, to and
 * history dates, and the altering user. Unlike the models around it, it does not derive from
 * ModelBase.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class CalculateConservationAllocationsParameters
    {
        [DataMember]
        public String LimitXML { get; set; }
        [DataMember] public ModelCollection<ConservationAllocationType> AllocationTypes { get; set; }
        [DataMember] public DateTime FromDate { get; set; }
        [DataMember] public DateTime ToDate { get; set; }
        [DataMember] public DateTime HistoryDate { get; set; }
        [DataMember] public User UserAltered { get; set; }
    }
}
