/*
 * Adds no members to EnumOptionsAsStringListViewModel and only provides a public constructor that
 * takes no arguments.
 */
using NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    public class TranStatusViewModel : EnumOptionsAsStringListViewModel
    {
        #region Constructors

        public TranStatusViewModel()
        { }

        #endregion
    }
}
