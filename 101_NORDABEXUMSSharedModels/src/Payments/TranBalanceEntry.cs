/*
 * Serializable per-transaction balance line. It pairs the transaction's type, date, ID and amount
 * with its remaining balance, applied amount and due figures. It also records the service,
 * location and bill group it belongs to, plus two long ordering values, PaymentOrder and
 * PayOffOrder.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Payments
{
    [DataContract]
    [Serializable]
    public class TranBalanceEntry : ModelBase
    {
        [DataMember]
        public int ServiceLocationID { get; set; }
        [DataMember]
        public int ServiceID { get; set; }
        [DataMember]
        public string ServiceName { get; set; }
        [DataMember]
        public decimal Balance { get; set; }
        [DataMember]
        public decimal AppliedAmount { get; set; }
        [DataMember]
        public decimal CurrentDue { get; set; }
        [DataMember]
        public TranType TranType { get; set; }
        [DataMember]
        public DateTime TranDate { get; set; }
        /// <summary>
        /// TranID is a long, while the service and location identifiers are int.
        /// </summary>
        [DataMember]
        public long TranID { get; set; }
        [DataMember]
        public decimal Amount { get; set; }


        [DataMember]
        public string LocationNo { get; set; }
        [DataMember]
        public string ServiceAddress { get; set; }
        [DataMember]
        public bool IsDeposit { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }
        /// <summary>
        /// PaymentOrder and PayOffOrder are stored exactly as given; no sorting or ordering logic
        /// lives in this class.
        /// </summary>
        [DataMember]
        public long PaymentOrder { get; set; }
        [DataMember]
        public long PayOffOrder { get; set; }

        [DataMember]
        public int BillGroupID { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// TranBalance and PastDue sit beside Balance and CurrentDue as independent fields; none of
        /// them is computed from the others here.
        /// </summary>
        [DataMember]
        public decimal TranBalance { get; set; }

        [DataMember]
        public decimal PastDue { get; set; }
    }
}
