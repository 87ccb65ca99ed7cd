/*
 * Limits a miscellaneous transaction process by its option and transaction options, on top of the
 * shared LimitOption filters.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class MiscellaneousTransactionLimitOption : LimitOption
    {
        [DataMember]
        public MiscellaneousTransactionOption MiscellaneousTransactionOption { get; set; }

        [DataMember]
        public TransactionOptions TransactionOption { get; set; }
    }
}
