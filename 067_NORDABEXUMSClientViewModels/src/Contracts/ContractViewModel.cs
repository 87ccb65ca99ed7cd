/*
 * Wraps a Contract for editing and derives two money figures from it: the contract cost and the
 * per-installment cost. The contract cost is the initial cost minus the down payment. The
 * installment cost comes from SharedUtilities.CalculatePeriodicPayment, fed with that cost, the
 * rate's interest, the installment count and the number of bill periods per year. Both derived
 * getters write their result back into the model, so reading them keeps Model.ContractCost and
 * Model.InstallmentCost current. Setters of the inputs also raise notifications for the derived
 * properties, and several validation rules name helper boolean properties that hold cross-field
 * checks.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using System;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ConstantsEnum = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Contracts
{
    public class ContractViewModel : ViewModelBase<Contract>
    {

        #region Properties

        public int ContractID
        {
            get { return this.Model.ContractID; }
        }

        [NordabexRequired("rate")]
        public ContractRate ContractRate
        {
            get { return this.Model.ContractRate; }
            set
            {
                if (this.Model.ContractRate != value)
                {
                    this.Model.ContractRate = value;
                    OnPropertyChanged(() => this.ContractRate);
                }
            }
        }



        [NordabexRequired("initial cost")]
        [NordabexRange(0.01, 10000000.00, ClientExceptionName.RangeError, "Initial amount", "$0.01", "$10,000,000.00")]
        public decimal InitialCost
        {
            get { return this.Model.InitialCost; }
            set
            {
                if (this.Model.InitialCost != value)
                {
                    this.Model.InitialCost = value;
                    // ContractCost is announced before InstallmentCost because GetInstallmentCost
                    // reads Model.ContractCost, which is refreshed only when the ContractCost
                    // getter runs; a listener that reads ContractCost on this event updates the
                    // model before InstallmentCost is recomputed.
                    OnPropertyChanged(() => this.ContractCost);
                    OnPropertyChanged(() => this.InitialCost);
                    OnPropertyChanged(() => this.InstallmentCost);
                }
            }
        }

        private bool DownPaymentIsLessThanInitialCost{
            get { return this.DownPaymentCost < this.InitialCost; }
        }

        [NordabexRequired("down payment cost")]
        [NordabexRange(0.00, 10000000.00, ClientExceptionName.RangeError, "Down payment", "$0.00", "$10,000,000.00")]
        [NordabexIsTrueProperty("DownPaymentIsLessThanInitialCost", ClientExceptionName.NotAllowed, "Down payment", "initial amount")]
        public decimal DownPaymentCost
        {
            get { return this.Model.DownPaymentCost; }
            set
            {
                if (this.Model.DownPaymentCost != value)
                {
                    this.Model.DownPaymentCost = value;
                    // Same ordering as in InitialCost, so the refreshed contract cost is in the
                    // model before the installment cost is read.
                    OnPropertyChanged(() => this.ContractCost);
                    OnPropertyChanged(() => this.DownPaymentCost);
                    OnPropertyChanged(() => this.InstallmentCost);
                }
            }
        }

        [NordabexRequired("contract number")]
        [NordabexStringLength(50, ClientExceptionName.MaxLengthExceeded, "Contract number", "50")]
        public string ContractNo
        {
            get { return this.Model.ContractNo; }
            set
            {
                if (this.Model.ContractNo != value)
                {
                    this.Model.ContractNo = value as string;
                    OnPropertyChanged(() => this.ContractNo);
                }
            }
        }

        /// <summary>
        /// The range attribute bounds the count between 1 and Int16.MaxValue, which is 32767.
        /// </summary>
        [NordabexRequired("installment count")]
        [NordabexRange(1, Int16.MaxValue, ClientExceptionName.InvalidValue, "Installment count", "1")]
        public int InstallmentCount
        {
            get { return this.Model.InstallmentCount; }
            set
            {
                if (this.Model.InstallmentCount != value)
                {
                    this.Model.InstallmentCount = value;
                    OnPropertyChanged(() => this.InstallmentCount);
                    OnPropertyChanged(() => this.InstallmentCost);
                }

                // This check runs whether or not the value changed; an entry of 40000 is first
                // stored and announced, then reset in the model to 32767, and a warning box is
                // shown.
                if (this.Model.InstallmentCount > Int16.MaxValue)
                {
                    //worksaround a behavior: numeric updown control does not fire validation upon max value change, if current value > new max
                    this.Model.InstallmentCount = Int16.MaxValue;
                    System.Windows.Forms.MessageBox.Show(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.InvalidValueReset).ToString(), "New Contract Wizard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
            }
        }

        [NordabexRange(0.01, 10000000.00, ClientExceptionName.RangeError, "Installment amount", "$0.01", "$10,000,000.00")]
        public decimal InstallmentCost
        {
            // With a positive count the installment is recalculated on every read and stored into
            // Model.InstallmentCost; with a count of zero or less it returns 0 and leaves the
            // stored value untouched.
            get
            {
                if (this.InstallmentCount > 0)
                {
                    this.Model.InstallmentCost = GetInstallmentCost();
                    return this.Model.InstallmentCost;
                }
                else
                    return 0;
            }
        }

        [NordabexStringLength(200, ClientExceptionName.MaxLengthExceeded, "Notes", "200")]
        public string ContractMemo
        {
            get { return this.Model.ContractMemo; }
            set
            {
                if (this.Model.ContractMemo != value)
                {
                    this.Model.ContractMemo = value;
                    OnPropertyChanged(() => this.ContractMemo);
                }
            }
        }

        [NordabexRange(0.01, 10000000.00, ClientExceptionName.RangeError, "Contract amount", "$0.01", "$10,000,000.00")]
        public decimal ContractCost
        {
            get 
            {
                // Recomputed on every read and written into the model; for example, an initial
                // cost of 1000 minus a down payment of 200 gives 800. The range attribute requires
                // at least 0.01, so a down payment equal to the initial cost makes this 0 and
                // fails validation.
                this.Model.ContractCost = this.InitialCost - this.DownPaymentCost;
                return this.Model.ContractCost;
            }
        }

        [NordabexRequired("start date")]
        public DateTime StartDate
        {
            get { return this.Model.StartDate; }
            set
            {
                if (this.Model.StartDate != value)
                {
                    this.Model.StartDate = value;
                    OnPropertyChanged(() => this.StartDate);
                }
            }
        }

        [NordabexRequired("date created")]
        public DateTime DateCreated
        {
            get { return this.Model.DateCreated; }
            set
            {
                if (this.Model.DateCreated != value)
                {
                    this.Model.DateCreated = value;
                    OnPropertyChanged(() => this.DateCreated);
                }
            }
        }

        [NordabexRequired("user created id")]
        public int UserCreatedID
        {
            // Assumes Model.UserCreated is not null; a null reference here would throw on both get
            // and set.
            get { return this.Model.UserCreated.UserIDNo; }
            set
            {
                if (this.Model.UserCreated.UserIDNo != value)
                {
                    this.Model.UserCreated.UserIDNo = value;
                    OnPropertyChanged(() => this.UserCreatedID);
                }
            }
        }

        [NordabexRequired("customer id")]
        public int CustomerID
        {
            // Assumes Model.Customer is not null, in the same way.
            get { return this.Model.Customer.CustomerID; }
            set
            {
                if (this.Model.Customer.CustomerID != value)
                {
                    this.Model.Customer.CustomerID = value;
                    OnPropertyChanged(() => this.CustomerID);
                }
            }
        }

        public int LocationID
        {
            // Returns 0 instead of throwing when the contract has no service location or that
            // location has no Location object.
            get
            {
                if (this.Model.ServiceLocation != null && this.Model.ServiceLocation.Location != null)
                    return this.Model.ServiceLocation.Location.LocationID;
                else return 0;
            }
        }

        [NordabexIsTrueProperty("ContractTypeIsNotNone", ClientExceptionName.ValueNotSelected)]
        public ContractType ContractType
        {
            get { return this.Model.ContractType; }
            set
            {
                if (this.Model.ContractType != value)
                {
                    this.Model.ContractType = value;
                    OnPropertyChanged(() => this.ContractType);
                }
            }
        }

        [NordabexIsTrueProperty("ContractStatusIsNotNone", ClientExceptionName.ValueNotSelected)]
        public ContractStatus ContractStatus
        {
            get { return this.Model.ContractStatus; }
            set
            {
                if (this.Model.ContractStatus != value)
                {
                    this.Model.ContractStatus = value;
                    OnPropertyChanged(() => this.ContractStatus);
                    // EnableStartDate depends on the status, so its binding is told to re-read it
                    // whenever the status changes.
                    OnPropertyChanged(() => this.EnableStartDate);
                }
            }
        }

        public bool EnableStartDate
        {
            get
            {
                // Only a Pending contract lets the start date be edited.
                return this.ContractStatus == ContractStatus.Pending;
            }
        }

        [NordabexRequired("is void")]
        public bool IsVoid
        {
            get { return this.Model.IsVoid; }
            set
            {
                if (this.Model.IsVoid != value)
                {
                    this.Model.IsVoid = value;
                    OnPropertyChanged(() => this.IsVoid);
                }
            }
        }

        #endregion

        #region Source-related properties

        /// <summary>
        /// Used by the NordabexIsTrueProperty rule on ContractType, so leaving the type at None
        /// reports ValueNotSelected; ContractStatusIsNotNone does the same for the status.
        /// </summary>
        public bool ContractTypeIsNotNone
        {
            get
            {
                return ContractType != ContractType.None;
            }
        }

        public bool ContractStatusIsNotNone
        {
            get
            {
                return ContractStatus != ContractStatus.None;
            }
        }

        #endregion

        #region Constructors

        public ContractViewModel(Contract contract) : base(contract) { }

        #endregion

        #region

        /// <summary>
        /// Calculate installment cost based on Rate (bill period), contract cost and installment count
        /// </summary>

        private decimal GetInstallmentCost()
        {
            // The calculation works in double, and its result is converted back to decimal. For
            // example, a cost of 800 over 12 monthly installments calls CalculatePeriodicPayment
            // with 800, the rate's interest, 12 and 12. A rate with an unrecognised bill period
            // makes this throw from GetNumBillPeriodsPerYear.
            return Convert.ToDecimal(SharedUtilities.CalculatePeriodicPayment((double)this.Model.ContractCost, (double)this.Model.ContractRate.Interest, this.Model.InstallmentCount, GetNumBillPeriodsPerYear(this.Model.ContractRate.Rate.BillPeriod.BillPeriodID)));
        }

        /// <summary>
        /// Maps a bill period id to the number of periods in a year; Quarterly gives 4 and
        /// BiMonthly gives 6. Any id outside the five listed periods throws ArgumentException,
        /// which surfaces from the InstallmentCost getter.
        /// </summary>
        private int GetNumBillPeriodsPerYear(int billPeriodID)
        {
            switch (billPeriodID)
            {
                case (int)(ConstantsEnum.BillPeriod.Monthly):
                    return 12;
                case (int)(ConstantsEnum.BillPeriod.BiMonthly):
                    return 6;
                case (int)(ConstantsEnum.BillPeriod.Quarterly):
                    return 4;
                case (int)(ConstantsEnum.BillPeriod.SemiAnnual):
                    return 2;
                case (int)(ConstantsEnum.BillPeriod.Annual):
                    return 1;
                default:
                    throw new ArgumentException("billPeriodID must be a valid bill period id");
            }
        }

        #endregion
    }
}
