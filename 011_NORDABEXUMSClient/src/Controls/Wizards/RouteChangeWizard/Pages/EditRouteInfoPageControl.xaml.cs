/*
 * Only loads its XAML; the page adds no behaviour of its own.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Interaction logic for EditRouteInfoPageControl.xaml
    /// </summary>
    public partial class EditRouteInfoPageControl : NordabexUserControl
    {
        public EditRouteInfoPageControl()
        {
            // Must run before any named element in the markup is touched.
            this.InitializeComponent();
        }
    }
}
