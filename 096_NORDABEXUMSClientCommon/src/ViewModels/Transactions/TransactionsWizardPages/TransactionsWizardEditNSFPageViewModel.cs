namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages
{
    #region Namespaces

    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using NORDABEX.UMS.Client.Common.ViewModels.Reports;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.EditNSF.Helpers;

    using NORDABEX.UMS.Client.ViewModels.Wizards;

    using NORDABEX.UMS.FWK.UI;
    using FormMode = NORDABEX.UMS.FWK.UI.ControlEnumerations.FormMode;
    using static NORDABEX.UMS.FWK.UI.ControlEnumerations;

    #endregion


    /// <summary>
    /// Represents Edit NSF Page of the Transactions Wizard.
    /// </summary>
    public class TransactionsWizardEditNSFPageViewModel : WizardPageViewModel
    {
        #region Fields

        /// <summary>
        /// <see cref="TransactionsWizardEditNSFPageViewModel.EditNSFWizardViewModel"/>
        /// </summary>
        private readonly EditNSFWizardViewModel _EditNSFWizardViewModel;
        #endregion

        #region Properties

        /// <summary>
        /// View Model For Edit NSF Wizard.
        /// </summary>
        public EditNSFWizardViewModel EditNSFWizardViewModel
        {
            get { return this._EditNSFWizardViewModel; }
        }

        /// <summary>
        /// Transactions Wizard Form Model (lazy get cast from base <see cref="TransactionsWizardEditNSFPageViewModel.FormModel"/>).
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

                this.EditNSFWizardViewModel.OwnerForm = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Default CTOR for Transactions Wizard Edit NSF Page View Model
        /// </summary>
        public TransactionsWizardEditNSFPageViewModel()
            : base()
        {
            this.Name = ResourceHolder.GetString("TransactionsWizard.EditNSFPage.Title");

            this._EditNSFWizardViewModel = new EditNSFWizardViewModel();
            // The page subscribes for the lifetime of the child view model, which it creates and
            // owns, so the subscription is never removed.
            this._EditNSFWizardViewModel.PropertyChanged += this.EditNSFWizardViewModel_PropertyChanged;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Recheck Next button and Back button and Cancel button states
        /// on NSF Wizard Property changes.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        private void EditNSFWizardViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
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
            // Next stays disabled unless the wizard is in NSF mode, even when the child view model
            // reports that it can save.
            return this.SelectedTransactionsWizardType == TransactionsType.NSF
                && this.EditNSFWizardViewModel.CanDoSave;
        }

        /// <summary>
        /// Gets a value indicating if Back button should be enabled on this wizard page.
        /// </summary>
        /// <returns>true if Back button should be enabled otherwise false.</returns>
        protected override bool GetCanMoveBackCore()
        {
            return this.EditNSFWizardViewModel.CanDoCancel;
        }

        /// <summary>
        /// Gets a value indicating if Finish button should be enabled and Next button hidden on this wizard page.
        /// </summary>
        /// <returns>true if Finish button should be enabled and Next button hidden otherwise false.</returns>
        protected override bool GetCanFinishCore()
        {
            // This page never finishes the wizard; completion happens only on the end page.
            return false;
        }

        /// <summary>
        /// Gets a value indicating if Cancel button should be enabled on this wizard page.
        /// </summary>
        /// <returns>true if Cancel button should be enabled otherwise false.</returns>
        protected override bool GetCanCancelCore()
        {
            return this.EditNSFWizardViewModel.CanDoCancel;
        }

        /// <summary>
        /// Process activation event for this wizard page.
        /// </summary>
        /// <param name="Direction"><see cref="MoveDirection"/>.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Setup runs only on forward arrival; coming back from a later page leaves the current
            // edit state as it was.
            if (Direction == MoveDirection.MoveNext)
            {
                this.SetPageTitle();

                // Initialize new edit
                this.EditNSFWizardViewModel.IsValidating = false;

                switch (this.FormModel.SelectedAction)
                {
                    // Add and Edit both take a fee that the form model selected on an earlier
                    // page; this page does not create the fee itself.
                    case FormMode.Add: this.EditNSFWizardViewModel.ActiveNsfFee = this.GetAddNsfFeeViewModel(); break;

                    case FormMode.Edit: this.EditNSFWizardViewModel.ActiveNsfFee = this.GetEditNsfFeeViewModel(); break;

                    // Any action other than Add or Edit is rejected here, and GetBackPageModelCore
                    // rejects it the same way.
                    default: throw new NotSupportedException(this.FormModel.SelectedAction.ToString());
                }

                // The active fee is assigned first because ActivateNextPopulate runs after it, and
                // Next is re-queried afterwards since CanDoSave may have changed.
                this.EditNSFWizardViewModel.ActivateNextPopulate();
                this.RaiseCanMoveNextChanged();
            }
        }

        /// <summary>
        /// Returns Add NSF Fee View Model.
        /// </summary>
        private Client.ViewModels.Transactions.NsfFeeViewModel GetAddNsfFeeViewModel()
        {
            // Get selected NSF Fee
            var result = this.FormModel.SelectedAddNSFFee;

            return result;
        }

        /// <summary>
        /// Returns Edit NSF Fee View Model.
        /// </summary>
        private Client.ViewModels.Transactions.NsfFeeViewModel GetEditNsfFeeViewModel()
        {
            // Get selected NSF Fee
            var result = this.FormModel.SelectedEditNSFFee;

            return result;
        }

        /// <summary>
        /// Set valid Wizard Edit NSF Page description based on selected action.
        /// </summary>
        private void SetPageTitle()
        {
            switch (this.FormModel.SelectedAction)
            {
                case FormMode.Add: this.Description = ResourceHolder.GetString("TransactionsWizard.EditNSFPage.Add.Description"); break;

                case FormMode.Edit: this.Description = ResourceHolder.GetString("TransactionsWizard.EditNSFPage.Edit.Description"); break;

                default: this.Description = String.Empty; break;
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.MoveNext:

                    // The reversal-named ID field also carries the NSF pay master ID, because the
                    // end page's print command reads it.
                    this.FormModel.LastCompletedReversalPayMasterID = this.EditNSFWizardViewModel.NsfPayMasterID;

                    // A helper is stored only when a misc statement was requested; otherwise any
                    // helper left from an earlier pass stays on the form model.
                    if (this.EditNSFWizardViewModel.IsMiscStatementPostAndCreate)
                        this.FormModel.PostAndCreateHelper =
                            new NSFPostAndCreateMiscStatementHelper(
                                this.EditNSFWizardViewModel.IsMiscStatementPostAndCreate,
                                this.EditNSFWizardViewModel.MiscStatementDueDate,
                                this.EditNSFWizardViewModel.ReversalTranDate,
                                this.EditNSFWizardViewModel.ActiveNsfFee,
                                this.EditNSFWizardViewModel.NsfMasterID,
                                this.EditNSFWizardViewModel.StatementReportListSelection,
                                this.FormModel.Owner);

                    break;

                case MoveDirection.MoveBack:

                    // Clearing to 0 disables printing on the end page, because
                    // CanDoPrintNoticeCommand requires a value above 0.
                    this.FormModel.LastCompletedReversalPayMasterID = 0;
                    break;

                default: break;
            }
        }
        #endregion

        #region Command Handling.

        /// <summary>
        /// Save customer NSF and moves next to next page.
        /// </summary>
        /// <returns>true if operation was successful otherwise false.</returns>
        protected override Boolean ValidateMoveNextCore()
        {
            // Saving happens when Next is pressed; a false result keeps the wizard on this page.
            var result = this.EditNSFWizardViewModel.SaveNSF();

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
                case FormMode.Add: return typeof(TransactionsWizardSelectNSFPayMethodsPageViewModel);
                // An edit started from the transactions list, so Back returns there instead of to
                // the pay-method selection.
                case FormMode.Edit: return typeof(TransactionsWizardTransactionsPageViewModel);

                default: throw new NotSupportedException(this.FormModel.SelectedAction.ToString());
            }
        }
        #endregion
    }
}
