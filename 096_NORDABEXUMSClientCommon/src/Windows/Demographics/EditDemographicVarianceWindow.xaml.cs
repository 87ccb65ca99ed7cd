/*
 * Code-behind for a NordabexWindow whose visual tree comes from its paired XAML file when the
 * window is created.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Windows.Demographics
{
    /// <summary>
    /// Interaction logic for EditDemographicVarianceWindow.xaml
    /// </summary>
    public partial class EditDemographicVarianceWindow : NordabexWindow
    {                
        public EditDemographicVarianceWindow()
        {
            // Loads the markup into this instance; without it the window would have no content.
            InitializeComponent();
        }
    }
}
