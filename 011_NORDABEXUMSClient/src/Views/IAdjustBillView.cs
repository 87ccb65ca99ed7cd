/*
 * Forms view contract that carries a 64-bit master ID.
 */
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.Client.Views
{
    public interface IAdjustBillView : IUmsFormsView
    {
        long MasterID { get; set; }
    }
}
