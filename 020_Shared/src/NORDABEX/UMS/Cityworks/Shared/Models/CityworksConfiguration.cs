using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Cityworks.Shared.Models
{
    /// <summary>
    /// This is used for Service Provider configuration that is serialized and deserialized accordingly.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CityworksConfiguration
    {
        /// <summary>
        /// Stored with a trailing slash after loading; request paths are appended directly.
        /// </summary>
        [DataMember]
        public string BaseUrl { get; set; }
        
        /// <summary>
        /// Required: configuration loading rejects a blank token.
        /// </summary>
        [DataMember]
        public string ApiToken { get; set; } = null;
    }
}
