using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.ViewModels.Collections;


namespace NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess
{
    /// <summary>
    /// The last page of the refund wizard. It finishes the process, and can also restart from the
    /// limit options page.
    /// </summary>
    public class RefundProcessConclusionPageViewModel : WizardPageViewModel
    {
        #region Private Variables

        private readonly DelegateCommand _RestartWizardCommand;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="RefundProcessReviewTransactionsPageViewModel"/> that preceeds this page in the Wizard.
        /// </summary>
        public RefundProcessReviewTransactionsPageViewModel PreviousViewModel
        {
            // This is null if the page before it is of some other type. The properties that rely
            // on it assume the review page comes first.
            get { return base.PreviousViewModel as RefundProcessReviewTransactionsPageViewModel; }
        }

        /// <summary>
        /// The form model for the Refund Process Wizard
        /// </summary>
        public RefundProcessWizardFormViewModel FormViewModel
        {
            get { return FormModel as RefundProcessWizardFormViewModel; }
        }

        /// <summary>
        /// Passes through to the form model, so the choice still holds after this page is left.
        /// This requires FormViewModel to be non-null.
        /// </summary>
        public Boolean IsLaunchModuleChecked
        {
            get
            {
                return FormViewModel.IsLaunchModuleChecked;
            }

            set
            {
                if (FormViewModel.IsLaunchModuleChecked != value)
                {
                    FormViewModel.IsLaunchModuleChecked = value;
                    OnPropertyChanged(() => IsLaunchModuleChecked);
                }
            }
        }

        public Boolean HasTransfersOrSOCs
        {
            get
            {
                return TransferAndSOCRecords.Any();
            }
        }

        /// <summary>
        /// Goes two pages back, to the filter conditions page, and picks out the transfer and stop
        /// on collections items, so they can be warned about before finishing.
        /// </summary>
        public IEnumerable<RefundWarningsViewModel> TransferAndSOCRecords
        {
            get
            {
                return PreviousViewModel.PreviousViewModel.FilterConditions.AllItems.Where(o => o.ProcessType == ProcessType.Transfer || o.ProcessType == ProcessType.StopOnCollections);
            }
        }
#endregion   
        #region Commands
        public ICommand RestartWizardCommand
        {
            get
            {
                return _RestartWizardCommand;
            }
        }
        #endregion
        #region Constructor

        public RefundProcessConclusionPageViewModel()
        {
            Name = ResourceHolder.GetString("RefundProcess_Page_Title");

            _RestartWizardCommand = new DelegateCommand(DoRestartWizard, CanDoRestartWizard);
        }

        #endregion

        #region Wizard Related Overrides

        /// <summary>
        /// Determines whether the Next button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Next button should be enabled or not.</returns>
        protected override Boolean GetCanMoveNextCore()
        {
            return false;
        }

        /// <summary>
        /// Determines whether the Back button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Back button should be enabled or not.</returns>
        protected override Boolean GetCanMoveBackCore()
        {
            // Back is enabled, but ValidateMoveBackCore returns false, so a Back click does not
            // move to another page.
            return true;
        }

        /// <summary>
        /// Determines whether the Finish button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Finish button should be enabled or not.</returns>
        protected override Boolean GetCanFinishCore()
        {
            return true;
        }


        /// <summary>
        /// Determines whether the Cancel button should be enabled or not.
        /// </summary>
        /// <returns>Boolean value indicating whether the Cancel button should be enabled or not.</returns>
        protected override Boolean GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Gets the type of the page model for the Back page.
        /// </summary>
        /// <returns>The type of the <see cref="WizardPageViewModel"/> for the Back page.</returns>
        protected override Type GetBackPageModelCore()
        {
            return typeof(RefundProcessReviewTransactionsPageViewModel);
        }

        /// <summary>
        /// Sends the wizard back to the limit options page, where the options are entered again and
        /// saved once more when moving forward.
        /// </summary>
        private void DoRestartWizard()
        {
            if(CanDoRestartWizard())
            {
               FormModel.MoveToPage(typeof(RefundProcessLimitOptionsPageViewModel));
            }
        }

        private Boolean CanDoRestartWizard()
        {
            return true;
        }

        /// <summary>
        /// Validates the Back button being clicked.
        /// </summary>
        /// <returns>Boolean flag indicating Back button validation completed.</returns>
        protected override Boolean ValidateMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Validates the Next button being clicked.
        /// </summary>
        /// <returns>Boolean flag indicating Next button validation completed.</returns>
        protected override Boolean ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Performs validation on behalf of the form when the Finish button is clicked.
        /// Derived classes can add additional validation by handling or overriding this method.
        /// If value is true, then form is closed. If value is false, then form stays open.
        /// </summary>
        /// <returns>A Boolean that indicates whether form can be finished.</returns>
        protected override Boolean ValidateFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Handles the notification of the page being activated.
        /// </summary>
        /// <param name="direction"></param>
        protected override void OnActivated(MoveDirection direction)
        {
        }

        /// <summary>
        /// Handles the notification of the page being deactivated.
        /// </summary>
        /// <param name="direction"></param>
        protected override void OnDeactivated(MoveDirection direction)
        {
        }
        #endregion
    }
}
