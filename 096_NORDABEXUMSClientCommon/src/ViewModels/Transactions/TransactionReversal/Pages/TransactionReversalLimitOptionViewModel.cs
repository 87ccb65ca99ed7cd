/*
 * Hosts the shared limit-options editor on the page reached from the first page when the session
 * filter is chosen, and saves the editor's state on forward moves. While the page is active, it
 * listens to the editor's property changes to refresh Next. The handler is attached on activation
 * and detached on deactivation, so each visit holds exactly one subscription. Editor validation is
 * turned on when the user tries to move on and turned off again once the page is left with Next.
 */
using System.ComponentModel;
using System.Windows.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class TransactionReversalLimitOptionViewModel : WizardPageViewModel<TransactionReversalWizard>
    {
        public TransactionReversalLimitOptionViewModel()
        {
            Name = "Limit Options";
            Description = "Please choose the limit options.";
        }

        /// <summary>
        /// Returns the editor instance owned by the form model, the same object the wizard's
        /// GetLimit reads later.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get
            {
                return FormModel.BaseLimitOptionsViewModel;
            }
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            //Base Limit Options Property Changed event
            FormModel.BaseLimitOptionsViewModel.PropertyChanged += _BaseLimitOptionsViewModel_PropertyChanged;

            switch (Direction)
            {
                case MoveDirection.First:
                    break;
                case MoveDirection.Next:
                    break;
                case MoveDirection.Back:
                    break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            //Save form data and return
            switch (Direction)
            {
                case MoveDirection.First:
                    //Store form data 
                    SaveBaseLimitOptionStateToFormModel();
                    break;
                case MoveDirection.Next:
                    //Store form data 
                    SaveBaseLimitOptionStateToFormModel();
                    // Validation stays on only between a Next attempt and leaving the page, so a
                    // later visit starts with IsValidating false.
                    if (FormModel.BaseLimitOptionsViewModel.IsValidating)
                        FormModel.BaseLimitOptionsViewModel.IsValidating = false;
                    break;
                case MoveDirection.Back:
                    //Do not save data
                    //as we want the user to be able to remove (delete) existing exceptions
                    //and or add additional exceptions here
                    break;
            }

            //base Limit Options Property Changed event
            FormModel.BaseLimitOptionsViewModel.PropertyChanged -= _BaseLimitOptionsViewModel_PropertyChanged;

        }

        protected void SaveBaseLimitOptionStateToFormModel()
        {
            FormModel.BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
        }

        private void _BaseLimitOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change in the editor may alter whether Next is allowed, so the wizard
            // is told to ask again.
            RaiseCanMoveNextChanged();
        }
        public override ISynchronizeInvoke SyncObject
        {
            get
            {
                return base.SyncObject;
            }
            set
            {
                base.SyncObject = value;
                // Passed on so that the editor and the page share the same synchronizing object.
                FormModel.BaseLimitOptionsViewModel.SyncObject = value;
            }
        }

        protected override bool GetCanMoveNextCore()
        {
            // Next is always enabled; the actual check happens in ValidateMoveNextCore when the
            // user presses it.
            return true;
        }

        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            // Turn on LimitsValidating
            if (!FormModel.BaseLimitOptionsViewModel.IsValidating)
                FormModel.BaseLimitOptionsViewModel.IsValidating = true;

            // Read only after validating mode is switched on, so the check runs with the editor's
            // rules active.
            if (!FormModel.BaseLimitOptionsViewModel.IsValid)
                return false;

            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
    }
}
