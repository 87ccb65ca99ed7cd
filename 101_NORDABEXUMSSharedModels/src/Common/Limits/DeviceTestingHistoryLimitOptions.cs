using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the device testing history report: a date range, flags for tested and
    /// untested devices, and lists of test results and device types.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceTestingHistoryLimitOptions : ReportLimitOption
    {
        public DeviceTestingHistoryLimitOptions()
        {
        }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// The tested and untested flags are separate bools, so both, either or neither can be set.
        /// </summary>
        [DataMember]
        public bool DevicesToIncludeTested { get; set; }

        [DataMember]
        public bool DevicesToIncludeUnTested { get; set; }

        /// <summary>
        /// Plain Lists are used here, not ModelCollection.
        /// </summary>
        [DataMember]
        public List<TestResult> TestResults { get; set; }

        [DataMember]
        public List<InventoryItemType> DeviceTypes { get; set; }
    }
}
