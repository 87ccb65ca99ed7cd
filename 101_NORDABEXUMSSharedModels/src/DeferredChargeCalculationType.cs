/*
 * A named, described lookup entry used as a deferred charge's calculation type. Its ID wraps the
 * inherited ModelID, so both names share one value.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DeferredChargeCalculationType : ModelBase
    {
        [DataMember]
        public Int32 DeferredChargeCalculationTypeID 
        { 
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Description { get; set; }
    }
}
