/*
 * Code-behind for a WPF window defined in XAML; the constructor only loads that markup through
 * InitializeComponent and adds no other logic.
 */
using NORDABEX.UMS.Client.Presentation;

using NORDABEX.UMS.Client.ViewModels.WaterConservation;

namespace NORDABEX.UMS.Client.Common.Windows.WaterConservation
{
    /// <summary>
    /// Interaction logic for EditConservationVarianceWindow.xaml
    /// </summary>
    public partial class EditConservationVarianceWindow : NordabexWindow
    {
        public EditConservationVarianceWindow()
        {
            this.InitializeComponent();
        }
    }
}
