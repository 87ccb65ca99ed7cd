using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the device testing schedule report: a date range, a choice of which
    /// schedule date applies, and lists of test results and device types.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceTestingScheduleLimitOptions : ReportLimitOption
    {
        public DeviceTestingScheduleLimitOptions()
        {
        }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// This option picks which schedule date FromDate and ToDate are applied to.
        /// </summary>
        [DataMember]
        public DeviceTestingScheduleDateOption ScheduleDateOption { get; set; }

        [DataMember]
        public List<TestResult> TestResults { get; set; }

        [DataMember]
        public List<InventoryItemType> DeviceTypes { get; set; }
    }
}
