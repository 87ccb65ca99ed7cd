/*
 * Edits how much of a payment goes to one transaction for a service. Checks keep the applied
 * amount from being negative, from exceeding the balance, and from overpaying a deposit. Most
 * setters write straight into the wrapped TranBalanceEntry and raise notifications only on a real
 * change. Setters of Balance, CurrentDue, AppliedAmount and IsDeposit also announce the derived
 * values that depend on them, so the validation attributes and the percentage refresh together.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.FWK.UI;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class TranBalanceEntryViewModel : ViewModelBase<TranBalanceEntry>, IBalanceEntryViewModel
	{
		#region Properties
		#region ServiceID
		public Int32 ServiceID { get { return Model.ServiceID; } }
		#endregion

		#region ServiceLocationID
		public Int32 ServiceLocationID { get { return Model.ServiceLocationID; } }
		#endregion

		#region ServiceName
		public String ServiceName
		{
			get { return Model.ServiceName; }
			set
			{
				if (Model.ServiceName != value)
				{
					Model.ServiceName = value;
					OnPropertyChanged(() => ServiceName);
				}
			}
		}
		#endregion

		#region Balance
		public Decimal Balance
		{
			get { return Model.Balance; }
			set
			{
				if (Model.Balance != value)
				{
					Model.Balance = value;
					OnPropertyChanged(() => Balance);
					OnPropertyChanged(() => AppliedLessThanOrEqualBalance);
					// A change in Balance can flip both checks, so both are announced.
					OnPropertyChanged(() => AppliedAmountSetToOverPayDeposit);
				}
			}
		}
		#endregion

		#region CurrentDue
		public Decimal CurrentDue
		{
			get { return Model.CurrentDue; }
			set
			{
				if (Model.CurrentDue != value)
				{
					Model.CurrentDue = value;
					OnPropertyChanged(() => CurrentDue);
					// The percentage divides by CurrentDue, so it must be announced again here.
					OnPropertyChanged(() => PercentageOfCurrentDueApplied);
				}
			}
		}
		#endregion

		#region AppliedLessThanOrEqualBalance
		/// <summary>
		/// Private, yet named by string in the attribute on AppliedAmount; equal amounts pass, e.g.
		/// applied 100 with balance 100 gives true and 100.01 gives false.
		/// </summary>
		private Boolean AppliedLessThanOrEqualBalance
		{
			get
			{
				return this.AppliedAmount <= this.Balance;
			}
		}
		#endregion
		#region AppliedAmountSetToOverPayDeposit
		public Boolean AppliedAmountSetToOverPayDeposit
		{
			get
			{
				return IsDeposit && AppliedAmount > Balance;
			}
		}
		#endregion
		#region AppliedAmount
		/// <summary>
		/// The attribute arguments name the properties to check as strings, so renaming
		/// AppliedLessThanOrEqualBalance or AppliedAmountSetToOverPayDeposit breaks these checks
		/// without a build error.
		/// </summary>
		[NordabexRange(0, double.MaxValue, ClientExceptionName.AppliedAmountCanNotBeNegativeMessage, "Applied amount", "zero")]
		[NordabexIsTrueProperty("AppliedLessThanOrEqualBalance", ClientExceptionName.AppliedAmountMustBeLessThanCurrentDue, "Applied Amount", "Total Due")]
		[NordabexIsFalseProperty("AppliedAmountSetToOverPayDeposit", ClientExceptionName.DepositCannotBeOverpaidMessage)]
		public Decimal AppliedAmount
		{
			get { return Model.AppliedAmount; }
			set
			{
				if (Model.AppliedAmount != value)
				{
					Model.AppliedAmount = value;
					OnPropertyChanged(() => AppliedAmount);
					// AppliedAmount feeds the percentage and both checks, so all three are
					// announced after the model is written.
					OnPropertyChanged(() => PercentageOfCurrentDueApplied);
					OnPropertyChanged(() => AppliedLessThanOrEqualBalance);
					OnPropertyChanged(() => AppliedAmountSetToOverPayDeposit);
				}
			}
		}
		#endregion

		#region TranType
		public TranType TranType
		{
			get { return Model.TranType; }
			set
			{
				if (Model.TranType != value)
				{
					Model.TranType = value;
					OnPropertyChanged(() => TranType);
				}
			}
		}
		public String TranTypeDescription
		{
			get
			{
				// With no transaction type, the description is null rather than an error.
				if (Model.TranType != null)
				{
					return Model.TranType.TranTypeDescription; ;
				}

				return null;
			}
		}

		#endregion

		#region TranDate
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
		#endregion

		#region TranID
		public Int64 TranID
		{
			get { return Model.TranID; }
			set
			{
				if (Model.TranID != value)
				{
					Model.TranID = value;
					OnPropertyChanged(() => TranID);
				}
			}
		}
		#endregion

		#region Amount
		public Decimal Amount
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
		#endregion

		#region LocationNo
		public String LocationNo
		{
			get { return Model.LocationNo; }
			set
			{
				if (Model.LocationNo != value)
				{
					Model.LocationNo = value;
					OnPropertyChanged(() => LocationNo);
				}
			}
		}

		public string ShortLocationNo
		{
			// Trims the same way as the service entry, e.g. " 0045" gives "45"; LocationNo must be
			// non-null.
			get { return Model.LocationNo.Trim().TrimStart(new char[] { '0' }); }
		}

		#endregion
		#region PercentaceOfCurrentDueApplied
		public Decimal PercentageOfCurrentDueApplied
		{
			get
			{
				// Returns a fraction, not a percent: applied 50 on current due 200 gives 0.25. A
				// zero current due returns 0 instead of dividing by zero, and a negative due is
				// divided normally.
				if (CurrentDue != Decimal.Zero)
					return this.AppliedAmount / this.CurrentDue;

				return Decimal.Zero;
			}
		}

		#endregion
		#region ServiceAddress
		public String ServiceAddress
		{
			get { return Model.ServiceAddress; }
			set
			{
				if (Model.ServiceAddress != value)
				{
					Model.ServiceAddress = value;
					OnPropertyChanged(() => ServiceAddress);
				}
			}
		}
		#endregion

		#region IsDeposit
		public Boolean IsDeposit
		{
			get { return Model.IsDeposit; }
			set
			{
				if (Model.IsDeposit != value)
				{
					Model.IsDeposit = value;
					OnPropertyChanged(() => IsDeposit);
					// Only the deposit check depends on IsDeposit.
					OnPropertyChanged(() => AppliedAmountSetToOverPayDeposit);
				}
			}
		}
		#endregion

		#region CustomerID
		public Int32 CustomerID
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
		#endregion

		#region LocationID
		public Int32 LocationID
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
		#endregion

		#region TranBalance

		public decimal TranBalance
		{
			get { return this.Model.TranBalance; }
			set
			{
				if (this.Model.TranBalance != value)
				{
					// This setter and the PastDue setter also raise a changing notification before
					// the write, unlike the other setters in this class.
					OnPropertyChanging(nameof(this.TranBalance));
					this.Model.TranBalance = value;
					OnPropertyChanged(nameof(this.TranBalance));
				}
			}
		}
		#endregion
		#region PastDue

		public decimal PastDue
		{
			get { return this.Model.PastDue; }
			set
			{
				if (this.Model.PastDue != value)
				{
					OnPropertyChanging(nameof(this.PastDue));
					this.Model.PastDue = value;
					OnPropertyChanged(nameof(this.PastDue));
				}
			}
		}
		#endregion
		#endregion

		public TranBalanceEntryViewModel(TranBalanceEntry TranBalanceEntry)
			: base(TranBalanceEntry) { }
	}
}
