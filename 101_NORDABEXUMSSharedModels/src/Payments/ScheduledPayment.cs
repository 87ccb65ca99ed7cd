using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Search;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    /// <summary>
    /// A scheduled payment row returned from search. Its fields mirror UbPayment, plus scheduling
    /// and export tracking.
    /// </summary>
    [System.Serializable()]
    [DataContract(IsReference = false)]
    public class ScheduledPayment : SearchResultBase
    {

        /// <summary>
        ///  Scheduled ACH Identifier
        /// </summary>
        [DataMember]
        public int ScheduledACHID { get; set; }

        /// <summary>
        /// Accounts
        /// </summary>
        [DataMember]
        public UbPaymentAccount[] Accounts { get; set; }

        /// <summary>
        /// Account Number for the payment
        /// </summary>
        [DataMember]
        public string AccountNo { get; set; }

        /// <summary>
        /// Location Number for the payment
        /// </summary>
        [DataMember]
        public string LocationNo { get; set; }

        /// <summary>
        ///  Account Holder ID
        /// </summary>
        [DataMember]
        public int CustomerID { get; set; }
        /// <summary>
        ///  Account Holder Name
        /// </summary>
        [DataMember]
        public string CustomerName { get; set; }

        /// <summary>
        ///  Service Location ID
        /// </summary>
        [DataMember]
        public int LocationID { get; set; }

        /// <summary>
        /// Authorizations
        /// </summary>
        [DataMember]
        public UbPaymentAuthorization Authorization { get; set; }

        /// <summary>
        ///  The Ub Payment batch this payment is a part of
        /// </summary>
        [DataMember]
        public int? BatchID { get; set; }

        /// <summary>
        /// Holds bank details when the payment method is an electronic check.
        /// </summary>
        [DataMember]
        public UbEcheck ECheck { get; set; }
        [DataMember]
        public string Comments { get; set; }
        [DataMember]
        public int CompanyId { get; set; }
        [DataMember]
        public bool IsCustomerPortal { get; set; }
        /// <summary>
        /// PaymentAmount, AmountTendered and ServiceFee are independent values; none is derived
        /// from the others here.
        /// </summary>
        [DataMember]
        public decimal PaymentAmount { get; set; }
        [DataMember]
        public decimal AmountTendered { get; set; }
        [DataMember]
        public UbPaymentMethod PaymentMethod { get; set; }
        [DataMember]
        public decimal ServiceFee { get; set; }
        [DataMember]
        public string OtherNo { get; set; }
        /// <summary>
        /// The date the payment is due to run, as distinct from DateCreated and DateAltered.
        /// </summary>
        [DataMember]
        public DateTime ScheduledDate { get; set; }
        [DataMember]
        public DateTime DateAltered { get; set; }
        [DataMember]
        public int UserAltered { get; set; }
        /// <summary>
        /// Exported is a flag, and DateExported is a non-nullable date; when nothing has been
        /// exported, DateExported holds default(DateTime).
        /// </summary>
        [DataMember]
        public bool Exported { get; set; }
        
        [DataMember]
        public long? PayMasterID { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// An identifier whose meaning is defined outside this file.
        /// </summary>
        [DataMember]
        public string TemporaryID { get; set; }

        [DataMember]
        public DateTime DateExported { get; set; }

    }
}
