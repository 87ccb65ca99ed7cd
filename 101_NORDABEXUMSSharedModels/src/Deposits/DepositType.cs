/*
 * Deposit scope: account, location or customer, numbered from 1. The default value 0 has no name.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    [Serializable]
    [DataContract]
    public enum DepositType
    {
        [EnumMember]
        Account = 1,

        [EnumMember]
        Location = 2,

        [EnumMember]
        Customer = 3
    }
}
