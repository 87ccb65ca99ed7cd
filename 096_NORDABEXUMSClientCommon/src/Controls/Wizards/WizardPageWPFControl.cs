/*
 * Generic wizard page that constructs its content control of type T, makes itself that control's
 * OwnerForm, and, after the base handles a new page view model, copies the page's ViewModel onto
 * the content.
 */
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Wizards
{
    public class WizardPageWPFControl<T> : WizardPageWPFControl
        where T : NordabexUserControl, new()
    {
        // Content that is wrapped by this page
        private readonly T contentControl;
        public WizardPageWPFControl()
        {
            contentControl = new T { OwnerForm = this };
            Content = contentControl;
        }

        protected override void SetViewModelCore (WizardPageViewModel pageViewModel)
        {
            base.SetViewModelCore(pageViewModel);
            contentControl.ViewModel = ViewModel;
        }
    }
}
