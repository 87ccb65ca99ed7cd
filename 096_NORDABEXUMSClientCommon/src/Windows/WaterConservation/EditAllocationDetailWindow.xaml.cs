/*
 * Code-behind for a WPF window defined in XAML; the constructor only loads that markup through
 * InitializeComponent and adds no logic.
 */
using NORDABEX.UMS.Client.Presentation;

using NORDABEX.UMS.Client.ViewModels.WaterConservation;

namespace NORDABEX.UMS.Client.Common.Windows.WaterConservation
{
    /// <summary>
    /// Interaction logic for EditAllocationDetailWindow.xaml
    /// </summary>
    public partial class EditAllocationDetailWindow : NordabexWindow
    {
        public EditAllocationDetailWindow()
        {
            this.InitializeComponent();
        }
    }
}
