/*
 * Links an inventory item to a service order task, with metered and primary flags. The task is
 * held only as a plain ID in a private field. The item is a lazily created InventoryItem, whose
 * unserialized ID property reads and writes through it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models.ServiceOrders
{
    [Serializable]
    [DataContract]
    public class ServiceOrderTaskInventoryItem : ModelBase
	{
		private int _taskID;

		[DataMember]
		public virtual int ServiceOrderTaskInventoryItemID
		{
			get { return ModelID; }
			set { ModelID = value; }
		}

		[DataMember]
		public virtual int ServiceOrderTaskID
        {
			get { return _taskID; }
			set { _taskID = value; }
		}

		private InventoryItem _item;

		[IgnoreDataMember]
		public virtual int InventoryItemID
		{
			get { return Item.InventoryItemID; }
			set { Item.InventoryItemID = value; }
		}

		[DataMember]
		public virtual InventoryItem Item
        {
			get { return _item ?? (_item = new InventoryItem()); }
			set { _item = value; }
		}

		[DataMember]
		public bool IsMetered { get; set; }

		[DataMember]
		public bool IsPrimary { get; set; }
	}
}
