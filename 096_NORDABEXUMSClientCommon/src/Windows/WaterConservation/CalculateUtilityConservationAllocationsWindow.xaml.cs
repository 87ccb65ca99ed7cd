/*
 * Code-behind for a WPF window whose layout and bindings come from its XAML; the constructor only
 * loads that markup through InitializeComponent, with no further logic.
 */
using System.Windows.Controls;

using NORDABEX.UMS.Client.Presentation;

using NORDABEX.UMS.Client.ViewModels.WaterConservation;

namespace NORDABEX.UMS.Client.Common.Windows.WaterConservation
{
    /// <summary>
    /// Interaction logic for CalculateUtilityConservationAllocationsWindow.xaml
    /// </summary>
    public partial class CalculateUtilityConservationAllocationsWindow : NordabexWindow
    {
        public CalculateUtilityConservationAllocationsWindow()
        {
            this.InitializeComponent();
        }
    }
}
