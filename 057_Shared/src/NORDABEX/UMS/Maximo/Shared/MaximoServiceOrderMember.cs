/*
 * Maps a Maximo OSLC collection response: the namespace prefixes, the array of service orders
 * under "member" and the collection's "about" link.
 */
using Newtonsoft.Json;

namespace NORDABEX.UMS.Maximo.Shared {
    public class MaximoPrefix {
        [JsonProperty("rdf")]
        public string RDF { get; set; }

        [JsonProperty("rdfs")]
        public string RDFS { get; set; }

        [JsonProperty("spi")]
        public string SPI { get; set; }

        [JsonProperty("oslc")]
        public string OSLC { get; set; }
    }

    public class MaximoServiceOrderMember {
        [JsonProperty("prefixes")]
        public MaximoPrefix Prefixes { get; set; }

        [JsonProperty("member")]
        public MaximoServiceOrderModel[] Members { get; set; }

        [JsonProperty("about")]
        public string About { get; set; }
    }

    /// <summary>
    /// ResponseInfo reads the responseInfo key as plain text into a property named About.
    /// </summary>
    public class ResponseInfo {
        [JsonProperty("responseInfo")]
        public string About { get; set; }
    }
}
