/*
 * Connection settings read from XML under a root element named Configuration: a URL, site ID,
 * client ID, client secret and key.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    [Serializable]
    [XmlRoot(ElementName = "Configuration")]
    public class Neptune360Config
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string SiteId { get; set; }

        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string ClientSecret { get; set; }

        [DataMember]
        public string Key { get; set; }

        public bool IsValid
        {
            get
            {
                // True only when all five strings are non-null and non-empty. A value made only of
                // whitespace still passes, because IsNullOrEmpty does not trim. IsValid has no
                // setter.
                return !string.IsNullOrEmpty(Url)
                    && !string.IsNullOrEmpty(SiteId)
                    && !string.IsNullOrEmpty(ClientId)
                    && !string.IsNullOrEmpty(ClientSecret)
                    && !string.IsNullOrEmpty(Key);
            }
        }
    }
}
