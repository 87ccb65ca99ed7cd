/*
 * Code-behind for the configuration WPF user control; it only loads its XAML layout.
 */
using NORDABEX.UMS.Client.Presentation;

namespace Nordabex.Ums.Adp.Client.Views
{
    /// <summary>
    /// Interaction logic for AdpConfigurationView.xaml
    /// </summary>
    public partial class AdpConfigurationView : NordabexUserControl
    {
        public AdpConfigurationView()
        {
            InitializeComponent();
        }
    }
}
