/*
 * Carries a file path, that file's raw bytes and a success flag together as one serializable data
 * contract.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class LogFile
    {
        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Byte[] FileContents { get; set; }

        [DataMember]
        public Boolean Success { get; set; }
    }
}
