/*
 * Builds and opens the Assign User Reports wizard. Show returns early when AccessManager.CUSIMDI
 * is null. Otherwise it hands a new controller to ShowFormEx. CreateInstance forwards to the
 * static Create. Create fills a form view model with three page models in a fixed order (select
 * users, select report mappings, show errors) and attaches it to a new form.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using System;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Forms.Wizards.AssignUserReportsWizard
{
    public class AssignUserReportsWizardController : IFormInstanceController<AssignUserReportsWizardForm>
    {
        public string CustomName
        {
            get { return null; } //no special identifier needed. This will always be a single instance form.
        }

        public static AssignUserReportsWizardForm Create()
        {
            // On any exception the error is shown in a message box owned by CUSIMDI and the method
            // falls through to return null, so callers of Create or CreateInstance must cope with
            // a null form.
            try
            {
                var viewModel = new AssignUserReportsWizardFormViewModel();

                // ------------------------
                // Generate wizard models.
                // ------------------------
                //select users page is first
                viewModel.PageModels.Add(new AssignUserReportsWizardSelectUsersPageViewModel());
                //second model is to select the report mappings.
                viewModel.PageModels.Add(new AssignUserReportsWizardSelectReportMappingsPageViewModel());
                //third model is to show any errors, if any.
                viewModel.PageModels.Add(new AssignUserReportsWizardShowErrorsPageViewModel());

                var FormObject = new AssignUserReportsWizardForm();
                // The view model is assigned only after all three page models are added, so the
                // form receives the complete page list in one step.
                FormObject.ViewModel = viewModel;
                return FormObject;
            }
            catch (ExceptionManager.FacadeException ex)
            {
                // A FacadeException gets its text from CustomMessage.Get with no error type, while
                // any other exception is reported as ErrorType.Database.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex), FWK.UI.ResourceHolder.GetString("AssignUserReportsWizardTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, Utils.Enumerations.ErrorType.Database), FWK.UI.ResourceHolder.GetString("AssignUserReportsWizardTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return null;
        }

        public static void Show()
        {
            if (AccessManager.CUSIMDI == null) return;
            var wizardController = new AssignUserReportsWizardController();
            AccessManager.CUSIMDI.ShowFormEx<AssignUserReportsWizardForm>(wizardController, FWK.UI.UMSActivity.Workflow_Setup_Email_Template_Tags);
        }

        public AssignUserReportsWizardForm CreateInstance()
        {
            return Create();
        }
    }
}
