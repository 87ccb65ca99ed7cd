/*
 * A wizard page that wraps a BackflowTestResultEntryTestKitPageControl and passes the page's view
 * model into it after the base has processed each new model.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Utility.BackflowTestResultEntryPages
{
    public class BackflowTestResultEntryTestKitPage : WizardPageWPFControl
    {
        readonly BackflowTestResultEntryTestKitPageControl ContentControl;

        public BackflowTestResultEntryTestKitPage()
        {
            ContentControl = new BackflowTestResultEntryTestKitPageControl();
            // The content control gets a reference back to the hosting page.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // ViewModel is read only after base.SetViewModelCore has run.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
