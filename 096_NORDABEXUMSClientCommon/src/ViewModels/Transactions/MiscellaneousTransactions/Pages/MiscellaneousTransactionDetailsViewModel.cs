/*
 * Backs one page of a miscellaneous-transaction wizard where the user sets the date, comment,
 * amount, service, misc code and adjustment reason. On activation it reads the credit option and
 * any previously saved options from the shared FormModel. On deactivation in the forward direction
 * it writes them back as a new MiscellaneousTransactionOptions object. The Amount setter forces
 * the sign to match IsCredit, so IsCredit must be set before Amount is reassigned. Moving next
 * depends on data-annotation validity plus the extra checks in ValidateMoveNextCore.
 */
#nullable enable annotations
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.MiscCode;
using NORDABEX.UMS.Shared.Models.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Common.ViewModels.Transactions.MiscellaneousTransactions.Pages
{
    public class MiscellaneousTransactionDetailsViewModel : WizardPageViewModel<MiscellaneousTransactionWizard>
    {
        private DateTime _transactionDate;
        private string _comment;
        private decimal _amount;
        private TransactionType _transactionType;
        /// <summary>
        /// These selections can only be replaced through their properties, never cleared, because
        /// each setter ignores null values.
        /// </summary>
        private WizardAdjReasonCode? _selectedAdjReasonCode;
        private WizardMiscCode? _selectedMiscCode;
        private Service? _selectedService;
        private bool _isCredit;

        /// <summary>
        /// When FormModel is null, each read returns a fresh empty list, so items added to it are
        /// not kept.
        /// </summary>
        public List<WizardAdjReasonCode> AdjReasonCodes => FormModel?.AdjReasonCodes ?? new List<WizardAdjReasonCode>();

        public List<WizardMiscCode> MiscCodes => FormModel?.MiscCodes ?? new List<WizardMiscCode>();

        public List<Service> Services => FormModel?.Services ?? new List<Service>();

        public MiscellaneousTransactionDetailsViewModel()
        {
            Name = "Miscellaneous Transaction Options";
            Description = "Please choose your miscellaneous transaction options.";

            //default to todays date
            TransactionDate = DateTime.Now.Date;

            //default to string.empty
            Comment = string.Empty;

            //validations will be enabled for this wizard, we need to be able to disable them until the user tries to move next.
            IsDataAnnotationValidationEnabled = true;
            _isCredit = false;
        }

        ///<inheritdoc/>
        protected override bool GetCanMoveNextCore()
        {
            //validations should be performed when this function is called
            IsDataAnnotationValidationEnabled = true;

            // IsValid reflects the data-annotation checks, which are evaluated only after the flag
            // above is turned back on.
            return IsValid;
        }

        ///<inheritdoc/>
        protected override bool GetCanMoveBackCore()
        {
            return true;
        }

        ///<inheritdoc/>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        ///<inheritdoc/>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        ///<inheritdoc/>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Validation is switched off on entry and switched back on in GetCanMoveNextCore, so
            // annotation errors are evaluated only once moving next is queried.
            IsDataAnnotationValidationEnabled = false;
            IsCredit = FormModel?.SelectedFilterOption == MiscellaneousTransactionOption.Credit;
            // Reassigning Amount reruns the setter's sign rule against the IsCredit value just
            // set, so 25 becomes -25 when the option is Credit.
            Amount = Amount;
            // Saved options are restored only when arriving forward; arriving by Back keeps the
            // page's current values.
            if (Direction != MoveDirection.Next) return;
            if (FormModel?.MiscellaneousTransactionOptions != null)
            {
                TransactionDate = FormModel.MiscellaneousTransactionOptions.TransactionDate;
                Comment = FormModel.MiscellaneousTransactionOptions.Comment;
                SelectedService = FormModel.MiscellaneousTransactionOptions.Service;
                // The misc code is restored before Amount because its setter copies a positive
                // MiscCost into Amount; assigning the stored amount afterwards makes the saved
                // value win.
                SelectedMiscCode = FormModel.MiscellaneousTransactionOptions.Code;
                Amount = FormModel.MiscellaneousTransactionOptions.Amount;
                SelectedAdjReasonCode = FormModel.MiscellaneousTransactionOptions.AdjReasonCode;
            }
            ValidateMoveNextCore();
        }

        ///<inheritdoc/>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            // Only a forward move stores the options, so edits made before moving Back are not
            // written to FormModel.
            if (Direction != MoveDirection.Next) return;

            StoreMiscellaneousTransactionOptions();
        }

        private void StoreMiscellaneousTransactionOptions()
        {
            if (FormModel != null)
            {

                // A new options object replaces any earlier one instead of updating it in place.
                FormModel.MiscellaneousTransactionOptions = new MiscellaneousTransactionOptions()
                {
                    TransactionType = TransactionType,
                    Code = SelectedMiscCode,
                    Comment = Comment,
                    Amount = Amount,
                    TransactionDate = TransactionDate,
                    Service = SelectedService,
                    AdjReasonCode = SelectedAdjReasonCode
                };
            }
        }

        ///<inheritdoc/>
        protected override bool ValidateMoveNextCore()
        {
            // Returns false as soon as any condition holds. For example, a credit with no
            // adjustment reason selected blocks the move when the company option requires reason
            // codes, as does a selected service or misc code whose ID is zero or negative.
            return
                !new[]
                {
                    (IsCredit && CompanyOptions.Instance.RequireAdjustmentReasonCodes && SelectedAdjReasonCode == null),
                    (SelectedService != null && SelectedService.ServiceID <= 0),
                    (SelectedMiscCode != null && SelectedMiscCode.MiscCodeID <= 0),
                    !IsValid
                }.Any(c => c);
        }

        ///<inheritdoc/>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        public bool IsCredit
        {
            get => _isCredit;
            set
            {
                // There is no equality check, so every assignment raises PropertyChanged,
                // including the one in OnActivated.
                _isCredit = value;
                OnPropertyChanged(nameof(IsCredit));
            }
        }

        [NordabexRequired(ControlEnumerations.ClientExceptionName.MustBeZeroOrGreater, nameof(SelectedMiscCode))]
        public WizardMiscCode? SelectedMiscCode
        {
            get => _selectedMiscCode;
            set
            {
                // A null value leaves the previous code in place but still raises PropertyChanged
                // for the unchanged selection.
                if (value != null)
                {
                    _selectedMiscCode = value;
                    // The copied cost passes through the Amount setter, so a MiscCost of 10
                    // becomes -10 when IsCredit is true. A cost of zero or less leaves Amount
                    // unchanged.
                    if (value.MiscCost > 0)
                        Amount = value.MiscCost;
                    RaiseCanMoveNextChanged();
                }
                OnPropertyChanged(nameof(SelectedMiscCode));
            }
        }

        public WizardAdjReasonCode? SelectedAdjReasonCode
        {
            get => _selectedAdjReasonCode;
            set
            {
                // Unlike SelectedMiscCode, a null value here raises no notification at all.
                if (value != null)
                {
                    _selectedAdjReasonCode = value;
                    OnPropertyChanged(nameof(SelectedAdjReasonCode));
                    RaiseCanMoveNextChanged();
                }
            }
        }

        [NordabexRequired(ControlEnumerations.ClientExceptionName.MustBeZeroOrGreater, nameof(SelectedService))]
        public Service? SelectedService
        {
            get => _selectedService;
            set
            {
                if (value != null)
                {
                    _selectedService = value;
                    OnPropertyChanged(nameof(SelectedService));
                    RaiseCanMoveNextChanged();
                }
            }
        }

        public string? Comment
        {
            get => _comment;
            set
            {
                // Notifications fire only on an actual change, so assigning the same comment does
                // nothing.
                if (_comment != value)
                {
                    OnPropertyChanging(() => Comment);
                    _comment = value;
                    OnPropertyChanged(() => Comment);
                    RaiseCanMoveNextChanged();
                }
            }
        }

        public DateTime TransactionDate
        {
            get => _transactionDate;
            set
            {
                _transactionDate = value;
                OnPropertyChanged(() => TransactionDate);
            }
        }

        [NordabexRequired(ControlEnumerations.ClientExceptionName.MustBeZeroOrGreater, nameof(Amount))]
        public decimal Amount
        {
            get => _amount;
            set
            {
                // A credit keeps the amount at zero or below, and any other option keeps it at
                // zero or above. For example, -5 becomes 5 when not a credit, and zero passes
                // through unchanged.
                if (IsCredit && value > 0)
                {
                    value = -value;
                }

                if (!IsCredit && value < 0)
                {
                    value = -value;
                }

                _amount = value;
                OnPropertyChanged(nameof(Amount));
                RaiseCanMoveNextChanged();
            }
        }

        public TransactionType TransactionType
        {
            get => _transactionType;
            set
            {
                _transactionType = value;
                OnPropertyChanged(nameof(TransactionType));
            }
        }
    }
}
