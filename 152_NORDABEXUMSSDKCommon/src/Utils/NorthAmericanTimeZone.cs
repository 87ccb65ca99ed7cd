using System.ComponentModel;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    /// <summary>
    /// The North American time zones; each description is the zone's system Id.
    /// </summary>
    public enum NorthAmericanTimeZone
    {
        [Description("Atlantic Standard Time")] Atlantic,
        [Description("Eastern Standard Time")] Eastern,
        [Description("Central Standard Time")] Central,
        [Description("Mountain Standard Time")] Mountain,
        [Description("US Mountain Standard Time")] Arizona,
        [Description("Pacific Standard Time")] Pacific,
        [Description("Alaskan Standard Time")] Alaskan,
        [Description("Hawaiian Standard Time")] Hawaiian
    }
}
