using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Transactions
{
    /// <summary>
    /// None is zero and is the default, so an unset value gives no particular sort field.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum TransactionsSortType
    {
        [EnumMember] None = 0,
        [EnumMember] AccountNo = 1,
        [EnumMember] LocationNo = 2,
        [EnumMember] Name = 3,
        [EnumMember] Address = 4,
        [EnumMember] ZIPCode = 5,
        // The miscellaneous transaction review lists its transactions in the order they were applied.
        [EnumMember] ApplicationID = 6,
        // The review transactions screen lists transactions in the order they were entered.
        [EnumMember] TransactionID = 7,
        // The entries above under the names their callers use.
        AccountNumber = AccountNo,
        SortType1 = AccountNo,
        Property = LocationNo,
        // The final bill wizard reviews the transactions in the order they were entered.
        Trans = TransactionID
    }
}
