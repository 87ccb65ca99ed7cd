using NORDABEX.UMS.Shared.Models.Common;
using System.Collections.Generic;

namespace NORDABEX.UMS.FWK.UI
{
    public static class AccessHelperExtensions
    {
        /// <summary>
        /// Gets the Units (Activities) associated with the
        /// <see cref="NORDABEX.UMS.Shared.Models.Common.NORDABEXConstantEntry.ACTIVITYID"/> property.
        /// </summary>
        /// <param name="NORDABEXConstantEntry">this instance.</param>
        /// <returns>A sequence of Units(Activities).</returns>
        public static IEnumerable<UMSActivity> GetUMSActivity(this NORDABEXConstantEntry NORDABEXConstantEntry)
        {
            // The entry must not be null; its ACTIVITYID text is parsed with the same rules, so a
            // blank value gives an empty sequence.
            return AccessHelper.ParseNORDABEXConstantActivityID(NORDABEXConstantEntry.ACTIVITYID);
        }
    }
}
