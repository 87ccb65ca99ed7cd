/*
 * Code-behind for a preview window that loads its XAML content and then sets its title and a 360
 * by 250 size.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Windows.Common.Address
{
    /// <summary>
    /// Interaction logic for PreviewCountryAddressWindow.xaml
    /// </summary>
    public partial class PreviewCountryAddressWindow : NordabexWindow
    {
        public PreviewCountryAddressWindow()
        {
            InitializeComponent();
            // These assignments override any values given in the markup.
            this.Title = "Country Address";
            this.Width = 360;
            this.Height = 250;
        }
    }
}
