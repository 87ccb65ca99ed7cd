using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Cityworks.Client.Views
{
    /// <summary>
    /// Edits the Cityworks base URL and API token.
    /// </summary>
    public partial class CityworksConfigurationView : NordabexUserControl
    {
        public CityworksConfigurationView()
        {
            InitializeComponent();
        }
    }
}
