/*
 * A reusable service order template built on CodeLibraryBase. It stores company and category as
 * plain IDs, plus an opening comment and a task template collection that starts null. Its own ID
 * aliases the inherited ModelID.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrderTemplate : CodeLibraryBase
    {
        [DataMember]
        public virtual int ServiceOrderTemplateID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual int CompanyID { get; set; }

        [DataMember]
        public virtual int ServiceOrderCategoryID { get; set; }

        [DataMember]
        public virtual string OpenComment { get; set; }

        [DataMember]
        public virtual ModelCollection<ServiceOrderTaskTemplate> TaskTemplates { get; set; }
    }
}
