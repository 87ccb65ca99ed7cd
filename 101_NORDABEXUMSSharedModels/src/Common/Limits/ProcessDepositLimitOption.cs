/*
 * Limits a deposit process run by transaction date, deposit categories, an interest flag, a month
 * and the current user, along with the shared LimitOption filters.
 */
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class ProcessDepositLimitOption : LimitOption
    {
        [DataMember]
        public DateTime TranDate { get; set; }

        [DataMember]
        public ModelCollection<DepositCategory> DepositTypes { get; set; }

        [DataMember]
        public bool IsInterest { get; set; }

        [DataMember]
        public int Month { get; set; }

        [DataMember]
        public User CurrentUser { get; set; }
    }
}
