/*
 * A template for one task within a service order template. Unlike ServiceOrderTask, it stores its
 * order template, service and code as plain int IDs rather than objects; its own ID aliases
 * ModelID.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrderTaskTemplate : ModelBase
    {
        [DataMember]
        public virtual int ServiceOrderTaskTemplateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int ServiceOrderTemplateID { get; set; }

        [DataMember]
        public virtual int ServiceID { get; set; }

        [DataMember]
        public virtual int ServiceOrderCodeID { get; set; }

        [DataMember]
        public virtual string OpenComment { get; set; }
    }
}
