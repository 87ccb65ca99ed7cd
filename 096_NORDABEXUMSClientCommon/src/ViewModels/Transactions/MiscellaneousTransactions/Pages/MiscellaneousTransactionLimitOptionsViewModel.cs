using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
    /// <summary>
    /// Represents the wizard page for choosing the limit options
    /// </summary>
    public class MiscellaneousTransactionLimitOptionsViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
    {
        /// <summary>
        /// Page names and descriptions are fixed here; the wizard shows them as the page title and
        /// prompt.
        /// </summary>
        public MiscellaneousTransactionLimitOptionsViewModel()
        {
            Name = "Limit Options";
            Description = "Please choose the limit options.";
        }

        /// <summary>
        /// Gets the BaseLimitOptionsViewModel
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            // The options view model lives on the wizard's form model, so its state survives when
            // this page is left and revisited.
            get { return FormModel.BaseLimitOptionsViewModel; }
        }

        /// <summary>
        /// When overridden in a derived class, gets the <see cref="Type"/> of the page to return to when the user clicks back.
        /// </summary>
        /// <returns>The Type of wizard page to return to when the user clicks back.</returns>
        protected override System.Type GetBackPageModelCore()
        {
            // Back always returns to the initial limits page, whatever page came before.
            return typeof(MiscellaneousTransactionInitialLimitsViewModel);
        }

        /// <summary>
        /// Called after the page is the current page of its <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.Wizard" />.
        /// </summary>
        /// <param name="Direction">The Direction to search from</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Wire up event
            this.FormModel.BaseLimitOptionsViewModel.PropertyChanged += _BaseLimitOptionsViewModel_PropertyChanged;

            // Proces here
            switch (Direction)
            {
                // No per-direction work is done on activation; only the event wiring above
                // applies.
                case MoveDirection.Next:
                    break;
                case MoveDirection.Back:
                    break;
                case MoveDirection.Unknown:
                    break;
            }
        }

        /// <summary>
        /// Called when the page stops being the current page of its <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.Wizard" />.
        /// </summary>
        /// <param name="Direction">The Direction to search from</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            // Process state here
            switch (Direction)
            {
                // Limit options are saved to the global state only when moving forward; moving
                // back or cancelling keeps them unsaved.
                case MoveDirection.Next:
                    // Store state in the wizard modelview
                    SaveBaseLimitOptionStateToFormModel();
                    break;
                case MoveDirection.Back:
                    // Validation is switched off when leaving backward so errors shown here do not
                    // carry onto the earlier page.
                    if (FormModel.BaseLimitOptionsViewModel.IsValidating)
                    {
                        FormModel.BaseLimitOptionsViewModel.IsValidating = false;
                    }
                    break;
                case MoveDirection.Unknown:
                    break;
            }

            // Unwire events
            FormModel.BaseLimitOptionsViewModel.PropertyChanged -= _BaseLimitOptionsViewModel_PropertyChanged;
        }

        /// <summary>
        /// Store the state of the BaseLimitOptions model to the FormModel.
        /// </summary>
        protected void SaveBaseLimitOptionStateToFormModel()
        {
            // Called only from OnDeactivated on Next, after ValidateMoveNextCore has passed.
            FormModel.BaseLimitOptionsViewModel.SaveGlobalLimitOptions();
        }

        /// <summary>
        /// Any change to the options may change whether Next is allowed, so the wizard is asked to
        /// requery it.
        /// </summary>
        private void _BaseLimitOptionsViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseCanMoveNextChanged();
        }

        /// <summary>
        /// Object that gets used for synchronizing calls from property update events.
        /// </summary>
        /// <value></value>
        /// <returns>Object used for synchronizing calls.
        ///                 </returns>
        public override ISynchronizeInvoke SyncObject
        {
            get { return base.SyncObject; }
            // The sync object is passed on to the shared options view model so its property events
            // are raised on the same thread as this page's.
            set
            {
                base.SyncObject = value;
                FormModel.BaseLimitOptionsViewModel.SyncObject = value;
            }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.MoveNextCommand" /> can execute.
        /// </summary>
        /// <returns>True if the command can execute.  False otherwise.</returns>
        protected override bool GetCanMoveNextCore()
        {
            // Next stays enabled; invalid input is caught in ValidateMoveNextCore, which turns
            // validation on and shows the errors.
            return true;
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.MoveBackCommand" /> can execute.
        /// </summary>
        /// <returns>True if the command can execute.  False otherwise.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.FinishCommand" /> can execute.
        /// </summary>
        /// <returns>True if the command can execute.  False otherwise.</returns>
        protected override bool GetCanFinishCore()
        {
            // Finish is unavailable because later pages must still run.
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="P:NORDABEX.UMS.Client.ViewModels.Wizards.WizardPageViewModel`1.CancelCommand" /> can execute.
        /// </summary>
        /// <returns>True if the command can execute.  False otherwise.</returns>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// When overridden in a derived class, validates the contents of the page before the wizard moves to the next page.
        /// </summary>
        /// <returns>True if the contents are valid and the wizard can advance to the next page.  False otherwise.</returns>
        protected override bool ValidateMoveNextCore()
        {
            // Validation is off until the first Next, so the user sees no errors before trying to
            // move on.
            if (!FormModel.BaseLimitOptionsViewModel.IsValidating)
            {
                FormModel.BaseLimitOptionsViewModel.IsValidating = true;
            }

            // IsValid is read after validation is turned on so it reflects the current input.
            if (!FormModel.BaseLimitOptionsViewModel.IsValid)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// When overridden in a derived class, validates the contents of the page before the wizard moves to the previous page.
        /// </summary>
        /// <returns>True if the contents are valid and the wizard can return to the previous page.  False otherwise.</returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
    }
}
