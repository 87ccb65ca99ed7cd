/*
 * Limits a transaction reversal by its option, transaction options, a session ID and a transaction
 * master ID, on top of the shared LimitOption filters.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class TransactionReversalLimitOption : LimitOption
    {
        [DataMember]
        public TransactionReversalOption TransactionReversalOption { get; set; }

        [DataMember]
        public TransactionOptions TransactionOption { get; set; }

        [DataMember]
        public Int64 SessionID { get; set; }

        [DataMember]
        public Int64 TranMasterID { get; set; }
    }
}
