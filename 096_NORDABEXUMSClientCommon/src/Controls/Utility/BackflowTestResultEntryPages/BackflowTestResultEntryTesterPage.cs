/*
 * A wizard page that hosts a BackflowTestResultEntryTesterPageControl and passes the page's view
 * model on to it after the base has handled each new model.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Utility.BackflowTestResultEntryPages
{
    public class BackflowTestResultEntryTesterPage : WizardPageWPFControl
    {
        readonly BackflowTestResultEntryTesterPageControl ContentControl;

        public BackflowTestResultEntryTesterPage()
        {
            ContentControl = new BackflowTestResultEntryTesterPageControl();
            // The hosted control receives this page as its OwnerForm.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The view model is forwarded after the base call, never before it.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
