/*
 * Places the notes content control inside a wizard page and hands each page view model on to it
 * once the base class has stored that model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardNotesPage : WizardPageWPFControl
    {
        readonly NewContractWizardNotesPageControl ContentControl;

        public NewContractWizardNotesPage()
        {
            ContentControl = new NewContractWizardNotesPageControl { OwnerForm = this };

            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // The order matters: ViewModel is read only after the base call, and the cast throws
            // for a value that is not an IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
