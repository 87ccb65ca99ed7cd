using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    /// <summary>
    /// Interaction logic for AssignUserReportsWizardSelectUsersPageControl.xaml
    /// </summary>
    public partial class AssignUserReportsWizardSelectUsersPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public AssignUserReportsWizardSelectUsersPageControl()
        {
            InitializeComponent();
        }
    }
}
