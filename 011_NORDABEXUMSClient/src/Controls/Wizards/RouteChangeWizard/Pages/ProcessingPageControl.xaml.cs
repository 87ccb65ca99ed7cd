/*
 * Markup-only wizard page; this class just loads the XAML at construction.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.RouteChangeWizard.Pages
{
    /// <summary>
    /// Interaction logic for ProcessingPageControl.xaml
    /// </summary>
    public partial class ProcessingPageControl : NordabexUserControl
    {
        public ProcessingPageControl()
        {
            // Builds the element tree described in the XAML.
            this.InitializeComponent();
        }
    }
}
