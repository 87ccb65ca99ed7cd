/*
 * A service order category whose serialized ServiceOrderCategoryID is only another name for the
 * inherited ModelID, so the two always read the same.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrderCategory : DescriptionBase
    {
        [DataMember]
        public virtual int ServiceOrderCategoryID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
    }
}
