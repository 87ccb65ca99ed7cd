using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard
{
    /// <summary>
    /// Interaction logic for CustomerContactWizardReviewPageControl.xaml
    /// </summary>
    public partial class CustomerContactWizardReviewPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public CustomerContactWizardReviewPageControl()
        {
            InitializeComponent();
        }
    }
}
