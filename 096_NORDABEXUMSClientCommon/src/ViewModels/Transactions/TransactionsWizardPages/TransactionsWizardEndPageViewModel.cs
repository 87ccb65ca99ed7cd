namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionsWizardPages
{
    #region Namespaces

    using System;
    using System.Windows;
    using System.Windows.Input;

    using NORDABEX.UMS.Client.Common.ViewModels.Reports;
    using NORDABEX.UMS.Client.Common.ViewModels.Transactions.SelectTransaction;

    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Wizards;

    using NORDABEX.UMS.Client.Utils;
    using static NORDABEX.UMS.Client.Utils.Enumerations;

    using NORDABEX.UMS.ExceptionManager;

    using NORDABEX.UMS.FWK.UI;

    #endregion


    /// <summary>
    /// Represents End Page of the Transactions Wizard.
    /// </summary>
    public class TransactionsWizardEndPageViewModel : WizardPageViewModel
    {
        #region Fields

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel.PrintNoticeCommand"/>
        /// </summary>
        private readonly DelegateCommand _PrintNoticeCommand;

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel.NewTransactionTypeCommand"/>
        /// </summary>
        private readonly DelegateCommand _NewTransactionTypeCommand;

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel.AddSameTransactionTypeCommand"/>
        /// </summary>
        private readonly DelegateCommand _AddSameTransactionTypeCommand;

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel.EditSameTransactionTypeCommand"/>
        /// </summary>
        private readonly DelegateCommand _EditSameTransactionTypeCommand;
        #endregion

        #region Properties

        /// <summary>
        /// Transactions Wizard Form Model (lazy get cast from base <see cref="TransactionsWizardEndPageViewModel.FormModel"/>).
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
        /// <see cref="TransactionsWizardEndPageViewModel._PrintNoticeCommand"/>
        /// </summary>
        public ICommand PrintNoticeCommand
        {
            get { return this._PrintNoticeCommand; }
        }

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel._NewTransactionTypeCommand"/>
        /// </summary>
        public ICommand NewTransactionTypeCommand
        {
            get { return this._NewTransactionTypeCommand; }
        }

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel._AddSameTransactionTypeCommand"/>
        /// </summary>
        public ICommand AddSameTransactionTypeCommand
        {
            get { return this._AddSameTransactionTypeCommand; }
        }

        /// <summary>
        /// <see cref="TransactionsWizardEndPageViewModel._EditSameTransactionTypeCommand"/>
        /// </summary>
        public ICommand EditSameTransactionTypeCommand
        {
            get { return this._EditSameTransactionTypeCommand; }
        }

        /// <summary>
        /// Gets a value indicating the Selected End Page used to open next page.
        /// </summary>
        private TransactionsWizardEndPageType TransactionsWizardEndPageType { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Default CTOR for Transactions Wizard End Page View Model
        /// </summary>
        public TransactionsWizardEndPageViewModel() 
            : base()
        {
            // Each command re-checks its own CanDo predicate when executed, so an invocation while
            // the command is disabled does nothing.
            this._PrintNoticeCommand = new DelegateCommand(this.DoPrintNoticeCommand, this.CanDoPrintNoticeCommand);
            this._NewTransactionTypeCommand = new DelegateCommand(this.DoNewTransactionTypeCommand, this.CanDoNewTransactionTypeCommand);
            this._AddSameTransactionTypeCommand = new DelegateCommand(this.DoAddSameTransactionTypeCommand, this.CanDoAddSameTransactionTypeCommand);
            this._EditSameTransactionTypeCommand = new DelegateCommand(this.DoEditSameTransactionTypeCommand, this.CanDoEditSameTransactionTypeCommand);
        }
        #endregion

        #region Command Handling

        /// <summary>
        /// Fire Print Notice command (<see cref="TransactionsWizardEndPageViewModel.PrintNoticeCommand"/>)
        /// </summary>
        private void DoPrintNoticeCommand()
        {
            if (!this.CanDoPrintNoticeCommand())
                return;

            // This check is covered by CanDoPrintNoticeCommand, which already requires an ID
            // greater than 0.
            if (this.FormModel.LastCompletedReversalPayMasterID == 0)
                return;

            // Configure wait cursor
            base.UseWaitCursor = true;

            // Errors are shown in a message box rather than rethrown, and the finally block
            // restores the cursor on every path.
            try
            {
                TransactionsWizardFormViewModel.PrintNsfNotice(
                    this.FormModel.LastCompletedReversalPayMasterID,
                    base.Owner);
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(base.Owner, CustomMessage.Get(ex), base.Name);
                return;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(base.Owner, CustomMessage.Get(ex, ErrorType.Error), base.Name);
                return;
            }
            finally
            {
                // Configure wait cursor
                base.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Gets a value indicating if Print Notice command can be executed.
        /// </summary>
        /// <returns>true if Print Notice command can be executed otherwise false.</returns>
        private bool CanDoPrintNoticeCommand()
        {
            // Printing is offered only for NSF, and only after a transaction was completed with a
            // positive pay master ID.
            return this.SelectedTransactionsWizardType == TransactionsType.NSF
                && this.FormModel.LastCompletedReversalPayMasterID > 0;
        }

        /// <summary>
        /// Fire New Transaction Type command (<see cref="TransactionsWizardEndPageViewModel.NewTransactionTypeCommand"/>)
        /// </summary>
        private void DoNewTransactionTypeCommand()
        {
            if (!this.CanDoNewTransactionTypeCommand())
                return;

            // The choice is stored before the page-advance request because GetNextPageModelCore
            // reads it to pick the target page.
            this.TransactionsWizardEndPageType = TransactionsWizardEndPageType.NewTransactionType;
            this.RaiseRequestNextPage();
        }

        /// <summary>
        /// Gets a value indicating if New Transaction Type command can be executed.
        /// </summary>
        /// <returns>true if New Transaction Type command can be executed otherwise false.</returns>
        private bool CanDoNewTransactionTypeCommand()
        {
            return true;
        }

        /// <summary>
        /// Fire Add Same Transaction Type command (<see cref="TransactionsWizardEndPageViewModel.AddSameTransactionTypeCommand"/>)
        /// </summary>
        private void DoAddSameTransactionTypeCommand()
        {
            if (!this.CanDoAddSameTransactionTypeCommand())
                return;

            this.TransactionsWizardEndPageType = TransactionsWizardEndPageType.AddSameTransactionType;
            this.RaiseRequestNextPage();
        }

        /// <summary>
        /// Gets a value indicating if Add Same Transaction Type command can be executed.
        /// </summary>
        /// <returns>true if Add Same Transaction Type command can be executed otherwise false.</returns>
        private bool CanDoAddSameTransactionTypeCommand()
        {
            return true;
        }

        /// <summary>
        /// Fire Edit Same Transaction Type command (<see cref="TransactionsWizardEndPageViewModel.EditSameTransactionTypeCommand"/>)
        /// </summary>
        private void DoEditSameTransactionTypeCommand()
        {
            if (!this.CanDoEditSameTransactionTypeCommand())
                return;

            this.TransactionsWizardEndPageType = TransactionsWizardEndPageType.EditSameTransactionType;
            this.RaiseRequestNextPage();
        }

        /// <summary>
        /// Gets a value indicating if Edit Same Transaction Type command can be executed.
        /// </summary>
        /// <returns>true if Edit Same Transaction Type command can be executed otherwise false.</returns>
        private bool CanDoEditSameTransactionTypeCommand()
        {
            return true;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gets a value indicating if Next button should be enabled and Finish button hidden on this wizard page.
        /// </summary>
        /// <returns>true if Next button should be enabled and Finish button hidden otherwise false.</returns>
        protected override Boolean GetCanMoveNextCore()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating if Back button should be enabled on this wizard page.
        /// </summary>
        /// <returns>true if Back button should be enabled otherwise false.</returns>
        protected override Boolean GetCanMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating if Finish button should be enabled and Next button hidden on this wizard page.
        /// </summary>
        /// <returns>true if Finish button should be enabled and Next button hidden otherwise false.</returns>
        protected override Boolean GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating if Cancel button should be enabled on this wizard page.
        /// </summary>
        /// <returns>true if Cancel button should be enabled otherwise false.</returns>
        protected override Boolean GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating if Back button should be visible on this wizard page.
        /// </summary>
        /// <returns>true if Back button should be visible otherwise false.</returns>
        protected override Boolean GetShowBackButton()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating if Cancel button should be visible on this wizard page.
        /// </summary>
        /// <returns>true if Cancel button should be visible otherwise false.</returns>
        protected override Boolean GetShowCancelButton()
        {
            return false;
        }

        /// <summary>
        /// Gets a value indicating if Next button should be visible on this wizard page.
        /// </summary>
        /// <returns>true if Next button should be visible otherwise false.</returns>
        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            // Next and Finish are hidden here; leaving this page goes through the command buttons,
            // which raise RaiseRequestNextPage.
            return PageVisibilityOverride.Hide;
        }

        /// <summary>
        /// Gets a value indicating if Finish button should be visible on this wizard page.
        /// </summary>
        /// <returns>true if Finish button should be visible otherwise false.</returns>
        protected override PageVisibilityOverride GetShowFinishButtonOverride()
        {
            return PageVisibilityOverride.Hide;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.MoveNext)
            {
                this.SetPageTitle();

                // The misc statement is posted on arrival, after the save, and only when the
                // helper exists and the user asked for it.
                if (this.FormModel.PostAndCreateHelper != null
                    && this.FormModel.PostAndCreateHelper.IsMiscStatementPostAndCreate)
                {
                    this.FormModel.PostAndCreateHelper.PostAndCreateMiscStatementProcess();
                }

                // Bound views are notified so that NSF-only elements such as the print command
                // refresh.
                this.OnPropertyChanged(() => this.SelectedTransactionsWizardType);
            }
        }

        /// <summary>
        /// Set valid Wizard End Page description based on selected action.
        /// </summary>
        private void SetPageTitle()
        {
            switch (this.SelectedTransactionsWizardType)
            {
                case TransactionsType.Reversal:
                    this.Name = ResourceHolder.GetString("TransactionsWizard.EndPage.Reversal.Title");
                    this.Description = ResourceHolder.GetString("TransactionsWizard.EndPage.Reversal.Description");
                    break;

                case TransactionsType.NSF:
                    this.Name = ResourceHolder.GetString("TransactionsWizard.EndPage.NSF.Title");
                    this.Description = ResourceHolder.GetString("TransactionsWizard.EndPage.NSF.Description");
                    break;

                // Only Reversal and NSF are supported, so any other type throws before the page
                // shows.
                default: throw new NotSupportedException(this.SelectedTransactionsWizardType.ToString());
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
        }
        #endregion

        #region Command Handling.

        /// <summary>
        /// Saves selection and moves next to next page.
        /// </summary>
        /// <returns>true if operation was successful otherwise false.</returns>
        protected override Boolean ValidateMoveNextCore()
        {
            return true;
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
            // The value stays at its default until one of the commands sets it; if it matches no
            // case, this throws.
            switch (this.TransactionsWizardEndPageType)
            {
                case TransactionsWizardEndPageType.NewTransactionType: return typeof(TransactionsWizardStartPageViewModel);
                case TransactionsWizardEndPageType.AddSameTransactionType: return typeof(TransactionsWizardSelectAccountPaymentPageViewModel);
                case TransactionsWizardEndPageType.EditSameTransactionType: return typeof(TransactionsWizardTransactionsPageViewModel);

                default: throw new NotSupportedException(this.TransactionsWizardEndPageType.ToString());
            }
        }
        #endregion
    }
}
