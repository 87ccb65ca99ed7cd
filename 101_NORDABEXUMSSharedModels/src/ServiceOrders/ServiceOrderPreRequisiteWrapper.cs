/*
 * Bundles the lookup collections used with service orders into one serializable object: templates,
 * categories, work order codes, services and workers. Each is a ModelCollection that starts null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
	[Serializable]
	[DataContract]
	public class ServiceOrderPreRequisiteWrapper
	{
		[DataMember]
		public ModelCollection<ServiceOrderTemplate> Templates { get; set; }

		[DataMember]
		public ModelCollection<ServiceOrderCategory> Categories { get; set; }

		[DataMember]
		public ModelCollection<WorkOrderCode> ServiceOrderCodes { get; set; }

		[DataMember]
		public ModelCollection<Service> Services { get; set; }

		[DataMember]
		public ModelCollection<ServiceOrderWorker> Workers { get; set; }
	}
}
