/*
 * Hosts the user selection step of the Assign User Reports wizard. The constructor builds the
 * content control, links it back to this page through OwnerForm and shows it, and SetViewModelCore
 * forwards the view model to it.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    public class AssignUserReportsWizardSelectUsersPage : WizardPageWPFControl
    {
        private readonly AssignUserReportsWizardSelectUsersPageControl _contentControl;

        public AssignUserReportsWizardSelectUsersPage()
        {
            _contentControl = new AssignUserReportsWizardSelectUsersPageControl
            {
                OwnerForm = this
            };
            Content = _contentControl;
        }

        protected override void SetViewModelCore(ViewModels.Wizards.WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            _contentControl.ViewModel = (ViewModels.IUmsViewModel)ViewModel;
        }
    }
}
