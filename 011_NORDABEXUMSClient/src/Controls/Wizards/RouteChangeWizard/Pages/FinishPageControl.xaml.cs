/*
 * Adds nothing to NordabexUserControl except loading this page's XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Interaction logic for FinishPageControl.xaml
    /// </summary>
    public partial class FinishPageControl : NordabexUserControl
    {
        public FinishPageControl()
        {
            // Without this call the page would show no content.
            this.InitializeComponent();
        }
    }
}
