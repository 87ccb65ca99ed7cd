/*
 * Page whose whole content is declared in XAML; there is no code logic here.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Interaction logic for WelcomePageControl.xaml
    /// </summary>
    public partial class WelcomePageControl : NordabexUserControl
    {
        public WelcomePageControl()
        {
            // Loads that markup so the page renders.
            this.InitializeComponent();
        }
    }
}
