/*
 * Describes one transaction line, as listed in AccountSummary.UnbilledTransactions, with date,
 * description, amount and a delinquency indicator.
 */
using System;

namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class TransactionSummary : ModelBase
    {
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _transactionDate;
        private string _description;
        private decimal _amount;
        /// <summary>
        /// An int whose values this class does not define; it is 0 when never set.
        /// </summary>
        private int _delqIndicator;

        [DataMember]
        public virtual DateTime TransactionDate
        {
            get { return _transactionDate; }
            set { _transactionDate = value; }
        }

        [DataMember]
        public virtual string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember]
        public virtual decimal Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        [DataMember]
        public virtual int DelqIndicator
        {
            get { return _delqIndicator; }
            set { _delqIndicator = value; }
        }

    }
}
