/*
 * Holds the settings for reaching a Maximo server (base address, API key, site and user
 * identifiers), marked for both binary and data-contract serialization, with virtual properties
 * that subclasses may override.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Maximo.Shared {

    [Serializable]
    [DataContract]
    public class Configuration {

        [DataMember]
        public virtual string BaseUrl { get; set; }

        [DataMember]
        public virtual string ApiKey { get; set; }

        [DataMember]
        public virtual string SiteID { get; set; }

        [DataMember]
        public virtual string UserID { get; set; }

        [DataMember]
        public virtual int UserIDNo { get; set; }
    }
}
