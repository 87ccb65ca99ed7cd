using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Cityworks.Client.Views
{
    /// <summary>
    /// Dialog for the Cityworks configuration: its content is the configuration view, which becomes the window's
    /// View for CityworksConfigurationController.
    /// </summary>
    public partial class CityworksConfigurationWindow : NordabexWindow
    {
        public CityworksConfigurationWindow()
        {
            InitializeComponent();
        }
    }
}
