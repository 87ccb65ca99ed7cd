/*
 * A service request for a company, with service and submitted dates, a comment, a type, a status
 * and an optional new-customer payload. Type and status travel as objects. Their int ID properties
 * are unserialized views that read 0 when the object is missing and create it on write.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
    [Serializable]
    [DataContract]
    public class ServiceRequest : ModelBase
    {
		[DataMember]
		public virtual int ServiceRequestID 
        { 
            get { return ModelID; }
            set { ModelID = value; }
        }

		[DataMember]
		public virtual int CompanyID { get; set; }

		[IgnoreDataMember]
		public virtual int RequestTypeID 
        { 
			// Example: a request received without a RequestType reads 0 here, and setting 1 then
			// builds a ServiceRequestType holding ID 1.
			get { return RequestType?.ServiceRequestTypeID ?? 0; }
            set 
            {
                if (RequestType == null)
                    RequestType = new ServiceRequestType();
				RequestType.ServiceRequestTypeID = value; 
            }
        }

		[DataMember]
		public virtual DateTime ServiceDate { get; set; }

		[DataMember]
		public virtual DateTime SubmittedDate { get; set; }

		[IgnoreDataMember]
		public virtual int RequestStatusID 
        { 
			get { return RequestStatus?.ServiceRequestStatusID ?? 0; }
			set
			{
				if (RequestStatus == null)
					RequestStatus = new ServiceRequestStatus();
				RequestStatus.ServiceRequestStatusID = value;
			}
		}

		[DataMember]
		public virtual string Comment { get; set; }

		[DataMember]
		public virtual ServiceRequestType RequestType { get; set; }

		[DataMember]
		public virtual ServiceRequestStatus RequestStatus { get; set; }


		[DataMember]
		public virtual NewCustomerRequest CustomerRequest { get; set; }


	}
}
