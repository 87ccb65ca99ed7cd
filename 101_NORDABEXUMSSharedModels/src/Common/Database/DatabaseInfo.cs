/*
 * Serializable pair of a database's version, held as text, and its size, held as a decimal.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Database
{
    [Serializable]
    [DataContract]
    public class DatabaseInfo : ModelBase
    {
        [DataMember]
        public string DatabaseVersion { get; set; }

        [DataMember]
        public decimal DatabaseSize { get; set; }
    }
}
