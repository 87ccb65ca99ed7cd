/*
 * Wraps a PayMethodDetail model so a UI can bind to one payment method's details, with each setter
 * writing through to the model or to a local field and raising change notification only when the
 * value differs. The constructor fills in missing UserAltered, Reference and Authorization objects
 * so later getters and setters can dereference them. The overridden string OnPropertyChanged
 * restamps the altering user and the alteration time on the model before notifying. Changing the
 * tendered amount clears both authorization flags, so an approval never outlives the amount it was
 * given for.
 */
using System;
using System.ComponentModel;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
	public class PayMethodDetailViewModel : ModelViewModelBase<PayMethodDetail>
	{
		bool _IsCardPresent;
		bool _IsCreditCardPaymentAuthorized;
		bool _IseCheckPaymentAuthorized;
		bool _IsLocked;

		bool _StorePaymentDetails;
		double _RecurringPaymentAmount;
		bool _IncludeZeroCreditBalance;
		/// <summary>
		/// Unlike the other backing fields this one is public, so code that writes it directly
		/// skips the change notification raised by SelectedRecurringPayOption.
		/// </summary>
		public RecurringPayOption _SelectedRecurringPayOption;

		public long PayMethodDetailID
		{
			get { return Model.PayMethodDetailID; }
		}

		public bool IsLocked
		{
			get { return _IsLocked; }
			set
			{
				if (_IsLocked == value)
				{
					return;
				}

				_IsLocked = value;
				OnPropertyChanged(() => IsLocked);
			}
		}

		public bool IsCreditCardPaymentAuthorized
		{
			get { return _IsCreditCardPaymentAuthorized; }
			set
			{
				if (_IsCreditCardPaymentAuthorized != value)
				{
					_IsCreditCardPaymentAuthorized = value;
					OnPropertyChanged(() => IsCreditCardPaymentAuthorized);
				}
			}
		}

		public bool IseCheckPaymentAuthorized
		{
			get { return _IseCheckPaymentAuthorized; }
			set
			{
				if (_IseCheckPaymentAuthorized != value)
				{
					_IseCheckPaymentAuthorized = value;
					OnPropertyChanged(() => IseCheckPaymentAuthorized);
				}
			}
		}

		public PaymentMethod PayMethod
		{
			get { return Model.PayMethod; }
			set
			{
				if (Model.PayMethod != value)
				{
					Model.PayMethod = value;
					OnPropertyChanged(() => PayMethod);
				}
			}
		}

		public string PayMethodDescription
		{
			get { return Model.PayMethodDescription; }
			set
			{
				if (Model.PayMethodDescription == value)
				{
					return;
				}

				Model.PayMethodDescription = value;
				OnPropertyChanged(() => PayMethodDescription);
			}
		}

		[NordabexStringLength(100, ClientExceptionName.MaximumLengthExceeded, "Reference", "100")]
		public string Reference
		{
			get { return Model.Reference; }
			set
			{
				if (Model.Reference != value)
				{
					Model.Reference = value;
					OnPropertyChanged(() => Reference);
				}
			}
		}

		/// <summary>
		/// The lower bound of 0.005 rejects zero and anything under half a unit: 0.004 fails the
		/// range while 0.005 passes.
		/// </summary>
		[NordabexRange(0.005, Double.MaxValue, ClientExceptionName.ValueMustBeGreaterThanZero, "Amount", "zero")]
		public decimal AmountTendered
		{
			get { return Model.AmountTendered; }
			set
			{
				// Only a real change resets authorization, so assigning the same amount again
				// keeps an existing approval.
				if (Model.AmountTendered != value)
				{
					Model.AmountTendered = value;
					// An approval applies to the old amount, so both flags are cleared before the
					// new amount is announced; each cleared flag raises its own notification
					// through its setter.
					if (IsCreditCardPaymentAuthorized)
					{
						IsCreditCardPaymentAuthorized = false;
					}
					if (IseCheckPaymentAuthorized)
					{
						IseCheckPaymentAuthorized = false;
					}
					OnPropertyChanged(() => AmountTendered);
				}
			}
		}

		[NordabexRange(0.0, Double.MaxValue, ClientExceptionName.ValueMustNotBeNegative, "Amount", "zero")]
		public decimal AmountReturned
		{
			get { return Model.AmountReturned; }
			set
			{
				if (Model.AmountReturned != value)
				{
					Model.AmountReturned = value;
					OnPropertyChanged(() => AmountReturned);
				}
			}
		}

		public bool TestMode
		{
			// Reads through Model.Authorization, which the constructor guarantees is non-null.
			get { return Model.Authorization.TestModePayment; }
			set
			{
				if (Model.Authorization.TestModePayment != value)
				{
					Model.Authorization.TestModePayment = value;
					OnPropertyChanged(() => TestMode);
				}
			}
		}

		public bool IsCardPresent
		{
			get { return _IsCardPresent; }
			set
			{
				if (_IsCardPresent != value)
				{
					_IsCardPresent = value;
					OnPropertyChanged(() => IsCardPresent);
				}
			}
		}

		public bool StorePaymentDetails
		{
			get { return _StorePaymentDetails; }
			set
			{
				if (_StorePaymentDetails != value)
				{
					_StorePaymentDetails = value;
					OnPropertyChanged(() => StorePaymentDetails);
				}
			}
		}

		public double RecurringPaymentAmount
		{
			get { return _RecurringPaymentAmount; }
			set
			{
				if (_RecurringPaymentAmount != value)
				{
					_RecurringPaymentAmount = value;
					OnPropertyChanged(() => RecurringPaymentAmount);
				}
			}
		}

		public bool IncludeZeroCreditBalance
		{
			get { return _IncludeZeroCreditBalance; }
			set
			{
				if (_IncludeZeroCreditBalance != value)
				{
					_IncludeZeroCreditBalance = value;
					OnPropertyChanged(() => IncludeZeroCreditBalance);
				}
			}
		}

		public RecurringPayOption SelectedRecurringPayOption
		{
			get { return _SelectedRecurringPayOption; }
			set
			{
				if (_SelectedRecurringPayOption != value)
				{
					_SelectedRecurringPayOption = value;
					OnPropertyChanged(() => SelectedRecurringPayOption);
				}
			}
		}

		#region Constructors

		/// <summary>
		/// Starts from an empty PayMethodDetail, which the other constructor then fills with
		/// defaults.
		/// </summary>
		public PayMethodDetailViewModel()
			: this(new PayMethodDetail())
		{}

		public PayMethodDetailViewModel(PayMethodDetail PayMethodDetail)
			: base(PayMethodDetail)
		{
			// Default values.
			if (Model.UserAltered == null)
			{
				Model.UserAltered = new User();
			}
			// The current user and time are stamped at construction as well, so a detail that is
			// never edited still carries them.
			Model.UserAltered.UserIDNo = AccessManager.UserIDNo;

			Model.DateAltered = DateTime.Now;

			// An empty string replaces a null reference, so code reading Reference does not meet
			// null after construction.
			if (Model.Reference == null)
			{
				Model.Reference = string.Empty;
			}

			if (Model.Authorization == null)
			{
				Model.Authorization = new Authorization();
			}

			// Assigned to the field, not the property, so no change notification is raised during
			// construction.
			_IsCardPresent = true;
		}

		#endregion

		#region Event Handling

		protected override void OnModelPropertyChanged(PropertyChangedEventArgs e)
		{
			base.OnModelPropertyChanged(e);

			// A change of the model's identifier is re-raised under PayMethodDetailID, which reads
			// Model.PayMethodDetailID, so bindings to the ID refresh.
			if (e.PropertyName == "LongModelID")
			{
				OnPropertyChanged(() => PayMethodDetailID);
			}
		}

		protected override void OnPropertyChanged(string PropertyName)
		{
			// Relies on the constructor having created Model.UserAltered; every notification
			// passing through this overload records who changed the detail and when.
			Model.UserAltered.UserIDNo = AccessManager.UserIDNo;
			Model.DateAltered = DateTime.Now;
			base.OnPropertyChanged(PropertyName);
		}

		#endregion
	}
}
