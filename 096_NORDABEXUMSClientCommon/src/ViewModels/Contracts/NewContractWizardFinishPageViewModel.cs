/*
 * Final page of the new-contract wizard. It hides the Back and Cancel buttons and refuses every
 * move except Finish. When the wizard leaves the page through Finish, it asks the user whether to
 * view the new contract. The yes or no answer is stored on the parent wizard form in
 * ShowContractOnFinish.
 */
using System.Text;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.ViewModels.Contracts
{
    /// <summary>
    /// Represents the page used to inform the user the creation of the contract is complete.
    /// </summary>
    public class NewContractWizardFinishPageViewModel : WizardPageViewModel
    {
        #region Constructors

        /// <summary>
        /// The default constructor.
        /// </summary>
        public NewContractWizardFinishPageViewModel()
        {
            // The page name shown by the wizard is taken from the "Finish" resource string.
            Name = ResourceHolder.GetString("Finish");


        }
        #endregion

        #region Properties

        /// <summary>
        /// The Parent form.
        /// </summary>
        public NewContractWizardFormViewModel FormViewModel
        {
            get
            {
                // The cast yields null when the page is hosted by a form of another type.
                return FormModel as NewContractWizardFormViewModel;
            }
        }
        #endregion
        #region Command Handling

        protected override bool GetShowCancelButton()
        {
            return false;
        }

        protected override bool GetShowBackButton()
        {
            return false;
        }

        protected override bool GetCanMoveNextCore()
        {
            // Combined with ValidateMoveNextCore returning false, the page can never advance.
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanFinishCore()
        {
            // Finish is the only move this page allows.
            return true;
        }

        protected override bool GetCanCancelCore()
        {
            // Cancel is still allowed at the core level even though its button is hidden.
            return true;
        }

        protected override void OnActivated(MoveDirection direction)
        {

        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            // Leaving the page in any other direction leaves ShowContractOnFinish untouched.
            if (direction == MoveDirection.Finish)
            {
                // The WinForms message box blocks until the user answers, so the flag is set
                // before the wizard finishes.
                var Result = MessageBox.Show(ResourceHolder.GetString("WouldYouLikeToViewNewContract"), FormViewModel.FormText, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

                if (Result == DialogResult.Yes)
                {
                    // The flag is written on both branches, so a value from an earlier run never
                    // carries over.
                    FormViewModel.ShowContractOnFinish = true;
                }
                else
                {
                    FormViewModel.ShowContractOnFinish = false;
                }

            }
        }

        protected override bool ValidateMoveNextCore()
        {
            return false;
        }

        protected override bool ValidateMoveBackCore()
        {
            //Cannot move to the previous page!
            return false;
        }
        #endregion
    }
}
