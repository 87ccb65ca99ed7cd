/*
 * Holds the balance, due amounts, bill, payment and delinquency dates and account flags that
 * Account.AccountSummary carries. Every figure is stored as it is set, and no total is derived
 * from another inside this class. So TotalDue, PastDue, CurrentDue, ArrangementDue and
 * TotalPendingPayment agree only if whoever fills them keeps them consistent.
 */
using System;

namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class AccountSummary : ModelBase
    {
        /// <summary>
        /// A plain string, unlike Account.UtilityStatus, which is a UtilityStatus object; nothing
        /// here links the two.
        /// </summary>
        private string strUtilityStatus;

        private bool blnIsAutoPay;

        private bool blnIsBankrupt;

        /// <summary>
        /// IsAutoPay, IsBankrupt, IsBillGroup and NoChecks default to false when never set,
        /// including when deserialized input leaves them out.
        /// </summary>
        private bool blnIsBillGroup;

        private bool blnNoChecks;

        /// <summary>
        /// Read and written through AccountBalance; no property named Balance exists.
        /// </summary>
        private decimal decBalance;

        /// <summary>
        /// All six date fields are non-nullable DateTime values. A date that was never set, such as
        /// the last payment on an account with none, reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime dtDueDate;

        private DateTime dtBillDate;

        private decimal decBillAmount;

        private DateTime dtDelqDate;

        private DateTime dtDelqDueBeforeDate;

        private DateTime dtPmtDate;

        private decimal decPmtAmount;

        private decimal decPastDue;

        /// <summary>
        /// OnArrangement and ArrangementDue are set independently; nothing here zeroes
        /// ArrangementDue when OnArrangement is false.
        /// </summary>
        private bool blnOnArrangement;

        private decimal decArrangementDue;

        private decimal decTotalDue;

        /// <summary>
        /// Null until assigned, because no empty collection is created, so code iterating
        /// UnbilledTransactions must handle null.
        /// </summary>
        private ModelCollection<TransactionSummary> _unbilledTrans;

        private string strActiveServiceRateCodes;

        /// <summary>
        /// NoPayments is a separate flag, not computed from LastPaymentDate or LastPaymentAmount,
        /// so it can disagree with them.
        /// </summary>
        private bool noPayments;

        private decimal decCurrentDue;

        private decimal decTotalPendingPayment;

        [DataMember]
        public virtual string UtilityStatus
        {
            get { return strUtilityStatus; }
            set { strUtilityStatus = value; }
        }

        [DataMember]
        public virtual string ActiveServiceRateCodes
        {
            get { return strActiveServiceRateCodes; }
            set { strActiveServiceRateCodes = value; }
        }

        [DataMember]
        public virtual bool IsAutoPay
        {
            get { return blnIsAutoPay; }
            set { blnIsAutoPay = value; }
        }

        [DataMember]
        public virtual bool IsBankrupt
        {
            get { return blnIsBankrupt; }
            set { blnIsBankrupt = value; }
        }

        [DataMember]
        public virtual bool IsBillGroup
        {
            get { return blnIsBillGroup; }
            set { blnIsBillGroup = value; }
        }

        [DataMember]
        public virtual bool NoChecks
        {
            get { return blnNoChecks; }
            set { blnNoChecks = value; }
        }

        [DataMember]
        public virtual decimal AccountBalance
        {
            get { return decBalance; }
            set { decBalance = value; }
        }

        [DataMember]
        public virtual decimal PastDue
        {
            get { return decPastDue; }
            set { decPastDue = value; }
        }

        [DataMember]
        public virtual DateTime DueDate
        {
            get { return dtDueDate; }
            set { dtDueDate = value; }
        }

        [DataMember]
        public virtual DateTime LastBillDate
        {
            get { return dtBillDate; }
            set { dtBillDate = value; }
        }

        [DataMember]
        public virtual decimal LastBillAmount
        {
            get { return decBillAmount; }
            set { decBillAmount = value; }
        }

        [DataMember]
        public virtual DateTime LastDelqDate
        {
            get { return dtDelqDate; }
            set { dtDelqDate = value; }
        }

        [DataMember]
        public virtual DateTime ChargesDueBeforeDate
        {
            get { return dtDelqDueBeforeDate; }
            set { dtDelqDueBeforeDate = value; }
        }

        [DataMember]
        public virtual DateTime LastPaymentDate
        {
            get { return dtPmtDate; }
            set { dtPmtDate = value; }
        }

        [DataMember]
        public virtual decimal LastPaymentAmount
        {
            get { return decPmtAmount; }
            set { decPmtAmount = value; }
        }

        [DataMember]
        public virtual bool OnArrangement
        {
            get { return blnOnArrangement; }
            set { blnOnArrangement = value; }
        }

        [DataMember]
        public virtual decimal ArrangementDue
        {
            get { return decArrangementDue; }
            set { decArrangementDue = value; }
        }

        [DataMember]
        public virtual decimal TotalDue
        {
            get { return decTotalDue; }
            set { decTotalDue = value; }
        }

        [DataMember]
        public virtual ModelCollection<TransactionSummary> UnbilledTransactions
        {
            get { return _unbilledTrans; }
            set { _unbilledTrans = value; }
        }

        [DataMember]
        public virtual decimal CurrentDue
        {
            get { return decCurrentDue; }
            set { decCurrentDue = value; }
        }

        /// <summary>
        /// TotalPendingPayment is held on its own; it is not subtracted from AccountBalance or
        /// TotalDue here.
        /// </summary>
        [DataMember]
        public virtual decimal TotalPendingPayment
        {
            get { return decTotalPendingPayment; }
            set { decTotalPendingPayment = value; }
        }

        [DataMember]
        public virtual bool NoPayments
        {
            get { return noPayments; }
            set { noPayments = value; }
        }
    }
}
