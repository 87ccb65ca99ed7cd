/*
 * Models one task on a service order, tying it to an order, a service and a work order code. Each
 * link is a lazily created object with an unserialized ID property that reads and writes through
 * it. Reading an ID on a fresh task therefore gives the ID of an empty object instead of failing.
 * New tasks start open and dated now.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrderTask : DescriptionBase
	{
		public ServiceOrderTask()
		{
			TaskDate = DateTime.Now;
			IsOpen = true;
		}

		[DataMember]
		public virtual int ServiceOrderTaskID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

		private ServiceOrder _serviceOrder;

		[IgnoreDataMember]
		public virtual int ServiceOrderID
		{
			get { return ServiceOrder.ServiceOrderID; }
			set { ServiceOrder.ServiceOrderID = value; }
		}

		[DataMember]
		public virtual ServiceOrder ServiceOrder
		{
			// Reading this on a task with no order builds a whole new ServiceOrder. That runs its
			// constructor, which stamps the current time and status 1 onto that placeholder order.
			get { return _serviceOrder ?? (_serviceOrder = new ServiceOrder()); }
			set { _serviceOrder = value; }
		}

		private Service _service;

		[IgnoreDataMember]
		public virtual int ServiceID
        {
			get { return Service.ServiceID; }
			set { Service.ServiceID = value; }
		}

		[DataMember]
		public virtual Service Service
		{
			get { return _service ?? (_service = new Service()); }
			set { _service = value; }
		}

		private WorkOrderCode _serviceOrderCode;

		[IgnoreDataMember]
		public virtual int ServiceOrderCodeID
		{
			// ServiceOrderCodeID maps to WorkOrderCodeID, because the code object is a
			// WorkOrderCode.
			get { return ServiceOrderCode.WorkOrderCodeID; }
			set { ServiceOrderCode.WorkOrderCodeID = value; }
		}

		[DataMember]
		public virtual WorkOrderCode ServiceOrderCode
		{
			get { return _serviceOrderCode ?? (_serviceOrderCode = new WorkOrderCode()); }
			set { _serviceOrderCode = value; }
		}

		[DataMember]
		public virtual decimal Cost { get; set; }

		[DataMember]
		public DateTime TaskDate { get; set; }

		[DataMember]
		public virtual string OpenComment { get; set; }

		[DataMember]
		public virtual string CloseComment { get; set; }

		[DataMember]
		public virtual bool IsOpen { get; set; }

		[DataMember]
		public virtual ModelCollection<ServiceOrderTaskInventoryItem> InventoryItems { get; set; }
	}
}
