/*
 * Transfer protocols for files. File is 0, so an unset field means File, not one of the network
 * protocols.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileTransfers
{
    [Serializable]
    [DataContract]
    public enum FileProtocol
    {
        [EnumMember]
        File = 0,
        [EnumMember]
        FTP = 1,
        [EnumMember]
        FTPS = 2,
        [EnumMember]
        SFTP = 3,
        [EnumMember]
        HTTP = 4,
        [EnumMember]
        HTTPS = 5
    }
}
