using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for bill processing, built on PostTransactionLimitOption. They carry the
    /// dates, bill statuses, action, statement settings and accounts to exclude.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BillProcessLimitOption : PostTransactionLimitOption
    {
        /// <summary>
        /// The non-nullable dates default to DateTime.MinValue when not set. OptionalDate, by
        /// contrast, can be null.
        /// </summary>
        [DataMember]
        public DateTime TranDate { get; set; }

        [DataMember]
        public DateTime ReadEndDate { get; set; }

        [DataMember]
        public DateTime AdvanceDate { get; set; }

        [DataMember]
        public ModelCollection<BillStatus> BillStatuses { get; set; }

        [DataMember]
        public bool IsEmailBillsOnly { get; set; }

        [DataMember]
        public DateTime StatementDate { get; set; }

        [DataMember]
        public DateTime DueDate { get; set; }

        [DataMember]
        public DateTime? OptionalDate { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public BillingProcessAction Action { get; set; }

        /// <summary>
        /// StatementType and MarkAsPrinted are nullable, so null can stand for no value apart from
        /// any enum member or false.
        /// </summary>
        [DataMember]
        public StatementTypeEnum? StatementType { get; set; }

        [DataMember]
        public bool? MarkAsPrinted { get; set; }

        /// <summary>
        /// Accounts listed here are carried as full Account models, not as IDs.
        /// </summary>
        [DataMember]
        public ModelCollection<Account> ExcludeAccounts { get; set; }
    }
}
