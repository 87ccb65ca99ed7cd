using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Admin.EsriConfiguration
{
    /// <summary>
    /// The company's Esri settings (use Esri, base URL, map ID, API key), bound to EsriConfigurationController.
    /// </summary>
    public partial class EsriConfigurationView : NordabexUserControl
    {
        public EsriConfigurationView()
        {
            InitializeComponent();
        }
    }
}
