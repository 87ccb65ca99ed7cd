using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.ServiceOrders
{
    /// <summary>
    /// The provider configurations with their Add, Edit and Delete buttons, and the configuration
    /// each company uses, bound to SetupServiceOrderProviderConfigurationsController.
    /// </summary>
    public partial class SetupServiceOrderProviderConfigurationsView : NordabexUserControl
    {
        public SetupServiceOrderProviderConfigurationsView()
        {
            InitializeComponent();
        }
    }
}
