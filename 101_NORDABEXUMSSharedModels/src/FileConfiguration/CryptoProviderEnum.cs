/*
 * Crypto step: none, encrypt or decrypt. None is 0, the value an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public enum CryptoProviderEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Encrypt = 1,
        [EnumMember]
        Decrypt = 2
    }
}
