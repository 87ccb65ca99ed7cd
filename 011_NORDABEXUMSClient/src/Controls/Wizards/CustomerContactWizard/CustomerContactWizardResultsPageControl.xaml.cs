using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard
{
    /// <summary>
    /// Interaction logic for CustomerContactWizardResultsPageControl.xaml
    /// </summary>
    public partial class CustomerContactWizardResultsPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public CustomerContactWizardResultsPageControl()
        {
            InitializeComponent();
        }
    }
}
