/*
 * Serializable set of database connection settings: server, catalog, timeout, application name,
 * authentication mode, user and password.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Database
{
    [Serializable]
    [DataContract]
    public class DatabaseConfiguration : ModelBase
    {
        [DataMember]
        public string DataSource { get; set; }

        [DataMember]
        public string InitialCatalog { get; set; }

        /// <summary>
        /// Timeout is a plain int, and no unit is fixed here.
        /// </summary>
        [DataMember]
        public int Timeout { get; set; }

        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public bool IntegratedSecurity { get; set; }

        [DataMember]
        public string UserID { get; set; }

        /// <summary>
        /// The password is carried as a byte array, not as a string.
        /// </summary>
        [DataMember]
        public byte[] Password { get; set; }
    }
}
