namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Common.ViewModels.Reports;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditReversal;

    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Transactions;
    using NORDABEX.UMS.Client.ViewModels.Wizards;

    using NORDABEX.UMS.FWK.UI;
    using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Transactions;

    #endregion


    /// <summary>
    /// Represents Edit Reversal Page of the Transactions Wizard.
    /// </summary>
    public class TransactionsWizardEditReversalPageViewModel : WizardPageViewModel
    {
        #region Fields

        /// <summary>
        /// <see cref="TransactionsWizardEditReversalPageViewModel.EditReversalWizardViewModel"/>
        /// </summary>
        private readonly EditReversalWizardViewModel _EditReversalWizardViewModel;

        /// <summary>
        /// The reversal is kept after leaving with Back so that its date and comment can be
        /// restored if the same payment is picked again.
        /// </summary>
        private PaymentReversalViewModel LastPaymentReversal;
        #endregion

        #region Properties

        /// <summary>
        /// View Model For Edit Reversal Wizard.
        /// </summary>
        public EditReversalWizardViewModel EditReversalWizardViewModel
        {
            get { return this._EditReversalWizardViewModel; }
        }

        /// <summary>
        /// Transactions Wizard Form Model (lazy get cast from base <see cref="TransactionsWizardEditReversalPageViewModel.FormModel"/>).
        /// </summary>
        public TransactionsWizardFormViewModel FormModel
        {
            get { return base.FormModel as TransactionsWizardFormViewModel; }
        }

        /// <summary>
        /// Selected Type of the Transactions Wizard.
        /// </summary>
        public TransactionsType SelectedTransactionsWizardType
        {
            get { return this.FormModel.SelectedTransactionsWizardType; }
        }

        /// <summary>
        /// Handle to the owning window.
        /// For use only by closeable controls.
        /// </summary>
        public override IWin32Window Owner
        {
            get
            {
                return base.Owner;
            }
            set
            {
                base.Owner = value;

                this.EditReversalWizardViewModel.OwnerForm = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default CTOR for Transactions Wizard Edit Reversal Page View Model
        /// </summary>
        public TransactionsWizardEditReversalPageViewModel()
            : base()
        {
            this.Name = ResourceHolder.GetString("TransactionsWizard.EditReversalPage.Title");

            this._EditReversalWizardViewModel = new EditReversalWizardViewModel();
            this._EditReversalWizardViewModel.PropertyChanged += this.EditReversalWizardViewModel_PropertyChanged;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Recheck Next button and Back button and Cancel button states
        /// on Reversal Wizard Property changes.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void EditReversalWizardViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Next depends on CanDoSave, so a change to that flag must re-query the Next
                // button.
                case "CanDoSave": this.RaiseCanMoveNextChanged(); break;

                // Back and Cancel both depend on CanDoCancel, so a change to that flag must
                // re-query both buttons.
                case "CanDoCancel": this.RaiseCanMoveBackChanged(); this.RaiseCanCancelChanged(); break;

                default: break;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gets a value indicating if Next button should be enabled and Finish button hidden on this wizard page.
        /// </summary>
        /// <returns>true if Next button should be enabled and Finish button hidden otherwise false.</returns>
        protected override bool GetCanMoveNextCore()
        {
            // Unlike the NSF page, Next is not gated on the wizard type here.
            return this.EditReversalWizardViewModel.CanDoSave;
        }

        /// <summary>
        /// Gets a value indicating if Back button should be enabled on this wizard page.
        /// </summary>
        /// <returns>true if Back button should be enabled otherwise false.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return this.EditReversalWizardViewModel.CanDoCancel;
        }

        /// <summary>
        /// Gets a value indicating if Finish button should be enabled and Next button hidden on this wizard page.
        /// </summary>
        /// <returns>true if Finish button should be enabled and Next button hidden otherwise false.</returns>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating if Cancel button should be enabled on this wizard page.
        /// </summary>
        /// <returns>true if Cancel button should be enabled otherwise false.</returns>
        protected override bool GetCanCancelCore()
        {
            return this.EditReversalWizardViewModel.CanDoCancel;
        }

        /// <summary>
        /// Process activation event for this wizard page.
        /// </summary>
        /// <param name="Direction"><see cref="MoveDirection"/>.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.MoveNext)
            {
                this.SetPageTitle();

                // Initialize new edit
                this.EditReversalWizardViewModel.IsValidating = false;

                switch (this.FormModel.SelectedAction)
                {
                    // Add builds a new reversal from the selected account and payment, while Edit
                    // reuses the reversal already selected in the form model.
                    case FormMode.Add: this.EditReversalWizardViewModel.ActivePaymentReversal = this.GetAddPaymentReversal(); break;

                    case FormMode.Edit: this.EditReversalWizardViewModel.ActivePaymentReversal = this.GetEditPaymentReversal(); break;

                    default: throw new NotSupportedException(this.FormModel.SelectedAction.ToString());
                }

                // The active reversal must be assigned before ActivateNextPopulate runs, and Next
                // is re-queried afterwards.
                this.EditReversalWizardViewModel.ActivateNextPopulate();
                this.RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Returns Add Payment Reversal View Model.
        /// </summary>
        private PaymentReversalViewModel GetAddPaymentReversal()
        {
            // Get selected payment record
            PaymentRecordViewModel selectedPaymentRecord = this.FormModel.SelectedReversalPaymentRecord;
            Account selectedAccount = this.FormModel.SelectedAccount;

            // New payment reversal
            var newPaymentReversal = new PaymentReversal();
            // SelectedAccount and SelectedReversalPaymentRecord are dereferenced without a check,
            // so earlier pages must have set both.
            newPaymentReversal.ReversalCustomer = selectedAccount.Customer;
            newPaymentReversal.ReversalLocation = selectedAccount.Location;

            newPaymentReversal.PayMasterID = selectedPaymentRecord.PayMasterID;

            newPaymentReversal.PaymentDate = selectedPaymentRecord.PaymentDate;

            // If user picked the same payment, use the the same settings.
            if (this.LastPaymentReversal != null && selectedPaymentRecord.PayMasterID == this.LastPaymentReversal.PayMasterID)
            {
                newPaymentReversal.ReversalDate = this.LastPaymentReversal.ReversalDate;
                newPaymentReversal.Comment = this.LastPaymentReversal.Comment;
            }
            else
            {
                newPaymentReversal.ReversalDate = DateTime.Today;
                newPaymentReversal.Comment = String.Empty;
            }

            var result = new PaymentReversalViewModel(newPaymentReversal);

            return result;
        }

        /// <summary>
        /// Returns Edit Payment Reversal View Model.
        /// </summary>
        private PaymentReversalViewModel GetEditPaymentReversal()
        {
            return this.FormModel.SelectedEditPaymentReversal;
        }

        /// <summary>
        /// Set valid Wizard Edit Reversal Page description based on selected action.
        /// </summary>
        private void SetPageTitle()
        {
            switch (this.FormModel.SelectedAction)
            {
                case FormMode.Add: this.Description = ResourceHolder.GetString("TransactionsWizard.EditReversalPage.Add.Description"); break;

                case FormMode.Edit: this.Description = ResourceHolder.GetString("TransactionsWizard.EditReversalPage.Edit.Description"); break;

                default: this.Description = String.Empty; break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.MoveNext:
                    // The end page reads this ID after a forward move.
                    this.FormModel.LastCompletedReversalPayMasterID = this.EditReversalWizardViewModel.ReversalPayMasterID;
                    break;

                case MoveDirection.MoveBack:
                    // The reversal is remembered before it is cleared so that
                    // GetAddPaymentReversal can restore its date and comment.
                    this.LastPaymentReversal = this.EditReversalWizardViewModel.ActivePaymentReversal;
                    this.EditReversalWizardViewModel.ActivePaymentReversal = null;
                    // Clearing to 0 marks that no completed transaction exists for the end page.
                    this.FormModel.LastCompletedReversalPayMasterID = 0;
                    break;

                default: break;
            }
        }
        #endregion

        #region Command Handling.

        /// <summary>
        /// Save customer Reversal and moves next to next page.
        /// </summary>
        /// <returns>true if operation was successful otherwise false.</returns>
        protected override Boolean ValidateMoveNextCore()
        {
            // Saving happens when Next is pressed; a false result keeps the wizard on this page.
            var result = this.EditReversalWizardViewModel.SaveReversal();

            return result;
        }

        /// <summary>
        /// Cancel transaction wizard method.
        /// </summary>
        /// <returns>true if operation was successful otherwise false.</returns>
        protected override Boolean ValidateMoveBackCore()
        {
            return true;
        }
        #endregion

        #region Page Navigation

        /// <summary>
        /// Gets a value indicating Next Page view model to present.
        /// </summary>
        /// <returns>Type of the view model of the next page to present.</returns>
        protected override Type GetNextPageModelCore()
        {
            return typeof(TransactionsWizardEndPageViewModel);
        }

        /// <summary>
        /// Gets a value indicating Back Page view model to present.
        /// </summary>
        /// <returns>Type of the view model of the back page to present.</returns>
        protected override Type GetBackPageModelCore()
        {
            switch (this.FormModel.SelectedAction)
            {
                // An add returns to payment selection, and an edit returns to the transactions
                // list.
                case FormMode.Add: return typeof(TransactionsWizardSelectAccountPaymentPageViewModel);
                case FormMode.Edit: return typeof(TransactionsWizardTransactionsPageViewModel);

                default: throw new NotSupportedException(this.FormModel.SelectedAction.ToString());
            }
        }
        #endregion
    }
}
