/*
 * Code-behind for the geocode address WPF user control; it only loads its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Adp.Client.Views
{
    /// <summary>
    /// Interaction logic for GeoCodeAddressView.xaml
    /// </summary>
    public partial class GeoCodeAddressView : NordabexUserControl
    {
        public GeoCodeAddressView()
        {
            InitializeComponent();
        }
    }
}
