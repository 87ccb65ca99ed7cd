using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    /// <summary>
    /// Interaction logic for AssignUserReportsWizardSelectReportMappingsPageControl.xaml
    /// </summary>
    public partial class AssignUserReportsWizardSelectReportMappingsPageControl : NordabexUserControl
    {
        /// <summary>
        /// The page has no code-behind logic; it binds to the view model set by the hosting wizard page.
        /// </summary>
        public AssignUserReportsWizardSelectReportMappingsPageControl()
        {
            InitializeComponent();
        }
    }
}
