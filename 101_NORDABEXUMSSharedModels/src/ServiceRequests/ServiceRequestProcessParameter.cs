/*
 * Holds the criteria and action for working on service requests: company, a date range, type,
 * status, which date the range applies to, and the action to run. The constructor defaults to open
 * new-customer requests filtered by service date.
 */
using System;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
    [Serializable]
    [DataContract]
    public class ServiceRequestProcessParameter
    {
        public ServiceRequestProcessParameter()
        { 
            RequestStatusID = (int)ServiceRequestStatus.RequestStatus.Open;
            RequestTypeID = (int)ServiceRequestType.RequestType.NewCustomer;
            FromDate = DateTime.Today;
            // Example: from today at 00:00, adding 8 days and removing one second gives 23:59:59
            // on the seventh day after today, so the range spans eight whole calendar days.
            ToDate = FromDate.AddDays(8).AddSeconds(-1);
			RequestDateFilterID = (int)ServiceRequestDateFilter.DateType.ServiceDate;
        }

		[DataMember]
		public int CompanyID { get; set; }

		[DataMember]
		public DateTime FromDate { get; set; }

		[DataMember]
		public DateTime ToDate { get; set; }

		[DataMember]
		public int RequestTypeID { get; set; }

		[DataMember]
		public int RequestStatusID { get; set; }

		[DataMember]
		public int RequestDateFilterID { get; set; }

		[Serializable]
		[DataContract]
		public enum ServiceRequestProcessAction
        {
			[EnumMember]
			Search,
			[EnumMember]
			UpdateStatus,
			[EnumMember]
			Process,
			// The process controller's names for the same actions.
			ListServiceRequests = Search,
			UpdateServiceRequestStatuses = UpdateStatus,
			ProcessServiceRequests = Process,
        }

		[DataMember]
		public ServiceRequestProcessAction ProcessAction { get; set; }

	}
}
