/*
 * Forms view contract that carries a rate ID and a clone rate ID.
 */
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.Client.Controls.Rates
{
    public interface IRateUsageMinimumView : IUmsFormsView
    {
        int RateID { get; set; }

        int CloneRateID { get; set; }
    }
}
