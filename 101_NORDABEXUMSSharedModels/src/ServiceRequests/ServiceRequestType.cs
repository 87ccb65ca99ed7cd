/*
 * A service request type whose ID aliases ModelID. The nested RequestType enum gives NewCustomer
 * the value 1, which ServiceRequestProcessParameter uses as its default type.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
    [Serializable]
    [DataContract]
    public class ServiceRequestType : DescriptionBase
    {
		[DataMember]
		public virtual int ServiceRequestTypeID
        { 
            get { return ModelID; } 
            set { ModelID = value; }
        }

		public enum RequestType
        { 
			NewCustomer = 1,
			// The process controller's name for the new-customer request.
			Customer = NewCustomer,
		}

	}
}
