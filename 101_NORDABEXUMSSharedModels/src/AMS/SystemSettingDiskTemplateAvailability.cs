/*
 * Pairs a system setting and its constant type with a disk-template flag, and derives whether the
 * setting has a usable value.
 */
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models.AMS
{
    public class SystemSettingDiskTemplateAvailability
    {
        public SystemSettingConstants SystemSettingType { get; set; }

        public SystemSetting SystemSetting { get; set; }

        /// <summary>
        /// Recomputed on every read. It is false when SystemSetting is null, when its value is
        /// null, or when the value is only whitespace such as "  ". A value like "x" gives true.
        /// </summary>
        public bool HasSettingValue => !string.IsNullOrWhiteSpace(SystemSetting?.SettingValue);

        public bool HasDiskTemplate { get; set; }
    }
}
