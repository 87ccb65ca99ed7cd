/*
 * Carries the same three choice lists as the history prepopulate type, here for the device testing
 * schedule report: sort orders, device types, test results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models.Reports
{
	[Serializable]
	[DataContract]
	public class DeviceTestingScheduleReportPrepopulate
	{
		[DataMember]
		public List<NORDABEXConstantEntry> SortOrders { get; set; }

		[DataMember]
		public List<InventoryItemType> DeviceTypes { get; set; }

		[DataMember]
		public List<TestResult> TestResults { get; set; }
	}
}
