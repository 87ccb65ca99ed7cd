/*
 * Connection settings for a file server: protocol, server, port, remote path, credentials and a
 * timestamp flag. Port defaults to 0.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileTransfers
{
    [Serializable]
    [DataContract]
    public class FileServerConfiguration
    {
        [DataMember]
        public FileProtocol Protocol { get; set; }

        [DataMember]
        public string RemotePath { get; set; }

        [DataMember]
        public string Server { get; set; }

        [DataMember]
        public int Port { get; set; }

        [DataMember]
        public bool RequiresAuthentication { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public byte[] PasswordCipher { get; set; }

        [DataMember]
        public bool IsCreatingTimestamp { get; set; }

        /// <summary>
        /// Password is never serialized, so only PasswordCipher leaves the process. Password must
        /// be set again after deserialization.
        /// </summary>
        [IgnoreDataMember]
        public string Password { get; set; }
    }
}
