/*
 * Limits a transaction list report by date range, transaction options, user, transaction types,
 * deposit types, a transaction type number and a tax-exempt flag, and records the current user;
 * CompanyID reads through the inherited Company.
 */
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class TransactionListLimitOption : ReportLimitOption
    {
        public TransactionListLimitOption()
        {
        }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public TransactionOptions TransactionOption { get; set; }

        [DataMember]
        public User User { get; set; }

        [DataMember]
        public ModelCollection<TranType> TranTypes { get; set; }

        [DataMember]
        public ModelCollection<DepositTranMasterType> DepositTypes { get; set; }

        [DataMember]
        public User CurrentUser { get; set; }

        /// <summary>
        /// Held beside TranTypes as a separate int; neither is derived from the other.
        /// </summary>
        [DataMember]
        public int TransType { get; set; }

        [DataMember]
        public bool IsExemptTax { get; set; }

    }
}
