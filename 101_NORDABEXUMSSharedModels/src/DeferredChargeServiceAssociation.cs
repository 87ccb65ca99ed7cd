/*
 * Ties one service to one deferred charge, with an apply order that belongs to that particular
 * pairing.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DeferredChargeServiceAssociation : ModelBase
    {
        [DataMember]
        public Service Service { get; set; }

        [DataMember]
        public DeferredCharge DeferredCharge { get; set; }

        [DataMember]
        public Int32 ApplyOrder { get; set; }
    }
}
