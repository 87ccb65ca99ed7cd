using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.ServiceOrders
{
    /// <summary>
    /// The provider list and its OK and Cancel buttons, bound to ServiceOrderProvidersViewModel.
    /// </summary>
    public partial class ServiceOrderProviderSelectorView : NordabexUserControl
    {
        public ServiceOrderProviderSelectorView()
        {
            InitializeComponent();
        }
    }
}
