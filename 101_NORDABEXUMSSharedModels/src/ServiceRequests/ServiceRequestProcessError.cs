/*
 * Pairs a service request with an error message text. Both are serialized data members.
 */
namespace NORDABEX.UMS.Shared.Models.ServiceRequests
{
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
	public class ServiceRequestProcessError
	{
		[System.Runtime.Serialization.DataMember]
		public ServiceRequest ServiceRequest { get; set; }
		[System.Runtime.Serialization.DataMember]
		public string ErrorMessage { get; set; }
	}
}
