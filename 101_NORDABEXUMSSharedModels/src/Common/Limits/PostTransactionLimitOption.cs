/*
 * Limits a transaction posting run by date range, transaction options, transaction types, deposit
 * types, batches, users, account statuses and chosen transaction masters, and records the current
 * user.
 */
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class PostTransactionLimitOption : LimitOption
    {
        /// <summary>
        /// Not nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public TransactionOptions TransactionOption { get; set; }

        [DataMember]
        public ModelCollection<TranType> TranTypes { get; set; }

        [DataMember]
        public ModelCollection<DepositTranMasterType> DepositTypes { get; set; }

        [DataMember]
        public ModelCollection<Batch> Batches { get; set; }

        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public User CurrentUser { get; set; }

        /// <summary>
        /// A single int held beside the TranTypes collection; they are separate members and neither
        /// is derived from the other.
        /// </summary>
        [DataMember]
        public int TransType { get; set; }

        [DataMember]
        public ModelCollection<AccountStatus> AccountStatuses { get; set; }

        [DataMember]
        public ModelCollection<TranMaster> TranMasters { get; set; }

    }
}
