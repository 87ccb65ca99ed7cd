/*
 * Holds one imported usage-override row, keyed by serial number and ReadMeasurmentTypeCode, with
 * an effective date and the override amount.
 */
using System;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    public class RegisterInstallationUsageOverrideImportData : ModelBase
    {
        public string SerialNumber { get; set; }

        public string ReadMeasurmentTypeCode { get; set; }

        public string Description { get; set; }

        public DateTime EffectiveDate { get; set; }

        public decimal UsageOverride { get; set; }
    }
}
