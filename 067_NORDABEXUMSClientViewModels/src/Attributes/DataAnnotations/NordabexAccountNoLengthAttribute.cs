using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System.Globalization;

namespace NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations
{
    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations.NordabexStringLengthAttribute" />
    public class NordabexAccountNoLengthAttribute : NordabexStringLengthAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NordabexAccountNoLengthAttribute"/> class.
        /// </summary>
        public NordabexAccountNoLengthAttribute() : base(AccessManager.AccountNoLength,
                                                     ClientExceptionName.DataTypeinvalidLength,
                                                     "account number",
                                                     AccessManager.AccountNoLength.ToString(CultureInfo.InvariantCulture))
        {
        }
    }
}
