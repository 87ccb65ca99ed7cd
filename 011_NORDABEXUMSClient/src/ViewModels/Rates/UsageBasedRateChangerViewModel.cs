/*
 * Declares an empty view model with only a parameterless constructor and nothing beyond what
 * ViewModelBase provides.
 */
using System.Windows;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    public class UsageBasedRateChangerViewModel : ViewModelBase
    {
        public UsageBasedRateChangerViewModel()
        {
        }
    }
}
