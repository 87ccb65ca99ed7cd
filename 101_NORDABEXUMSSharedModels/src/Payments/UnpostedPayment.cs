/*
 * Serializable record of a payment not yet posted. It ties a payment master and payment
 * transaction to its batch, receipt and transaction master. It also holds the amount, the amount
 * tendered, the pay method, and flags for deposit, editable and voidable.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class UnpostedPayment: ModelBase
    {

        /// <summary>
        /// Explicit parameterless constructor with an empty body; every property starts at its
        /// type's default.
        /// </summary>
        public UnpostedPayment()
        {
        }

        [DataMember]
        public long PayMasterID { get; set; }

        [DataMember]
        public Batch Batch { get; set; }

        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// Amount and AmountTendered are stored separately; any difference between them is not
        /// computed here.
        /// </summary>
        [DataMember]
        public decimal AmountTendered { get; set; }
        [DataMember]
        public long PayTranID { get; set; }
        [DataMember]
        public int ReceiptID { get; set; }

        [DataMember]
        public string ReceiptNo { get; set; }

        [DataMember]
        public long TranMasterID { get; set; }

        [DataMember]
        public DateTime PaymentDate { get; set; }
        /// <summary>
        /// PayMethod holds text, while PayMethodType holds the CorePayMethod value; the two are set
        /// independently.
        /// </summary>
        [DataMember]
        public string PayMethod { get; set; }

        [DataMember]
        public CorePayMethod PayMethodType { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }

        /// <summary>
        /// A second change timestamp kept apart from DateAltered, so both travel with the record.
        /// </summary>
        [DataMember]
        public DateTime TM_DateAltered { get; set; }

        [DataMember]
        public int CustomerSource { get; set; }

        [DataMember]
        public bool IsDeposit { get; set; }
        [DataMember]
        public bool IsEditable { get; set; }

        [DataMember]
        public bool IsVoidable { get; set; }

    }
}
