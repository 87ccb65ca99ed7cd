using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// Stored in a byte. None is zero, so a new transaction starts at None until it is set to
    /// Unposted, Locked or Posted.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum TransactionStatus : byte
    {
        [EnumMember] None = 0,
        [EnumMember] Unposted = 1,
        [EnumMember] Locked = 2,
        [EnumMember] Posted = 3,
        // The reversal and NSF lists ask for posted transactions under this name.
        Approved = Posted
    }
}
