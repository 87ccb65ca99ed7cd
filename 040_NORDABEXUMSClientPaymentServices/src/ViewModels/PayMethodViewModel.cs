/*
 * Inherits the option view model unchanged and adds no members.
 */
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.ViewModels
{
    public class PayMethodViewModel : EnumOptionsAsStringListViewModel
    {
        public PayMethodViewModel() { }
    }
}
