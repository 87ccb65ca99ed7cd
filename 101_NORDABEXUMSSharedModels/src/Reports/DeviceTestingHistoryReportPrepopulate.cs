/*
 * Carries the choice lists for the device testing history report's filters: sort orders as
 * constant entries, device types and test results.
 */
using System;
using System.Collections.Generic;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.Common;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Reports
{
	[Serializable]
	[DataContract]
	public class DeviceTestingHistoryReportPrepopulate
	{
		[DataMember]
		public List<NORDABEXConstantEntry> SortOrders { get; set; }

		[DataMember]
		public List<InventoryItemType> DeviceTypes { get; set; }

		[DataMember]
		public List<TestResult> TestResults { get; set; }
	}
}
