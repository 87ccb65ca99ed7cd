/*
 * Selects which records an accounting export takes, with values 0 to 3 marked for data-contract
 * use.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [Serializable]
    [DataContract]
    public enum AccountingExportOption
    {
        [EnumMember]
        NonExportedOnly = 0,
        [EnumMember]
        ExportedOnly = 1,
        [EnumMember]
        All = 2,
        [EnumMember]
        CYMAActiveUserList = 3,
        // The entries above under the names their callers use.
        Exported = ExportedOnly,
        /// <summary>
        /// Because aliases share values, Enum.ToString may return either name for 0 or 1.
        /// </summary>
        Not_Exported = NonExportedOnly
    }
}
