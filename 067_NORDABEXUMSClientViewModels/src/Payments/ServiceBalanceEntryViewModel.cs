/*
 * Edits one service's share of a payment: how much goes to a service at a location, checked
 * against its balance. Most setters write straight into the wrapped ServiceBalanceEntry and raise
 * change notifications only when the value differs. Setters of inputs to the derived flags also
 * announce those flags, so the validation attributes on AppliedAmount are checked again when
 * Balance, AppliedAmount or IsDeposit change.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.FWK.UI;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class ServiceBalanceEntryViewModel : ViewModelBase<ServiceBalanceEntry>, IBalanceEntryViewModel
	{
		#region Properties
		#region ServiceID
		public Int32 ServiceID { get { return Model.ServiceID; } }
		#endregion
		#region ServiceLocationID
		public Int32 ServiceLocationID { get { return Model.ServiceLocationID; } }
		#endregion
		#region ServiceHash
		/// <summary>
		/// Combines ServiceID, ServiceLocationID and CustomerID into one int. It starts from a
		/// fixed seed, and for each field it multiplies by a fixed constant and XORs in that
		/// field's hash. unchecked lets the products wrap around instead of throwing. Field order
		/// matters, so swapping the ServiceID and ServiceLocationID values generally gives a
		/// different hash.
		/// </summary>
		public Int32 ServiceHash
		{
			get
			{
				unchecked
				{
					Int32 hash = (Int32)2166136261;
					hash = (hash * 16777619) ^ ServiceID.GetHashCode();
					hash = (hash * 16777619) ^ ServiceLocationID.GetHashCode();
					hash = (hash * 16777619) ^ this.CustomerID.GetHashCode();
					return hash;
				}
			}
		}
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
					// Balance feeds both derived flags, so they are announced here too, letting
					// bound validation refresh without touching AppliedAmount.
					OnPropertyChanged(() => this.IsOverappliedInactiveService);
					OnPropertyChanged(() => this.AppliedAmountSetToOverPayDeposit);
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
				}
			}
		}
		#endregion
		#region IsOverappliedInactiveService
		/// <summary>
		/// True for an inactive service given more than its balance, e.g. balance 40 with applied
		/// 50 gives true, while applied 40 gives false.
		/// </summary>
		public Boolean IsOverappliedInactiveService
		{
			get
			{
				return this.Model.IsActive == false && this.AppliedAmount > this.Balance;
			}
		}
		#endregion
		#region AppliedAmountSetToOverPayDeposit
		/// <summary>
		/// True for a deposit when the applied amount exceeds the balance; an applied amount equal
		/// to the balance is allowed.
		/// </summary>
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
		/// The amount must be zero or more, and both named flags must be false; the flag names are
		/// plain strings, so renaming those properties breaks the check.
		/// </summary>
		[NordabexRange(0, double.MaxValue, ClientExceptionName.AppliedAmountCanNotBeNegativeMessage, "Applied amount", "zero")]
		[NordabexIsFalseProperty("AppliedAmountSetToOverPayDeposit", ClientExceptionName.DepositCannotBeOverpaidMessage)]
		[NordabexIsFalseProperty("IsOverappliedInactiveService", ClientExceptionName.InactiveServiceCannotBeOverpaidMessage)]
		public Decimal AppliedAmount
		{
			get { return Model.AppliedAmount; }
			set
			{
				if (Model.AppliedAmount != value)
				{
					Model.AppliedAmount = value;
					OnPropertyChanged(() => AppliedAmount);
					OnPropertyChanged(() => IsOverappliedInactiveService);
					OnPropertyChanged(() => AppliedAmountSetToOverPayDeposit);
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

		public String LocationNo
		{
			get { return this.Model.LocationNo; }
			set
			{
				if (this.Model.LocationNo != value)
				{
					this.Model.LocationNo = value;
					base.OnPropertyChanged(() => LocationNo);
				}
			}
		}

		public String ServiceAddress
		{
			get { return this.Model.ServiceAddress; }
			set
			{
				if (this.Model.ServiceAddress != value)
				{
					this.Model.ServiceAddress = value;
					base.OnPropertyChanged(() => ServiceAddress);
				}
			}
		}
		public string ShortLocationNo
		{
			// Strips surrounding spaces, then leading zeros, e.g. " 00123 " becomes "123" and
			// "000" becomes an empty string; LocationNo must be non-null.
			get { return this.Model.LocationNo.Trim().TrimStart(new char[] { '0' }); }
		}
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

		public decimal ServiceBalance
		{
			get { return this.Model.ServiceBalance; }
			set
			{
				if (this.Model.ServiceBalance != value)
				{
					// This setter and the ServicePastDue setter also raise a changing notification
					// before writing the model, unlike the other setters here.
					OnPropertyChanging(nameof(this.ServiceBalance));
					this.Model.ServiceBalance = value;
					OnPropertyChanged(nameof(this.ServiceBalance));
				}
			}
		}


		public decimal ServicePastDue
		{
			get { return this.Model.ServicePastDue; }
			set
			{
				if (this.Model.ServicePastDue != value)
				{
					OnPropertyChanging(nameof(this.ServicePastDue));
					this.Model.ServicePastDue = value;
					OnPropertyChanged(nameof(this.ServicePastDue));
				}
			}
		}

		public Boolean IsDeposit
		{
			get { return Model.IsDeposit; }
			set
			{
				if (Model.IsDeposit != value)
				{
					Model.IsDeposit = value;
					OnPropertyChanged(() => IsDeposit);
					// IsDeposit feeds only the deposit flag, so only that flag is announced again.
					OnPropertyChanged(() => AppliedAmountSetToOverPayDeposit);
				}
			}
		}
		#endregion

		public ServiceBalanceEntryViewModel(ServiceBalanceEntry ServiceBalanceEntry)
			: base(ServiceBalanceEntry) { }
	}
}
