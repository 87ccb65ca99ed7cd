using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
    [Serializable]
    [DataContract]
    public class ServiceRequestStatus : DescriptionBase
    {
		[DataMember]
		public virtual int ServiceRequestStatusID
        { 
            get { return ModelID; }
            set { ModelID = value; }
        }

		/// <summary>
		/// Integer values start at 1: Open 1, Approved 2, Rejected 3, Processed 4. The stored IDs
		/// depend on this order.
		/// </summary>
		public enum RequestStatus
        { 
			Open = 1,
            Approved,
            Rejected,
			Processed,
			// The status row that only the search filter offers; the process screen leaves it out of the statuses a request can take.
			Search,
		}

	}
}
