/*
 * Shows a closing success message on a page that allows only finishing or moving next. Cancel and
 * back are both disabled. Back is also refused at validation, and activation and deactivation do
 * nothing.
 */
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.RouteChangeWizard.Pages
{
    public class FinishPageViewModel : WizardPageViewModel<RouteChangeWizard>
    {
        #region Constructors

        public FinishPageViewModel()
        {
            Name = Globalization.GetMessage("MSG_FINISH_NAME");
            // The description is the process-complete-success message, so the page text assumes a
            // successful run before it.
            Description = Globalization.GetMessage(Constants.MSG_PROCESS_COMPLETE_SUCCESS);
        }

        #endregion
        #region Overrides

        protected override bool GetCanCancelCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanMoveNextCore()
        {
            return true;
        }


        protected override void OnActivated(MoveDirection direction)
        {

        }

        protected override void OnDeactivated(MoveDirection direction)
        {

        }

        /// <summary>
        /// This matches the disabled back button, so a back request is refused here as well.
        /// </summary>
        protected override bool ValidateMoveBackCore()
        {
            return false;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        #endregion
    }
}
