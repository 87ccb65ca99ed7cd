/*
 * Data contract for one recurring credit card payment entry. It groups account identifiers,
 * amounts and fees, the customer's postal and contact details, tokens and processing results, and
 * the acting user. Every member is a plain auto-property with no logic or validation. The empty
 * constructor leaves numbers at zero, flags false, and strings and TransactionIDList null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments.RecurringPayments
{
    /// <summary>
    /// Corresponds to the CreditCardPayEntry class in the BLL 
    /// </summary>
    [Serializable]
    [DataContract]
    public class CreditCardPaymentEntry
    {
        public CreditCardPaymentEntry()
        {
        }

        #region Account

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string LocationNo { get; set; }

        [DataMember]
        public string CustAccountNo { get; set; }

        [DataMember]
        public Company Company { get; set; }

        #endregion

        #region Payment Details

        [DataMember]
        public int RecurPayID { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// ServiceFee and ServiceFeeTax are separate from Amount, and nothing in this class adds
        /// them together.
        /// </summary>
        [DataMember]
        public decimal ServiceFee { get; set; }

        [DataMember]
        public decimal ServiceFeeTax { get; set; }

        [DataMember]
        public decimal ActualBalance { get; set; }

        [DataMember]
        public decimal OpenCredit { get; set; }

        [DataMember]
        public long SessionID { get; set; }

        [DataMember]
        public decimal MaxAmount { get; set; }

        /// <summary>
        /// Despite its ID suffix, this holds a RecurringPayOptionType value, the same type that
        /// RecurringPayOption.ID uses.
        /// </summary>
        [DataMember]
        public RecurringPayOptionType RecurringPayOptionID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerAdrs1 { get; set; }

        [DataMember]
        public string CustomerAdrs2 { get; set; }

        [DataMember]
        public string CustomerAdrs3 { get; set; }

        [DataMember]
        public string CustomerAdrs4 { get; set; }

        [DataMember]
        public string CustomerCity { get; set; }

        [DataMember]
        public string CustomerStateAbv { get; set; }

        [DataMember]
        public string CustomerZipCode { get; set; }

        [DataMember]
        public string CustomerCountry { get; set; }

        [DataMember]
        public bool HasUnpostedPayment { get; set; }

        [DataMember]
        public bool IsEmailBill { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public bool IsSmsBill { get; set; }

        [DataMember]
        public string CustomerPhone { get; set; }

        [DataMember]
        public string CustomerToken { get; set; }

        [DataMember]
        public string PaymentToken { get; set; }

        [DataMember]
        public string AuthCode { get; set; }

        [DataMember]
        public bool IsTestModePayment { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// ExpiryDate is kept as a string, so its format is whatever the producer supplied.
        /// </summary>
        [DataMember]
        public string ExpiryDate { get; set; }

        [DataMember]
        public bool ShouldSavePayment { get; set; }

        [DataMember]
        public string TransactionID { get; set; }

        /// <summary>
        /// The only virtual member. It is not initialized, so any code that adds to it must create
        /// the list first.
        /// </summary>
        [DataMember]
        public virtual List<string> TransactionIDList { get; set; }

        [DataMember]
        public decimal AmountToAuthorize { get; set; }

        #endregion

        #region User Info

        /// <summary>
        /// UserIDNo is numeric and UserID is textual, and the two are set independently.
        /// </summary>
        [DataMember]
        public int UserIDNo { get; set; }

        [DataMember]
        public string UserID { get; set; }

        #endregion

        [DataMember]
        public bool NoPayments { get; set; }

        [DataMember]
        public bool IsDisallowedPayMethod { get; set; }

        /// <summary>
        /// SMSPhoneNumber is separate from CustomerPhone and IsSmsBill, and nothing in this class
        /// links them.
        /// </summary>
        [DataMember]
        public string SMSPhoneNumber { get; set; }
    }
}
