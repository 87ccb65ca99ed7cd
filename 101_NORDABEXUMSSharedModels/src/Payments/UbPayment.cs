/*
 * Serializable payment request that can cover several customer accounts. It carries the accounts,
 * the company, three amounts (payment, tendered and service fee), the date, the method, the
 * authorization, the eCheck details, the free text and the channel flags. Every property except
 * BatchID is a plain pass-through to a private backing field with no checks, so a field and its
 * property always hold the same value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
	[Serializable]
	[DataContract]
	public class UbPayment
	{
		#region Fields

		/// <summary>
		/// Stays null until assigned, because the constructor does not create a list; callers must
		/// set Accounts before iterating it.
		/// </summary>
		private List<UbPaymentAccount> _accounts;
		private int _companyId;
		private decimal _paymentAmount;
		private decimal _amountTendered;
		private decimal _serviceFee;
		private DateTime _payDate;
		private UbPaymentMethod _payMethod;
		private UbPaymentAuthorization _payAuth;
		private string _otherNo;
		private string _comments;
		private UbEcheck _eCheck;
		private bool _isCustomerPortal;
		private bool _isIVRPayment;

		#endregion

		#region Constructor
        
		/// <summary>
		/// Leaves every field at its default: null references, zero amounts, DateTime.MinValue for
		/// the date and false for the flags.
		/// </summary>
		public UbPayment() { }

        #endregion

		#region Serializable Properties

		[DataMember]
		public List<UbPaymentAccount> Accounts
		{
			get { return _accounts;}
			set { _accounts = value; }
		}

		[DataMember]
		public int CompanyId
		{
			get { return _companyId;}
			set { _companyId = value; }
		}
		[DataMember]
		public decimal PaymentAmount
		{
			get { return _paymentAmount;}
			set { _paymentAmount = value; }
		}
		[DataMember]
		public decimal AmountTendered
		{
			get { return _amountTendered;}
			set { _amountTendered = value; }
		}
		[DataMember]
		public decimal ServiceFee
		{
			get { return _serviceFee;}
			set { _serviceFee = value; }
		}
		[DataMember]
		public DateTime PaymentDate
		{
			get { return _payDate;}
			set { _payDate = value; }
		}
		[DataMember]
		public UbPaymentMethod PaymentMethod
		{
			get { return _payMethod; }
			set { _payMethod = value; }
		}
		[DataMember]
		public UbPaymentAuthorization Authorization
		{
			get { return _payAuth; }
			set { _payAuth = value; }
		}
		[DataMember]
		public string OtherNo
		{
			get { return _otherNo;}
			set { _otherNo = value; }
		}
		[DataMember]
		public string Comments
		{
			get { return _comments;}
			set { _comments = value; }
		}
		[DataMember]
		public UbEcheck ECheck
		{
			get { return _eCheck; }
			set { _eCheck = value; }
		}
		/// <summary>
		/// Flags for the channel the payment came through; they are independent, and nothing here
		/// makes them exclusive.
		/// </summary>
		[DataMember]
		public bool IsCustomerPortal
		{
			get { return _isCustomerPortal;}
			set { _isCustomerPortal = value; }
		}
		[DataMember]
		public bool IsIVRPayment
		{
			get { return _isIVRPayment;}
			set { _isIVRPayment = value; }
		}

		/// <summary>
		/// The assigned Batch ID for this payment
		/// </summary>
		[DataMember]
		public int? BatchID { get; set; }
		#endregion
	}
}
