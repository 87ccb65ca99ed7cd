/*
 * Code-behind for the single-address geocode WPF user control; it only loads its XAML layout.
 */
using System.Windows;
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Adp.Client.Views
{
    /// <summary>
    /// Interaction logic for GeoCodeSingleAddressView.xaml
    /// </summary>
    public partial class GeoCodeSingleAddressView : NordabexUserControl
    {
        public GeoCodeSingleAddressView()
        {
            InitializeComponent();
        }
    }
}
