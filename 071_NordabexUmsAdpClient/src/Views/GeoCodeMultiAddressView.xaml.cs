/*
 * Code-behind for the multi-address geocode WPF user control; it only loads its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Adp.Client.Views
{
    /// <summary>
    /// Interaction logic for GeoCodeMultiAddressView.xaml
    /// </summary>
    public partial class GeoCodeMultiAddressView : NordabexUserControl
    {
        public GeoCodeMultiAddressView()
        {
            InitializeComponent();
        }
    }
}
