/*
 * Places one installation at a position on a route for a given service type.
 */
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [DataContract]
    public class ReadSequence : ModelBase
    {
        [DataMember]
        public virtual Installation Installation { get; set; }

        [DataMember]
        public virtual Route Route { get; set; }

        [DataMember]
        public virtual ServiceTypeModel ServiceType { get; set; }

        /// <summary>
        /// The order number within the route; no range check is made here.
        /// </summary>
        [DataMember]
        public virtual int Sequence { get; set; }
    }
}
