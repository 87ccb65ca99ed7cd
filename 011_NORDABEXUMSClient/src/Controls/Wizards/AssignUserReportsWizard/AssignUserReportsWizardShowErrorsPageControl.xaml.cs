using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    /// <summary>
    /// Interaction logic for AssignUserReportsWizardShowErrorsPageControl.xaml
    /// </summary>
    public partial class AssignUserReportsWizardShowErrorsPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public AssignUserReportsWizardShowErrorsPageControl()
        {
            InitializeComponent();
        }
    }
}
