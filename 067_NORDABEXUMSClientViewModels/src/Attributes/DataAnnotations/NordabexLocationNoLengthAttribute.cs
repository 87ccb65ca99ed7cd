/*
 * Applies the string-length check with AccessManager.LocationNoLength as the maximum and no
 * minimum. It reports InvalidLength with two replacement texts: the words location number and that
 * maximum.
 */
#region Using Directives

using System.Globalization;

using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    ///<summary>
    /// Specifies the maximum length of a location number.
    ///</summary>
    public class NordabexLocationNoLengthAttribute
        : NordabexStringLengthAttribute
    {
        #region Constructors

        /// <summary>
        /// The maximum is formatted with the invariant culture, so the number in the message does
        /// not change with the user's locale.
        /// </summary>
        public NordabexLocationNoLengthAttribute()
            : base(AccessManager.LocationNoLength, ClientExceptionName.InvalidLength
                 , "location number"
                 , AccessManager.LocationNoLength.ToString(CultureInfo.InvariantCulture))
        {
        }

        #endregion
    }
}
