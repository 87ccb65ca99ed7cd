/*
 * Reports server build and environment details to a caller: application name, assembly and file
 * version strings, database server, name and version, a 64-bit flag and the build date.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Licensing
{
    [Serializable]
    [DataContract]
    public class ServerVersion
    {
        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public string AssemblyVersion { get; set; }

        [DataMember]
        public string FileVersion { get; set; }

        [DataMember]
        public string DatabaseServer { get; set; }

        [DataMember]
        public string DatabaseName { get; set; }

        [DataMember]
        public string DatabaseVersion { get; set; }

        [DataMember]
        public bool Is64Bit { get; set; }

        [DataMember]
        public DateTime BuildDate { get; set; }
    }
}
