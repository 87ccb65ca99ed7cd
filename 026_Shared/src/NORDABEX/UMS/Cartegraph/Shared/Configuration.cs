/*
 * Holds Cartegraph connection settings, a base URL plus a user identifier in string and integer
 * form, marked for both [Serializable] and data contract serialization, with virtual properties
 * that subclasses may override.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using NORDABEX.UMS.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace NORDABEX.UMS.Cartegraph.Shared
{
    [Serializable]
    [DataContract]
    public class Configuration
    {
        [DataMember]
        public virtual string BaseUrl { get; set; }
        [DataMember]
        public virtual string UserID { get; set; }
        [DataMember]
        public virtual int UserIDNo { get; set; }
    }
}
