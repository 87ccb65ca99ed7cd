using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit option holding a single expiry date for processing recurring credit cards.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ExpiringRecurringCreditCardsProcessLimitOption : LimitOption
    {
        [DataMember]
        public DateTime ExpiryDate { get; set; }
    }
}
