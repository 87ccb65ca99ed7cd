using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Controls.Wizards.MassAddUDCWizard
{
    /// <summary>
    /// Interaction logic for MassAddUDCWizardReviewPageControl.xaml
    /// </summary>
    public partial class MassAddUDCWizardReviewPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public MassAddUDCWizardReviewPageControl()
        {
            InitializeComponent();
        }
    }
}
