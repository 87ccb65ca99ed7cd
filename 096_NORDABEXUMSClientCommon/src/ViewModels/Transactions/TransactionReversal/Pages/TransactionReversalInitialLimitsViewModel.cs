/*
 * First wizard page: it picks the filter kind from a fixed option list, a numeric filter id and a
 * deposit flag, and routes the wizard from them. The selected option lives directly on the shared
 * form model. The id text and the flag stay in this page until it is deactivated, when a parsable
 * id and the flag are copied across. GetNextPageModelCore sends session filters to the
 * limit-options page and every other choice, including no selection, to the review page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Common.Limits;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.TransactionReversal.Pages
{
    public class TransactionReversalInitialLimitsViewModel : WizardPageViewModel<TransactionReversalWizard>
    {
        public TransactionReversalInitialLimitsViewModel()
        {
            Name = "Initial Limit Options";
            Description = "Please choose initial filter.";
            filterOptions = TransactionReversalFilterOption.GetOptions();
        }

        /// <summary>
        /// Backed by the form model rather than a field. IsTranMaster is derived from it, so both
        /// change notifications are raised together.
        /// </summary>
        public TransactionReversalFilterOption SelectedFilterOption
        {
            get
            {
                return FormModel.SelectedFilterOption;
            }
            set
            {
                if (FormModel.SelectedFilterOption != value)
                {
                    this.OnPropertyChanging(() => SelectedFilterOption);
                    FormModel.SelectedFilterOption = value;
                    this.OnPropertyChanged(() => SelectedFilterOption);
                    this.OnPropertyChanged(() => IsTranMaster);
                }
            }
        }

        /// <summary>
        /// The attribute refers to FilterIdIsValid by a name string, so a rename of that property
        /// must keep this text in step.
        /// </summary>
        [NordabexIsTruePropertyAttribute("FilterIdIsValid", ControlEnumerations.ClientExceptionName.Private_FilterIdMustBeANumber)]
        public string FilterId
        {
            get
            {
                return filterId;
            }
            set
            {
                if (filterId != value)
                {
                    this.OnPropertyChanging(() => FilterId);
                    filterId = value;
                    this.OnPropertyChanged(() => FilterId);
                    // Lets the wizard re-evaluate Next after each edit, because validity depends
                    // on whether the text parses.
                    RaiseCanMoveNextChanged();
                }
            }
        }

        public bool IsDeposit
        {
            get
            {
                return isDeposit;
            }
            set
            {
                if (isDeposit != value)
                {
                    this.OnPropertyChanging(() => IsDeposit);
                    isDeposit = value;
                    this.OnPropertyChanged(() => IsDeposit);
                }
            }
        }

        public bool IsTranMaster
        {
            get
            {
                // True only for the transaction-number filter, where the deposit flag later
                // chooses deposit or withdrawal in the wizard's GetLimit.
                return SelectedFilterOption.ServerOption == TransactionReversalOption.TransactionNumber;
            }
        }

        public bool FilterIdIsValid
        {
            get
            {
                long filterNumber;
                // Accepts any text long.TryParse takes: "42" and "-7" pass, while "", null, "4.2"
                // or a value beyond the Int64 range fail.
                return long.TryParse(filterId, out filterNumber);
            }
        }

        private string filterId;
        private bool isDeposit;
        private readonly IEnumerable<TransactionReversalFilterOption> filterOptions;
        public IEnumerable<TransactionReversalFilterOption> FilterOptions
        {
            get { return filterOptions; }
        }

        protected override Type GetNextPageModelCore()
        {
            return SelectedFilterOption != null && SelectedFilterOption.ServerOption == TransactionReversalOption.Sessions ? typeof(TransactionReversalLimitOptionViewModel) : typeof(TransactionReversalReviewViewModel);
        }

        protected override bool GetCanCancelCore()
        {
            return true;
        }

        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        protected override bool GetCanMoveNextCore()
        {
            //Turn on DataAnnotation validation for this page
            IsDataAnnotationValidationEnabled = true;
            return this.IsValid;
        }

        protected override void OnActivated(MoveDirection Direction)
        {
            //Turn off DataAnnotation validation for Null functionality
            IsDataAnnotationValidationEnabled = false;

            if (FormModel.SelectedFilterOption == null)
            {
                // Defaults to the first option on first entry, which needs GetOptions to return at
                // least one item. The assignment goes to the form model directly, so no change
                // notification is raised here.
                FormModel.SelectedFilterOption = filterOptions.First();
            }
        }

        protected override void OnDeactivated(MoveDirection Direction)
        {
            long filterNumber;
            // Runs for any direction. If the text does not parse, the form model keeps its
            // previous FilterId and IsDeposit.
            if (long.TryParse(filterId, out filterNumber))
            {
                FormModel.FilterId = filterNumber;
                FormModel.IsDeposit = isDeposit;
            }
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }
    }
}
