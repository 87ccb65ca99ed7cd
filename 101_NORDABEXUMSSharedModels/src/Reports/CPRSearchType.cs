using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    /// <summary>
    /// Zero is the default, so an unset search looks for customers who have preferences.
    /// </summary>
    public enum CPRSearchType
    {
        [Description("Has preferences")]
        HasPreferences = 0,
        [Description("Missing preferences")]
        MissingPreferences = 1,
        // The default search under the name its caller uses.
        OrSearch = HasPreferences
    }
}
