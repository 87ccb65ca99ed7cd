/*
 * Wizard page with no logic of its own; its XAML supplies everything.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Interaction logic for AddEditRouteInfoPageControl.xaml
    /// </summary>
    public partial class AddEditRouteInfoPageControl : NordabexUserControl
    {
        public AddEditRouteInfoPageControl()
        {
            // Loads the XAML markup and connects its named elements before use.
            this.InitializeComponent();
        }
    }
}
