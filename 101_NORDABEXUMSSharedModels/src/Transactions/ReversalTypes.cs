using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// Stored in a byte, so values are limited to 0 to 255. There is no member for zero, so a
    /// default value matches no named reversal.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ReversalTypes : byte
    {
        [EnumMember] Reversal = 1,
        [EnumMember] NSF = 2,
        // The select transaction view model's name for the reversal filter.
        AlcoholContributionReversed = Reversal
    }
}
