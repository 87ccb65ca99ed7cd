/*
 * A named, described lookup entry used as a deferred charge's trigger type. It carries two flags,
 * Declinable and ClosedByNewerStatement. Its ID wraps the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public class DeferredChargeTriggerType : ModelBase
    {
        [DataMember]
        public Int32 DeferredChargeTriggerTypeID 
        { 
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Description { get; set; }

        [DataMember]
        public Boolean Declinable { get; set; }

        [DataMember]
        public Boolean ClosedByNewerStatement { get; set; }
    }
}
