/*
 * Collects the reversal date and the comment on one wizard page and hands them to the shared form
 * model when the user moves forward. Validation is switched off whenever the page is activated and
 * switched back on when the wizard asks whether Next is allowed, so a freshly opened page does not
 * flag the empty comment straight away. Moving back stores nothing, but the page keeps its own
 * values for a later visit.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class TransactionReversalDetailsViewModel : WizardPageViewModel<TransactionReversalWizard>
    {
        public TransactionReversalDetailsViewModel()
        {
            Name = "Transaction Reversal Options";
            Description = "Please choose your transaction reversal options.";

            // Defaults to today at midnight, since DateTime.Now.Date drops the time part.
            ReversalDate = DateTime.Now.Date;
            Comment = string.Empty;

            IsDataAnnotationValidationEnabled = true;
        }

        public DateTime ReversalDate
        {
            get { return _reversalDate; }
            set
            {
                _reversalDate = value;
                this.OnPropertyChanged(() => ReversalDate);
            }
        }
        
        [NordabexRequired(ControlEnumerations.ClientExceptionName.Private_CommentCannotBeBlank, "Comment")]
        public string Comment
        {
            get
            {
                return comment;
            }
            set
            {
                if (comment != value)
                {
                    this.OnPropertyChanging(() => Comment);
                    comment = value;
                    this.OnPropertyChanged(() => Comment);
                    // Tells the wizard that GetCanMoveNextCore may now answer differently, so Next
                    // follows the comment's validity as the user types.
                    RaiseCanMoveNextChanged();
                }
            }
        }

        protected override bool GetCanMoveNextCore()
        {
            //Turn on DataAnnotation validation for this page
            IsDataAnnotationValidationEnabled = true;
            return this.IsValid;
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
            return false;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            //Turn off DataAnnotation validation for Null functionality
            IsDataAnnotationValidationEnabled = false;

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
            // Save form data and return
            switch (Direction)
            {
                // First and Next both save. Back leaves the form model untouched, although the
                // page's own fields still hold the edits if the user returns.
                case MoveDirection.First:
                case MoveDirection.Next:
                    //Store form data 
                    StoreTransactionReversalOptions();
                    break;
                case MoveDirection.Back:
                    break;
            }
        }

        private void StoreTransactionReversalOptions()
        {
            // A new options object replaces any earlier one each time, so after Back and then Next
            // the latest date and comment win.
            FormModel.ReversalTransactionOptions = new ReversalTransactionOptions
            {
                TranDate = this.ReversalDate,
                Comment = this.Comment,
            };
        }

        protected override bool ValidateMoveNextCore()
        {
            if (!this.IsValid)
                return false;

            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        DateTime _reversalDate;
        private string comment;

    }
}
