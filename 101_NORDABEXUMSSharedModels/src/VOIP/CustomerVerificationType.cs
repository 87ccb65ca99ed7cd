/*
 * Defines verification kinds as combinable bit flags, each a distinct power of two, so SSN |
 * PhoneNumber gives 17.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.VOIP
{
    [Serializable]
    [Flags]
    [DataContract]
    public enum CustomerVerificationType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        SSN = 1,

        [EnumMember]
        Address = 2,

        [EnumMember]
        Spouse = 4,

        [EnumMember]
        Driver = 8,

        [EnumMember]
        PhoneNumber = 16,
        // The entries above under the names their callers use.
        NoVerification = None,
        /// <summary>
        /// These aliases equal None and SSN, so comparisons treat them as those members.
        /// </summary>
        Last4OfSSN = SSN
    }
}
