/*
 * Extends the posting limits with deposit categories and deposit transaction masters, so a deposit
 * posting can narrow by both along with the inherited filters.
 */
using NORDABEX.UMS.Shared.Models.Deposits;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class PostDepositTransactionLimitOption : PostTransactionLimitOption
    {
        [DataMember]
        public ModelCollection<DepositCategory> DepositCategories { get; set; }
        [DataMember]
        public ModelCollection<DepositTranMaster> DepositTranMasters { get; set; }

    }
}
