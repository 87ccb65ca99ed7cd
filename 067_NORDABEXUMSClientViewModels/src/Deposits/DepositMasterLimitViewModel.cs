/*
 * Backs one line of a deposit master operation in the client, wrapping a DepositMasterLimit model
 * and a DepositMasterViewModel parent that holds the shared deposit figures. Properties backed by
 * the model write through only when the value changes. IsAllCustomers, IsAllLocations and Action
 * live only in this view model. Action decides the derived flags IsRefund, IsAmountApplicable,
 * CanOverride and IsSelectionAvailable, and it also picks the rule the indexer validates with.
 * Most derived getters and validators read Parent, so a non-null parent must be supplied.
 */
using System;
using System.Text;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

#pragma warning disable 1591

namespace NORDABEX.UMS.Client.ViewModels.Deposits
{
    [Serializable]
    public class DepositMasterLimitViewModel : ViewModelBase<DepositMasterLimit>
    {
        private bool _isAllCustomers;
        private bool _isAllLocations;
        /// <summary>
        /// Holds the default DepositMasterAction until Action or IsRefund is set; it is never
        /// written to the model.
        /// </summary>
        private DepositMasterAction _action;
        /// <summary>
        /// Read by IsRefund, IsSelectionAvailable, IsManualApplication, CanOverride,
        /// IsAmountApplicable and the validators; a null parent makes each of them throw.
        /// </summary>
        private DepositMasterViewModel _parent;

        #region Constructors

        public DepositMasterLimitViewModel(DepositMasterLimit model, DepositMasterViewModel parent) : base(model) { _parent = parent; }

        #endregion

        #region Properties

        public DepositMasterViewModel Parent
        {
            get { return _parent; }
            private set { _parent = value; }
        }

        public int DepositMasterID
        {
            get { return Model.DepositMasterID; }
            set
            {
                if (Model.DepositMasterID != value)
                {
                    Model.DepositMasterID = value;
                    OnPropertyChanged(() => DepositMasterID);
                }
            }
        }

        public DateTime TranDate
        {
            get { return Model.TranDate; }
            set
            {
                if (Model.TranDate != value)
                {
                    Model.TranDate = value;
                    OnPropertyChanged(() => TranDate);
                }
            }
        }

        public bool IsInterest
        {
            get { return Model.IsInterest; }
            set
            {
                if (Model.IsInterest != value)
                {
                    Model.IsInterest = value;
                    OnPropertyChanged(() => IsInterest);
                }
            }
        }

        public decimal Amount
        {
            get { return Model.Amount; }
            set
            {
                if (Model.Amount != value)
                {
                    Model.Amount = value;
                    OnPropertyChanged(() => Amount);
                }
            }
        }

        public bool IsAutoPost
        {
            get { return Model.IsAutoPost; }
            set
            {
                if (Model.IsAutoPost != value)
                {
                    Model.IsAutoPost = value;
                    OnPropertyChanged(() => IsAutoPost);
                }
            }
        }

        public int? CustomerID
        {
            get { return Model.CustomerID; }
            set
            {
                if (Model.CustomerID != value)
                {
                    Model.CustomerID = value;
                    OnPropertyChanged(() => CustomerID);
                }
            }
        }

        public int? LocationID
        {
            get { return Model.LocationID; }
            set
            {
                if (Model.LocationID != value)
                {
                    Model.LocationID = value;
                    OnPropertyChanged(() => LocationID);
                }
            }
        }

        public bool IsAllLocations
        {
            get { return _isAllLocations; }
            set
            {
                if (_isAllLocations != value)
                {
                    _isAllLocations = value;
                    OnPropertyChanged(() => IsAllLocations);
                }
            }
        }

        public bool IsAllCustomers
        {
            get { return _isAllCustomers; }
            set
            {
                if (_isAllCustomers != value)
                {
                    _isAllCustomers = value;
                    OnPropertyChanged(() => IsAllCustomers);
                }
            }
        }

        public DepositMasterAction Action
        {
            get { return _action; }
            set
            {
                if (_action != value)
                {
                    _action = value;
                    // The four flags after Action are computed from it, so each is re-announced
                    // here; without this, bound controls would keep showing the values for the
                    // previous action.
                    OnPropertyChanged(() => Action);
                    OnPropertyChanged(() => IsRefund);
                    OnPropertyChanged(() => IsAmountApplicable);
                    OnPropertyChanged(() => CanOverride);
                    OnPropertyChanged(() => IsSelectionAvailable);
                }
            }
        }

        public bool IsRefund
        {
            get { return (Action == DepositMasterAction.Refund); }
            set
            {
                // True selects Refund and false selects Apply. When Action is Adjust, IsRefund is
                // already false, so setting it to false changes nothing.
                if (IsRefund != value)
                {
                    // Writes the field directly instead of going through the Action setter, then
                    // copies the new action to Parent.Action. Because of this, only the derived
                    // flags below are announced and Action itself is not.
                    _action = (value) ? DepositMasterAction.Refund : DepositMasterAction.Apply;
                    Parent.Action = Action;
                    OnPropertyChanged(() => IsRefund);
                    OnPropertyChanged(() => IsAmountApplicable);
                    OnPropertyChanged(() => CanOverride);
                    OnPropertyChanged(() => IsSelectionAvailable);
                }
            }
        }

        public bool IsSelectionAvailable
        {
            // Example: Refund with Parent.IsApplyEligible false and IsManualApplication true gives
            // true, while Adjust always gives false.
            get { return (Action == DepositMasterAction.Apply || Action == DepositMasterAction.Refund) && (Parent.IsApplyEligible || IsManualApplication); }
        }

        public bool IsManualApplication
        {
            // Read live from Parent.Deposit, so this class raises no notification when that flag
            // changes.
            get { return Parent.Deposit.IsManualApplication; }
        }

        public bool IsManualOverride
        {
            get { return Model.IsManualOverride; }
            set
            {
                if (Model.IsManualOverride != value)
                {
                    Model.IsManualOverride = value;
                    // IsAmountApplicable reads IsManualOverride in the eligible manual-application
                    // Apply case, so it is re-announced.
                    OnPropertyChanged(() => IsManualOverride);
                    OnPropertyChanged(() => IsAmountApplicable);
                    OnPropertyChanged(() => IsSelectionAvailable);
                }
            }
        }

        public bool CanOverride
        {
            get 
            { 
                // Exactly the case in which IsAmountApplicable defers to IsManualOverride, so
                // offering an override is what makes the amount editable.
                return Action == DepositMasterAction.Apply && Parent.IsApplyEligible && IsManualApplication; } 
        }

        public bool IsAmountApplicable
        {
            get
            {
                // Increase, Refund and Adjust always take an amount. For Apply, a deposit that is
                // not apply-eligible needs one only when it is a manual application, and an
                // eligible manual deposit needs one only when it is overridden. An eligible
                // non-manual Apply, and every other action such as Interest, returns false.
                if (Action == DepositMasterAction.Increase || Action == DepositMasterAction.Refund || Action == DepositMasterAction.Adjust) return true;

                if (Action == DepositMasterAction.Apply)
                {
                    if (!Parent.IsApplyEligible) return IsManualApplication;
                    if (IsManualApplication) return IsManualOverride;
                }

                return false;
            }
        }
        #endregion

        #region Data Validation and Error Handling

        public override string this[string columnName]
        {
            get
            {
                if (!IsDataAnnotationValidationEnabled) return null;

                // A null or empty column name validates every column and keeps columnName.Equals
                // from being called on null.
                var allColumns = string.IsNullOrEmpty(columnName);
                var msg = base[columnName];
                var sb = new StringBuilder();

                if (!string.IsNullOrEmpty(msg)) sb.AppendInNewLine(msg);

                // Interest, Apply and Refund share one rule. Any action without a case here gets
                // only the base message, and an empty result means the data is valid.
                switch (Action)
                {
                    case DepositMasterAction.Transfer: IsValidDepositTransfer(allColumns, columnName, sb); break;
                    case DepositMasterAction.Increase: IsValidDepositIncrease(allColumns, columnName, sb); break;
                    case DepositMasterAction.Interest:
                    case DepositMasterAction.Apply:
                    case DepositMasterAction.Refund:
                        IsValidDepositProcess(allColumns, columnName, sb); break;
                    case DepositMasterAction.Adjust: IsValidDepositAdjustment(allColumns, columnName, sb); break;
                    case DepositMasterAction.Void: IsValidDepositVoid(allColumns, columnName, sb); break;
                    default: break;
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Amount is a signed change added to Parent.DepositAmount. With a DepositAmount of 50, an
        /// Amount of -60 fails (the result would be -10), while -50 passes (the result is 0). Zero
        /// is rejected before this check.
        /// </summary>
        private void IsValidDepositAdjustment(bool allColumns, string columnName, StringBuilder sb)
        {
            if (allColumns || columnName.Equals("Amount"))
            {
                if (Amount == 0) sb.AppendInNewLine("Please specify the adjustment amount.");

                else if (Amount + Parent.DepositAmount < 0)
                    sb.AppendInNewLine(string.Format("Credit adjustment cannot exceed ({0:c})", Parent.DepositAmount));
            }
        }

        private void IsValidDepositIncrease(bool allColumns, string columnName, StringBuilder sb)
        {
            if (allColumns || columnName.Equals("Amount"))
            {
                // Because of the else-if chain, only the first failing rule reports, so an
                // Increase amount must be strictly positive.
                if (Amount == 0) sb.AppendInNewLine("Please specify the deposit amount.");
                else if (Amount < 0) sb.AppendInNewLine("Deposit amount cannot be negative.");
            }
        }

        private void IsValidDepositVoid(bool allColumns, string columnName, StringBuilder sb)
        {

        }

        private void IsValidDepositProcess(bool allColumns, string columnName, StringBuilder sb)
        {
            // These checks run only when an amount applies, so an eligible non-manual Apply with
            // Amount 0 passes.
            if(IsAmountApplicable)
            {
                // The limit is the negated sum of both holdings. With DepositHolding -80 and
                // InterestHolding -20 the limit is 100, so an Amount of 100 passes and 100.01
                // fails.
                if(allColumns || columnName.Equals("Amount"))
                {
                    if(Amount == 0) sb.AppendInNewLine("Please specify the amount.");
                    else if(Amount < 0) sb.AppendInNewLine("Amount cannot be negative.");
                    else if(Amount > -(Parent.DepositHolding + Parent.InterestHolding))
                        sb.AppendInNewLine(string.Format("Amount cannot exceed the holding amount ({0:c})",-(Parent.DepositHolding + Parent.InterestHolding)));
                }
            }
        }

        private void IsValidDepositTransfer(bool allColumns, string columnName, StringBuilder sb)
        {

        }
        #endregion
    }
}

#pragma warning restore 1591
