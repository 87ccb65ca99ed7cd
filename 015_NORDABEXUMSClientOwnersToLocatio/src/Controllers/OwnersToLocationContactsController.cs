/*
 * Builds and opens the owners-to-location contacts form as a paged view. Show gets the MDI host
 * from AccessManager and passes it a new controller together with the activity ID, and the
 * controller's CreateInstance builds the form through the private Create. Create fills a form view
 * model with the current company and user IDs, registers three page view models in a fixed order,
 * and wraps the view model in a resizable form with no icon. If building fails, Create shows an
 * error box and returns null.
 */
using System;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Common.OwnersToLocationContactsCommon;
namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Controllers
{
	internal class OwnersToLocationContactsController : IFormInstanceController<OwnersToLocationContactsForm>
	{
        public string CustomName
        {
            get { return OwnersToLocationContactsConstants.Title; }
        }
		public OwnersToLocationContactsForm CreateInstance()
		{
			return OwnersToLocationContactsController.Create();
		}

        public static void Show(UMSActivity formActivityID)
        {
            ICUSIMDI cusimdi = AccessManager.CUSIMDI;
            // When there is no MDI host, the method returns without building or showing anything.
            if (cusimdi == null)
                return;
            cusimdi.ShowFormEx<OwnersToLocationContactsForm>(new OwnersToLocationContactsController(), formActivityID);
        }

		private static OwnersToLocationContactsForm Create()
		{
            try
            {
                var viewModel = new OwnersToLocationContactsFormViewModel
                {
                    CompanyID = AccessManager.CompanyID,
                    UserID = AccessManager.UserIDNo,
                    ContactTypeViewModel = new OwnersToLocationContactsContactTypePageViewModel(),
                    ReviewOwnersViewModel = new OwnersToLocationContactsReviewOwnersPageViewModel()
                };

                // Pages go into PageModels in the order they are added: contact type, then review
                // owners, then the errors/end page. The errors/end page is created inline and,
                // unlike the other two, is not kept on a view model property.
                viewModel.PageModels.Add(viewModel.ContactTypeViewModel);
                viewModel.PageModels.Add(viewModel.ReviewOwnersViewModel);
                viewModel.PageModels.Add(new OwnersToLocationContactsErrorsEndViewModel());

                OwnersToLocationContactsForm form = new OwnersToLocationContactsForm
                {
                    ViewModel = viewModel,
                    FormBorderStyle = FormBorderStyle.Sizable,
                    ShowIcon = false
                };
                return form;
            }
			catch (FacadeException ex)
			{
                // A FacadeException is caught before the general handler. Its message is shown to
                // the user but not published, and null stands in for the form.
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex), OwnersToLocationContactsConstants.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}
			catch (Exception ex)
			{
                // Any other exception is published through Publisher first, and then shown with
                // its message built as ErrorType.Error.
                Publisher.Publish(ex);
                MessageBox.Show(AccessManager.CUSIMDI, CustomMessage.Get(ex, ErrorType.Error), OwnersToLocationContactsConstants.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return null;
			}
		}
    }
}
